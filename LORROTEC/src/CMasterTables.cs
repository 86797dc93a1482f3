using System.Collections.Generic;

/// <summary>
/// Holds the master tables and loads them one after another once the version data is in: each
/// master reports to CGameFSM.LoadMaster_PostLoad when it is done, which asks here for the next.
/// The order is that of MasterBase.EMasterType, the A/B tests first as they only need the version.
/// </summary>
public class CMasterTables : Singleton<CMasterTables>
{
    private static readonly MasterBase.EMasterType[] m_arrLoadOrder =
    {
        MasterBase.EMasterType.ABTest,
        MasterBase.EMasterType.Economy,
        MasterBase.EMasterType.Abusive,
        MasterBase.EMasterType.MasterTable,
        MasterBase.EMasterType.PromotionMaster,
        MasterBase.EMasterType.EventsData,
        MasterBase.EMasterType.featuredPlayersData,
        MasterBase.EMasterType.BattingAIXMLData,
        MasterBase.EMasterType.BowlingAIXMLData,
        MasterBase.EMasterType.LeagueDetails,
        MasterBase.EMasterType.Config,
    };

    /// <summary>
    /// True while every master loaded in this run matched its latest version: set when the chain
    /// starts, and each master ands its own match in.
    /// </summary>
    public bool HaveMastersLoadedOnce;

    /// <summary>The economy master.</summary>
    public EconomyValues EconomyValuesInstance
    {
        get { return EconomyValues.Instance; }
    }

    /// <summary>
    /// Loads the master that follows a_loaded in the load order; the version data starts the
    /// chain. Returns false when a_loaded was the last, i.e. all masters are loaded.
    /// </summary>
    public bool LoadNextMaster(MasterBase.EMasterType a_loaded)
    {
        int l_iNext;
        if (a_loaded == MasterBase.EMasterType.Version)
        {
            HaveMastersLoadedOnce = true;
            l_iNext = 0;
        }
        else
        {
            int l_iIndex = System.Array.IndexOf(m_arrLoadOrder, a_loaded);
            if (l_iIndex < 0)
            {
                return false;
            }
            l_iNext = l_iIndex + 1;
        }
        if (l_iNext >= m_arrLoadOrder.Length)
        {
            return false;
        }
        MasterOf(m_arrLoadOrder[l_iNext]).LoadData();
        return true;
    }

    private static MasterBase MasterOf(MasterBase.EMasterType a_type)
    {
        switch (a_type)
        {
            case MasterBase.EMasterType.ABTest: return ABTestData.Instance;
            case MasterBase.EMasterType.Economy: return EconomyValues.Instance;
            case MasterBase.EMasterType.Abusive: return AbusiveData.Instance;
            case MasterBase.EMasterType.MasterTable: return MasterTableData.Instance;
            case MasterBase.EMasterType.PromotionMaster: return PromotionData.Instance;
            case MasterBase.EMasterType.EventsData: return EventsData.Instance;
            case MasterBase.EMasterType.featuredPlayersData: return CSuperStarOfTheDayValue.Instance;
            case MasterBase.EMasterType.BattingAIXMLData: return BattingAIXMLdata.Instance;
            case MasterBase.EMasterType.BowlingAIXMLData: return BowlingAIXMLdata.Instance;
            case MasterBase.EMasterType.LeagueDetails: return CCurrentLeagueInformation.Instance;
            default: return ConfigData.Instance;
        }
    }

    /// <summary>
    /// The gold price of the next block of inventory slots: the economy's slot costs by how many
    /// blocks were bought before, the last cost repeating once the table runs out.
    /// </summary>
    public int GetInventorySlotPrice(int a_iPurchasedSlotCount)
    {
        int[] l_arrCosts = EconomyValuesInstance.InvSlotCosts;
        return l_arrCosts[System.Math.Min(System.Math.Max(a_iPurchasedSlotCount, 0), l_arrCosts.Length - 1)];
    }

    /// <summary>The player card of this id in the players master; null when there is none.</summary>
    public CPlayerData GetPlayerDataById(int a_iPlayerId)
    {
        return MasterTableData.Instance.m_PlayerData.Find(p => p.m_Id == a_iPlayerId);
    }

    /// <summary>
    /// The players master's cards of the filter's value (a tier for CardFilter.Tier); the three
    /// further values narrow by team, player type and batting level, -1 leaving one free.
    /// </summary>
    public List<CPlayerData> GetPlayerDataList(CUserInventory.CardFilter a_filter, int a_iValue, int a_iTeamId, int a_iPlayerType, int a_iLevel)
    {
        return MasterTableData.Instance.m_PlayerData.FindAll(p =>
            (a_filter != CUserInventory.CardFilter.Tier || p.m_Tier == a_iValue) &&
            (a_iTeamId == -1 || p.m_TeamId == a_iTeamId) &&
            (a_iPlayerType == -1 || p.m_PlayerType == a_iPlayerType) &&
            (a_iLevel == -1 || p.m_BattingLevel == a_iLevel));
    }
}
