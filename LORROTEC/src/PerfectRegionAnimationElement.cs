using System;

/// <summary>
/// One entry of the perfect-region data: a batsman shot that shows the perfect region.
/// </summary>
[Serializable]
public class PerfectRegionAnimationElement
{
    /// <summary>The shot this entry is for.</summary>
    public CAnimationEnums.BatsmanAnimation m_BatsmanAnimations;
}
