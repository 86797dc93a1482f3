using UnityEngine;

/// <summary>
/// One wicketkeeper animation from the keeper animation table (WicketkeeperAnimData XML): where the
/// gloves meet the ball, relative to the keeper, and the frame (at 30 fps) at which they do.
/// </summary>
public class CWicketKeeperAnimationData
{
    public CAnimationEnums.WicketKeeperAnimation m_Animation;
    public Vector3 m_vCatchPosition;
    public float m_iCatchFrameNumber;
}
