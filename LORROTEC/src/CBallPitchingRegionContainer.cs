using System.Collections.Generic;

/// <summary>One row of the pitching regions: the regions across the line for one length.</summary>
public class CBallPitchingRegionContainer
{
    public List<CBallPitchingRegion> m_lisOfBallPitchingRegion = new List<CBallPitchingRegion>();
}
