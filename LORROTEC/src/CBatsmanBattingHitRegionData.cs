/*
 * Pairs one grid cell with lists of region types and difficulty levels.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBatsmanBattingHitRegionData
{
	public CHitRegionTypes.GridType m_GridType;
	public List<CHitRegionTypes.RegionType> m_RegionType;
    public List<CHitRegionTypes.DifficultyLevel> m_DifficultyLevel;  
}
