using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The bowled ball's flight as CBowlingSimulation works it out from a delivery, through the game
/// module handler's launch and bounce and the bowling handler's end point: to the bounce at the
/// bowled speed, off the pitch at the spin/swing angle, on past the keeper.
/// </summary>
public class BowlingSimulationTests
{
    private const float STEP = 1f / 60f;

    private static CBowlingData NewDelivery(Vector3 a_bounce, float a_fSpeed, float a_fAngle)
    {
        EngineLoop.Reset();
        CGameModuleHandler l_game = new GameObject("GameModuleHandler").AddComponent<CGameModuleHandler>();
        l_game.ModuleHandlersList.Add(new GameObject("Ball").AddComponent<CBallModuleHandler>());
        l_game.ModuleHandlersList.Add(new GameObject("Bowling").AddComponent<CBowlingModuleHandler>());
        CBowlingData l_data = new CBowlingData { startPosition = CGameSettings.m_vecOverWicketStart, BouncePosition = a_bounce, SpinAngle = a_fAngle };
        l_data.BowlingAttributes.Speed = a_fSpeed;
        return l_data;
    }

    /// <summary>
    /// From the release the ball is at each step where the flight puts it, keyed by its z, and
    /// pitches on the bounce point when its ground speed (km/h) has covered the distance, never
    /// under the ground on the way.
    /// </summary>
    [Theory]
    [InlineData(140f, 0.2f, 6.5f)]
    [InlineData(70f, -0.4f, 3f)]
    [InlineData(110f, 0.5f, 9.5f)]
    public void TheBallPitchesOnItsBouncePointWhenTheBowledSpeedHasCoveredTheDistance(float a_fSpeed, float a_fX, float a_fZ)
    {
        Vector3 l_bounce = new Vector3(a_fX, 0f, a_fZ);
        CBowlingData l_data = NewDelivery(l_bounce, a_fSpeed, 0f);
        List<KeyValuePair<float, CBallPositionNTime>> l_points = new CBowlingSimulation().GetTrajectoryPoints(l_data, STEP).ToList();

        Assert.Equal(l_data.startPosition, l_points[0].Value.m_position);
        Assert.Equal(0f, l_points[0].Value.m_time);
        Assert.All(l_points, a_p => Assert.Equal(a_p.Key, a_p.Value.m_position.z));
        Assert.True(l_points.Zip(l_points.Skip(1), (a_a, a_b) => a_b.Key > a_a.Key).All(a_b => a_b));

        float l_fMetresASecond = a_fSpeed * 5f / 18f;
        Vector3 l_flat = l_bounce - l_data.startPosition;
        l_flat.y = 0f;
        float l_fPitchTime = l_flat.magnitude / l_fMetresASecond;
        CBallPositionNTime l_atPitch = l_points.OrderBy(a_p => Math.Abs(a_p.Value.m_time - l_fPitchTime)).First().Value;
        Assert.True(Vector3.Distance(l_atPitch.m_position, l_bounce) <= l_fMetresASecond * STEP, "pitched at " + l_atPitch.m_position);
        Assert.All(l_points, a_p => Assert.True(a_p.Value.m_position.y >= -0.001f));
    }

    /// <summary>
    /// Off the pitch the ball goes on along the spin/swing angle toward the delivery's end point
    /// (set on the way), rising with the bounce, and the flight runs on until it is as far again
    /// past that point.
    /// </summary>
    [Theory]
    [InlineData(-8f)]
    [InlineData(0f)]
    [InlineData(12f)]
    public void OffThePitchTheBallTurnsByItsAngleTowardTheEndPointAndGoesOnPastIt(float a_fAngle)
    {
        Vector3 l_bounce = new Vector3(0f, 0f, 5f);
        CBowlingData l_data = NewDelivery(l_bounce, 120f, a_fAngle);
        List<CBallPositionNTime> l_points = new CBowlingSimulation().GetTrajectoryPoints(l_data, STEP).Values.ToList();

        Assert.Equal(CBowlingModuleHandler.RotatedVector(l_bounce, a_fAngle, CGameSettings.m_fDistaceToTestForEndPoint), l_data.endPosition);
        List<CBallPositionNTime> l_off = l_points.Where(a_p => a_p.m_position.z > l_bounce.z + 0.5f).Take(5).ToList();
        Vector3 l_heading = l_off[4].m_position - l_off[0].m_position;
        Assert.Equal(a_fAngle, Mathf.Atan2(l_heading.x, l_heading.z) * Mathf.Rad2Deg, 1);
        Assert.True(l_heading.y > 0f);
        Assert.True(l_points.Last().m_position.z >= CBowlingModuleHandler.RotatedVector(l_bounce, a_fAngle, 2f * CGameSettings.m_fDistaceToTestForEndPoint).z);
    }

    /// <summary>A slow ball pitched short comes down again before its end and bounces again, lower, going on.</summary>
    [Fact]
    public void ASlowShortBallBouncesAgainLowerBeforeItsEnd()
    {
        CBowlingData l_data = NewDelivery(new Vector3(0f, 0f, -3f), 60f, 0f);
        List<CBallPositionNTime> l_points = new CBowlingSimulation().GetTrajectoryPoints(l_data, STEP).Values.ToList();

        List<int> l_lstLandings = new List<int>();
        for (int i = 1; i < l_points.Count - 1; i++)
        {
            if (l_points[i].m_position.y <= l_points[i - 1].m_position.y && l_points[i].m_position.y < l_points[i + 1].m_position.y)
            {
                l_lstLandings.Add(i);
            }
        }
        Assert.True(l_lstLandings.Count >= 2);
        float l_fFirstHop = l_points.Skip(l_lstLandings[0]).Take(l_lstLandings[1] - l_lstLandings[0]).Max(a_p => a_p.m_position.y);
        float l_fSecondHop = l_points.Skip(l_lstLandings[1]).Max(a_p => a_p.m_position.y);
        Assert.True(l_fSecondHop < l_fFirstHop);
    }
}
