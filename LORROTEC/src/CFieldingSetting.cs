using UnityEngine;

/// <summary>
/// Tuning of the fielding AI and the fielders' animations (heights, reaches and times, in world
/// units and seconds), the AI's timing of its last search, and switches that replace the next
/// shot with a fixed test shot for one fielding case (each used once, then cleared by the shot).
/// </summary>
public static class CFieldingSetting
{
    public static bool useGroundShotOutsideCircleLegSide;
    public static bool useGroundShotOutsideCircleOffSide;
    public static bool useGroundShotFollowBall;
    public static bool useUnderArmThrowBall;
    public static bool UseOnceForRunCatch;
    public static bool UseOnceForSleepCatch;
    public static bool UseOnceForjumpcatch;
    public static bool useBouncedBall;
    public static bool UseOnceForBowlerFielding;
    public static bool UseOnceForFourSix;
    public static bool UseOnceForCatchbug;
    public static bool UseOnceForSkidding;
    public static bool UseOnceForjumpcatchBug;
    public static bool UseOnceForRunSpeedTest;
    public static bool UseOnceForMenualShotDataEnterTest;

    /// <summary>When the AI search started, then how long it took.</summary>
    public static float m_AICalculationTime;
    /// <summary>True once the AI has chosen the fielder for the current shot.</summary>
    public static bool m_IsFieldingAiCalculationDone;

    /// <summary>A throw from farther out than this (from the middle) is bounced in.</summary>
    public static float m_BallMagnitudeForBounce = 45f;
    /// <summary>Where a fielder backing up stands at each set of stumps.</summary>
    public static Vector3 m_FielderNonStrikerEndStumpingPosition = new Vector3(0.6f, 0f, -10.5f);
    public static Vector3 m_FielderStrikerEndStumpingPosition = new Vector3(0.6f, 0f, 10.5f);

    /// <summary>Time of the pick-up clip before a fielder starts to run.</summary>
    public static float m_UniformPickAnimationTime = 0.4f;
    /// <summary>Ball height at or below which it counts as along the ground.</summary>
    public static float m_bounceCutOff = 0.1f;
    /// <summary>Ground a fielder covers inside the pick-up clip, and the extra a skid gives.</summary>
    public static float m_AvgTransformInAnimation = 1.0f;
    public static float m_MaxTransformInSkid = 2.5f;
    /// <summary>Heights between which a ball in the air can be caught.</summary>
    public static float m_MaxHeightInCatch = 2.2f;
    public static float m_MinHeightInCatch = 0.3f;
    /// <summary>Highest a bounced ball can be fielded.</summary>
    public static float m_MaxHeightInBounceBall = 1.2f;
    /// <summary>Time after the shot before a fielder may dive.</summary>
    public static float m_TimeBufferForSkid = 0.8f;
    /// <summary>Highest ball, earliest time, farthest reach and widest angle of a jump catch.</summary>
    public static float m_maxHeightInJumpCatch = 3.0f;
    public static float m_TimeForJumpcatch = 0.5f;
    public static float m_JumpCatchDistanceFromRoot = 1.5f;
    public static float m_maxAngleToCompareInjumpCatch = 60f;
}
