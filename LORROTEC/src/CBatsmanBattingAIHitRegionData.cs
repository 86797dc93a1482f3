/*
 * For one grid cell, keeps a set of twelve region flags for each of five batsman entries.
 * InitializeList builds that shape with every flag false.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// Class for CBatsmanBattingAIHitRegionData.
/// </summary>
[Serializable]
public class CBatsmanBattingAIHitRegionData
{
    public CHitRegionTypes.GridType m_GridType;
    public List<CBatsmanAITypeRegions> m_BatsmanTypeRegions;

    public void InitializeList()
    {
        m_BatsmanTypeRegions = new List<CBatsmanAITypeRegions>();

        for (int batsmanTypeCount = 0; batsmanTypeCount < 5; batsmanTypeCount++)
        {
            CBatsmanAITypeRegions subbatsmanRegions = new CBatsmanAITypeRegions();
            // All five entries start with the Bronze tier; nothing here assigns any other tier.
            subbatsmanRegions.m_eBatsmanType = CIGModelPlayer.EPlayerTier.Bronze;
            subbatsmanRegions.m_RegionType = new List<bool>();

            // Twelve flags, the same count as RegionType's values r0 to r11.
            for (int regionCount = 0; regionCount < 12; regionCount++)
            {
                subbatsmanRegions.m_RegionType.Add(false);
            }

            m_BatsmanTypeRegions.Add(subbatsmanRegions);
        }
    }
}

[Serializable]
public class CBatsmanAITypeRegions
{
    public CIGModelPlayer.EPlayerTier m_eBatsmanType;
    public List<bool> m_RegionType;
}
