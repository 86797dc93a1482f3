/*
 * Mirrors a VersionData in an inspector component: per-data version numbers, the store link, asset
 * bundle name/version lists, CDN link lists and the shared current bundle indices. setDefaultData
 * copies a VersionData in, and setVersionData writes it back. Each bundle list exists twice, as
 * KeyValuePair lists and as serializable assetbundledata lists. setDefaultData fills both, but
 * setVersionData rebuilds the VersionData lists only from the assetbundledata ones, so edits to
 * those are what reach VersionData. The three current indices are static on both classes and so
 * are shared by all instances.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// Default version data. Stores the versions of different data, the game store URL and asset bundle versions.
/// </summary>
public class DefaultVersionData : MonoBehaviour
{
	private static  string ANDROID_BUILD_IDENTIFIER  = "com.examplestudio.procricket_android";
	private static  string ANDROID_INDIA_BUILD_IDENTIFIER = "com.examplestudio.procricket_androidlocal";

	/// <summary>
	/// Has no initializer and neither copy method sets it, so it keeps its default enum value
	/// unless it is set in the inspector.
	/// </summary>
	public MasterBase.EMasterType m_masterType;
	public MasterBase.EMasterType MasterType{get{return m_masterType;}}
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
	public string m_GameStoreURL;
	public int m_PlayerDataFTUEVersion;
	/// <summary>
	/// Unity does not serialize KeyValuePair fields, so these lists hold data only after
	/// setDefaultData fills them in code.
	/// </summary>
	public List<KeyValuePair<string,int>> m_dicAssestBundlesInfo;
	public List<KeyValuePair<string,int>> m_dicEssAssestBundlesInfo;
	public List<KeyValuePair<string,int>> m_dicOtherAssetbundlesInfo;

    /// <summary>
    /// Serializable twins of the lists above. setDefaultData fills them entry for entry, and
    /// setVersionData reads from them.
    /// </summary>
    public List<assetbundledata> m_tempdicAssestBundlesInfo;
	public List<assetbundledata> m_tempdicEssAssestBundlesInfo;
	public List<assetbundledata> m_tempdicOtherAssetbundlesInfo;
	
	/// <summary>
	/// Assigned by reference in both directions, so this component and the VersionData share the
	/// same list objects.
	/// </summary>
	public List<string> m_dicAssetBundleCDNLinks;
	public List<string> m_dicEssAssetBundleCDNLinks;
	public List<string> m_dicOtherAssetBundleCDNLinks;
	
	/// <summary>
	/// Static, so one value serves every DefaultVersionData. The copy methods move it to and from
	/// the VersionData statics of the same names.
	/// </summary>
	public static int m_iCurrentAssetBundleIndex = 0;
	public static int m_iCurrentEssAssetBundleIndex = 0;
	public static int m_iCurrentOtherAssetBundleIndex = 0;
	
	public const string VersionDataFileName="VersionData";
	public string m_strActiveABTests;
	
	public void setVersionData(ref VersionData vdata)
	{
		// Copies the loaded-once flag as well, so the VersionData reflects whatever this component
		// last held.
		vdata.m_bHasVersionDataLoadedOnce= m_bHasVersionDataLoadedOnce;
		vdata.m_iGameVersion =m_iGameVersion;
		vdata.m_iMasterTableDataVersion =m_iMasterTableDataVersion;
		vdata.m_iPromotionDataVersion = m_iPromotionDataVersion;
		vdata.m_iStoreUIDataVersion = m_iStoreUIDataVersion;
		vdata.m_iEconomyDataVersion = m_iEconomyDataVersion;
		vdata.m_iEventsDataVersion = m_iEventsDataVersion;
		vdata.m_iDailyObjectiveVersion = m_iDailyObjectiveVersion;
		vdata.m_iAbusiveDataVersion = m_iAbusiveDataVersion;
		vdata.m_ifeaturedPlayersDataVersion = m_ifeaturedPlayersDataVersion;
		vdata.m_iDailyBonusGridVersion = m_iDailyBonusGridVersion;
			vdata.m_iSalePopupVersion = m_iSalePopupVersion;
		vdata.m_iBattingXMLVersion= m_iBattingXMLVersion;
		vdata.m_iShowAdsVersion = m_iShowAdsVersion;
		vdata.m_iConfigVersion = m_iConfigVersion;
		vdata.m_iWorldTourMatchInfoDataVersion = m_iWorldTourMatchInfoDataVersion;
		vdata.m_iLeagueDataVersion = m_iLeagueDataVersion;

		vdata.m_challengersDataDataVersion = m_challengersDataDataVersion;

		vdata.m_iMultiplayerRewardVersion = m_iMultiplayerRewardVersion;
		vdata.m_ichallangersPlayingTeam= m_ichallangersPlayingTeam;
		vdata.m_GameStoreURL = m_GameStoreURL;
		vdata.m_PlayerDataFTUEVersion= m_PlayerDataFTUEVersion;
	     
		// Each loop needs its temp list to be non-null, which setDefaultData or inspector
		// deserialization provides. Example: an assetbundledata with Key "core" and Value 4
		// becomes the pair ("core", 4). A fresh list is built, so later edits to vdata's list do
		// not reach the temp list.
		vdata.m_dicAssestBundlesInfo=new List<KeyValuePair<string, int>>();
		for (int i=0; i<m_tempdicAssestBundlesInfo.Count; i++) {

            KeyValuePair<string, int> kp = new KeyValuePair<string, int>(m_tempdicAssestBundlesInfo[i].Key, m_tempdicAssestBundlesInfo[i].Value);
			vdata.m_dicAssestBundlesInfo.Add(kp);
		}
		vdata.m_dicEssAssestBundlesInfo=new List<KeyValuePair<string, int>>();
		for (int i=0; i<m_tempdicEssAssestBundlesInfo.Count; i++) {
			KeyValuePair<string,int> kp=new KeyValuePair<string,int>(m_tempdicEssAssestBundlesInfo[i].Key,m_tempdicEssAssestBundlesInfo[i].Value);
			vdata.m_dicEssAssestBundlesInfo.Add(kp);
		}
		vdata.m_dicOtherAssetbundlesInfo = new List<KeyValuePair<string, int>>();
		for (int i=0; i<m_tempdicOtherAssetbundlesInfo.Count; i++) {
			KeyValuePair<string,int> kp=new KeyValuePair<string,int>(m_tempdicOtherAssetbundlesInfo[i].Key,m_tempdicOtherAssetbundlesInfo[i].Value);
			vdata.m_dicOtherAssetbundlesInfo.Add(kp);
		}

		vdata.m_dicAssetBundleCDNLinks = m_dicAssetBundleCDNLinks;
		vdata.m_dicEssAssetBundleCDNLinks = m_dicEssAssetBundleCDNLinks;
		vdata.m_dicOtherAssetBundleCDNLinks = m_dicOtherAssetBundleCDNLinks;
		
		// Writes the static indices, which changes them for every user of VersionData, not only
		// vdata.
		VersionData.m_iCurrentAssetBundleIndex = m_iCurrentAssetBundleIndex;
		VersionData.m_iCurrentEssAssetBundleIndex = m_iCurrentEssAssetBundleIndex;
		VersionData.m_iCurrentOtherAssetBundleIndex = m_iCurrentOtherAssetBundleIndex;
		vdata.m_strActiveABTests = m_strActiveABTests;
	}
	public void setDefaultData(VersionData vdata)
	{
		m_bHasVersionDataLoadedOnce= vdata.m_bHasVersionDataLoadedOnce;
		m_iGameVersion =vdata.m_iGameVersion;
		m_iMasterTableDataVersion =vdata.m_iMasterTableDataVersion;
		m_iPromotionDataVersion = vdata.m_iPromotionDataVersion;
		m_iStoreUIDataVersion = vdata.m_iStoreUIDataVersion;
		m_iEconomyDataVersion = vdata.m_iEconomyDataVersion;
		m_iEventsDataVersion = vdata.m_iEventsDataVersion;
		m_iDailyObjectiveVersion = vdata.m_iDailyObjectiveVersion;
		m_iAbusiveDataVersion = vdata.m_iAbusiveDataVersion;
		m_ifeaturedPlayersDataVersion = vdata.m_ifeaturedPlayersDataVersion;
		m_iDailyBonusGridVersion = vdata.m_iDailyBonusGridVersion;
		m_iSalePopupVersion = vdata.m_iSalePopupVersion;
		m_iBattingXMLVersion= vdata.m_iBattingXMLVersion;
		m_iShowAdsVersion = vdata.m_iShowAdsVersion;
		m_iConfigVersion = vdata.m_iConfigVersion;
		m_iWorldTourMatchInfoDataVersion = vdata.m_iWorldTourMatchInfoDataVersion;
		m_iLeagueDataVersion = vdata.m_iLeagueDataVersion;

		m_challengersDataDataVersion = vdata.m_challengersDataDataVersion;

		m_iMultiplayerRewardVersion = vdata.m_iMultiplayerRewardVersion;
		m_ichallangersPlayingTeam= vdata.m_ichallangersPlayingTeam;
		m_GameStoreURL = vdata.m_GameStoreURL;
		m_PlayerDataFTUEVersion= vdata.m_PlayerDataFTUEVersion;
		// Both the pair list and its serializable twin are replaced rather than appended to, so a
		// second call drops the entries from the first. A null vdata list throws at Count.
		m_dicAssestBundlesInfo=new List<KeyValuePair<string, int>> ();
		m_tempdicAssestBundlesInfo=new List<assetbundledata> ();
		for (int i=0; i<vdata.m_dicAssestBundlesInfo.Count; i++) {

            KeyValuePair<string, int> kp = new KeyValuePair<string, int>(vdata.m_dicAssestBundlesInfo[i].Key, vdata.m_dicAssestBundlesInfo[i].Value);
		    m_dicAssestBundlesInfo.Add(kp);

            // Builds an assetbundledata with the same key and version so the inspector can show
            // the entry. setVersionData later turns it back into the same pair.
            m_tempdicAssestBundlesInfo.Add(new assetbundledata(vdata.m_dicAssestBundlesInfo[i].Key, vdata.m_dicAssestBundlesInfo[i].Value));
		}
		m_dicEssAssestBundlesInfo=new List<KeyValuePair<string, int>> ();
		m_tempdicEssAssestBundlesInfo=new List<assetbundledata>();
		for (int i=0; i<vdata.m_dicEssAssestBundlesInfo.Count; i++) {
			KeyValuePair<string,int> kp=new KeyValuePair<string,int>(vdata.m_dicEssAssestBundlesInfo[i].Key,vdata.m_dicEssAssestBundlesInfo[i].Value);
			m_dicEssAssestBundlesInfo.Add(kp);
			m_tempdicEssAssestBundlesInfo.Add(new assetbundledata(vdata.m_dicEssAssestBundlesInfo[i].Key,vdata.m_dicEssAssestBundlesInfo[i].Value));
		}
		m_dicOtherAssetbundlesInfo=new List<KeyValuePair<string, int>> ();
		m_tempdicOtherAssetbundlesInfo=new List<assetbundledata>();
		for (int i=0; i<vdata.m_dicOtherAssetbundlesInfo.Count; i++) {
			KeyValuePair<string,int> kp=new KeyValuePair<string,int>(vdata.m_dicOtherAssetbundlesInfo[i].Key,vdata.m_dicOtherAssetbundlesInfo[i].Value);
			m_dicOtherAssetbundlesInfo.Add(kp);
			m_tempdicOtherAssetbundlesInfo.Add(new assetbundledata(vdata.m_dicOtherAssetbundlesInfo[i].Key,vdata.m_dicOtherAssetbundlesInfo[i].Value));
		}


		// Shares vdata's lists rather than copying them, so editing them here changes vdata too.
		m_dicAssetBundleCDNLinks = vdata.m_dicAssetBundleCDNLinks;
		m_dicEssAssetBundleCDNLinks = vdata.m_dicEssAssetBundleCDNLinks;
		m_dicOtherAssetBundleCDNLinks = vdata.m_dicOtherAssetBundleCDNLinks;
		
		// Reads VersionData's statics into this class's statics; the instance data in vdata plays
		// no part here.
		m_iCurrentAssetBundleIndex = VersionData.m_iCurrentAssetBundleIndex;
		m_iCurrentEssAssetBundleIndex = VersionData.m_iCurrentEssAssetBundleIndex;
		m_iCurrentOtherAssetBundleIndex = VersionData.m_iCurrentOtherAssetBundleIndex;
		m_strActiveABTests = vdata.m_strActiveABTests;
	}
}

/// <summary>
/// Serializable key/version pair so that bundle entries can be shown and edited in the inspector,
/// which KeyValuePair cannot do.
/// </summary>
[System.Serializable]
public class assetbundledata {
	public string Key= string.Empty;
	public int Value;

	public assetbundledata (string key, int value) {
		Key = key;
		Value = value;
	}
}
