/*
 * Enumerations for nine grid cells (A to C by 1 to 3), twelve regions and five difficulty levels.
 */
using UnityEngine;

public class CHitRegionTypes {

	public enum GridType
	{
		A1,
		B1,
		C1,
		A2,
		B2,
		C2,
		A3,
		B3,
		C3
	}
	
	public enum RegionType
	{
		r0,
		r1,
		r2,
		r3,
        r4,
		r5,
		r6,
        r7,
        r8,
        r9,
		r10,
		r11,
	}
	
	public enum DifficultyLevel
	{
		L0,
		L1,
		L2,
		L3,
        L4,
	}
}
