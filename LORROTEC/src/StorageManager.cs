/*
 * Marks which server request is pending by setting NetworkManager.Instance.NetwokCallToken, builds
 * flat key/value payloads from game-state singletons (CUserInventory, CUserProfileRC, CGameFSM),
 * serialises them with CUtilities.DictionaryToJson, and keeps per-user save files under
 * Application.persistentDataPath named "<collection>_<LastLoggedInUser>".
 * SaveOrUpdateDocumentByKeyValueInLocal merges a JSON patch into such a file and, when asked,
 * reads the pending token to pick the callback to run, resetting the token to None first. Because
 * of that, callers set the token before saving. ReadFromUserData and ReadFromGameSpecificData read
 * the "UserData_" and "UserProfileProCricket_" files back. CompareLocalAndServerData checks them
 * against server responses cached on CGameFSM and reports whether they differ, with per-field
 * counts.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using System.Linq;
using LitJson;

//To Read/Write File By Path at user level unity
public class StorageManager : Singleton<StorageManager>, ISingleton
{
	/// <summary>
	/// Shared across all instances; only Log appends to it, and LoadingLogs exposes it read-only.
	/// </summary>
	private static string loadingLogs = string.Empty;
	/// <summary>
	/// Exposed through DbName and passed as the DBName argument of
	/// SaveOrUpdateDocumentByKeyValueInLocal, whose file path is built from the collection name and
	/// user only.
	/// </summary>
	private string m_dbName = "MAIN";
	private string m_masterTableCollection = "MasterTableData";
	private string m_leagueCollection = "LeagueDetails";
	private string m_configCollection = "Config";
	/// <summary>
	/// Collection name for inventory, profile, mail and sales; used as the local file prefix, so
	/// UpdateCommonCollection writes "UserData_&lt;user&gt;", the same file ReadFromUserData and
	/// UserDataExists look for.
	/// </summary>
	public const string m_userInventoryCollection = "UserData";
	/// <summary>
	/// Collection name for the game-specific profile; UpdateGameCollection saves under this prefix,
	/// giving the "UserProfileProCricket_&lt;user&gt;" file that ReadFromGameSpecificData reads.
	/// </summary>
	public const string m_GameSpecificUserDataCollection = "UserProfileProCricket";
	public const string m_EventsUserDataCollection = "UserDataEventsProCricket";
	private string playerCurrentTeamForMultiplayer = "playerCurrentTeamForMultiplayer";
	private string challangersList = "challengersList";
	private string m_aBTestCollection = "ActiveABTestGm2";
	private string m_eventCollection = "EventsData";
	private string m_facebookCollection = "FacebookIdData";

	/// <summary>
	/// Suffix joined onto most KEY_ constants below; for example, VersionDataID becomes "ver-101".
	/// Static initialisers run in textual order, so this field must stay above the keys that use
	/// it. If it were moved below them, they would be built while it is still null and would end in
	/// just "-".
	/// </summary>
	public static string NewVersion = "101";

	//DB Table Keys
	public static string VersionDataID = "ver-" + NewVersion;
	public static string KEY_ECONOMYMASTER_VERSION = "economyMaster-" + NewVersion;
	public static string KEY_DAILY_OBJECTIVE_VERSION = "do2-" + NewVersion;
	public static string KEY_ESSENICATIONAL_ASSETBUNDLES = "eab2-" + NewVersion;
	public static string KEY_ASSETBUNDLES = "ab2-" + NewVersion;
	public static string KEY_OTHER_ASSETBUNDLES = "oab2-" + NewVersion;
	public static string KEY_ECONOMYDATA_VERSION = "ecoData1-" + NewVersion;
	public static string KEY_EVENTSDATA_VERSION = "wdm-" + NewVersion;

	public static string KEY_LATESTDAILYOBJECTIVES = "latestObjectives2-" + NewVersion;
	public static string KEY_ABUSIVEDATA_VERSION = "abuse-" + NewVersion;
	public static string KEY_MASTER_TABLE_VERSION = "mtd-" + NewVersion;
	public static string KEY_PROMOTION_DATA_VERSION = "promo2-" + NewVersion;
	public static string KEY_STORE_UI_DATA_VERSION = "storeTabData-" + NewVersion;
	public static string KEY_AB_TEST_VERSION = "test2-" + NewVersion;
	public static string KEY_BATTING_XML_VERSION = "battingXmlData-" + NewVersion;
	public static string KEY_WORLDTOURMATCHINFODATA_VERSION = "worldTourMatchInfo-" + NewVersion;
	/// <summary>
	/// KEY_SHOWADS_VERSION and KEY_CONFIG_VERSION carry no NewVersion suffix, so changing
	/// NewVersion leaves these two keys as they are.
	/// </summary>
	public static string KEY_SHOWADS_VERSION = "showads";
	public static string KEY_CONFIG_VERSION = "config";
	public static string KEY_GAME_STORE_URL = "Game_Store_URL-" + NewVersion;
	public static string KEY_GAME_VERSION = "gm2And-" + NewVersion;


	/// <summary>
	/// Key holding the user name in every server payload built here; it is also passed as
	/// KeyToBeUsed to the local save.
	/// </summary>
	public const string m_userIdKey = "uid";
	public const string m_userInventoryKey = "inv";
	/// <summary>
	/// Profile field of the UserData document; CompareLocalAndServerData reads the first ';'
	/// section of its value as comma fields, with silver at index 0 and gold at index 1.
	/// </summary>
	public const string m_userProfileKey = "pro1";
	/// <summary>
	/// Sales offer data, written only by the UpdateUserSales case and the full sync in
	/// StartSyncToServer.
	/// </summary>
	public const string m_userSalesKey = "sales";
	public const string m_userEventsDataKey = "evnt";
	public const string m_userMailKey = "pendingGiftCard";
	/// <summary>
	/// A const, unlike the versioned KEY_ strings above; it names the achievements entry of the
	/// game-specific document.
	/// </summary>
	public const string KEY_ACHIEVEMENT_VERSION = "ach2";
	public const string KEY_FEATURE_PALYER_VERSION = "featuredPlayersData";
	public const string m_fbIdKey="fbId";


	/// <summary>
	/// Game-specific profile field; during comparison the first ';' section is split on commas,
	/// giving experience at index 0 and the tutorial value at index 5.
	/// </summary>
	public const string m_userProfileKeyRC = "pro2";
	public const string m_userStorageRC = "storage2";
	public const string m_userDaliyObjective = "dob2";

	/// <summary>
	/// Season, fixture and fixture-team strings come from CGameFSM.Instance.WorldTourData.Tour. In
	/// the fixture-team value, each ';' entry's fourth comma field is a result code that the
	/// comparison counts: 1 won, 2 lost, 3 drawn.
	/// </summary>
	public const string m_userSeasonKey = "season";
	public const string m_userFixtureKey = "fixture";
	public const string m_userFixtureTeamKey = "fixtureTeam";

	/// <summary>
	/// Value is built as "teamId,matchesPlayed,0,0,worldCupsWon,isPurchased"; the comparison reads
	/// index 1 back as matches played.
	/// </summary>
	public const string m_userWorldCup_infoKey = "WorldCup_UserInfo";

	public const string m_userWorldCupGroupStageKey = "WorldCup_GroupStage";
	public const string m_userWorldCupQualifierStageKey = "WorldCup_QualifierStage";
	public const string m_userWorldCupSemifinalStageKey = "WorldCup_SemifinalStage";
	public const string m_userWorldCupFinalStageKey = "WorldCup_FinalStage";

	/// <summary>
	/// These string keys each hold a single ToString() value from CGameFSM (a purchase flag or a
	/// level).
	/// </summary>
	public const string m_userRemoveAds_infoKey = "RemoveAds_Info";
	public const string m_userOnlyBatting_infoKey = "OnlyBatting_Info";
	public const string m_userOnlyBattingLevel_infoKey = "OnlyBattingLevel_Info";

	public const string m_userPlayerCountryLevel_infoKey = "PlayerCountryLevel_Info";

	/// <summary>
	/// Quick-match keys; CreateDefaultData and SynGameCollectionToServer fill them from CGameFSM
	/// fields, while UpdateGameCollection reads the PlayerPrefs ints "QuickMatchMode_2/5/20" (0
	/// when absent).
	/// </summary>
	public const string m_QuickMatchOver_2_infoKey = "QuickMatchOver_2";
	public const string m_QuickMatchOver_5_infoKey = "QuickMatchOver_5";
	public const string m_QuickMatchOver_20_infoKey = "QuickMatchOver_20";

	/// <summary>
	/// Also used as the PlayerPrefs key whose stored string is copied into the payload; when the
	/// key is missing, the default is CMultiplayerPage.getEncodedInt(0).
	/// </summary>
	public const string m_MultiplayerLeagueMatchCountKey = "matchCount";

	/// <summary>
	/// Also used as a PlayerPrefs key; when it is missing, the payload takes
	/// CCurrentLeagueInformation's encoded default leaderboard value.
	/// </summary>
	public const string m_MultiplayerLeagueRewardKey = "NonRewardedLeague";

	/// <summary>
	/// Document ids; the local-save dispatch resets InventoryDocId or UserDataDocId to empty when
	/// the matching load or create call completes.
	/// </summary>
	private string m_inventoryDocId = string.Empty;
	private string m_userDataDocId = string.Empty;
	private string m_drmDocId = string.Empty;
	string result = string.Empty;

	/// <summary>
	/// Reset to false in the UpdateUserData branch of the local-save dispatch.
	/// </summary>
	public bool IsComingForObjectivesAndAchievments;
	private bool m_isStoringInAppPurcahseData;
	/// <summary>
	/// Created once in OnInstanceCreated, before ReInitialize runs.
	/// </summary>
	private StringCipher m_encrytiponKeys;
	/// <summary>
	/// Set to true at the very start of StartSyncToServer, before the online check, so it becomes
	/// true even when offline; nothing in this class sets it back to false.
	/// </summary>
	public bool SyncToServerInProgress;
	/// <summary>
	/// Set by SaveOrUpdateDocumentByKeyValueInLocal when a non-empty payload is saved with
	/// a_ShouldSyncToServer left at its default of true; nothing here clears it.
	/// </summary>
	public bool ShouldSyncToServer;

	// Constructors

	private StorageManager()
	{
	}

	/// <summary>
	/// Creates the cipher and then runs ReInitialize, which may leave the pending token untouched
	/// if the network is unavailable.
	/// </summary>
	public void OnInstanceCreated()
	{
		m_encrytiponKeys = new StringCipher();
		ReInitialize();
	}

	// NO NULLING FOR SINGLETON CLASS
	public void ReInitialize()
	{	
		// Two early exits: if NetworkManager has not been created yet, log a warning; if it is
		// offline, return silently. Only when online is the pending token cleared to None, which
		// drops any call marked before.
		if (NetworkManager.Instance == null)
		{
			DebugUtils.Warning("NetworkManager Instance was null");
			return;
		}
		if (!NetworkManager.Instance.IsOnline)
		{	
			return;
		}
		else
		{
			DebugUtils.Log("StorageManager Instance Created", 0, DebugCategory.ALL);
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
		}
	}

	public static string LoadingLogs
	{
		get{ return loadingLogs; }
	}

	/// <summary>
	/// Each message is prefixed with "&gt;&gt;" and ends with a newline; Log("a") then Log("b")
	/// leaves "&gt;&gt;a\n&gt;&gt;b\n".
	/// </summary>
	public static void Log(string a_message)
	{
		loadingLogs += (">>" + a_message + "\n");
	}

	public string DbName
	{
		get { return m_dbName; }
	}

	public string InventoryDocId
	{
		get { return m_inventoryDocId; }
		set { m_inventoryDocId = value;	}
	}

	public string UserDataDocId
	{
		get { return m_userDataDocId; }
		set { m_userDataDocId = value; }
	}

	public bool IsStoringInAppPurcahseData
	{
		get { return m_isStoringInAppPurcahseData; }
		set { m_isStoringInAppPurcahseData = value; }
	}

	/// <summary>
	/// Offline calls are ignored without logging; when online, only the pending token is set.
	/// </summary>
	public void LoadABData()
	{
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}
		NetworkManager.Instance.NetwokCallToken = NetworkCall.LoadUserABTestData;
	}

	/// <summary>
	/// Mutates the caller's dictionary in place. Dictionary.Add throws ArgumentException if "uid",
	/// "matchId" (in the tournament path) or "unq" is already present, so passing the same
	/// dictionary twice fails.
	/// </summary>
	public void AddEventScoreData(Dictionary<string,object> a_dictionary)
	{
		bool isTournament = false;
		if (a_dictionary == null)
		{
			DebugUtils.LogError("Null argument passed");
			return;
		}

		//add useridKey to dictionary
		a_dictionary.Add(m_userIdKey, UserManager.Instance.UserName);
		// "uid" has already been added by this point, so the error return below still leaves it in
		// the caller's dictionary. matchId wins over tournamentId: user "ann" with matchId 12
		// gives "ann_12"; with only tournamentId 7 it gives "ann_7" and adds matchId "0".
		string uniqueString = string.Empty;
		if (a_dictionary.ContainsKey("matchId"))
			uniqueString = UserManager.Instance.UserName+"_"+a_dictionary["matchId"];
		else if(a_dictionary.ContainsKey("tournamentId"))
		{
			uniqueString = UserManager.Instance.UserName+"_"+a_dictionary["tournamentId"];
			isTournament = true;
			a_dictionary.Add("matchId","0");
		}
		else
		{
			DebugUtils.LogError("Key matchId/tournamentId missing");
			return;
		}

		// The combined "unq" key ties a score entry to both the user and the match or tournament.
		a_dictionary.Add("unq",uniqueString);
	}

	public void AddEventScoreDataAfterSearch(Dictionary<string,object> a_dictionary)
	{
	}

	/// <summary>
	/// Forwards unchanged to LoadEventScoreDataUser.
	/// </summary>
	public void LoadEventScoreDataOtherUser(Dictionary<string,object> a_dictionary)
	{
		LoadEventScoreDataUser(a_dictionary);
	}

	public void LoadEventScoreDataUser(Dictionary<string,object> a_dictionary)
	{
	}

	/// <summary>
	/// Forwards unchanged to LoadEventTopScoreDataMatches, which picks the call from the keys in
	/// the dictionary.
	/// </summary>
	public void LoadEventTopScoreDataTournaments(Dictionary<string,object> a_dictionary)
	{
		LoadEventTopScoreDataMatches(a_dictionary);
	}

	/// <summary>
	/// Chooses the pending call from the keys present. "eventId" is checked first and selects
	/// GetHighestScoreTournaments; otherwise "tournamentId" selects GetHighestScoreMatches. If
	/// neither key is present, the token is left as it was. There is no online check.
	/// </summary>
	public void LoadEventTopScoreDataMatches(Dictionary<string,object> a_dictionary)
	{
		if (a_dictionary == null)
		{
			DebugUtils.LogError("Null argument passed");
			return;
		}
		string eventId = string.Empty;
		if (a_dictionary.ContainsKey ("eventId")) {
			eventId = "eventId";
			NetworkManager.Instance.NetwokCallToken = NetworkCall.GetHighestScoreTournaments;
		} else if (a_dictionary.ContainsKey ("tournamentId")) {
			eventId = "tournamentId";
			NetworkManager.Instance.NetwokCallToken = NetworkCall.GetHighestScoreMatches;
		}
	}

	/// <summary>
	/// Sets AddOrUpdataUserABTestData as pending only when online.
	/// </summary>
	public void SaveOrUpdateUserABData(string a_jsonToWrite)
	{
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}
		else
		{
			NetworkManager.Instance.NetwokCallToken = NetworkCall.AddOrUpdataUserABTestData;
		}
	}

	/// <summary>
	/// The CGameFSM fetch flag is cleared only when online; offline, both the token and the flag
	/// keep their current values.
	/// </summary>
	public void LoadLatestDailyObjectives()
	{
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}
		NetworkManager.Instance.NetwokCallToken = NetworkCall.LoadLatestObjectives;
		CGameFSM.Instance.m_FetchUpdatedDailyObjectives = false;
	}

	/// <summary>
	/// Sets the given NetworkCall as pending only when online. The same pattern of online check
	/// then token is used by the loaders below.
	/// </summary>
	public void LoadStorageDataFor(NetworkCall a_call, string a_strValue)
	{
		//Network Call
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}
		NetworkManager.Instance.NetwokCallToken = a_call;
	}

	public void LoadTeamInfobyUserID(NetworkCall a_call, string a_strValue, IList<string> userID)
	{
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}
		NetworkManager.Instance.NetwokCallToken = a_call;
	}

	public void LoadTeamInfobyUserID(NetworkCall a_call, string userID)
	{
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}
		NetworkManager.Instance.NetwokCallToken = a_call;
	}

	/// <summary>
	/// Same effect as the other loaders, with the online test inverted into a single if block.
	/// </summary>
	public void LoadChallengersData(NetworkCall a_call, string key, string value)
	{
		if (NetworkManager.Instance.IsOnline) 
		{
			NetworkManager.Instance.NetwokCallToken = a_call;
		}
	}

	public void LoadLeagueData(NetworkCall a_call, string a_strValue)
	{
		//Network Call
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}
		NetworkManager.Instance.NetwokCallToken = a_call;
	}

	public void LoadDataFromConfig(NetworkCall a_call, string a_strValue)
	{
		//Network Call
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}
		NetworkManager.Instance.NetwokCallToken = a_call;
	}
//Feature Player Storage --Starts

	public void SaveOrUpdateMyTeam( string json, string key, string value)
	{
	}
// Feature PLayer Storage --Ends

	public void saveChallangersDataOnServer(string json)
	{
	}

	public void LoadStorageDataForXML(NetworkCall a_call, string a_strValue)
	{
		//Network Call
		if (!NetworkManager.Instance.IsOnline)
		{			
			return;
		}
		NetworkManager.Instance.NetwokCallToken = a_call;
	}

	/// <summary>
	/// Needs both an online connection and a logged-in user. Any exception from serialising the
	/// events profile is swallowed and the method returns before the token changes, so
	/// AddOrUpdataUserDataForEvents is marked only once JSON has been produced.
	/// </summary>
	public void SaveOrUpdateUserDataForEvents()
	{
		if(!NetworkManager.Instance.IsOnline)
		{
			DebugUtils.Log("SaveOrUpdateUserDataForEvents:: USER NOT ONLINE, NOT SAVING ", 1, DebugCategory.EVENTS);
			return;
		}
		if(!UserManager.Instance.IsLoggedin)
		{
			DebugUtils.Log("SaveOrUpdateUserDataForEvents:: USER NOT LOGGED IN, NOT SAVING ", 1, DebugCategory.EVENTS);
			return;
		}

		string json = string.Empty;

		try
		{
			json = MBSingleton<CEventsManager>.Instance.ObjectToJsonUserProfile();
		}
		catch (Exception)
		{
			return;
		}
		NetworkManager.Instance.NetwokCallToken = NetworkCall.AddOrUpdataUserDataForEvents;

		Dictionary<string, object> a_keyValuePairDic = new Dictionary<string, object>();
		a_keyValuePairDic.Add(m_userIdKey, UserManager.Instance.UserName);
		a_keyValuePairDic.Add(m_userEventsDataKey, json);
	}
		
	/// <summary>
	/// Maps a LoadUpdateNetworkCall to its NetworkCall token. Values not listed leave the token
	/// unchanged. No online check is made here, unlike the loaders above.
	/// </summary>
	public void LoadData(LoadUpdateNetworkCall a_loadUpdateNetworkCall)
	{
		DebugUtils.Log("LoadData called", 0, DebugCategory.ALL);
		switch (a_loadUpdateNetworkCall)
		{
		case LoadUpdateNetworkCall.LoadInventory:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.LoadUserInventory;
			DebugUtils.Log("LoadUpdateNetworkCall.LoadInventory Called!!!!", 3, DebugCategory.USER3);
			break;
		case LoadUpdateNetworkCall.LoadUserData:
			DebugUtils.Log("LoadUpdateNetworkCall.LoadUserData Called!!!!", 3, DebugCategory.USER3);
			NetworkManager.Instance.NetwokCallToken = NetworkCall.LoadGameSpecificUserData;
			break;
		case LoadUpdateNetworkCall.LoadUserEventsData:
			DebugUtils.Log("LoadUpdateNetworkCall.LoadUserData Called!!!!", 3, DebugCategory.USER3);
			NetworkManager.Instance.NetwokCallToken = NetworkCall.LoadUserEventsData;
			break;
		case LoadUpdateNetworkCall.LoadUserEventsDataOnly:
			DebugUtils.Log("LoadUpdateNetworkCall.LoadUserDataOnly Called!!!!", 3, DebugCategory.USER3);
			NetworkManager.Instance.NetwokCallToken = NetworkCall.LoadUserEventsDataOnly;
			break;
		}
	}

	public string DRMDocId
	{
		get { return m_drmDocId; }
		set { m_drmDocId = value; }
	}


	/// <summary>
	/// Marks LoadDRMUIDData as pending unconditionally; UserKey is not used in the body.
	/// </summary>
	public void LoadDRMUIDData(string UserKey)
	{

		DebugUtils.Log("Load DRMUIDData Called", 3, DebugCategory.ALL);
		NetworkManager.Instance.NetwokCallToken = NetworkCall.LoadDRMUIDData;
	}

	/// <summary>
	/// Marks UpdateDRMUIDData as pending and serialises a one-field payload with "val" set to "1".
	/// </summary>
	public void UpdateDRMUIDData()
	{

		DebugUtils.Log("Load DRMUIDData Called", 3, DebugCategory.ALL);
		NetworkManager.Instance.NetwokCallToken = NetworkCall.UpdateDRMUIDData;
		Dictionary<string, string> l_setKeyValuePair = new Dictionary<string, string>();
		l_setKeyValuePair.Add("val", "1");
		string updatedJSON = CUtilities.DictionaryToJson(l_setKeyValuePair);
	}

	/// <summary>
	/// Builds the first-time payload for either the inventory document or the game-specific
	/// document and marks the matching Create call as pending. Other enum values add only "uid" and
	/// set no token.
	/// </summary>
	public void CreateDefaultData(LoadUpdateNetworkCall a_LoadUpdateNetworkCall)
	{
		// PC builds skip payload building and the connectivity check completely; they only mark
		// the create call.
		if (CDebugSettings.Instance.RunningForPCBuild)
		{
			switch (a_LoadUpdateNetworkCall)
			{
			case LoadUpdateNetworkCall.CreateInventoryAndUserProfile:
				NetworkManager.Instance.NetwokCallToken = NetworkCall.CreateUserInventory;
				break;
			case LoadUpdateNetworkCall.CreateUserData:
				NetworkManager.Instance.NetwokCallToken = NetworkCall.CreateUserData;
				break;
			}
			return;	
		}
		// Offline on a device: the connectivity popup is shown and nothing is marked or built.
		if (!NetworkManager.Instance.IsOnline)
		{			
			CGameFSM.Instance.SetGenericPopupForLossOfInternetConnectivity(null);
			return;
		}

		Dictionary<string, string> l_keyValuePair = new Dictionary<string, string>();
		l_keyValuePair.Add(m_userIdKey, UserManager.Instance.UserName);

		switch (a_LoadUpdateNetworkCall)
		{
		case LoadUpdateNetworkCall.CreateInventoryAndUserProfile:
			// The new inventory must be initialised before GetString is called, so the payload
			// holds the fresh inventory and profile instead of stale state.
			CUserInventory.Instance.InitializeNewInventory();
			l_keyValuePair.Add(m_userInventoryKey, CUserInventory.Instance.GetString());
			l_keyValuePair.Add(m_userProfileKey, CUserInventory.Instance.UserProfile.GetString());
			break;
		case LoadUpdateNetworkCall.CreateUserData:
			DebugUtils.Log ("Creating UserData...", 3, DebugCategory.ALL);
			l_keyValuePair.Add (m_userProfileKeyRC, CUserProfileRC.Instance.RCProfileData.GetString ());
			// The default daily objectives are created before they are serialised on the next
			// line; reversing the two calls would store the previous objectives.
			CUserProfileRC.Instance.UserObjectivesData.CreateDefaultDailyObjective ();
			l_keyValuePair.Add (m_userDaliyObjective, CUserProfileRC.Instance.UserObjectivesData.DaliyObjectiveObjectToCSVJSON ());
			l_keyValuePair.Add (m_userStorageRC, CUserProfileRC.Instance.UserObjectivesData.LocalStorageObjectToCSVJSON ());
			l_keyValuePair.Add (KEY_ACHIEVEMENT_VERSION, CUserProfileRC.Instance.UserObjectivesData.AchivementObjectToCSVJSON ());
			l_keyValuePair.Add (m_userSeasonKey, CGameFSM.Instance.WorldTourData.Tour.GetSeasonString ());
			l_keyValuePair.Add (m_userFixtureKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureString ());
			l_keyValuePair.Add (m_userFixtureTeamKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureTeamString ());
			// For example, team 4, 10 matches played, 1 cup won, not purchased gives
			// "4,10,0,0,1,False". The comparison later reads index 1 (10) back from this layout.
			l_keyValuePair.Add (m_userWorldCup_infoKey, CGameFSM.Instance.WorldCup_PlayerTeamID+","+CGameFSM.Instance.m_UserNoOfMatchecsPlayed+",0,0,"+CGameFSM.Instance.m_NoOfWorldCupWon+","+CGameFSM.Instance.m_IsWorldCupPurchased);
			l_keyValuePair.Add (m_userWorldCupGroupStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupGroupStageTeamObjectToCSVJSON());
			l_keyValuePair.Add (m_userWorldCupQualifierStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupQualifiersTeamObjectToCSVJSON());
			l_keyValuePair.Add (m_userWorldCupSemifinalStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupSemiFinalsTeamObjectToCSVJSON());
			l_keyValuePair.Add (m_userWorldCupFinalStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupFinalsTeamObjectToCSVJSON());
			l_keyValuePair.Add (m_userRemoveAds_infoKey, CGameFSM.Instance.m_IsRemoveAdPurchased.ToString ());
			l_keyValuePair.Add (m_userOnlyBatting_infoKey, CGameFSM.Instance.m_IsOnlyBattingPurchased.ToString ());
			l_keyValuePair.Add (m_userOnlyBattingLevel_infoKey, CGameFSM.Instance.m_OnlyBattingLevel.ToString ());
			l_keyValuePair.Add (m_userPlayerCountryLevel_infoKey, CGameFSM.Instance.m_PlayerCountryLevel.ToString ());
			l_keyValuePair.Add (m_QuickMatchOver_2_infoKey, CGameFSM.Instance.m_QuickMatch_Over_2.ToString());
			l_keyValuePair.Add (m_QuickMatchOver_5_infoKey, CGameFSM.Instance.m_QuickMatch_Over_5.ToString());
			l_keyValuePair.Add (m_QuickMatchOver_20_infoKey, CGameFSM.Instance.m_QuickMatch_Over_20.ToString());
			// Both league values come from PlayerPrefs strings, falling back to encoded defaults
			// for a user who has none stored yet.
			l_keyValuePair.Add (m_MultiplayerLeagueMatchCountKey, PlayerPrefs.GetString(m_MultiplayerLeagueMatchCountKey, CMultiplayerPage.getEncodedInt(0)));
			l_keyValuePair.Add (m_MultiplayerLeagueRewardKey, PlayerPrefs.GetString(m_MultiplayerLeagueRewardKey, CCurrentLeagueInformation.Instance.getEncodedString(CCurrentLeagueInformation.m_previousLeaderboardDeafuleValue)));
			break;
		}

		string updatedJSON = CUtilities.DictionaryToJson(l_keyValuePair);
		// The token is set only after the payload is assembled, so a getter that throws above
		// leaves the previous token in place.
		switch (a_LoadUpdateNetworkCall)
		{
		case LoadUpdateNetworkCall.CreateInventoryAndUserProfile:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.CreateUserInventory;
			break;
		case LoadUpdateNetworkCall.CreateUserData:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.CreateUserData;
			break;
		}

		// In local-only debug mode, a PlayerPrefs counter of created user files is bumped by one
		// each time.
		if (CDebugSettings.Instance.m_bLoadOnlyFromLocal)
		{
			PlayerPrefs.SetInt ("NewUserFileCreated", PlayerPrefs.GetInt ("NewUserFileCreated", 0) + 1);
		}

		// Runs after the token is set. If the first FTUE part was already completed, a freshly
		// created user-data document has the MainMenuWorldCupMatch FTUE step set to false.
		if (a_LoadUpdateNetworkCall == LoadUpdateNetworkCall.CreateUserData && PlayerPrefs.GetInt ("ftueFirstPartComplete", 0) == 1)
		{
			CUserProfileRC.Instance.SetFTUEStatus(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, false);
		}
	}

	/// <summary>
	/// Updates parts of the UserData document, choosing fields by enum value, and returns without
	/// doing anything while the FTUE is on ResultPageDetails. UpdateUserData is marked before the
	/// payload is built.
	/// </summary>
	public void UpdateCommonCollection(LoadUpdateNetworkCall a_eUpdateCall)
	{
		if (CGameFSM.Instance.FTUEManager.GetStatus () == CFTUEManager.eFTUEStatus.ResultPageDetails)
		{
			return;
		}	
		NetworkManager.Instance.NetwokCallToken = NetworkCall.UpdateUserData;

		Dictionary<string, string> l_keyValuePair = new Dictionary<string, string>();
		switch (a_eUpdateCall)
		{
		case LoadUpdateNetworkCall.UpdateInventory:
			l_keyValuePair.Add(m_userInventoryKey, CUserInventory.Instance.GetString());
			break;
		case LoadUpdateNetworkCall.UpdateUserProfile:
			l_keyValuePair.Add(m_userProfileKey, CUserInventory.Instance.UserProfile.GetString());
			break;
		case LoadUpdateNetworkCall.UpdateInventoryAndUserProfile:
			l_keyValuePair.Add(m_userInventoryKey, CUserInventory.Instance.GetString());
			l_keyValuePair.Add(m_userProfileKey, CUserInventory.Instance.UserProfile.GetString());
			break;
		case LoadUpdateNetworkCall.UpdateUserMail:
			l_keyValuePair.Add(m_userMailKey, CUserInventory.Instance.PendingGiftCards.GetString());
			break;
		case LoadUpdateNetworkCall.UpdateUserMailInventoryProfile:
			l_keyValuePair.Add(m_userInventoryKey, CUserInventory.Instance.GetString());
			l_keyValuePair.Add(m_userProfileKey, CUserInventory.Instance.UserProfile.GetString());
			l_keyValuePair.Add(m_userMailKey, CUserInventory.Instance.PendingGiftCards.GetString());
			break;
		case LoadUpdateNetworkCall.UpdateUserSales:
			l_keyValuePair.Add(m_userSalesKey, CUserInventory.Instance.OfferDataSales.GetString());
			break;
		}

		string updatedJSON = CUtilities.DictionaryToJson(l_keyValuePair);

		// Only PC builds and local-only mode write here. The token is set again right before the
		// save, because SaveOrUpdateDocumentByKeyValueInLocal dispatches on it (switchAsPerToken
		// true) and reaches PostUserProfileDataRC through the UpdateUserData branch.
		if (CDebugSettings.Instance.RunningForPCBuild || CDebugSettings.Instance.m_bLoadOnlyFromLocal)
		{
			NetworkManager.Instance.NetwokCallToken = NetworkCall.UpdateUserData;
			SaveOrUpdateDocumentByKeyValueInLocal(DbName, m_userInventoryCollection, m_userIdKey, UserManager.Instance.UserName, updatedJSON, true);
		}
	}

	/// <summary>
	/// Marks ReUpdateNewUserData as pending with the current inventory and profile; the matching
	/// branch of the local-save dispatch calls PostEconnomyValuesSavedToProfile.
	/// </summary>
	public void UpdateNewUserData_ReInitFromEconomy()
	{
		Dictionary<string, string> l_keyValuePair = new Dictionary<string, string>();
		NetworkManager.Instance.NetwokCallToken = NetworkCall.ReUpdateNewUserData;
		l_keyValuePair.Add(m_userInventoryKey, CUserInventory.Instance.GetString());
		l_keyValuePair.Add(m_userProfileKey, CUserInventory.Instance.UserProfile.GetString());
		string updatedJSON = CUtilities.DictionaryToJson(l_keyValuePair);
		if (CDebugSettings.Instance.m_bLoadOnlyFromLocal || CDebugSettings.Instance.RunningForPCBuild)
		{
			NetworkManager.Instance.NetwokCallToken = NetworkCall.ReUpdateNewUserData;
		}
	}

	/// <summary>
	/// Updates parts of the game-specific document, choosing fields by enum value.
	/// a_ShallChangeState only appears in the log line. UpdateUserData is marked first, whichever
	/// case applies.
	/// </summary>
	public void UpdateGameCollection(LoadUpdateNetworkCall a_eUpdateCall, bool a_ShallChangeState = true)
	{
		DebugUtils.Log("UpdateGameCollection : a_eUpdateCall = " + a_eUpdateCall + " : a_ShallChangeState = " + a_ShallChangeState, 0, DebugCategory.ALL);
		NetworkManager.Instance.NetwokCallToken = NetworkCall.UpdateUserData;

		Dictionary<string, string> l_keyValuePair = new Dictionary<string, string>();
		switch (a_eUpdateCall)
		{		
		case LoadUpdateNetworkCall.UpdateUserDailyObjectives:
			l_keyValuePair.Add(m_userDaliyObjective, CUserProfileRC.Instance.UserObjectivesData.DaliyObjectiveObjectToCSVJSON ());
			break;
		case LoadUpdateNetworkCall.UpdateUserProfile:
			// No field is added here, so the payload stays empty and the local save below returns
			// before writing or dispatching, leaving UpdateUserData pending.
			DebugUtils.Error("Do nont use this table to store user profile");
			break;
		case LoadUpdateNetworkCall.UpdateUserProfileForRC:
			l_keyValuePair.Add (m_userProfileKeyRC, CUserProfileRC.Instance.RCProfileData.GetString ());
			l_keyValuePair.Add (m_userDaliyObjective, CUserProfileRC.Instance.UserObjectivesData.DaliyObjectiveObjectToCSVJSON ());
			l_keyValuePair.Add (m_userStorageRC, CUserProfileRC.Instance.UserObjectivesData.LocalStorageObjectToCSVJSON ());
			l_keyValuePair.Add (KEY_ACHIEVEMENT_VERSION, CUserProfileRC.Instance.UserObjectivesData.AchivementObjectToCSVJSON ());
			l_keyValuePair.Add (m_userFixtureKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureString ());
			l_keyValuePair.Add (m_userSeasonKey, CGameFSM.Instance.WorldTourData.Tour.GetSeasonString ());
			l_keyValuePair.Add (m_userFixtureTeamKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureTeamString ());
			break;
		case LoadUpdateNetworkCall.UpdateUserAchivementRC:
			l_keyValuePair.Add (KEY_ACHIEVEMENT_VERSION, CUserProfileRC.Instance.UserObjectivesData.AchivementObjectToCSVJSON ());
			break;
		case LoadUpdateNetworkCall.UpdateUserLocalStoageRC:
			l_keyValuePair.Add (m_userStorageRC, CUserProfileRC.Instance.UserObjectivesData.LocalStorageObjectToCSVJSON ());
			break;
		case LoadUpdateNetworkCall.UpdateUserWorldTourDataRC:
			// Only this case guards against a missing WorldTourData or Tour. When either is null
			// nothing is added, which leads to the same empty-payload early return. The other
			// cases dereference these objects directly.
			if ((CGameFSM.Instance.WorldTourData) != null)
			{
				if (CGameFSM.Instance.WorldTourData.Tour != null)
				{
					l_keyValuePair.Add (m_userFixtureKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureString ());
					l_keyValuePair.Add (m_userSeasonKey, CGameFSM.Instance.WorldTourData.Tour.GetSeasonString ());
					l_keyValuePair.Add (m_userFixtureTeamKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureTeamString ());
				} else
				{
					DebugUtils.Log ("THE WORLD TOUR DATA [TOUR] IS NULL !!!", 0, DebugCategory.ALL);
				}
			} else
			{
				DebugUtils.Log ("THE WORLD TOUR DATA IS NULL !!!", 0, DebugCategory.ALL);
			}
			break;
		case LoadUpdateNetworkCall.UpdateUserWorldCUPDataRC:
			DebugUtils.Log("Updating User WorldCup Data RC......", 3, DebugCategory.USER1);
			l_keyValuePair.Add (m_userProfileKeyRC, CUserProfileRC.Instance.RCProfileData.GetString ());
			l_keyValuePair.Add (m_userDaliyObjective, CUserProfileRC.Instance.UserObjectivesData.DaliyObjectiveObjectToCSVJSON ());
			l_keyValuePair.Add (m_userStorageRC, CUserProfileRC.Instance.UserObjectivesData.LocalStorageObjectToCSVJSON ());
			l_keyValuePair.Add (KEY_ACHIEVEMENT_VERSION, CUserProfileRC.Instance.UserObjectivesData.AchivementObjectToCSVJSON ());
			l_keyValuePair.Add (m_userFixtureKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureString ());
			l_keyValuePair.Add (m_userSeasonKey, CGameFSM.Instance.WorldTourData.Tour.GetSeasonString ());
			l_keyValuePair.Add (m_userFixtureTeamKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureTeamString ());
			l_keyValuePair.Add (m_userWorldCup_infoKey, CGameFSM.Instance.WorldCup_PlayerTeamID+","+CGameFSM.Instance.m_UserNoOfMatchecsPlayed+",0,0,"+CGameFSM.Instance.m_NoOfWorldCupWon+","+CGameFSM.Instance.m_IsWorldCupPurchased);
			l_keyValuePair.Add (m_userWorldCupGroupStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupGroupStageTeamObjectToCSVJSON());
			l_keyValuePair.Add (m_userWorldCupQualifierStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupQualifiersTeamObjectToCSVJSON());
			l_keyValuePair.Add (m_userWorldCupSemifinalStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupSemiFinalsTeamObjectToCSVJSON());
			l_keyValuePair.Add (m_userWorldCupFinalStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupFinalsTeamObjectToCSVJSON());
			break;
		case LoadUpdateNetworkCall.UpdateUserRemoveAd:
			l_keyValuePair.Add (m_userRemoveAds_infoKey, CGameFSM.Instance.m_IsRemoveAdPurchased.ToString());
			break;
		case LoadUpdateNetworkCall.UpdateUserOnlyBattingMode:
			l_keyValuePair.Add (m_userOnlyBatting_infoKey, CGameFSM.Instance.m_IsOnlyBattingPurchased.ToString ());
			break;
		case LoadUpdateNetworkCall.UpdateUserPlayerCountryLevel:
			l_keyValuePair.Add (m_userPlayerCountryLevel_infoKey, CGameFSM.Instance.m_PlayerCountryLevel.ToString ());
			break;
		case LoadUpdateNetworkCall.UpdateUserOnlyBattingLevel:
			// These cases read PlayerPrefs ints (0 when the key is missing) instead of the
			// CGameFSM fields that CreateDefaultData stores under the same keys.
			l_keyValuePair.Add (m_userOnlyBattingLevel_infoKey, PlayerPrefs.GetInt("OnlyBattingLevel").ToString());
			break;
		case LoadUpdateNetworkCall.UpdateUserQuickMatch_Over_2:
			l_keyValuePair.Add (m_QuickMatchOver_2_infoKey, PlayerPrefs.GetInt("QuickMatchMode_2").ToString());
			break;
		case LoadUpdateNetworkCall.UpdateUserQuickMatch_Over_5:
			l_keyValuePair.Add (m_QuickMatchOver_5_infoKey, PlayerPrefs.GetInt("QuickMatchMode_5").ToString());
			break;
		case LoadUpdateNetworkCall.UpdateUserQuickMatch_Over_20:
			l_keyValuePair.Add (m_QuickMatchOver_20_infoKey, PlayerPrefs.GetInt("QuickMatchMode_20").ToString());
			break;
		case LoadUpdateNetworkCall.UpdateUserMultiplayerMatchCount:
			l_keyValuePair.Add (m_MultiplayerLeagueMatchCountKey, PlayerPrefs.GetString(m_MultiplayerLeagueMatchCountKey, CMultiplayerPage.getEncodedInt(0)));
			break;
		case LoadUpdateNetworkCall.UpdateMultiplayerRewardLeague:
			l_keyValuePair.Add (m_MultiplayerLeagueRewardKey, PlayerPrefs.GetString(m_MultiplayerLeagueRewardKey, CCurrentLeagueInformation.Instance.getEncodedString(CCurrentLeagueInformation.m_previousLeaderboardDeafuleValue)));
			break;
		}

		string updatedJSON = string.Empty;
		// Serialises only when at least one field was added; otherwise updatedJSON stays empty,
		// which the local save treats as nothing to write.
		if (l_keyValuePair.Count > 0)
		{
			updatedJSON = CUtilities.DictionaryToJson(l_keyValuePair);
		}
		// Unlike UpdateCommonCollection, PC builds do not write here; only local-only mode saves,
		// into the "UserProfileProCricket_<user>" file.
		if (CDebugSettings.Instance.m_bLoadOnlyFromLocal)
		{
			NetworkManager.Instance.NetwokCallToken = NetworkCall.UpdateUserData;
			SaveOrUpdateDocumentByKeyValueInLocal(DbName, m_GameSpecificUserDataCollection, m_userIdKey, UserManager.Instance.UserName, updatedJSON, true);
		}
	}

	/// <summary>
	/// When logged in, score-critical data is saved through ScoreManager first. The remaining steps
	/// snapshot the whole UserData document: uid, inventory, profile, pending gift cards and sales.
	/// </summary>
	public void StartSyncToServer(string UserSaveFileString)
	{
		SyncToServerInProgress = true;
		if (!NetworkManager.Instance.IsOnline)
		{
			return;
		}

		if (UserManager.Instance.IsLoggedin)
		{
			//Sync only Score Critical Data to Server
			ScoreManager.Instance.SaveScore();
		}

		// Parsing the passed save string runs before any payload is built, so malformed input
		// surfaces here.
		JSON l_jsonObjectForCurrentUserInventory = new JSON(UserSaveFileString);

		DebugUtils.Log("SyncToServer Started.....", 3, DebugCategory.ALL);


		Dictionary<string, string> l_setKeyValuePair = new Dictionary<string, string>();
		l_setKeyValuePair.Add(m_userIdKey, UserManager.Instance.UserName);
		l_setKeyValuePair.Add(m_userInventoryKey, CUserInventory.Instance.GetString());
		l_setKeyValuePair.Add(m_userProfileKey, CUserInventory.Instance.UserProfile.GetString());
		l_setKeyValuePair.Add(m_userMailKey, CUserInventory.Instance.PendingGiftCards.GetString());
		l_setKeyValuePair.Add(m_userSalesKey, CUserInventory.Instance.OfferDataSales.GetString());

		string updatedJSON = CUtilities.DictionaryToJson(l_setKeyValuePair);
	}

	/// <summary>
	/// Snapshots the full game-specific document with the same keys CreateDefaultData writes for
	/// CreateUserData, plus uid. Every world tour and world cup getter is called without null
	/// checks.
	/// </summary>
	public void SynGameCollectionToServer()
	{
		DebugUtils.Log("SynGameCollectionToServer Started.....", 3, DebugCategory.ALL);
		Dictionary<string, string> l_setKeyValuePair = new Dictionary<string, string>();
		l_setKeyValuePair.Add(m_userIdKey, UserManager.Instance.UserName);
		l_setKeyValuePair.Add(m_userProfileKeyRC, CUserProfileRC.Instance.RCProfileData.GetString());
		l_setKeyValuePair.Add(m_userDaliyObjective, CUserProfileRC.Instance.UserObjectivesData.DaliyObjectiveObjectToCSVJSON());
		l_setKeyValuePair.Add(m_userStorageRC, CUserProfileRC.Instance.UserObjectivesData.LocalStorageObjectToCSVJSON());
		l_setKeyValuePair.Add(KEY_ACHIEVEMENT_VERSION, CUserProfileRC.Instance.UserObjectivesData.AchivementObjectToCSVJSON());
		l_setKeyValuePair.Add(m_userSeasonKey, CGameFSM.Instance.WorldTourData.Tour.GetSeasonString());
		l_setKeyValuePair.Add(m_userFixtureKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureString());
		l_setKeyValuePair.Add(m_userFixtureTeamKey, CGameFSM.Instance.WorldTourData.Tour.GetFixtureTeamString());
		l_setKeyValuePair.Add(m_userWorldCup_infoKey, CGameFSM.Instance.WorldCup_PlayerTeamID+","+CGameFSM.Instance.m_UserNoOfMatchecsPlayed+",0,0,"+CGameFSM.Instance.m_NoOfWorldCupWon+","+CGameFSM.Instance.m_IsWorldCupPurchased);
		l_setKeyValuePair.Add (m_userWorldCupGroupStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupGroupStageTeamObjectToCSVJSON());
		l_setKeyValuePair.Add (m_userWorldCupQualifierStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupQualifiersTeamObjectToCSVJSON());
		l_setKeyValuePair.Add (m_userWorldCupSemifinalStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupSemiFinalsTeamObjectToCSVJSON());
		l_setKeyValuePair.Add (m_userWorldCupFinalStageKey, CGameFSM.Instance.WorldCupData.Tour.WorldCupFinalsTeamObjectToCSVJSON());
		l_setKeyValuePair.Add(m_userRemoveAds_infoKey, CGameFSM.Instance.m_IsRemoveAdPurchased.ToString());
		l_setKeyValuePair.Add(m_userOnlyBatting_infoKey, CGameFSM.Instance.m_IsOnlyBattingPurchased.ToString());
		l_setKeyValuePair.Add(m_userOnlyBattingLevel_infoKey, CGameFSM.Instance.m_OnlyBattingLevel.ToString());
		l_setKeyValuePair.Add(m_userPlayerCountryLevel_infoKey, CGameFSM.Instance.m_PlayerCountryLevel.ToString());
		l_setKeyValuePair.Add(m_QuickMatchOver_2_infoKey, CGameFSM.Instance.m_QuickMatch_Over_2.ToString());
		l_setKeyValuePair.Add(m_QuickMatchOver_5_infoKey, CGameFSM.Instance.m_QuickMatch_Over_5.ToString());
		l_setKeyValuePair.Add(m_QuickMatchOver_20_infoKey, CGameFSM.Instance.m_QuickMatch_Over_20.ToString());
		l_setKeyValuePair.Add (m_MultiplayerLeagueMatchCountKey, PlayerPrefs.GetString(m_MultiplayerLeagueMatchCountKey, CMultiplayerPage.getEncodedInt(0)));
		l_setKeyValuePair.Add (m_MultiplayerLeagueRewardKey, PlayerPrefs.GetString(m_MultiplayerLeagueRewardKey, CCurrentLeagueInformation.Instance.getEncodedString(CCurrentLeagueInformation.m_previousLeaderboardDeafuleValue)));

		string updatedJSON = CUtilities.DictionaryToJson(l_setKeyValuePair);
	}

	/// <summary>
	/// Only logs; the offline case is reported and returns early.
	/// </summary>
	public void StartSyncFromServer()
	{
		if (!NetworkManager.Instance.IsOnline)
		{
			DebugUtils.Log("Trying to sync from server, But we are offline here...", 3, DebugCategory.ALL);
			return;
		}

		if (UserManager.Instance.IsLoggedin)
		{
			DebugUtils.Log("Sync From Server Started....", 0, DebugCategory.ALL);
		}
	}

	public void SyncGameCollectionFromServer()
	{
		if (UserManager.Instance.IsLoggedin)
		{
			DebugUtils.Log("Syncing...GameSpecificData from Server...", 0, DebugCategory.ALL);
		}
	}

	/// <summary>
	/// Logs the token still pending when a success is reported.
	/// </summary>
	public void OnSuccess(object obj)
	{
		DebugUtils.Log("OnSuccess : NetwokCallToken = " + NetworkManager.Instance.NetwokCallToken, 7, DebugCategory.ALL);
		DebugUtils.Log(NetworkManager.Instance.NetwokCallToken.ToString(), 2, DebugCategory.ALL);
	}

	private void InAppServerSaveFailedPopup(CUIPage a_page)
	{
	}

	public void OnException(Exception e)
	{
	}


	/// <summary>
	/// Checks the same "UserData_&lt;LastLoggedInUser&gt;" path that ReadFromUserData reads.
	/// </summary>
	public bool UserDataExists()
	{

		string saveFilePath = Application.persistentDataPath + "/UserData_" + CGameFSM.Instance.LastLoggedInUser;

		return File.Exists(saveFilePath);
	}

	/// <summary>
	/// Every file in the persistent data folder is logged first. A missing save file yields
	/// string.Empty, which CompareLocalAndServerData treats as no local data.
	/// </summary>
	public string ReadFromUserData()
	{

		string[] a_FileListInPersistentDataPath = Directory.GetFiles (Application.persistentDataPath);

		foreach(string a_File in a_FileListInPersistentDataPath)
		{
			DebugUtils.Log ("a_FileListInPersistentDataPath : a_File = " + a_File, 0, DebugCategory.ALL);
		}

		string saveFilePath = Application.persistentDataPath + "/UserData_" + CGameFSM.Instance.LastLoggedInUser;

		if (File.Exists(saveFilePath))
		{
			string readUserDataFromFile = File.ReadAllText(saveFilePath);
			DebugUtils.Log("UserData -> "+readUserDataFromFile, 3, DebugCategory.ALL);
			return readUserDataFromFile;
		}

		DebugUtils.Log("UserData Missing", 3, DebugCategory.ALL);
		return string.Empty;

	}

	/// <summary>
	/// Returns the game-specific file text, or string.Empty (with the path logged) when the file is
	/// absent.
	/// </summary>
	public string ReadFromGameSpecificData()
	{

		string saveFilePath = Application.persistentDataPath + "/UserProfileProCricket_" + CGameFSM.Instance.LastLoggedInUser;

		if (File.Exists (saveFilePath))
		{
			string readUserDataFromFile = File.ReadAllText (saveFilePath);
			DebugUtils.Log ("UserProfileProCricket -> " + readUserDataFromFile, 3, DebugCategory.ALL);
			return readUserDataFromFile;
		}
		DebugUtils.Log ("UserProfileProCricket Missing : SaveFilePath = " + saveFilePath, 3, DebugCategory.ALL);
		return string.Empty;
	}

	/// <summary>
	/// Local and server figures side by side. Counts and strings are filled only when IsChanged is
	/// true; otherwise they stay at 0 or empty.
	/// </summary>
	public class DataCompareResult
	{
		public int GoldLocal = 0;
		public int SilverLocal = 0;
		public long InventoryLocal = 0;
		public int InvSlotLocal = 0;
		public int ExpLocal = 0;
		public int WCNoMatchesPlayedLocal = 0;
		public int WTNoMatchesWonLocal = 0;
		public int WTNoMatchesLostLocal = 0;
		public int WTNoMatchesDrawLocal = 0;
		public string TutorialCompleteLocal = string.Empty;
		public int GoldServer = 0;
		public int SilverServer = 0;
		public long InventoryServer = 0;
		public int InvSlotServer = 0;
		public int ExpServer = 0;
		public int WCNoMatchesPlayedServer = 0;
		public int WTNoMatchesWonServer = 0;
		public int WTNoMatchesLostServer = 0;
		public int WTNoMatchesDrawServer = 0;
		public string TutorialCompleteServer = string.Empty;
		public bool IsChanged = false;
	}

	/// <summary>
	/// Argument order matters: the game-specific text comes first and the UserData text second.
	/// </summary>
	public DataCompareResult CompareLocalAndServerData()
	{
		return CompareLocalAndServerData (ReadFromGameSpecificData(), ReadFromUserData());
	}

	/// <summary>
	/// Compares the data between server and local. Pull this off ONLY IF BOTH GAMEPROFILE AND SAVE FILE EXIST, NO HANDLING NOT_NULL CASE
	/// </summary>
	/// <returns>The result of comparing the local and server data.</returns>
	public DataCompareResult CompareLocalAndServerDataOld(string a_OldFilePath)
	{
		// The same file text is passed as both the game-specific and the user data, so this file
		// must contain the UserData keys (pro1, inv) as well as the game-specific ones (pro2,
		// world cup, season, fixture).
		string allCache = File.ReadAllText(a_OldFilePath);	//Read profile
		return CompareLocalAndServerData(allCache, allCache); 	//compare profile
	}

	/// <summary>
	/// Each non-empty local string is parsed. The field-by-field comparison below runs only when
	/// all four JSON objects are non-null; otherwise a fresh result with IsChanged false is returned.
	/// </summary>
	private DataCompareResult CompareLocalAndServerData(string gameSpecificData, string userData)
	{
		// The DebugUtils lines below log full payloads at level 0, including profile and inventory
		// strings.
		DataCompareResult result = new DataCompareResult();

		DebugUtils.Log ("gameSpecificData - " + gameSpecificData, 0, DebugCategory.ALL);

		JSON jsonFromLocalGameData = null;
		JSON jsonFromLocalUserData = null;

		// Each branch parses one local copy when it is present. The server copies are read
		// afterwards.
		if(!string.IsNullOrEmpty(gameSpecificData))
		{
			jsonFromLocalGameData = new JSON(gameSpecificData);
			DebugUtils.Log ("fromLocalGameData - " + jsonFromLocalGameData.ToString (), 0, DebugCategory.ALL);
		}
		DebugUtils.Log ("userData - " + userData, 0, DebugCategory.ALL);
		if (!string.IsNullOrEmpty (userData))
		{
			jsonFromLocalUserData = new JSON (userData);
			DebugUtils.Log ("fromLocalUserData - " + jsonFromLocalUserData.ToString (), 0, DebugCategory.ALL);
		}

		// The server copies are whatever CGameFSM cached from the last load and profile responses;
		// if either is still null, the comparison is skipped.
		JSON jsonFromServerGameData = CGameFSM.Instance.savedJsonResponseFromLoad;
		DebugUtils.Log ("fromServerGameData - " + (jsonFromServerGameData != null ? jsonFromServerGameData.ToString () : string.Empty), 0, DebugCategory.ALL);
		JSON jsonFromServerUserData = CGameFSM.Instance.savedJsonResponseFromProfile;
		DebugUtils.Log ("fromServerProfileData - " + (jsonFromServerUserData != null ? jsonFromServerUserData.ToString () : string.Empty), 0, DebugCategory.ALL);

		if ((jsonFromLocalUserData == null || jsonFromLocalGameData == null || jsonFromServerGameData == null || jsonFromServerUserData == null))
		{
			DebugUtils.Log ("Skiping comparision.....!!!", 5, DebugCategory.ALL);
			if(jsonFromServerGameData == null )
			{
				DebugUtils.Log ("Skiping comparision.....!!!fromServerGameData.ToString() == \"\"", 5, DebugCategory.ALL);
				if ( jsonFromServerUserData == null )
				{
					DebugUtils.Log ("Skiping comparision.....!!!fromServerProfileData.ToString() == \"\"", 5, DebugCategory.ALL);
				}
			}
			// A new empty result is returned, so IsChanged is false whenever any of the four
			// inputs is missing.
			return new DataCompareResult();
		}

		DebugUtils.Log ("Compare result - " + string.Compare((string)jsonFromServerUserData [m_userProfileKey], (string)jsonFromLocalUserData [m_userProfileKey]), 0, DebugCategory.ALL);
		// string.Compare treats two nulls as equal, so a profile key missing on both sides counts
		// as unchanged.
		if (string.Compare ((string)jsonFromServerUserData [m_userProfileKey], (string)jsonFromLocalUserData [m_userProfileKey]) != 0)
		{
			DebugUtils.Log ("Change in Pro1", 5, DebugCategory.ALL);
			DebugUtils.Log ("fromServer [\"pro1\"]" + (string)jsonFromServerUserData [m_userProfileKey], 0, DebugCategory.ALL);
			DebugUtils.Log ("fromLocal [\"pro1\"]" + (string)jsonFromLocalUserData [m_userProfileKey], 0, DebugCategory.ALL);
			result.IsChanged = true;
		}

		// Quotes and spaces are stripped from both inventory strings before comparing, so "1, 2"
		// and "\"1,2\"" count as equal.
		string invFromServer = jsonFromServerUserData [m_userInventoryKey].ToString().Replace("\"", string.Empty);
		invFromServer = invFromServer.Replace (" ", string.Empty);
		string invFromLocal = jsonFromLocalUserData [m_userInventoryKey].ToString().Replace("\"", string.Empty);
		invFromLocal = invFromLocal.Replace (" ", string.Empty);
		if (string.Compare(invFromServer, invFromLocal) != 0)
		{
			DebugUtils.Log ("Change in inv", 5, DebugCategory.ALL);
			DebugUtils.Log ("inv Server ->" + invFromServer, 5, DebugCategory.ALL);
			DebugUtils.Log ("inv Local  ->" + invFromLocal, 5, DebugCategory.ALL);
			result.IsChanged = true;
		}

		if (string.Compare ((string)jsonFromServerGameData [m_userProfileKeyRC], (string)jsonFromLocalGameData [m_userProfileKeyRC]) != 0)
		{
			result.IsChanged = true;
		}

		// Any one of the five world cup strings differing marks the result as changed; the
		// comparisons stop at the first difference.
		if((string.Compare((string)jsonFromServerGameData[m_userWorldCup_infoKey], (string)jsonFromLocalGameData[m_userWorldCup_infoKey]) != 0) ||
			(string.Compare((string)jsonFromServerGameData[m_userWorldCupGroupStageKey], (string)jsonFromLocalGameData[m_userWorldCupGroupStageKey]) != 0)||
			(string.Compare((string)jsonFromServerGameData[m_userWorldCupQualifierStageKey], (string)jsonFromLocalGameData[m_userWorldCupQualifierStageKey]) != 0)||
			(string.Compare((string)jsonFromServerGameData[m_userWorldCupSemifinalStageKey], (string)jsonFromLocalGameData[m_userWorldCupSemifinalStageKey]) != 0)||
			(string.Compare((string)jsonFromServerGameData[m_userWorldCupFinalStageKey], (string)jsonFromLocalGameData[m_userWorldCupFinalStageKey]) != 0))
		{
			DebugUtils.Log ("Change in WorldCupData", 5, DebugCategory.ALL);
			result.IsChanged = true;	
		}

		// Season, fixture and fixture-team are compared the same way for the world tour.
		if((string.Compare((string)jsonFromServerGameData[m_userSeasonKey], (string)jsonFromLocalGameData[m_userSeasonKey]) != 0) ||
			(string.Compare((string)jsonFromServerGameData[m_userFixtureKey], (string)jsonFromLocalGameData[m_userFixtureKey]) != 0)||
			(string.Compare((string)jsonFromServerGameData[m_userFixtureTeamKey], (string)jsonFromLocalGameData[m_userFixtureTeamKey]) != 0))
		{
			DebugUtils.Log ("Change in worldTourData", 5, DebugCategory.ALL);
			result.IsChanged = true;	
		}


		// Detail parsing runs only when something differs. int.Parse throws FormatException on
		// non-numeric fields, and short arrays throw IndexOutOfRangeException, so a malformed
		// document on either side ends the comparison with an exception.
		if (result.IsChanged)
		{
			// Only the first ';' section of pro1 is used: for "500,20,...;..." SilverServer is 500
			// and GoldServer is 20.
			string[] invSlotServer = jsonFromServerUserData [m_userProfileKey].ToString().Replace("\"", string.Empty).Split(';');
			string[] valuesServer = invSlotServer [0].Split (',');
			result.SilverServer = int.Parse (valuesServer [0]);
			result.GoldServer = int.Parse (valuesServer [1]);

			string[] invSlotLocal = jsonFromLocalUserData [m_userProfileKey].ToString().Replace("\"", string.Empty).Split(';');
			string[] values = invSlotLocal [0].Split (',');
			result.SilverLocal = int.Parse (values [0]);
			result.GoldLocal = int.Parse (values [1]);

			// The first comma field of the first section is the slot count. The item count is the
			// number of ';' parts minus 2; for example, "30;a;b;" splits into 4 parts, giving
			// InvSlotServer 30 and InventoryServer 2.
			string[] servInvList = jsonFromServerUserData [m_userInventoryKey].ToString().Replace("\"", string.Empty).Split(';');
			string[] servInvSlot = servInvList [0].Split (',');
			result.InvSlotServer = int.Parse (servInvSlot [0]);
			result.InventoryServer = servInvList.Length - 2;

			string[] locInvList = jsonFromLocalUserData [m_userInventoryKey].ToString().Replace("\"", string.Empty).Split(';');
			string[] locInvSlot = locInvList [0].Split (',');
			result.InvSlotLocal = int.Parse (locInvSlot [0]);
			result.InventoryLocal = locInvList.Length - 2;


			// Needs at least six comma fields in pro2's first section; index 0 is parsed as
			// experience and index 5 is kept as text.
			string[] locProfileSection = jsonFromLocalGameData [m_userProfileKeyRC].ToString().Replace("\"", string.Empty).Split (';');
			string[] arrayLocProfileSection = locProfileSection [0].Split (',');
			result.ExpLocal = int.Parse (arrayLocProfileSection [0]);
			result.TutorialCompleteLocal = arrayLocProfileSection [5];

			string[] servProfileSection = jsonFromServerGameData [m_userProfileKeyRC].ToString().Replace("\"", string.Empty).Split (';');
			string[] arrayservProfileSection = servProfileSection [0].Split (',');
			result.ExpServer = int.Parse (arrayservProfileSection [0]);
			result.TutorialCompleteServer = arrayservProfileSection [5];

			// The built world cup string contains no ';', so section 0 is the whole string and
			// index 1 is the matches-played count.
			string[] serverMatchesPlayedWTourList = jsonFromServerGameData [m_userWorldCup_infoKey].ToString().Replace("\"", string.Empty).Split(';');
			string[] servValueMatchesWTour = serverMatchesPlayedWTourList [0].Split (',');
			result.WCNoMatchesPlayedServer = int.Parse (servValueMatchesWTour [1]);

			string[] localMatchesPlayedWTourList = jsonFromLocalGameData [m_userWorldCup_infoKey].ToString().Replace("\"", string.Empty).Split(';');
			string[] locValueMatchs = localMatchesPlayedWTourList [0].Split (',');
			result.WCNoMatchesPlayedLocal = int.Parse (locValueMatchs [1]);

			// For each ';' entry, only the comma field at index 3 is read, and only when it is
			// non-empty. Entries with fewer than four fields are skipped, and codes other than 1,
			// 2 and 3 are ignored. For "a,b,c,1;a,b,c,3;a,b,c," the result is 1 won and 1 drawn.
			if (jsonFromLocalGameData.ContainsKey (m_userFixtureTeamKey))
			{
				string locFixtureTeamListString = jsonFromLocalGameData [m_userFixtureTeamKey].ToString();
				string[] locFixtureTeamList = locFixtureTeamListString.Replace("\"", string.Empty).Split(';');
				for (int i = 0; i < locFixtureTeamList.Length; i++)
				{
					string[] locFixTourValue = locFixtureTeamList [i].Replace("\"", string.Empty).Split (',');
					int locResultValue = -1;
					for (int j = 0; j < locFixTourValue.Length; j++)
					{
						if (j == 3)
						{
							if (!locFixTourValue [j].Equals (string.Empty) && locFixTourValue [j] != null)
							{
								locResultValue = int.Parse (locFixTourValue [j]);
								switch (locResultValue)
								{
								case 1:
									result.WTNoMatchesWonLocal++;
									break;
								case 2:
									result.WTNoMatchesLostLocal++;
									break;
								case 3:
									result.WTNoMatchesDrawLocal++;
									break;
								default:
									break;
								}
							}
						}
					}
				}
			}


			// Same counting for the server copy, kept only when the server document has a
			// fixture-team key.
			if (jsonFromServerGameData.ContainsKey (m_userFixtureTeamKey))
			{
				string servFixtytureTeamListString = jsonFromServerGameData [m_userFixtureTeamKey].ToString();
				string[] servicFixtureTeamList = servFixtytureTeamListString.Replace("\"", string.Empty).Split(';');
				for (int i = 0; i < servicFixtureTeamList.Length; i++)
				{
					string[] servFixTourValue = servicFixtureTeamList [i].Replace("\"", string.Empty).Split (',');
					int servResultValue = -1;
					for (int j = 0; j < servFixTourValue.Length; j++)
					{
						if (j == 3)
						{
							if (!servFixTourValue [j].Equals (string.Empty) && servFixTourValue [j] != null)
							{
								servResultValue = int.Parse (servFixTourValue [j]);
								switch (servResultValue)
								{
								case 1:
									result.WTNoMatchesWonServer++;
									break;
								case 2:
									result.WTNoMatchesLostServer++;
									break;
								case 3:
									result.WTNoMatchesDrawServer++;
									break;
								default:
									break;
								}
							}
						}
					}
				}
			}
		}
		DebugUtils.Log ("result " + result.IsChanged, 5, DebugCategory.ALL);
		return result;
	}

	/// <summary>
	/// Serialises a two-field payload whose "val" is "0", where UpdateDRMUIDData uses "1".
	/// </summary>
	public void StartDRMUIDKeyGemeration(int reqNoOfKeys)
	{
		Dictionary<string, string> l_keyValuePair = new Dictionary<string, string>();
		l_keyValuePair.Add("fid", "M8nsvNn8V7akehCQ");
		l_keyValuePair.Add("val", "0");
		string updatedJSON = CUtilities.DictionaryToJson(l_keyValuePair);
	}

	public void ContinueMakingKeys(string uniquekey)
	{
	}

	public void InsertDRMUIDKey(string json)
	{
	}


	/// <summary>
	/// Writes to persistentDataPath/"&lt;CollectionName&gt;_&lt;LastLoggedInUser&gt;". DBName,
	/// KeyToBeUsed and ValueToTheKey do not enter the path. When switchAsPerToken is true, the
	/// pending token then picks a callback.
	/// </summary>
	public void SaveOrUpdateDocumentByKeyValueInLocal(
		string DBName, string CollectionName, string KeyToBeUsed, 
		string ValueToTheKey, string updatedJSON, bool switchAsPerToken=false, bool a_ShouldSyncToServer = true)
	{
		DebugUtils.Log (" CollectionName = " + CollectionName, 3, DebugCategory.USER3);

		// The last-saved time is stamped whenever the device is online, before the empty-payload
		// check, so even a call that writes nothing updates it.
		if (NetworkManager.Instance.IsOnline)
		{
			CGameFSM.Instance.LocalLastSavedTimeUserData = System.DateTime.Now.ToString ();
			PlayerPrefs.SetString ("LocalLastSavedTimeUserData_" + CGameFSM.Instance.LastLoggedInUser, CGameFSM.Instance.LocalLastSavedTimeUserData);

		}


		// With an empty patch there is no write, no sync flag and no dispatch, so the pending
		// token stays set.
		if (string.IsNullOrEmpty(updatedJSON))
		{
			return;
		}
		if (a_ShouldSyncToServer)
		{
			ShouldSyncToServer = true;
		}
		string saveGame = Application.persistentDataPath + "/" + CollectionName + "_" + CGameFSM.Instance.LastLoggedInUser;

		// Existing file: merge. The file's entries are loaded, the patch's entries replace those
		// with the same key, and new keys are added. For file {inv:A, pro1:B} and patch {inv:C,
		// sales:D}, the result holds pro1:B, inv:C and sales:D.
		if (File.Exists(saveGame))
		{
			string savedInventoryFromFile = File.ReadAllText(saveGame);
			if (!string.IsNullOrEmpty (savedInventoryFromFile))
			{
				JSON jsonFromLocalData = new JSON(savedInventoryFromFile);

				Dictionary<string, string> a_keyValuePairORG = new Dictionary<string, string>();

				for(int i = 0; i < jsonFromLocalData.CountofObjectArray; ++i)
				{
					// Entries with an empty key or value are dropped from both sides, so a patch
					// cannot blank a field, and an empty field already in the file disappears on
					// the next merge.
					if(!string.IsNullOrEmpty(jsonFromLocalData.GetJsonObjectAtIndex(i).Key) && !string.IsNullOrEmpty((string)jsonFromLocalData.GetJsonObjectAtIndex(i).Value))
					{
						a_keyValuePairORG.Add (jsonFromLocalData.GetJsonObjectAtIndex(i).Key , (string)jsonFromLocalData.GetJsonObjectAtIndex(i).Value);
					}
				}

				JSON jsonDiff = new JSON(updatedJSON);

				Dictionary<string, string> a_keyValuePairDIFF = new Dictionary<string, string>();

				for(int i = 0; i < jsonDiff.CountofObjectArray; ++i)
				{
					if(!string.IsNullOrEmpty(jsonDiff.GetJsonObjectAtIndex(i).Key) && !string.IsNullOrEmpty((string)jsonDiff.GetJsonObjectAtIndex(i).Value))
					{
						a_keyValuePairDIFF.Add (jsonDiff.GetJsonObjectAtIndex(i).Key , (string)jsonDiff.GetJsonObjectAtIndex(i).Value);
					}
				}

				foreach(KeyValuePair<string, string> a_KeyValue in a_keyValuePairDIFF)
				{
					if(!string.IsNullOrEmpty(a_KeyValue.Key))
					{
						if(a_keyValuePairORG.ContainsKey(a_KeyValue.Key))
						{
							a_keyValuePairORG.Remove(a_KeyValue.Key);
							a_keyValuePairORG.Add (a_KeyValue.Key , a_KeyValue.Value);
						}
						else
						{
							a_keyValuePairORG.Add (a_KeyValue.Key , a_KeyValue.Value);
						}
					}
				}

				string fileContentUpdated = CUtilities.DictionaryToJson(a_keyValuePairORG);

				DebugUtils.Log("Writing...In "+saveGame+" Value-> " + updatedJSON, 3, DebugCategory.ALL);
				DebugUtils.Log("dicContent = " + a_keyValuePairORG + "Content => " + fileContentUpdated, 5, DebugCategory.ALL);
				File.WriteAllText(saveGame, fileContentUpdated);
				// Counts merges per user. It is bumped only on this path, not when a new file is
				// created, and not when the existing file was empty.
				PlayerPrefs.SetInt("LocalChange_" + CGameFSM.Instance.LastLoggedInUser, (PlayerPrefs.GetInt("LocalChange_" + CGameFSM.Instance.LastLoggedInUser, 0) + 1));
			}
		}
		else
		{
			// The handle from File.Create is closed before File.WriteAllText opens the file again,
			// so the second open is not blocked by it. A new file receives the patch exactly as
			// given.
			using (FileStream fs = File.Create(saveGame))
			{
				fs.Close();
				DebugUtils.Log("Creating & Writing...In "+saveGame+" Value-> " + updatedJSON, 3, DebugCategory.ALL);
				File.WriteAllText(saveGame, updatedJSON);
			}
		}

		// Without switchAsPerToken, the write is the whole effect. An existing but empty file
		// still reaches the dispatch below even though nothing was written.
		if(!switchAsPerToken)
			return;
		
		// Each branch resets the token to None before calling its callback, so any token the
		// callback sets for a further request stays in place. Tokens not listed here are left
		// pending.
		switch (NetworkManager.Instance.NetwokCallToken)
		{
		case NetworkCall.LoadVersionData:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			// The version callback receives false, 0 and the current UserData file text.
			VersionData.Instance.LoadVersionDataCallBack(new object[] { false, 0, Instance.ReadFromUserData() });
			break;
		case NetworkCall.LoadMasterEconomyData:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			EconomyValues.Instance.LoadDataCallBack(string.Empty);
			break;
		case NetworkCall.LoadDailyObjectiveMasterData:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			break;

		case NetworkCall.LoadLatestObjectives:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			break;
		case NetworkCall.LoadAbusiveData:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			AbusiveData.Instance.LoadDataCallBack(string.Empty);
			break;
		case NetworkCall.LoadUserInventory:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			// The inventory loader receives the UserData file text that was just written or
			// merged.
			InventoryDocId = string.Empty;
			DebugUtils.Log ("NetworkCall.LoadUserInventory " + NetworkManager.Instance.NetwokCallToken, 3, DebugCategory.USER3);
			Singleton<CUserInventory>.Instance.UserInventoryLoadedCallback (ReadFromUserData ());
			break;
		case NetworkCall.CreateUserInventory:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			InventoryDocId = string.Empty;
			CGameSettings.GenericPopupText = "Inventory received";
			CGameFSM.Instance.PostLoadUpdatedInventoryComplete();
			break;
#region old_user_profile
		case NetworkCall.LoadGameSpecificUserData:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			UserDataDocId = string.Empty;
			// Hands the game-specific file text to CGameFSM; the create case below does the same
			// after setting the popup text.
			CGameFSM.Instance.PostUserDataLoadedCallback(ReadFromGameSpecificData(), true);
			break;
		
		case NetworkCall.CreateUserData:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			DebugUtils.Log ("Storage Manager OnSuccess : CreateUserData", 0, DebugCategory.ALL);
			UserDataDocId = string.Empty;
			CGameSettings.GenericPopupText = "New user data created";
			CGameFSM.Instance.PostUserDataLoadedCallback(ReadFromGameSpecificData(), true);		
			break;
#endregion old_user_profile

		case NetworkCall.UpdateUserData:
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			// After a world cup reset, the wait page is removed and the game returns to the main
			// menu. The flag is cleared so this happens only once per reset.
			if (CGameFSM.Instance.m_isComingFromResetWorldCupData)
			{
				CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage (CUIPage.EUIPageId.NETWORK_CALLBACK_WAIT);
				CGameFSM.Instance.ChangeStateToMainMenu ();
				CGameFSM.Instance.m_isComingFromResetWorldCupData = false;
			}

			if (IsComingForObjectivesAndAchievments)
			{
				IsComingForObjectivesAndAchievments = false;
			}

			// Every UpdateUserData completion ends by calling PostUserProfileDataRC with an empty
			// string.
			CGameFSM.Instance.PostUserProfileDataRC (string.Empty);
			break;
		case NetworkCall.ReUpdateNewUserData:
			DebugUtils.Log ("####### Recived call back from server: ReInit User Data from Economy File.", 0, DebugCategory.ALL);
			NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
			CGameFSM.Instance.PostEconnomyValuesSavedToProfile ();
			break;
		}
	}
}
