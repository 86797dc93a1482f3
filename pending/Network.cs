// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- network / server / storage
public partial class CNetworkManager : UnityEngine.MonoBehaviour { 
        public static global::CNetworkManager Instance; // 235x e.g. CFatigueOutPopUp.cs:64 CNetworkManager.Instance.getReplenishCounter
        public static int reward_type; // 20x e.g. CFatigueOutPopUp.cs:83 CNetworkManager.reward_type = 2
        public static int playerid; // 7x e.g. CFatigueOutPopUp.cs:84 CNetworkManager.playerid = playerID
        public static string placementName; // 15x e.g. CGameModuleHandler.cs:2396 CNetworkManager.placementName = "belrovan_qm_2_batting
        public enum eReward { eCHANGETOSS, eNONE, } // 3x e.g. CNewTossPage.cs:230 CNetworkManager.eReward.eCHANGETOSS
        public static string[] iapProducts; // 2x e.g. CStoreCoinsTile.cs:29 CNetworkManager.iapProducts[m_id]
    
        public bool getReplenishCounter() { throw new System.NotImplementedException(); } // 2x e.g. CFatigueOutPopUp.cs:64 CNetworkManager.Instance.getReplenishCounter()
        public bool checkForRewardedVideo(string a0) { throw new System.NotImplementedException(); } // 9x e.g. CFatigueOutPopUp.cs:64 CNetworkManager.Instance.checkForRewardedVideo("belrovan_re
        public void displayRewardedVideo(string a0) { throw new System.NotImplementedException(); } // 7x e.g. CFatigueOutPopUp.cs:85 CNetworkManager.Instance.displayRewardedVideo("belrovan_rep
        public void adFinishedCallback(global::System.Action<bool> addFinish) { throw new System.NotImplementedException(); } // 7x e.g. CFatigueOutPopUp.cs:86 CNetworkManager.Instance.adFinishedCallback(this.AddFinish)
        public void setReplenishCounter() { throw new System.NotImplementedException(); } // 2x e.g. CFatigueOutPopUp.cs:103 CNetworkManager.Instance.setReplenishCounter()
        public void cancelNotificationForID(int playerID) { throw new System.NotImplementedException(); } // 2x e.g. CFatigueOutPopUp.cs:104 CNetworkManager.Instance.cancelNotificationForID(playerID)
        public void sendSwrveEventWithParams(string a0, global::System.Collections.Generic.Dictionary<string, string> customEventPayload) { throw new System.NotImplementedException(); } // 160x e.g. CGameFSM.cs:150 CNetworkManager.Instance.sendSwrveEventWithParams("action.LS_" +
        public void sendSwrveEvent(string a0) { throw new System.NotImplementedException(); } // 27x e.g. CInformationPanel.cs:48 CNetworkManager.Instance.sendSwrveEvent("action.infopage_
        public global::System.DateTime getCurrentServerTime() { throw new System.NotImplementedException(); } // 2x e.g. CMainMenu.cs:296 CNetworkManager.Instance.getCurrentServerTime ()
        public bool checkForInterstitial(string placementName) { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:2428 CNetworkManager.Instance.checkForInterstitial(CNetworkM
        public void displayInterstitial(string placementName) { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:2430 CNetworkManager.Instance.displayInterstitial(CNetworkMa
        public void sendKochavaEventWithParams(string a0, global::System.Collections.Generic.Dictionary<string, object> param) { throw new System.NotImplementedException(); } // 7x e.g. CNewWinLosePage.cs:246 CNetworkManager.Instance.sendKochavaEventWithParams (name, 
        public void RestorePurchases() { throw new System.NotImplementedException(); } // 1x e.g. CSettingsPanel.cs:211 CNetworkManager.Instance.RestorePurchases()
        public void BuyProductID(string a0) { throw new System.NotImplementedException(); } // 1x e.g. CStoreCoinsTile.cs:31 CNetworkManager.Instance.BuyProductID(CNetworkManager.iapPro
        public void sendKochavaEvent(string a0) { throw new System.NotImplementedException(); } // 3x e.g. PlayerSelectionManagement.cs:116 CNetworkManager.Instance.sendKochavaEvent("team_s
    }
public partial class NetworkManager { 
        public bool IsOnline; // 16x e.g. CCurrentLeagueInformation.cs:63 !Singleton<NetworkManager>.Instance.IsOnline
        public static global::NetworkManager Instance; // 66x e.g. CGameFSM.cs:521 NetworkManager.Instance.IsOnline
    
        public global::NetworkCall NetwokCallToken; // 45x e.g. StorageManager.cs:135 NetworkManager.Instance.NetwokCallToken = NetworkCall.None
    }
public enum NetworkCall { 
        LoadingBowlingAIdata,
        LoadBattingAIdata,
        LoadAbusiveData,
        LoadLeagueData,
        LoadChallengersData,
        LoadFeaturedPlayersData,
        LoadConfig,
        LoadMasterEventData,
        None,
        LoadUserABTestData,
        LoadPromotionData,
        GetHighestScoreTournaments,
        GetHighestScoreMatches,
        AddOrUpdataUserABTestData,
        LoadLatestObjectives,
        AddOrUpdataUserDataForEvents,
        LoadUserInventory,
        LoadGameSpecificUserData,
        LoadUserEventsData,
        LoadUserEventsDataOnly,
        LoadDRMUIDData,
        UpdateDRMUIDData,
        CreateUserInventory,
        CreateUserData,
        LoadMasterEconomyData,
        UpdateUserData,
        ReUpdateNewUserData,
        LoadVersionData,
        LoadDailyObjectiveMasterData,
    }
public enum LoadUpdateNetworkCall { 
        UpdateMultiplayerRewardLeague,
        UpdateUserProfile,
        CreateInventoryAndUserProfile,
        LoadInventory,
        LoadUserData,
        LoadUserEventsData,
        LoadUserEventsDataOnly,
        CreateUserData,
        UpdateInventory,
        UpdateInventoryAndUserProfile,
        UpdateUserMail,
        UpdateUserMailInventoryProfile,
        UpdateUserSales,
        UpdateUserDailyObjectives,
        UpdateUserProfileForRC,
        UpdateUserAchivementRC,
        UpdateUserLocalStoageRC,
        UpdateUserWorldTourDataRC,
        UpdateUserWorldCUPDataRC,
        UpdateUserRemoveAd,
        UpdateUserOnlyBattingMode,
        UpdateUserPlayerCountryLevel,
        UpdateUserOnlyBattingLevel,
        UpdateUserQuickMatch_Over_2,
        UpdateUserQuickMatch_Over_5,
        UpdateUserQuickMatch_Over_20,
        UpdateUserMultiplayerMatchCount,
    }
public partial class IGNetworkCallBack { 
        public virtual void OnSuccess(object response) { throw new System.NotImplementedException(); } // 10x e.g. NetworkCallBacks.cs:18 [override in NCBSyncUserInventory]
        public virtual void OnException(global::System.Exception ex) { throw new System.NotImplementedException(); } // 10x e.g. NetworkCallBacks.cs:25 [override in NCBSyncUserInventory]
        public global::NetworkCall m_Token; // 10x e.g. NetworkCallBacks.cs:15 [base from NCBSyncUserInventory] m_Token = a_call;
        public void ResetStorageData() { throw new System.NotImplementedException(); } // 10x e.g. NetworkCallBacks.cs:22 [base from NCBSyncUserInventory] ResetStorageData();
    }
public partial class UserManager { 
        public bool IsLoggedin; // 5x e.g. ABTestData.cs:33 Singleton<UserManager>.Instance.IsLoggedin
        public bool IsNewUser; // 2x e.g. ABTestData.cs:67 !Singleton<UserManager>.Instance.IsNewUser
        public string UserName; // 7x e.g. ABTestData.cs:142 Singleton<UserManager>.Instance.UserName
        public void LoginUsingShepHertz(string a_UserEmail, string a_UserPassWord) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:532 Singleton<UserManager>.Instance.LoginUsingShepHertz(a_UserEmail, a
        public void ResetUserPassword(string a_UserEmail) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:869 Singleton<UserManager>.Instance.ResetUserPassword(a_UserEmail)
        public void CreateShepHertzUser(string a_TeamName, string a_Password, string a_UserEmail) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:898 Singleton<UserManager>.Instance.CreateShepHertzUser(a_TeamName, a_
        public static global::UserManager Instance; // 11x e.g. StorageManager.cs:200 UserManager.Instance.UserName
    }
public partial class CUserProfileRC { 
        public static global::CUserProfileRC Instance; // 30x e.g. CGameFSM.cs:561 CUserProfileRC.Instance.RCProfileData
        public enum EFTUEStatus { NotStarted, } // 1x e.g. CSceneLoadingHandler.cs:402 CUserProfileRC.EFTUEStatus.NotStarted
    
        public global::CUserProfileData RCProfileData; // 10x e.g. CGameFSM.cs:561 CUserProfileRC.Instance.RCProfileData.TeamName
        public global::UNNAMED_UserObjectivesData UserObjectivesData; // 18x e.g. CGameFSM.cs:730 CUserProfileRC.Instance.UserObjectivesData
        public global::CUserProfileRC.EFTUEStatus GetFTUEStatus() { throw new System.NotImplementedException(); } // 1x e.g. CSceneLoadingHandler.cs:402 CUserProfileRC.Instance.GetFTUEStatus()
        public void SetFTUEStatus(global::CFTUEManager.eFTUEStatus mainMenuWorldCupMatch, bool a1) { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:532 CUserProfileRC.Instance.SetFTUEStatus(CFTUEManager.eFTUEStat
    }
public partial class CUserProfileData { 
        public string TeamName; // 3x e.g. CGameFSM.cs:561 CUserProfileRC.Instance.RCProfileData.TeamName = PlayerPrefs.GetSt
        public bool FTUECardsGranted; // 2x e.g. CGameFSM.cs:706 CUserProfileRC.Instance.RCProfileData.FTUECardsGranted == false
        public int TeamLogoId; // 1x e.g. CNameYourTeamPage.cs:82 CUserProfileRC.Instance.RCProfileData.TeamLogoId = m_Selec
    
        public string GetString() { throw new System.NotImplementedException(); } // 4x e.g. StorageManager.cs:480 CUserProfileRC.Instance.RCProfileData.GetString ()
    }
public partial class CUserInventory { 
        public int GetEmptyInventorySlots() { throw new System.NotImplementedException(); } // 2x e.g. CDynamicPopupPurchaseHandler.cs:156 Singleton<CUserInventory>.Instance.GetEmptyInv
        public global::UNNAMED_InventoryUserProfile UserProfile; // 6x e.g. CDynamicPopupPurchaseHandler.cs:157 Singleton<CUserInventory>.Instance.UserProfile
        public global::UNNAMED_Inventory Inventory; // 3x e.g. CDynamicPopupPurchaseHandler.cs:204 Singleton<CUserInventory>.Instance.Inventory.P
        public enum CardFilter { Tier, } // 1x e.g. CDynamicPopupPurchaseHandler.cs:312 CUserInventory.CardFilter.Tier
        public void LoadUpdatedInventory(string userName) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:601 Singleton<CUserInventory>.Instance.LoadUpdatedInventory(Singleton<
        public void SetUserInventoryPC(global::JSON responseUserDataObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:664 Singleton<CUserInventory>.Instance.SetUserInventoryPC(responseUser
        public int GetInventorySlots() { throw new System.NotImplementedException(); } // 1x e.g. CPromoBuyInventoryPopup.cs:17 Singleton<CUserInventory>.Instance.GetInventorySlots
        public int GetInventoryItemCount() { throw new System.NotImplementedException(); } // 1x e.g. CPromoBuyInventoryPopup.cs:18 Singleton<CUserInventory>.Instance.GetInventoryItemC
        public global::CPlayerData GetNewPlayerDataFromID(int playerId, int lvl) { throw new System.NotImplementedException(); } // 1x e.g. CSuperStarOfTheDay.cs:179 Singleton<CUserInventory>.Instance.GetNewPlayerDataFromI
        public static global::CUserInventory Instance; // 18x e.g. StorageManager.cs:474 CUserInventory.Instance.InitializeNewInventory
        public void UserInventoryLoadedCallback(string a0) { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:1334 Singleton<CUserInventory>.Instance.UserInventoryLoadedCallb
    
        public void InitializeNewInventory() { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:474 CUserInventory.Instance.InitializeNewInventory()
        public global::UNNAMED_PendingGiftCards PendingGiftCards; // 3x e.g. StorageManager.cs:563 CUserInventory.Instance.PendingGiftCards.GetString
        public global::UNNAMED_OfferDataSales OfferDataSales; // 2x e.g. StorageManager.cs:571 CUserInventory.Instance.OfferDataSales.GetString
    
        public void AddItemListToInventory(global::System.Collections.Generic.List<global::CPlayerData> source) { throw new System.NotImplementedException(); } // 1x e.g. CDynamicPopupPurchaseHandler.cs:290 CGameFSM.Instance.UserInventory.AddItemListToI
    
        public string GetString() { throw new System.NotImplementedException(); } // 6x e.g. StorageManager.cs:475 CUserInventory.Instance.GetString()
    }
public partial class CInventoryItem { }
public partial class CPlayersData { 
        public global::CIGModelPlayer GetPlayerData(int m_currentBowlerID) { throw new System.NotImplementedException(); } // 27x e.g. CGameSettings.cs:1482 CGameFSM.Instance.PlayerData.GetPlayerData(playerID)
    }
public partial class CPlayerDataVO { 
        public static partial class EWicketStatus { public static global::CGameSettings.EWicketType NOT_OUT; } // compared with CGameSettings.EWicketType -> 1x e.g. CNewBattingSelectionPage.cs:123 CPlayerDataVO.EWicketStatus.NOT_OUT
    }
public partial class CCreatePlayerDataVo { 
        public enum PlayerLevel { Level_1, Level_2, Level_3, Level_4, } // 4x e.g. CBatsman.cs:1496 CCreatePlayerDataVo.PlayerLevel.Level_1
    }
public partial class CObjectiveAndAchievementSaveData { }
public partial class CAchievementAndObjectiveManager { 
        public static global::CAchievementAndObjectiveManager Instance; // 5x e.g. CBeforeResetForNextBall.cs:351 CAchievementAndObjectiveManager.Instance.SetValueCh
        public enum eObjectiveEventType { PerBall, FacebookConnection, } // 2x e.g. CBeforeResetForNextBall.cs:351 CAchievementAndObjectiveManager.eObjectiveEventType
    
        public void SetValueChange(global::CAchievementAndObjectiveManager.eObjectiveEventType perBall, object a1) { throw new System.NotImplementedException(); } // 2x e.g. CBeforeResetForNextBall.cs:351 CAchievementAndObjectiveManager.Instance.SetValueCh
        public void SetValueChange(global::CAchievementAndObjectiveManager.eObjectiveEventType facebookConnection) { throw new System.NotImplementedException(); } // 2x e.g. CBeforeResetForNextBall.cs:351 CAchievementAndObjectiveManager.Instance.SetValueCh
        public object GetListOfDailyObjectives() { throw new System.NotImplementedException(); } // 2x e.g. CGameFSM.cs:730 CAchievementAndObjectiveManager.Instance.GetListOfDailyObjectives(
        public void InterruptMatchAndObjectives() { throw new System.NotImplementedException(); } // 1x e.g. CPauseMenuPage.cs:342 CAchievementAndObjectiveManager.Instance.InterruptMatchAndOb
    }
public partial class CMasterTables { 
        public bool HaveMastersLoadedOnce; // 8x e.g. AbusiveData.cs:91 Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce = Single
        public global::EconomyValues EconomyValuesInstance; // 10x e.g. CDynamicPopupPurchaseHandler.cs:36 Singleton<CMasterTables>.Instance.EconomyValue
        public global::CPlayerData GetPlayerDataById(int playerID) { throw new System.NotImplementedException(); } // 1x e.g. CFatigueOutPopUp.cs:28 Singleton<CMasterTables>.Instance.GetPlayerDataById (player
        public int GetInventorySlotPrice(object purchasedInventorySlotCount) { throw new System.NotImplementedException(); } // 3x e.g. CDynamicPopupPurchaseHandler.cs:204 Singleton<CMasterTables>.Instance.GetInventory
        public global::System.Collections.Generic.List<global::CPlayerData> GetPlayerDataList(global::CUserInventory.CardFilter tier, int index, int a2, int a3, int a4) { throw new System.NotImplementedException(); } // 1x e.g. CDynamicPopupPurchaseHandler.cs:312 Singleton<CMasterTables>.Instance.GetPlayerDat
        public static global::CMasterTables Instance; // 1x e.g. PlayerUpgradePoPuP.cs:30 CMasterTables.Instance.GetPlayerDataById
    }
public partial class VersionData { 
        public static global::VersionData LastLoadedVersionDataInstance; // 2x e.g. BattingAIXMLData.cs:16 VersionData.LastLoadedVersionDataInstance.BattingXMLVersion
        public static global::VersionData Instance; // 23x e.g. ABTestData.cs:46 VersionData.Instance.ActiveABTests
        public bool m_bHasVersionDataLoadedOnce; // 2x e.g. DefaultVersionData.cs:75 vdata.m_bHasVersionDataLoadedOnce= m_bHasVersionDataLoade
        public int m_iGameVersion; // 2x e.g. DefaultVersionData.cs:76 vdata.m_iGameVersion =m_iGameVersion
        public int m_iMasterTableDataVersion; // 2x e.g. DefaultVersionData.cs:77 vdata.m_iMasterTableDataVersion =m_iMasterTableDataVersio
        public int m_iPromotionDataVersion; // 2x e.g. DefaultVersionData.cs:78 vdata.m_iPromotionDataVersion = m_iPromotionDataVersion
        public int m_iStoreUIDataVersion; // 2x e.g. DefaultVersionData.cs:79 vdata.m_iStoreUIDataVersion = m_iStoreUIDataVersion
        public int m_iEconomyDataVersion; // 2x e.g. DefaultVersionData.cs:80 vdata.m_iEconomyDataVersion = m_iEconomyDataVersion
        public int m_iEventsDataVersion; // 2x e.g. DefaultVersionData.cs:81 vdata.m_iEventsDataVersion = m_iEventsDataVersion
        public int m_iDailyObjectiveVersion; // 2x e.g. DefaultVersionData.cs:82 vdata.m_iDailyObjectiveVersion = m_iDailyObjectiveVersion
        public int m_iAbusiveDataVersion; // 2x e.g. DefaultVersionData.cs:83 vdata.m_iAbusiveDataVersion = m_iAbusiveDataVersion
        public int m_ifeaturedPlayersDataVersion; // 2x e.g. DefaultVersionData.cs:84 vdata.m_ifeaturedPlayersDataVersion = m_ifeaturedPlayersD
        public int m_iDailyBonusGridVersion; // 2x e.g. DefaultVersionData.cs:85 vdata.m_iDailyBonusGridVersion = m_iDailyBonusGridVersion
        public int m_iSalePopupVersion; // 2x e.g. DefaultVersionData.cs:86 vdata.m_iSalePopupVersion = m_iSalePopupVersion
        public int m_iBattingXMLVersion; // 2x e.g. DefaultVersionData.cs:87 vdata.m_iBattingXMLVersion= m_iBattingXMLVersion
        public int m_iShowAdsVersion; // 2x e.g. DefaultVersionData.cs:88 vdata.m_iShowAdsVersion = m_iShowAdsVersion
        public int m_iConfigVersion; // 2x e.g. DefaultVersionData.cs:89 vdata.m_iConfigVersion = m_iConfigVersion
        public int m_iWorldTourMatchInfoDataVersion; // 2x e.g. DefaultVersionData.cs:90 vdata.m_iWorldTourMatchInfoDataVersion = m_iWorldTourMatc
        public int m_iLeagueDataVersion; // 2x e.g. DefaultVersionData.cs:91 vdata.m_iLeagueDataVersion = m_iLeagueDataVersion
        public int m_challengersDataDataVersion; // 2x e.g. DefaultVersionData.cs:93 vdata.m_challengersDataDataVersion = m_challengersDataDat
        public int m_iMultiplayerRewardVersion; // 2x e.g. DefaultVersionData.cs:95 vdata.m_iMultiplayerRewardVersion = m_iMultiplayerRewardV
        public int m_ichallangersPlayingTeam; // 2x e.g. DefaultVersionData.cs:96 vdata.m_ichallangersPlayingTeam= m_ichallangersPlayingTea
        public string m_GameStoreURL; // 2x e.g. DefaultVersionData.cs:97 vdata.m_GameStoreURL = m_GameStoreURL
        public int m_PlayerDataFTUEVersion; // 2x e.g. DefaultVersionData.cs:98 vdata.m_PlayerDataFTUEVersion= m_PlayerDataFTUEVersion
        public global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, int>> m_dicAssestBundlesInfo; // 7x e.g. DefaultVersionData.cs:102 vdata.m_dicAssestBundlesInfo=new List<KeyValuePair<strin
        public global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, int>> m_dicEssAssestBundlesInfo; // 7x e.g. DefaultVersionData.cs:108 vdata.m_dicEssAssestBundlesInfo=new List<KeyValuePair<st
        public global::System.Collections.Generic.List<global::System.Collections.Generic.KeyValuePair<string, int>> m_dicOtherAssetbundlesInfo; // 7x e.g. DefaultVersionData.cs:113 vdata.m_dicOtherAssetbundlesInfo = new List<KeyValuePair
        public global::System.Collections.Generic.List<string> m_dicAssetBundleCDNLinks; // 2x e.g. DefaultVersionData.cs:120 vdata.m_dicAssetBundleCDNLinks = m_dicAssetBundleCDNLink
        public global::System.Collections.Generic.List<string> m_dicEssAssetBundleCDNLinks; // 2x e.g. DefaultVersionData.cs:121 vdata.m_dicEssAssetBundleCDNLinks = m_dicEssAssetBundleC
        public global::System.Collections.Generic.List<string> m_dicOtherAssetBundleCDNLinks; // 2x e.g. DefaultVersionData.cs:122 vdata.m_dicOtherAssetBundleCDNLinks = m_dicOtherAssetBun
        public static int m_iCurrentAssetBundleIndex; // 2x e.g. DefaultVersionData.cs:125 VersionData.m_iCurrentAssetBundleIndex = m_iCurrentAsset
        public static int m_iCurrentEssAssetBundleIndex; // 2x e.g. DefaultVersionData.cs:126 VersionData.m_iCurrentEssAssetBundleIndex = m_iCurrentEs
        public static int m_iCurrentOtherAssetBundleIndex; // 2x e.g. DefaultVersionData.cs:127 VersionData.m_iCurrentOtherAssetBundleIndex = m_iCurrent
        public string m_strActiveABTests; // 2x e.g. DefaultVersionData.cs:128 vdata.m_strActiveABTests = m_strActiveABTests
    
        public string ActiveABTests; // 8x e.g. ABTestData.cs:46 Instance.CurrentRunningTest == VersionData.Instance.ActiveABTests
        public int BattingXMLVersion; // 1x e.g. BattingAIXMLData.cs:69 VersionData.Instance.BattingXMLVersion
        public int AbusiveDataVersion; // 2x e.g. AbusiveData.cs:79 VersionData.Instance.AbusiveDataVersion
        public int LeagueDataVersion; // 1x e.g. CCurrentLeagueInformation.cs:240 VersionData.Instance.LeagueDataVersion
        public void LoadVersionData() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:587 VersionData.Instance.LoadVersionData()
        public int FeaturedPlayersDataVersion; // 1x e.g. CSuperStarOfTheDayValue.cs:124 VersionData.Instance.FeaturedPlayersDataVersion
        public int ConfigVersion; // 1x e.g. ConfigData.cs:82 VersionData.Instance.ConfigVersion
        public int EventsDataVersion; // 2x e.g. EventsData.cs:94 VersionData.Instance.EventsDataVersion
        public int EconomyDataVersion; // 2x e.g. EconomyValues.cs:351 VersionData.Instance.EconomyDataVersion
        public int MasterTableDataVersion; // 2x e.g. MasterTableData.cs:100 VersionData.Instance.MasterTableDataVersion
        public int PromotionDataVersion; // 1x e.g. PromotionData.cs:71 VersionData.Instance.PromotionDataVersion
        public void LoadVersionDataCallBack(object[] a0) { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:1313 VersionData.Instance.LoadVersionDataCallBack(new object[] {
    }
public partial class StoreTabData { 
        public int Version; // 2x e.g. DefaultStoreTabData.cs:15 m_iVersion = sdata.Version
        public global::MasterBase.EMasterType MasterType; // 2x e.g. DefaultStoreTabData.cs:16 m_masterType = sdata.MasterType
    }
public partial class ShowAdsData { 
        public int Version; // 1x e.g. DefaultShowAdsData.cs:16 m_iVersion = sdata.Version
        public global::MasterBase.EMasterType MasterType; // 2x e.g. DefaultShowAdsData.cs:17 m_masterType = sdata.MasterType
        public global::System.Collections.Generic.List<global::ShowAdsDetails> m_AdsDetails; // 3x e.g. DefaultShowAdsData.cs:19 foreach (ShowAdsDetails cData in sdata.m_AdsDetails) { m_
        public int m_iVersion; // 1x e.g. DefaultShowAdsData.cs:30 sdata.m_iVersion = m_iVersion
    }
public partial class ShowAdsDetails { }
public partial class SalePopup { 
        public int Version; // 1x e.g. DefaultSalePopup.cs:33 m_iVersion = sdata.Version
        public global::MasterBase.EMasterType MasterType; // 2x e.g. DefaultSalePopup.cs:34 m_masterType = sdata.MasterType
        public global::System.Collections.Generic.List<global::Modes> m_modes; // 3x e.g. DefaultSalePopup.cs:36 foreach (Modes cData in sdata.m_modes) { m_modes.Add (cData
        public global::System.Collections.Generic.List<global::Offer> m_offers; // 3x e.g. DefaultSalePopup.cs:40 foreach (Offer cData in sdata.m_offers) { m_offers.Add (cDa
        public string m_disclaimerText; // 2x e.g. DefaultSalePopup.cs:44 m_disclaimerText = sdata.m_disclaimerText
        public string m_starBurstTextOnTopBar; // 2x e.g. DefaultSalePopup.cs:45 m_starBurstTextOnTopBar=sdata.m_starBurstTextOnTopBar
        public bool m_showPopupAtMainMenu; // 2x e.g. DefaultSalePopup.cs:46 m_showPopupAtMainMenu = sdata.m_showPopupAtMainMenu
        public int m_number_of_items_supported_on_sales_ui; // 2x e.g. DefaultSalePopup.cs:47 m_number_of_items_supported_on_sales_ui = sdata.m_number_of
        public bool m_showOnlyFirstItemAsImage; // 2x e.g. DefaultSalePopup.cs:48 m_showOnlyFirstItemAsImage = sdata.m_showOnlyFirstItemAsIma
        public string m_startTime; // 2x e.g. DefaultSalePopup.cs:49 m_startTime = sdata.m_startTime
        public string m_endTime; // 2x e.g. DefaultSalePopup.cs:50 m_endTime = sdata.m_endTime
        public int m_popupFrequencyInMS; // 2x e.g. DefaultSalePopup.cs:51 m_popupFrequencyInMS = sdata.m_popupFrequencyInMS
        public string m_subHeaderText; // 2x e.g. DefaultSalePopup.cs:52 m_subHeaderText = sdata.m_subHeaderText
        public string m_headerText; // 2x e.g. DefaultSalePopup.cs:53 m_headerText = sdata.m_headerText
        public int m_iVersion; // 1x e.g. DefaultSalePopup.cs:62 sdata.m_iVersion = m_iVersion
    }
public partial class WorldTourMatchInfoData { 
        public int Version; // 2x e.g. DefaultWorldTourMatchInfoData.cs:34 m_iVersion = wdata.Version
        public global::MasterBase.EMasterType MasterType; // 2x e.g. DefaultWorldTourMatchInfoData.cs:35 m_masterType = wdata.MasterType
        public global::System.Collections.Generic.List<global::WorldTourInfo> Matches; // 3x e.g. DefaultWorldTourMatchInfoData.cs:39 foreach (WorldTourInfo winfo in wdata.Matches)
    }
public partial class EncrytionKeys { 
        public byte[] Keys; // 1x e.g. DefaultEncrytionKeys.cs:14 keys = a_EncrytionKeys.Keys
        public byte[] Iv; // 1x e.g. DefaultEncrytionKeys.cs:15 iv = a_EncrytionKeys.Iv
        public byte[] keys; // 1x e.g. DefaultEncrytionKeys.cs:23 a_EncrytionKeys.keys = keys
        public byte[] iv; // 1x e.g. DefaultEncrytionKeys.cs:24 a_EncrytionKeys.iv = iv
    }
public partial class PromoCampaign { 
        public enum Regions { IND, } // 1x e.g. CGameFSM.cs:783 PromoCampaign.Regions.IND
    
        public string m_startTime; // 2x e.g. CGameFSM.cs:788 m_PromoValue.m_startTime != "00/00/00,00:00:00"
        public string m_endTime; // 2x e.g. CGameFSM.cs:788 m_PromoValue.m_endTime != "00/00/00,00:00:00"
    }
public partial class CPromotionalPopupValues { 
        public global::PromoCampaign GetCampaign(global::PromoCampaign.Regions iND, int a1) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:783 m_promotionalValues.GetCampaign(PromoCampaign.Regions.IND, 5)
        public void ReadFromJSONText(global::JSON a_objJSON) { throw new System.NotImplementedException(); } // 1x e.g. PromotionData.cs:33 CGameFSM.Instance.m_promotionalValues.ReadFromJSONText(a_objJS
    }
public partial class Offer { }
public partial class Modes { }
public partial class Upgrade { 
        public int UpgradeValue; // [VIA BattingUpgrade,BowlingUpgrade,FieldingUpgrade,shotUnlockUpgrade] 58x e.g. CGameSettin
    }
public partial class LeagueRewardHandler { 
        public static global::LeagueRewardHandler Instance; // 5x e.g. CMultiplayerLeaderboard.cs:130 LeagueRewardHandler.Instance.CurrentState
        public enum rewardHandlerState { none, GetTotalRecord, GetTotalRecordForLastLeague, GetuserRankForLastLeague, } // 5x e.g. CMultiplayerLeaderboard.cs:130 LeagueRewardHandler.rewardHandlerState.none
    
        public global::LeagueRewardHandler.rewardHandlerState CurrentState; // 5x e.g. CMultiplayerLeaderboard.cs:130 LeagueRewardHandler.Instance.CurrentState == League
    }
