/*
 * Holds a list of difficulty levels and a list of integer values.
 */
using UnityEngine;
using System.Collections.Generic;
using LORROTEC;

public class CBatsnmanDifficultyData  {

	public List<CHitRegionTypes.DifficultyLevel> m_DifficultyLevel;
	public List<int> m_DifficultyValue;
}
