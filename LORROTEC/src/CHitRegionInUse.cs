using UnityEngine;

/// <summary>
/// The timing regions of the shot in hand. A tap is judged by how early or late it is against the
/// moment that lets the bat meet the ball: the bowled ball's time at the shot's contact depth less
/// the shot's swing (hit frame at 30 frames a second). Inside the batsman's plateau the tap is
/// perfect; outside it each further band (its width set by the drop angle: the steeper the drop,
/// the narrower) is early or late, then too early or too late, then a miss.
/// </summary>
public class CHitRegionInUse : Singleton<CHitRegionInUse>
{
    private const float ANIMATION_FRAME_RATE = 30f;
    private const float PLATEAU_TO_SECONDS = 0.005f;

    private float m_fPlataue = 10f;
    private float m_fDropAngle = 30f;
    private float m_fPerfectHalfWindow;
    private float m_fBandWidth;
    private float m_fContactTime;
    private float m_fSwingTime;

    private CHitRegionInUse()
    {
    }

    /// <summary>Seconds either side of the ideal tap that still count as perfect.</summary>
    public float PerfectHalfWindow
    {
        get { return m_fPerfectHalfWindow; }
    }

    /// <summary>Sets the batsman's timing plateau and drop angle (degrees) for the shots to come.</summary>
    public void BatsmanStats(float a_fPlataue, float a_fDropAngle)
    {
        m_fPlataue = a_fPlataue;
        m_fDropAngle = a_fDropAngle;
    }

    /// <summary>
    /// Sets the regions for this shot: the plateau widens with the batsman's ability (0..100, half
    /// to one and a half times), the swing comes from the shot's hit frame and the contact moment
    /// from the bowled trajectory. With a_bShowOnBall the ball's circle shows the regions.
    /// </summary>
    public void SetAllRegions(CBatsmanAnimationData a_shot, bool a_bShowOnBall, float a_fAbility)
    {
        m_fPerfectHalfWindow = m_fPlataue * PLATEAU_TO_SECONDS * (0.5f + Mathf.Clamp(a_fAbility, 0f, 100f) / 100f);
        m_fBandWidth = m_fPerfectHalfWindow / Mathf.Tan(Mathf.Clamp(m_fDropAngle, 1f, 89f) * Mathf.Deg2Rad);
        m_fSwingTime = a_shot != null ? a_shot.m_HitFrameNumber / ANIMATION_FRAME_RATE : 0f;
        m_fContactTime = BallTimeAt(CGameSettings.m_ShotWorldContactPoint.z);

        CGameModuleHandler l_handler = CGameModuleHandler.Instance;
        if (l_handler != null && l_handler.BallModuleHandler != null && l_handler.BallModuleHandler.Ball != null)
        {
            l_handler.BallModuleHandler.Ball.AllowColorChange = a_bShowOnBall;
        }
    }

    /// <summary>Seconds a tap made with the ball at depth a_fZ is early (positive) or late (negative).</summary>
    public float GetTimingDifference(float a_fZ)
    {
        return (m_fContactTime - m_fSwingTime) - BallTimeAt(a_fZ);
    }

    /// <summary>Seconds from the ball being at depth a_fZ to its reaching the shot's contact depth.</summary>
    public float GetTimeToContact(float a_fZ)
    {
        return m_fContactTime - BallTimeAt(a_fZ);
    }

    /// <summary>The region a tap made with the ball at depth a_fZ falls in.</summary>
    public CGameSettings.EBallHitRegion GetRelativeValues(float a_fZ)
    {
        return GetRegion(GetTimingDifference(a_fZ));
    }

    /// <summary>The region of a tap a_fDifference seconds early (positive) or late (negative).</summary>
    public CGameSettings.EBallHitRegion GetRegion(float a_fDifference)
    {
        float l_fOff = Mathf.Abs(a_fDifference);
        bool l_bEarly = a_fDifference > 0f;
        if (l_fOff <= m_fPerfectHalfWindow)
        {
            return CGameSettings.EBallHitRegion.Perfect;
        }
        if (l_fOff <= m_fPerfectHalfWindow + m_fBandWidth)
        {
            return l_bEarly ? CGameSettings.EBallHitRegion.Early : CGameSettings.EBallHitRegion.Late;
        }
        if (l_fOff <= m_fPerfectHalfWindow + 2f * m_fBandWidth)
        {
            return l_bEarly ? CGameSettings.EBallHitRegion.TooEarly : CGameSettings.EBallHitRegion.TooLate;
        }
        return l_bEarly ? CGameSettings.EBallHitRegion.EarlyMiss : CGameSettings.EBallHitRegion.LateMiss;
    }

    /// <summary>How well timed a tap is: 1 inside the plateau, falling to 0 at the edge of a miss.</summary>
    public float GetTimingQuality(float a_fDifference)
    {
        float l_fOutside = Mathf.Abs(a_fDifference) - m_fPerfectHalfWindow;
        if (l_fOutside <= 0f)
        {
            return 1f;
        }
        return Mathf.Clamp01(1f - l_fOutside / (2f * m_fBandWidth));
    }

    /// <summary>The timing feedback shown for a region.</summary>
    public static CGameSettings.ETimingFeedback GetFeedbackFor(CGameSettings.EBallHitRegion a_eRegion)
    {
        switch (a_eRegion)
        {
            case CGameSettings.EBallHitRegion.EarlyMiss: return CGameSettings.ETimingFeedback.Too_Early;
            case CGameSettings.EBallHitRegion.TooEarly: return CGameSettings.ETimingFeedback.Early;
            case CGameSettings.EBallHitRegion.Early: return CGameSettings.ETimingFeedback.Well_Timed_XEarlyQ;
            case CGameSettings.EBallHitRegion.Perfect: return CGameSettings.ETimingFeedback.Perfectly_Timed;
            case CGameSettings.EBallHitRegion.Late: return CGameSettings.ETimingFeedback.Well_Timed_XLateQ;
            case CGameSettings.EBallHitRegion.TooLate: return CGameSettings.ETimingFeedback.Late;
            case CGameSettings.EBallHitRegion.LateMiss: return CGameSettings.ETimingFeedback.Too_Late;
        }
        return CGameSettings.ETimingFeedback.None;
    }

    private static float BallTimeAt(float a_fZ)
    {
        CBallPositionNTime l_point = CGameModuleHandler.Instance.BowlingModuleHandler.GetBallPointInTrajectoryForZ(a_fZ);
        return l_point != null ? l_point.m_time : 0f;
    }
}
