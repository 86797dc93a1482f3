using UnityEngine;

/// <summary>One pitching region: a rect on the ground (x is world x, y is world z).</summary>
public class CBallPitchingRegion
{
    public Rect m_region;
}
