using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Where the ball may pitch (BowlingAIBallPitchingData XML): the pitch area for pace and for spin,
/// and the grid of regions, row by row, that the AI's grid cells map to. A region's rect is on
/// the ground: its x is the world x and its y the world z.
/// </summary>
public class CBowlingAIBallPitchingData
{
    public Vector3 m_pointFrom;
    public Vector3 m_pointTo;
    public Vector3 m_pointSpinFrom;
    public Vector3 m_pointSpinTo;
    public List<CBallPitchingRegionContainer> m_lisOfBallPitchingRegionContainer = new List<CBallPitchingRegionContainer>();
}
