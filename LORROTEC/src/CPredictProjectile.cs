using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Predicts where a batted ball will be at a time after the hit, with the same flight the ball's
/// third-projectile state flies: a parabola under CGameSettings.m_GravityVector from the launch
/// velocity, then one parabola per bounce, each bounce scaled by the ball handler's bounce and
/// speed curves, until the ball is slower than the stopping speed. The fielding AI samples it.
/// </summary>
public class CPredictProjectile
{
    private const int MAX_BOUNCES = 64;

    private readonly List<Vector3> m_lstArcStart = new List<Vector3>();
    private readonly List<Vector3> m_lstArcVelocity = new List<Vector3>();
    private readonly List<float> m_lstArcEndTime = new List<float>();
    private bool m_bRolling;
    private int m_iRollingFromArc = -1;

    /// <summary>
    /// Works out the flight of the shot: its launch velocity from direction, elevation and force,
    /// and every bounce after it.
    /// </summary>
    public void SetPredictionParameters(CProjectileDataWithDirectionElevation a_shot)
    {
        m_lstArcStart.Clear();
        m_lstArcVelocity.Clear();
        m_lstArcEndTime.Clear();
        m_bRolling = false;
        m_iRollingFromArc = -1;

        Vector3 l_velocity = a_shot.vecDirection.normalized;
        float l_fLift = Mathf.Sin(a_shot.elevationAngle * Mathf.Deg2Rad);
        l_velocity.y = l_fLift < 0f ? -l_fLift : l_fLift;
        l_velocity *= a_shot.forceMagnitude;

        Vector3 l_start = a_shot.vecStartPos;
        float l_fTime = 0f;
        for (int l_iBounce = 0; l_iBounce <= MAX_BOUNCES; l_iBounce++)
        {
            float l_fArcTime = TimeToReachGround(l_velocity, l_start, m_lstArcStart.Count);
            m_lstArcStart.Add(l_start);
            m_lstArcVelocity.Add(l_velocity);
            l_fTime += l_fArcTime;
            m_lstArcEndTime.Add(l_fTime);

            l_start = PositionOnArc(m_lstArcStart.Count - 1, l_fArcTime);
            l_velocity = VelocityAfterBounce(l_velocity + CGameSettings.m_GravityVector * l_fArcTime, l_iBounce);
            if (l_velocity.magnitude < CGameSettings.m_StoppingMagnitude)
            {
                break;
            }
        }
    }

    /// <summary>The predicted position of the ball a_fTime seconds after the hit.</summary>
    public Vector3 GetBallPositionByTime(float a_fTime)
    {
        float l_fArcStartTime = 0f;
        for (int i = 0; i < m_lstArcEndTime.Count; i++)
        {
            if (a_fTime <= m_lstArcEndTime[i])
            {
                return PositionOnArc(i, a_fTime - l_fArcStartTime);
            }
            l_fArcStartTime = m_lstArcEndTime[i];
        }
        int l_iLast = m_lstArcEndTime.Count - 1;
        float l_fLastStart = l_iLast > 0 ? m_lstArcEndTime[l_iLast - 1] : 0f;
        return PositionOnArc(l_iLast, m_lstArcEndTime[l_iLast] - l_fLastStart);
    }

    private Vector3 PositionOnArc(int a_iArc, float a_fTime)
    {
        Vector3 l_pos = m_lstArcStart[a_iArc] + m_lstArcVelocity[a_iArc] * a_fTime + CGameSettings.m_GravityVector * a_fTime * a_fTime * 0.5f;
        bool l_bRolling = m_iRollingFromArc >= 0 && a_iArc >= m_iRollingFromArc;
        if (l_pos.y <= CGameSettings.m_ballRadius || l_bRolling)
        {
            l_pos.y = CGameSettings.m_ballRadius;
        }
        return l_pos;
    }

    /// <summary>Time to the top of the arc and down to the ground; an arc too low to bounce starts the roll.</summary>
    private float TimeToReachGround(Vector3 a_velocity, Vector3 a_start, int a_iArc)
    {
        float l_fGravity = Mathf.Abs(CGameSettings.m_GravityVector.y);
        float l_fRise = a_velocity.y / l_fGravity;
        float l_fHeight = a_start.y + a_velocity.y * l_fRise + 0.5f * CGameSettings.m_GravityVector.y * l_fRise * l_fRise;
        if (l_fHeight <= CGameSettings.m_MinBounceRoll && !m_bRolling)
        {
            m_bRolling = true;
            m_iRollingFromArc = a_iArc;
        }
        return l_fRise + Mathf.Sqrt((2f * l_fHeight) / l_fGravity);
    }

    private Vector3 VelocityAfterBounce(Vector3 a_impact, int a_iBounce)
    {
        CBallModuleHandler l_handler = CGameModuleHandler.Instance.BallModuleHandler;
        float l_fSpeed = a_impact.magnitude;
        if (l_fSpeed <= 0f)
        {
            return Vector3.zero;
        }
        Vector3 l_direction = a_impact / l_fSpeed;
        float l_fFriction = l_handler.m_BounceFactorThirdProjectile.Evaluate(CUtilities.NormaliseInRange(a_impact.y, 0, CGameSettings.m_MaxSpeedUPDirectionParameterForThirdProjectile, 0, 1));
        if (CGameSettings.ShotType == CGameSettings.EShotType.Grounded && a_iBounce < 7)
        {
            l_fFriction *= CGameSettings.m_FrictionForGroundedShot;
        }
        Vector3 l_horizontal = l_handler.m_SpeedFactorThirdProjectile.Evaluate(CUtilities.NormaliseInRange(l_fSpeed, 0, CGameSettings.m_MaxSpeedParameterForThirdProjectile, 0, 1)) * l_fSpeed * l_direction;
        return new Vector3(l_horizontal.x, -a_impact.y * l_fFriction, l_horizontal.z);
    }
}
