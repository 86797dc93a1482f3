using System;
using System.Collections.Generic;

/// <summary>
/// The shots whose timing regions are shown on the ball (the ball's circle changes colour as it
/// comes through them), read from the perfect-region table.
/// </summary>
[Serializable]
public class CPerfectRegionData
{
    public List<PerfectRegionAnimationElement> m_lstAnimations;
}
