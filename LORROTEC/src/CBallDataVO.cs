using System;
using System.Collections.Generic;

/// <summary>
/// One recorded delivery: its outcome (ball type, runs, wicket, batsman, bowler), the running
/// state of the batsmen, and what a replay, the hawk-eye and a resumed match need to play it
/// again (bowling data, trajectory points, the bat hit and the run taps).
/// </summary>
[Serializable]
public class CBallDataVO
{
    /// <summary>Boundary the ball crossed, if any.</summary>
    public enum eBallBoundryType
    {
        none,
        four,
        six,
    }

    /// <summary>Legal ball, wide or no-ball.</summary>
    public CGameSettings.EBallType m_BallType;
    /// <summary>Runs the ball was given: off the bat, or byes on a wide or a no-ball.</summary>
    public int m_RunsScored;
    /// <summary>The runs were byes: taken without the bat touching the ball.</summary>
    public bool m_bByes;
    public CGameSettings.EWicketType m_Wicket = CGameSettings.EWicketType.NOT_OUT;
    public LORROTEC.BOUNDARY_RUN_TYPE m_BoundaryRunType;
    public eBallBoundryType m_CurrentBallBoundryType;
    public int m_BatsmanId;
    public int m_BowlerId;
    public bool m_bIsFreeHit;
    public int m_ProvisionalRuns;
    public bool m_bBatsmanCrossOverDone;
    /// <summary>The field setting the ball was bowled to (a replay sets the field from it).</summary>
    public int m_ifieldsetID;
    /// <summary>The fielder who took the ball (the catcher or run-out fielder of a wicket), -1 for none.</summary>
    public int m_iFielderId = -1;

    public CBallPosition m_stratPos;
    public CBallPosition m_bouncePos;
    public CBallPosition m_endPos;
    public CBowlingData.EBowlingSide BowlingData_bowlingSide;
    public float BowlingData_SpinAngle;
    public float BowlingData__fSpeed;
    public float BowlingData__fSpin;
    public float BowlingData__fAccuracy;
    public float BowlingData__AbilityFactor;
    public float BowlingData__SpeedFactor;
    public float BowlingData__AccuracyFactor;
    public float BowlingData_xMappingFactor;
    public float BowlingData_zMappingFactor;
    public bool BowlingData_isNoBall;
    public bool BowlingData_isInswing;
    public List<CBallPositionInVector3NTime> m_lstOfPoints = new List<CBallPositionInVector3NTime>();

    public CBallPosition m_vecStartPos;
    public CBallPosition m_vecDirection;
    public float m_ShotStrength;
    public float m_ShotElevation;
    public int BT_BlendTreeWeight;
    public float m_ShotAnimationWeight;
    public int a_AnimationHash;
    public CAnimationEnums.BatsmanAnimation BatsmanAnimation;
    public float m_fShotTime;
    public CDataDiloging.SBallDeliveryDetails.EShotType m_ShotType;
    public float m_vDirectionalSwipe_X;
    public float m_vDirectionalSwipe_Y;
    public float m_vDirectionalSwipe_Z;
    public List<runtime> lstofrunTime;

    /// <summary>True for a ball that counts in the over (not a wide or a no-ball).</summary>
    public bool IsLegal
    {
        get { return m_BallType == CGameSettings.EBallType.NORMAL_BALL; }
    }

    /// <summary>True when a batsman was dismissed on this ball.</summary>
    public bool IsWicket
    {
        get { return m_Wicket != CGameSettings.EWicketType.NOT_OUT && m_Wicket != CGameSettings.EWicketType.UMPIRE_NOT_OUT; }
    }
}
