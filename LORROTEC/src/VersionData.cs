using System;
using System.Collections.Generic;

/// <summary>
/// The version of every master table, the game store link and the active A/B tests. It is loaded
/// first after login, from the saved copy or the bundled one (Resources/JSONResources/VersionData),
/// and asked of the server when online; once loaded, the other masters are loaded against it.
/// Its JSON holds each version under the storage key of its master (StorageManager.KEY_*).
/// </summary>
[Serializable]
public class VersionData : MasterBase
{
    [NonSerialized]
    private static VersionData m_objVersionData;
    [NonSerialized]
    private static VersionData m_objLastLoadedVersionData;

    public bool m_bHasVersionDataLoadedOnce;
    public int m_iGameVersion;
    public int m_iMasterTableDataVersion;
    public int m_iPromotionDataVersion;
    public int m_iStoreUIDataVersion;
    public int m_iEconomyDataVersion;
    public int m_iEventsDataVersion;
    public int m_iDailyObjectiveVersion;
    public int m_iAbusiveDataVersion;
    public int m_ifeaturedPlayersDataVersion;
    public int m_iDailyBonusGridVersion;
    public int m_iSalePopupVersion;
    public int m_iBattingXMLVersion;
    public int m_iShowAdsVersion;
    public int m_iConfigVersion;
    public int m_iWorldTourMatchInfoDataVersion;
    public int m_iLeagueDataVersion;
    public int m_challengersDataDataVersion;
    public int m_iMultiplayerRewardVersion;
    public int m_ichallangersPlayingTeam;
    public string m_GameStoreURL = string.Empty;
    public int m_PlayerDataFTUEVersion;
    public string m_strActiveABTests = string.Empty;
    // No asset bundles are downloaded here, so the bundle lists stay empty.
    public List<KeyValuePair<string, int>> m_dicAssestBundlesInfo = new List<KeyValuePair<string, int>>();
    public List<KeyValuePair<string, int>> m_dicEssAssestBundlesInfo = new List<KeyValuePair<string, int>>();
    public List<KeyValuePair<string, int>> m_dicOtherAssetbundlesInfo = new List<KeyValuePair<string, int>>();
    public List<string> m_dicAssetBundleCDNLinks = new List<string>();
    public List<string> m_dicEssAssetBundleCDNLinks = new List<string>();
    public List<string> m_dicOtherAssetBundleCDNLinks = new List<string>();
    public static int m_iCurrentAssetBundleIndex;
    public static int m_iCurrentEssAssetBundleIndex;
    public static int m_iCurrentOtherAssetBundleIndex;

    public VersionData()
    {
        m_masterType = EMasterType.Version;
    }

    public VersionData(JSON a_objJSON)
    {
        m_masterType = EMasterType.Version;
        m_iVersion = ReadInt(a_objJSON, "ver");
        m_iGameVersion = ReadInt(a_objJSON, StorageManager.KEY_GAME_VERSION);
        m_iMasterTableDataVersion = ReadInt(a_objJSON, StorageManager.KEY_MASTER_TABLE_VERSION);
        m_iPromotionDataVersion = ReadInt(a_objJSON, StorageManager.KEY_PROMOTION_DATA_VERSION);
        m_iStoreUIDataVersion = ReadInt(a_objJSON, StorageManager.KEY_STORE_UI_DATA_VERSION);
        m_iEconomyDataVersion = ReadInt(a_objJSON, StorageManager.KEY_ECONOMYMASTER_VERSION);
        m_iEventsDataVersion = ReadInt(a_objJSON, StorageManager.KEY_EVENTSDATA_VERSION);
        m_iDailyObjectiveVersion = ReadInt(a_objJSON, StorageManager.KEY_DAILY_OBJECTIVE_VERSION);
        m_iAbusiveDataVersion = ReadInt(a_objJSON, StorageManager.KEY_ABUSIVEDATA_VERSION);
        m_ifeaturedPlayersDataVersion = ReadInt(a_objJSON, StorageManager.KEY_FEATURE_PALYER_VERSION);
        m_iBattingXMLVersion = ReadInt(a_objJSON, StorageManager.KEY_BATTING_XML_VERSION);
        m_iShowAdsVersion = ReadInt(a_objJSON, StorageManager.KEY_SHOWADS_VERSION);
        m_iConfigVersion = ReadInt(a_objJSON, StorageManager.KEY_CONFIG_VERSION);
        m_iWorldTourMatchInfoDataVersion = ReadInt(a_objJSON, StorageManager.KEY_WORLDTOURMATCHINFODATA_VERSION);
        m_iLeagueDataVersion = ReadInt(a_objJSON, "LeagueDetails");
        m_challengersDataDataVersion = ReadInt(a_objJSON, "challengersList");
        m_GameStoreURL = a_objJSON[StorageManager.KEY_GAME_STORE_URL];
        m_strActiveABTests = a_objJSON[StorageManager.KEY_AB_TEST_VERSION];
    }

    private static int ReadInt(JSON a_objJSON, string a_strKey)
    {
        int l_iValue;
        return int.TryParse(a_objJSON[a_strKey], out l_iValue) ? l_iValue : 0;
    }

    protected override string ResourceName
    {
        get { return DefaultVersionData.VersionDataFileName; }
    }

    /// <summary>The version data in use; a default one until loaded.</summary>
    public static VersionData Instance
    {
        get
        {
            if (m_objVersionData == null)
            {
                m_objVersionData = new VersionData();
            }
            return m_objVersionData;
        }
    }

    /// <summary>The version data loaded before the one in use: the saved copy, until the server's replaces it.</summary>
    public static VersionData LastLoadedVersionDataInstance
    {
        get { return m_objLastLoadedVersionData ?? Instance; }
    }

    /// <summary>The active A/B tests; cleared for users a new-user test does not apply to.</summary>
    public string ActiveABTests
    {
        get { return m_strActiveABTests ?? string.Empty; }
        set { m_strActiveABTests = value; }
    }

    public int BattingXMLVersion { get { return m_iBattingXMLVersion; } }
    public int AbusiveDataVersion { get { return m_iAbusiveDataVersion; } }
    public int LeagueDataVersion { get { return m_iLeagueDataVersion; } }
    public int FeaturedPlayersDataVersion { get { return m_ifeaturedPlayersDataVersion; } }
    public int ConfigVersion { get { return m_iConfigVersion; } }
    public int EventsDataVersion { get { return m_iEventsDataVersion; } }
    public int EconomyDataVersion { get { return m_iEconomyDataVersion; } }
    public int MasterTableDataVersion { get { return m_iMasterTableDataVersion; } }
    public int PromotionDataVersion { get { return m_iPromotionDataVersion; } }

    public VersionData ConstructorMethod_JSON(JSON a_objJSON)
    {
        return new VersionData(a_objJSON);
    }

    /// <summary>
    /// Loads the local copy, then asks the server when online (the latest version of the version
    /// data itself is only known by asking, so any online load asks); offline the local copy is
    /// final and the start-up goes on.
    /// </summary>
    public void LoadVersionData()
    {
        LoadData();
    }

    public override void LoadData()
    {
        Load(ref m_objVersionData, -1, ConstructorMethod_JSON);
    }

    protected override void LoadFromServer()
    {
        Singleton<StorageManager>.Instance.LoadStorageDataFor(NetworkCall.LoadVersionData, StorageManager.VersionDataID);
    }

    /// <summary>
    /// The server's answer: {failed, error code, data}. New data replaces and saves the local copy;
    /// a failure, or an answer that holds no version data, keeps the local copy. Either way the
    /// start-up goes on.
    /// </summary>
    public void LoadVersionDataCallBack(object[] a_arrResult)
    {
        bool l_bFailed = (bool)a_arrResult[0];
        string l_strData = a_arrResult.Length > 2 ? a_arrResult[2] as string : null;
        if (!l_bFailed && !string.IsNullOrEmpty(l_strData) && new JSON(l_strData).ContainsKey("ver"))
        {
            LoadDataCallBack(l_strData);
            return;
        }
        DebugUtils.Log("VersionData: no version data from the server (error " + a_arrResult[1] + "), the local copy stays");
        PostLoadData();
    }

    public override void LoadDataCallBack(string a_strData)
    {
        m_objLastLoadedVersionData = m_objVersionData;
        LoadCallBack(a_strData, ref m_objVersionData, ConstructorMethod_JSON);
    }

    protected override void PostLoadData()
    {
        Instance.m_bHasVersionDataLoadedOnce = true;
        CGameFSM.Instance.LoadMaster_PostLoad(EMasterType.Version);
    }
}
