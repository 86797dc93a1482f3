using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bowled ball's flight, worked out before release from the delivery: from the release point
/// it flies under gravity at the bowled speed (km/h) to the bounce, comes off the pitch with the
/// velocity the bounce leaves it, turned toward the expected end point at the spin/swing angle,
/// and bounces again each time it lands, until it is as far again past that end point. A point is
/// taken each time step, keyed by its z (the ball only goes on toward the striker's end), with the
/// time since release.
/// </summary>
public class CBowlingSimulation
{
    private const int MAX_POINTS = 2000;

    /// <summary>The delivery's flight, one point a time step; the delivery's end point is set on the way.</summary>
    public Dictionary<float, CBallPositionNTime> GetTrajectoryPoints(CBowlingData a_data, float a_fTimeStep)
    {
        CGameModuleHandler l_game = CGameModuleHandler.Instance;
        a_data.endPosition = l_game.BowlingModuleHandler.CalculationOfExpectedEndPoint(a_data);
        float l_fLastZ = CBowlingModuleHandler.RotatedVector(a_data.BouncePosition, a_data.SpinAngle, 2f * CGameSettings.m_fDistaceToTestForEndPoint).z;

        Vector3 l_arcStart = a_data.startPosition;
        Vector3 l_velocity = l_game.CalculateLaunchVectorForSimulation(a_data.startPosition, a_data.BouncePosition, a_data.BowlingAttributes.Speed * 5f / 18f);
        Vector3 l_bounce = a_data.BouncePosition;
        float l_fArcStartTime = 0f;
        float l_fArcEndTime = FlatTime(a_data.startPosition, l_bounce, l_velocity);
        bool l_bRolling = false;
        bool l_bPitched = false;

        Dictionary<float, CBallPositionNTime> l_dicPoints = new Dictionary<float, CBallPositionNTime>();
        float l_fPreviousZ = float.MinValue;
        for (int i = 0; i < MAX_POINTS; i++)
        {
            float l_fTime = i * a_fTimeStep;
            while (!l_bRolling && l_fTime > l_fArcEndTime)
            {
                Vector3 l_after = l_game.GetVelocityAfterBounce(l_arcStart, l_bounce, l_velocity);
                if (!l_bPitched)
                {
                    l_bPitched = true;
                    // Off the pitch the ball goes on toward the end point the angle gives.
                    Vector3 l_turn = a_data.endPosition - l_bounce;
                    l_turn.y = 0f;
                    float l_fUp = l_after.y;
                    l_after.y = 0f;
                    l_after = l_turn.normalized * l_after.magnitude;
                    l_after.y = l_fUp;
                }
                l_arcStart = l_bounce;
                l_velocity = l_after;
                l_fArcStartTime = l_fArcEndTime;
                l_bRolling = l_velocity.y <= 0.01f;
                float l_fFlight = 2f * l_velocity.y / -CGameSettings.m_GravityVector.y;
                l_fArcEndTime += l_fFlight;
                l_bounce = l_arcStart + new Vector3(l_velocity.x, 0f, l_velocity.z) * l_fFlight;
            }
            float l_fArcTime = l_fTime - l_fArcStartTime;
            Vector3 l_position = l_arcStart + l_velocity * l_fArcTime + CGameSettings.m_GravityVector * (0.5f * l_fArcTime * l_fArcTime);
            if (l_bRolling)
            {
                l_position.y = l_arcStart.y;
            }
            if (l_position.z > l_fPreviousZ)
            {
                l_dicPoints.Add(l_position.z, new CBallPositionNTime { m_position = l_position, m_time = l_fTime });
                l_fPreviousZ = l_position.z;
            }
            if (l_position.z >= l_fLastZ)
            {
                break;
            }
        }
        return l_dicPoints;
    }

    /// <summary>Time to cover the ground distance between two points at the velocity's ground speed.</summary>
    private static float FlatTime(Vector3 a_from, Vector3 a_to, Vector3 a_velocity)
    {
        Vector3 l_flat = a_to - a_from;
        l_flat.y = 0f;
        a_velocity.y = 0f;
        return l_flat.magnitude / a_velocity.magnitude;
    }
}
