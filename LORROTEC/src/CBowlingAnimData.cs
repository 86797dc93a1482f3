using UnityEngine;

/// <summary>
/// One bowling action from the bowling animation table (BowlingAnimData XML): where the run-up
/// starts and the ball is released on each side of the wicket, the pitch range the action can
/// reach and the grid the pitch is divided into.
/// </summary>
public class CBowlingAnimData
{
    public CAnimationEnums.BowlerAnimation m_Animation;
    public Vector3 m_StartPositionAroundWicket;
    public Vector3 m_StartPositionOverWicket;
    public Vector3 m_ReleasePostionOverWicket;
    public Vector3 m_ReleasePostionAroundWicket;
    /// <summary>Farthest pitch z the action delivers to.</summary>
    public float m_MaximumPitchPositionForBallDelivery;
    /// <summary>Nearest pitch z the action delivers to.</summary>
    public float m_MinimumPitchPositionForBallDelivery;
    /// <summary>Number of length bands between the two.</summary>
    public float m_Total_No_PitchGrid;
    /// <summary>Percent of the no-ball control bar that is dead zone.</summary>
    public int m_PercentRegionDeadZone;
}
