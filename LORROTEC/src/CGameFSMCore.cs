using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The other half of CGameFSM, the game's central state machine and service locator: the game
/// states register with it when they wake, it moves between them by their events (directly or
/// through the loading state), and it hands out the managers that states and pages use.
/// </summary>
public partial class CGameFSM
{
    #region State machine

    private static CGameFSM m_Instance;
    private static readonly List<CGameState> m_lstWaitingStates = new List<CGameState>();

    /// <summary>The one game state machine; set when it wakes.</summary>
    public static CGameFSM Instance
    {
        get { return m_Instance; }
        set { m_Instance = value; }
    }

    /// <summary>The state the machine was in before the current one.</summary>
    public static CGameState PreviousState;

    /// <summary>The game manager, which registers itself when it wakes.</summary>
    public static CGameManager GameManager;

    public enum EGameMode
    {
        Nets,
        QuickMatch,
        OnlyBatting,
        Multiplayer,
        WorldTour,
        LiveScenario,
        IPLTournament,
        ManageTeam,
        Store,
        WorldCup,
        NetworkLoading,
        HowToPlay,
    }

    public enum ErrorPopupType
    {
        InvalidData,
        LostInternetConnectivity,
    }

    /// <summary>The mode the player chose last; the game goes there once its data is loaded.</summary>
    public EGameMode CurrentGameMode;

    /// <summary>The current game state.</summary>
    public CGameState CurrentState
    {
        get { return (CGameState)CurrentBaseState; }
    }

    /// <summary>The in-match module handler, once the match scene has woken it.</summary>
    public static CGameModuleHandler ModuleHandler
    {
        get { return CGameModuleHandler.Instance; }
    }

    /// <summary>The NGUI page manager.</summary>
    public CUIManager GameUIManager
    {
        get { return CUIManager.Instance; }
    }

    private void Awake()
    {
        m_Instance = this;
        // States that woke before the machine are registered now.
        foreach (CGameState l_state in m_lstWaitingStates)
        {
            AddTransition(l_state, l_state.m_stateEvent);
        }
        m_lstWaitingStates.Clear();
    }

    /// <summary>
    /// Registers a state that has woken under its event and gives it this machine. A state that
    /// wakes before the machine is registered when the machine wakes.
    /// </summary>
    public static void AddState(CGameState a_state)
    {
        if (m_Instance == null)
        {
            m_lstWaitingStates.Add(a_state);
            return;
        }
        m_Instance.AddTransition(a_state, a_state.m_stateEvent);
    }

    /// <summary>Registers the state under the event.</summary>
    public void AddTransition(CGameState a_state, CGameState.StateEvents a_event)
    {
        a_state.SetFSM(this);
        RegisterState(a_event, a_state);
    }

    /// <summary>The state registered under the event, as T, or null.</summary>
    public T GetStateByTransitionEvent<T>(CGameState.StateEvents a_event) where T : CGameState
    {
        return FindState(a_event) as T;
    }

    /// <summary>Moves to the state registered under the event.</summary>
    public void TransitionTo(CGameState.StateEvents a_event)
    {
        TransitionTo(a_event, false);
    }

    /// <summary>
    /// Moves to the state registered under the event. With a_bUseLoading the machine enters the
    /// loading state first, set to go on to that state once its loading is done; the scene
    /// loading handler drives that. The loading state itself as the target is the way into the
    /// match (the menu's switch to the game scene): it goes on to gameplay.
    /// </summary>
    public void TransitionTo(CGameState.StateEvents a_event, bool a_bUseLoading)
    {
        CGameState l_previous = CurrentState;
        if (a_bUseLoading)
        {
            CLoadingState l_loading = GetStateByTransitionEvent<CLoadingState>(CGameState.StateEvents.LOADING_STATE);
            if (l_loading != null)
            {
                CGameState.StateEvents l_next = a_event == CGameState.StateEvents.LOADING_STATE ? CGameState.StateEvents.GAMEPLAY_STATE : a_event;
                l_loading.SetLoadingParameters(l_previous != null ? l_previous.m_stateEvent : CGameState.StateEvents.NONE_STATE, l_next);
                a_event = CGameState.StateEvents.LOADING_STATE;
            }
        }
        if (ChangeState(a_event))
        {
            PreviousState = l_previous;
        }
    }

    /// <summary>Moves to the given state, as when going back to the previous one.</summary>
    public void TransitionTo(CGameState a_state)
    {
        if (a_state == null)
        {
            DebugUtils.Error("CGameFSM: no state to move to");
            return;
        }
        CGameState l_previous = CurrentState;
        ChangeState(a_state);
        PreviousState = l_previous;
    }

    #endregion

    #region Start-up
    /// <summary>The tutorial's progress.</summary>
    public CFTUEManager FTUEManager;

    /// <summary>The NGUI root the pages are made under.</summary>
    public UIRoot UIRoot;

    /// <summary>The last in-game event sound played.</summary>
    public SoundType lastplayed;

    private CGameSoundManager m_SoundManager;

    /// <summary>The sound manager, as the states and pages call it.</summary>
    public CGameSoundManager p_SoundManagerInstance
    {
        get { return SoundManager; }
    }

    /// <summary>Scene components holding each master's default values.</summary>
    public DefaultConfigData m_DefaultConfigData;
    public DefaultEventBase m_DefaultEventBase;
    public DefaultSuperStarOfTheDayValue m_DefaultSuperStarOfTheDayValue;
    public MasterTableData DefaultMasterTableData;

    /// <summary>When the game started, for the time-to-main-menu event.</summary>
    public System.DateTime startDtTime;
    /// <summary>Reused payload of analytics events.</summary>
    public Dictionary<string, string> swerveDictionary = new Dictionary<string, string>();

    public string LastLoggedInUser = string.Empty;
    public string LocalLastSavedTimeUserData = string.Empty;
    public StorageManager.DataCompareResult CompareResult;
    public JSON savedJsonResponseFromLoad;
    public JSON savedJsonResponseFromProfile;
    public bool isComingFromLogin;
    public bool m_CheckFtueOnce;
    public bool IsGuest;
    public bool IsComingFromNetworkLoading;
    public bool m_FetchUpdatedDailyObjectives;
    public int m_ErrorCodeLogin;
    public int m_RegisterUserErrorCode;
    /// <summary>Set to skip the network calls while loading the user's data.</summary>
    public static bool ignorecalls;

    /// <summary>
    /// Starts the machine, as its controller calls it once the scene has woken: hands out the
    /// managers, starts the game manager (and through it every manager and the page manager),
    /// then starts the game from its start point.
    /// </summary>
    public new void OnStart()
    {
        DoStart();
        startDtTime = System.DateTime.UtcNow;
        if (FTUEManager == null)
        {
            FTUEManager = new CFTUEManager();
        }
        if (UIRoot == null)
        {
            UIRoot = Object.FindObjectOfType<UIRoot>();
        }
        if (GameManager != null)
        {
            GameManager.DoStart();
        }
        // The match controllers, in the first scene: starting reads back a match left unfinished.
        ModuleHandler.DoStart();
        StartFromHere();
    }

    /// <summary>Stops the machine and the game manager.</summary>
    public new void OnStop()
    {
        if (GameManager != null)
        {
            GameManager.DoStop();
        }
        DoStop();
    }

    /// <summary>
    /// The game's start point: with a user signed in, or on a PC build with its local user, the
    /// user's data is fetched under the network-loading page; otherwise the player signs in first.
    /// </summary>
    public void StartFromHere()
    {
        CurrentGameMode = EGameMode.NetworkLoading;
        m_CheckFtueOnce = false;
        if (CDebugSettings.Instance.RunningForPCBuild || Singleton<UserManager>.Instance.IsLoggedin)
        {
            IsComingFromNetworkLoading = true;
            if (!Singleton<UserManager>.Instance.IsLoggedin)
            {
                // The PC build's local user counts as signed in on this machine.
                Singleton<UserManager>.Instance.UserName = c_strPCUser;
                Singleton<UserManager>.Instance.IsLoggedin = true;
            }
            LastLoggedInUser = Singleton<UserManager>.Instance.UserName;
            TransitionTo(CGameState.StateEvents.NETWORK_LOADING);
            PostLoginComplete();
        }
        else
        {
            TransitionTo(CGameState.StateEvents.LOGIN_STATE);
        }
    }

    /// <summary>Goes to the main menu.</summary>
    public void ChangeStateToMainMenu()
    {
        TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
    }

    /// <summary>The tutorial match's length, and the team the user's club plays in it: the first.</summary>
    public const int TUTORIAL_OVERS = 1;
    public const int TUTORIAL_OPPONENT_TEAM = 40001;

    /// <summary>
    /// Plays the tutorial: a quick match with no toss, the user's club batting first; the match's own
    /// tutorial branches end it at the second innings' first ball, or on the skip button, in the
    /// starting eleven's selection.
    /// </summary>
    public void ChangeStateToTutorial()
    {
        CurrentGameMode = EGameMode.QuickMatch;
        ResumeMatch = false;
        CGameSettings.ResumeMatch = false;
        CGameSettings.MaxBallToLoopAGame = 6 * TUTORIAL_OVERS;
        CGameSettings.PowerPlayOvers = 0;
        // Before the tutorial is played this sets the teams and starts no toss.
        TeamSelectionNextButtonClicked(m_BELROVANTeamID, TUTORIAL_OPPONENT_TEAM, CGameSettings.CurrentStadiumID, new COvers());
        TossPlayerSelectedBattingCallback();
    }

    /// <summary>True when a user has signed in on this machine before.</summary>
    public bool LocalUserLoggedInOrNot()
    {
        return !string.IsNullOrEmpty(LastLoggedInUser);
    }

    /// <summary>Shows the generic popup with the given text, for the popup callbacks below.</summary>
    private static void ShowGenericPopup(CUIPage a_page, string a_strMessage, string a_strHeading, CGenericPopupPage.EPopupId a_PopupId)
    {
        CGenericPopupPage l_popup = a_page as CGenericPopupPage;
        if (l_popup != null)
        {
            l_popup.ShowPopUp(a_strMessage, CGenericPopupPage.eMessageType.ErrorInfo, a_strHeading, a_PopupId, CGenericPopupPage.EPopupType.Other);
        }
    }

    public void OnLoginAccount(CUIPage aPage)
    {
        ShowGenericPopup(aPage, "Logging in...", "Login", CGenericPopupPage.EPopupId.Popup1);
    }

    public void OnLoginAccountInternetConnectionLost(CUIPage aPage)
    {
        ErrorType = ErrorPopupType.LostInternetConnectivity;
        ShowGenericPopup(aPage, "Online connection lost.", "Internet Connectivity Lost", CGenericPopupPage.EPopupId.Popup1);
    }

    public void OnLoginAccountError(CUIPage aPage)
    {
        ErrorType = ErrorPopupType.InvalidData;
        ShowGenericPopup(aPage, "Login failed (error " + m_ErrorCodeLogin + "). Check your email and password.", "Login", CGenericPopupPage.EPopupId.PopUpLoginRelated);
    }

    public void OnForgotPasswordUserOffline(CUIPage aPage)
    {
        ShowGenericPopup(aPage, "Online connection lost.", "Forgot Password", CGenericPopupPage.EPopupId.Popup1);
    }

    public void OnForgotPasswordClick(CUIPage aPage)
    {
        ShowGenericPopup(aPage, "Sending the password reset...", "Forgot Password", CGenericPopupPage.EPopupId.Popup1);
    }

    public void OnForgotPasswordSuccessful(CUIPage aPage)
    {
        ShowGenericPopup(aPage, "The password reset was sent.", "Forgot Password", CGenericPopupPage.EPopupId.Popup1);
    }

    public void OnForgotPasswordFailed(CUIPage aPage)
    {
        ShowGenericPopup(aPage, "The password could not be reset.", "Forgot Password", CGenericPopupPage.EPopupId.Popup1);
    }

    public void OnCreateAccountPopUp(CUIPage aPage)
    {
        ShowGenericPopup(aPage, "Creating your account...", "Create Account", CGenericPopupPage.EPopupId.Popup1);
    }

    public void OnRegisterFailed(CUIPage aPage)
    {
        ErrorType = ErrorPopupType.InvalidData;
        ShowGenericPopup(aPage, "The account could not be created (error " + m_RegisterUserErrorCode + ").", "Create Account", CGenericPopupPage.EPopupId.PopUpLoginRelated);
    }
    /// <summary>The players' roster.</summary>
    public CPlayersData PlayerData = new CPlayersData();

    private const string c_strPCUser = "PCUser";
    private readonly List<MasterBase.EMasterType> m_lstMastersLoading = new List<MasterBase.EMasterType>();

    /// <summary>A master has started loading.</summary>
    public void LoadMaster(MasterBase.EMasterType a_eMaster)
    {
        if (!m_lstMastersLoading.Contains(a_eMaster))
        {
            m_lstMastersLoading.Add(a_eMaster);
        }
    }

    /// <summary>The server answered a master's request; it finishes with LoadMaster_PostLoad.</summary>
    public void LoadMaster_CallBack(MasterBase.EMasterType a_eMaster)
    {
        StorageManager.Log("Master from server: " + a_eMaster);
    }

    /// <summary>
    /// A master has finished loading: the next one loads, and after the last the start-up goes on
    /// to the user's data (there are no asset bundles to download).
    /// </summary>
    public void LoadMaster_PostLoad(MasterBase.EMasterType a_eMaster)
    {
        m_lstMastersLoading.Remove(a_eMaster);
        if (!Singleton<CMasterTables>.Instance.LoadNextMaster(a_eMaster))
        {
            PostAllAssetBundlesDownloaded();
        }
    }

    /// <summary>
    /// The user's inventory is in: the user's game data is fetched next, then the game goes to
    /// where the player left it.
    /// </summary>
    public void PostLoadUpdatedInventoryComplete()
    {
        StartCoroutine(AllDataRetrive());
    }

    /// <summary>
    /// The user's game data has arrived; empty from a local load means it is read from this
    /// machine's file. Each part of it is applied.
    /// </summary>
    public void PostUserDataLoadedCallback(string a_strData, bool a_bLocal)
    {
        if (string.IsNullOrEmpty(a_strData) && a_bLocal)
        {
            a_strData = Singleton<StorageManager>.Instance.ReadFromGameSpecificData();
        }
        if (string.IsNullOrEmpty(a_strData))
        {
            return;
        }
        JSON l_data = new JSON(a_strData);
        savedJsonResponseFromLoad = l_data;
        SetUserProfile(l_data);
        SetUserDaliyObjective(l_data);
        setUserStorage(l_data);
        setAchievement(l_data);
        setWorldTourSeasonData(l_data);
        setWorldTourFixtureData(l_data);
        setWorldTourTeamData(l_data);
        setWorldCupInfo(l_data);
        setWorldCupGroupStageData(l_data);
        setWorldCupQualifierStageData(l_data);
        setWorldCupSemiFinalStageData(l_data);
        setWorldCupFinalStageData(l_data);
        setRemoveAdInfo(l_data);
        setOnlyBattingInfo(l_data);
        setPlayerCountryLevelInfo(l_data);
        setOnlyBattingLevelInfo(l_data);
        setQuickMatch_Over2(l_data);
        setQuickMatch_Over5(l_data);
        setQuickMatch_Over20(l_data);
        setMultiplayerLeagueMatchCount(l_data);
        setMultiplayerRewadDetails(l_data);
    }

    /// <summary>The user's profile record from the user's game data.</summary>
    public void SetUserProfile(JSON a_data)
    {
        if (a_data.ContainsKey(StorageManager.m_userProfileKeyRC))
        {
            CUserProfileRC.Instance.RCProfileData = CUserProfileData.FromString((string)a_data[StorageManager.m_userProfileKeyRC]);
        }
    }

    /// <summary>The user's game data was saved.</summary>
    public void PostUserProfileDataRC(string a_strResponse)
    {
        LocalLastSavedTimeUserData = System.DateTime.Now.ToString();
    }

    /// <summary>A new user's data, made again from the economy master, was saved: the start-up goes on.</summary>
    public void PostEconnomyValuesSavedToProfile()
    {
        StartCoroutine(AllDataRetrive());
    }

    /// <summary>A registered user who has no cards yet opens the starter pack.</summary>
    public void OnRegisterOK()
    {
        TransitionTo(CGameState.StateEvents.FTUE_STARTER_PACK);
    }

    /// <summary>After the tutorial was skipped, the game goes where the tutorial's progress sends it.</summary>
    public void CheckForFTUEStatus()
    {
        TakeGameToCurrentGameMode();
    }

    /// <summary>Ends the earlier sign-in session before a new attempt.</summary>
    public void ReinstantiateAllShephertzManager()
    {
        Singleton<UserManager>.Instance.IsLoggedin = false;
        Singleton<NetworkManager>.Instance.NetwokCallToken = NetworkCall.None;
    }

    /// <summary>Tells the player the connection was lost.</summary>
    public void SetGenericPopupForLossOfInternetConnectivity(object a_objContext)
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnLoginAccountInternetConnectionLost);
    }

    // ---- the user's game data read back (rest)

    /// <summary>What went wrong last in signing in: the login and account states act on it when its popup closes.</summary>
    public ErrorPopupType ErrorType;
    /// <summary>Cleared when the login page opens (a world cup sign-in is not under way).</summary>
    public bool IsComingFromLoginForWorldCup;
    /// <summary>Purchases and progress kept in the user's game data.</summary>
    public bool m_IsRemoveAdPurchased;
    public int m_PlayerCountryLevel;
    /// <summary>Quick matches won of 2, 5 and 20 overs.</summary>
    public int m_QuickMatch_Over_2;
    public int m_QuickMatch_Over_5;
    public int m_QuickMatch_Over_20;
    /// <summary>The promotion master's campaigns, the campaign on offer (set at start-up), and when it ends (UTC).</summary>
    public CPromotionalPopupValues m_promotionalValues;
    public PromoCampaign m_PromoValue;
    public System.DateTime m_CampaignEndTime;

    /// <summary>
    /// After a sign-in popup: unless the user is signed in (the loading of his data then goes on),
    /// the sign-in page of the current state shows again for another try.
    /// </summary>
    public void CheckIfLoggedInOrNot()
    {
        if (Singleton<UserManager>.Instance.IsLoggedin)
        {
            return;
        }
        bool l_bCrossPromotion = CurrentState != null && CurrentState.m_stateEvent == CGameState.StateEvents.CROSS_PROMOTION_LOGIN_STATE;
        GameUIManager.AddPage(l_bCrossPromotion ? CUIPage.EUIPageId.CROSS_PROMOTION_LOGIN_PAGE : CUIPage.EUIPageId.LOGIN_PAGE);
    }

    /// <summary>True when the game server cannot be reached.</summary>
    public bool IsNotOnline()
    {
        return !Singleton<NetworkManager>.Instance.IsOnline;
    }

    /// <summary>Offline, tells the player the connection is lost.</summary>
    public void IsOnlineIfNotShowMessage()
    {
        if (IsNotOnline())
        {
            SetGenericPopupForLossOfInternetConnectivity(null);
        }
    }

    /// <summary>The campaign on offer ends at its end time (read as CGameTimer reads it, UTC); its countdown runs to then.</summary>
    public void InitialiseTimerForCampaign()
    {
        System.Globalization.DateTimeStyles l_styles = System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal;
        if (!System.DateTime.TryParseExact(m_PromoValue.m_endTime, "dd/MM/yy,HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, l_styles, out m_CampaignEndTime))
        {
            m_CampaignEndTime = System.DateTime.Parse(m_PromoValue.m_endTime, System.Globalization.CultureInfo.InvariantCulture, l_styles);
        }
    }

    /// <summary>The value saved under the key in the user's game data; false (the value left as it is) when none is.</summary>
    private static bool TryGetSaved(JSON a_data, string a_strKey, out string a_strValue)
    {
        a_strValue = a_data[a_strKey];
        return !string.IsNullOrEmpty(a_strValue);
    }

    private static bool ReadSavedInt(JSON a_data, string a_strKey, ref int a_iValue)
    {
        string l_strValue;
        int l_iValue;
        if (!TryGetSaved(a_data, a_strKey, out l_strValue) || !int.TryParse(l_strValue, out l_iValue))
        {
            return false;
        }
        a_iValue = l_iValue;
        return true;
    }

    private static void ReadSavedBool(JSON a_data, string a_strKey, ref bool a_bValue)
    {
        string l_strValue;
        bool l_bValue;
        if (TryGetSaved(a_data, a_strKey, out l_strValue) && bool.TryParse(l_strValue, out l_bValue))
        {
            a_bValue = l_bValue;
        }
    }

    /// <summary>The world tour (or cup) progress the game data applies to: the one held, else the saved or fresh one.</summary>
    private CWorldTour SavedTour(bool a_bCup)
    {
        if (a_bCup)
        {
            WorldCupData = WorldCupData ?? CTourData.Load("User_WorldCupData", "Tour/WorldCup");
            return WorldCupData != null ? WorldCupData.Tour : null;
        }
        WorldTourData = WorldTourData ?? CTourData.Load("User_WorldTourData", "Tour/WorldTour");
        return WorldTourData != null ? WorldTourData.Tour : null;
    }

    private void ReadSavedTourRows(JSON a_data, string a_strKey, bool a_bCup, System.Action<CWorldTour, string> a_read)
    {
        string l_strValue;
        CWorldTour l_tour;
        if (TryGetSaved(a_data, a_strKey, out l_strValue) && (l_tour = SavedTour(a_bCup)) != null)
        {
            a_read(l_tour, l_strValue);
        }
    }

    /// <summary>The daily objectives' progress ("dob2").</summary>
    public void SetUserDaliyObjective(JSON responseGameSpecificObj)
    {
        string l_strValue;
        if (TryGetSaved(responseGameSpecificObj, StorageManager.m_userDaliyObjective, out l_strValue))
        {
            CUserProfileRC.Instance.UserObjectivesData.DaliyObjectiveCSVJSONToObject(l_strValue);
        }
    }

    /// <summary>The values the objectives keep ("storage2").</summary>
    public void setUserStorage(JSON responseGameSpecificObj)
    {
        string l_strValue;
        if (TryGetSaved(responseGameSpecificObj, StorageManager.m_userStorageRC, out l_strValue))
        {
            CUserProfileRC.Instance.UserObjectivesData.LocalStorageCSVJSONToObject(l_strValue);
        }
    }

    /// <summary>The achievement counts ("ach2").</summary>
    public void setAchievement(JSON responseGameSpecificObj)
    {
        string l_strValue;
        if (TryGetSaved(responseGameSpecificObj, StorageManager.KEY_ACHIEVEMENT_VERSION, out l_strValue))
        {
            CUserProfileRC.Instance.UserObjectivesData.AchivementCSVJSONToObject(l_strValue);
        }
    }

    /// <summary>The world tour's season points.</summary>
    public void setWorldTourSeasonData(JSON responseGameSpecificObj)
    {
        ReadSavedTourRows(responseGameSpecificObj, StorageManager.m_userSeasonKey, false, (a_tour, a_strRows) => a_tour.SetSeasonString(a_strRows));
    }

    /// <summary>The world tour's fixture tallies.</summary>
    public void setWorldTourFixtureData(JSON responseGameSpecificObj)
    {
        ReadSavedTourRows(responseGameSpecificObj, StorageManager.m_userFixtureKey, false, (a_tour, a_strRows) => a_tour.SetFixtureString(a_strRows));
    }

    /// <summary>The world tour's match results.</summary>
    public void setWorldTourTeamData(JSON responseGameSpecificObj)
    {
        ReadSavedTourRows(responseGameSpecificObj, StorageManager.m_userFixtureTeamKey, false, (a_tour, a_strRows) => a_tour.SetFixtureTeamString(a_strRows));
    }

    /// <summary>The world cup as saved: "team,matches played,0,0,cups won,bought".</summary>
    public void setWorldCupInfo(JSON responseGameSpecificObj)
    {
        string l_strValue;
        if (!TryGetSaved(responseGameSpecificObj, StorageManager.m_userWorldCup_infoKey, out l_strValue))
        {
            return;
        }
        string[] l_arrFields = l_strValue.Split(',');
        if (l_arrFields.Length == 6)
        {
            WorldCup_PlayerTeamID = l_arrFields[0];
            int.TryParse(l_arrFields[1], out m_UserNoOfMatchecsPlayed);
            m_NoOfWorldCupWon = l_arrFields[4];
            m_IsWorldCupPurchased = l_arrFields[5];
        }
    }

    /// <summary>The world cup's group stage results.</summary>
    public void setWorldCupGroupStageData(JSON responseGameSpecificObj)
    {
        ReadSavedTourRows(responseGameSpecificObj, StorageManager.m_userWorldCupGroupStageKey, true, (a_tour, a_strRows) => a_tour.SetFixtureTeamString(a_strRows));
    }

    /// <summary>The world cup's qualifier results.</summary>
    public void setWorldCupQualifierStageData(JSON responseGameSpecificObj)
    {
        ReadSavedTourRows(responseGameSpecificObj, StorageManager.m_userWorldCupQualifierStageKey, true, (a_tour, a_strRows) => a_tour.SetFixtureTeamString(a_strRows));
    }

    /// <summary>The world cup's semi-final results.</summary>
    public void setWorldCupSemiFinalStageData(JSON responseGameSpecificObj)
    {
        ReadSavedTourRows(responseGameSpecificObj, StorageManager.m_userWorldCupSemifinalStageKey, true, (a_tour, a_strRows) => a_tour.SetFixtureTeamString(a_strRows));
    }

    /// <summary>The world cup's final result.</summary>
    public void setWorldCupFinalStageData(JSON responseGameSpecificObj)
    {
        ReadSavedTourRows(responseGameSpecificObj, StorageManager.m_userWorldCupFinalStageKey, true, (a_tour, a_strRows) => a_tour.SetFixtureTeamString(a_strRows));
    }

    /// <summary>Whether the adverts were bought off.</summary>
    public void setRemoveAdInfo(JSON responseGameSpecificObj)
    {
        ReadSavedBool(responseGameSpecificObj, StorageManager.m_userRemoveAds_infoKey, ref m_IsRemoveAdPurchased);
    }

    /// <summary>Whether only batting was bought.</summary>
    public void setOnlyBattingInfo(JSON responseGameSpecificObj)
    {
        ReadSavedBool(responseGameSpecificObj, StorageManager.m_userOnlyBatting_infoKey, ref m_IsOnlyBattingPurchased);
    }

    /// <summary>The player's country level.</summary>
    public void setPlayerCountryLevelInfo(JSON responseGameSpecificObj)
    {
        ReadSavedInt(responseGameSpecificObj, StorageManager.m_userPlayerCountryLevel_infoKey, ref m_PlayerCountryLevel);
    }

    /// <summary>The only-batting level reached, kept here and in the prefs the map page reads.</summary>
    public void setOnlyBattingLevelInfo(JSON responseGameSpecificObj)
    {
        if (ReadSavedInt(responseGameSpecificObj, StorageManager.m_userOnlyBattingLevel_infoKey, ref m_OnlyBattingLevel))
        {
            PlayerPrefs.SetInt("OnlyBattingLevel", m_OnlyBattingLevel);
        }
    }

    /// <summary>Quick matches won of 2 overs, kept here and in the prefs the collection update writes from.</summary>
    public void setQuickMatch_Over2(JSON responseGameSpecificObj)
    {
        if (ReadSavedInt(responseGameSpecificObj, StorageManager.m_QuickMatchOver_2_infoKey, ref m_QuickMatch_Over_2))
        {
            PlayerPrefs.SetInt("QuickMatchMode_2", m_QuickMatch_Over_2);
        }
    }

    /// <summary>Quick matches won of 5 overs, as setQuickMatch_Over2.</summary>
    public void setQuickMatch_Over5(JSON responseGameSpecificObj)
    {
        if (ReadSavedInt(responseGameSpecificObj, StorageManager.m_QuickMatchOver_5_infoKey, ref m_QuickMatch_Over_5))
        {
            PlayerPrefs.SetInt("QuickMatchMode_5", m_QuickMatch_Over_5);
        }
    }

    /// <summary>Quick matches won of 20 overs, as setQuickMatch_Over2.</summary>
    public void setQuickMatch_Over20(JSON responseGameSpecificObj)
    {
        if (ReadSavedInt(responseGameSpecificObj, StorageManager.m_QuickMatchOver_20_infoKey, ref m_QuickMatch_Over_20))
        {
            PlayerPrefs.SetInt("QuickMatchMode_20", m_QuickMatch_Over_20);
        }
    }

    /// <summary>The league matches played, kept in the prefs in its encoded form.</summary>
    public void setMultiplayerLeagueMatchCount(JSON responseGameSpecificObj)
    {
        string l_strValue;
        if (TryGetSaved(responseGameSpecificObj, StorageManager.m_MultiplayerLeagueMatchCountKey, out l_strValue))
        {
            PlayerPrefs.SetString(StorageManager.m_MultiplayerLeagueMatchCountKey, l_strValue);
        }
    }

    /// <summary>The league rewards not yet given, kept in the prefs in its encoded form.</summary>
    public void setMultiplayerRewadDetails(JSON responseGameSpecificObj)
    {
        string l_strValue;
        if (TryGetSaved(responseGameSpecificObj, StorageManager.m_MultiplayerLeagueRewardKey, out l_strValue))
        {
            PlayerPrefs.SetString(StorageManager.m_MultiplayerLeagueRewardKey, l_strValue);
        }
    }

    #endregion

    #region Match

    /// <summary>Match formats, passed where the team selection takes a number.</summary>
    public static class EMatchFormat
    {
        public const int QuickMatch = 0;
    }

    /// <summary>Innings names; values of CGameSettings.EMatchInnings.</summary>
    public static class EMatchInnings
    {
        public const CGameSettings.EMatchInnings FirstInning = CGameSettings.EMatchInnings.FirstInning;
    }

    private CMatchScoreManager m_MatchScoreManager;

    /// <summary>The team table, once read; TeamData reads it on first use.</summary>
    public CIGTeamData m_TeamData;

    /// <summary>Team ids of the user's side and the opponent in the match being set up or played.</summary>
    public int UserTeamID;
    public int OppositionTeamID;

    /// <summary>Set while a saved quick match is being resumed, so the toss is skipped.</summary>
    public bool ResumeMatch;

    /// <summary>The score of the match in play.</summary>
    public CMatchScoreManager MatchScoreManager
    {
        get
        {
            if (m_MatchScoreManager == null)
            {
                m_MatchScoreManager = new CMatchScoreManager();
            }
            return m_MatchScoreManager;
        }
    }

    /// <summary>The team table, read from Resources the first time it is needed.</summary>
    public CIGTeamData TeamData
    {
        get
        {
            if (m_TeamData == null)
            {
                m_TeamData = CIGTeamData.Load();
            }
            return m_TeamData;
        }
    }

    /// <summary>True when the match data is the user's side.</summary>
    public bool IsUserTeam(CMatchDataVO a_data)
    {
        return a_data != null && a_data.m_TeamId == UserTeamID;
    }

    /// <summary>
    /// Quick match from the main menu: offers to resume the quick match saved after its last ball
    /// when there is one, otherwise opens the quick-match setup.
    /// </summary>
    public void QuickMatchODIButonPressed()
    {
        CurrentGameMode = EGameMode.QuickMatch;
        CGameSettings.m_PlayingLiveScenarioQuickMatch = false;
        ResumeMatch = false;
        CGameModuleHandler l_handler = CGameModuleHandler.Instance;
        if (l_handler != null && l_handler.m_matchdata != null && l_handler.m_matchdata.m_UserMatchData != null && SerializedSave.FileExist("CurrentQuickMatchData"))
        {
            TransitionTo(CGameState.StateEvents.MATCH_RESUME_STATE);
        }
        else
        {
            TransitionTo(CGameState.StateEvents.QUICK_MATCH_STATE);
        }
    }

    /// <summary>Resumes the saved quick match from its last ball.</summary>
    public void ResumeMatch_QuickMatchODIButonPressed()
    {
        ResumeMatch = true;
        OnResumeMatchClick();
    }

    /// <summary>The user bats first: on to the first innings.</summary>
    public void TossPlayerSelectedBattingCallback()
    {
        // The only-batting map calls this after OnlyBattingPlayClicked, which starts the chase itself or refuses it.
        if (CurrentGameMode == EGameMode.OnlyBatting)
        {
            return;
        }
        CGameSettings.IsPlayerBatting = true;
        m_isUserBatting = true;
        TransitionTo(CGameState.StateEvents.FIRST_INNING_ENTRY_STATE);
    }

    /// <summary>The user bowls first: on to the first innings.</summary>
    public void TossPlayerSelectedBowlingCallback()
    {
        CGameSettings.IsPlayerBatting = false;
        m_isUserBatting = false;
        TransitionTo(CGameState.StateEvents.FIRST_INNING_ENTRY_STATE);
    }

    /// <summary>
    /// Leaving the scorecard: after the first innings the second begins; after the match the game
    /// goes back to the main menu.
    /// </summary>
    public void ScoreClickSkipCallback()
    {
        if (CGameSettings.bMatchEnded)
        {
            LeaveMatch();
        }
        else
        {
            TransitionTo(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE);
        }
    }

    /// <summary>Leaves the result as the result page's skip does.</summary>
    public void ResultClickSkipCallback()
    {
        CNewWinLosePage l_page = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE) as CNewWinLosePage;
        if (l_page != null)
        {
            l_page.ResultClickSkipCallback();
        }
    }

    /// <summary>An innings or the match is over: the pause button goes before the scorecard shows.</summary>
    public void OnScoreCardShow()
    {
        PauseGame = false;
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
    }

    /// <summary>Pauses the match: time stops and the pause menu replaces the pause button.</summary>
    public void OnPauseButtonClicked()
    {
        PauseGame = true;
        Time.timeScale = 0f;
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PAUSE_PAGE);
    }

    /// <summary>Resumes the match: time runs again and the pause button comes back.</summary>
    public void OnResumeButtonClicked()
    {
        PauseGame = false;
        Time.timeScale = 1f;
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SCORECARD);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
    }

    /// <summary>From the pause menu: the scorecard of the match so far, over the paused match.</summary>
    public void ChangeToScorecard()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SCORECARD);
    }

    /// <summary>Quits the match to the main menu; the match saved after its last ball can be resumed.</summary>
    public void QuitToGame()
    {
        LeaveMatch();
    }

    /// <summary>The user is no longer in a match.</summary>
    public void ResetIsUserInGameBool()
    {
        CGameSettings.IsUserInGame = false;
    }

    private void LeaveMatch()
    {
        PauseGame = false;
        Time.timeScale = 1f;
        ResumeMatch = false;
        CGameSettings.ResumeMatch = false;
        ResetIsUserInGameBool();
        RI_UIManager.Instance.HideAllpages();
        if (ModuleHandler == null)
        {
            ChangeStateToMainMenu();
            return;
        }
        // Out of the stadium as the game leaves a match: the match stopped, then the stadium
        // unloaded and the menu loaded (CSceneLoadingHandler.MainMenuFromGame), which goes on to the menu.
        ModuleHandler.CleanUpAfterMatch();
        DestroyGameRelatedAssets();
        MBSingleton<CSceneLoadingHandler>.Instance.SwitchLevel(CGameSettings.EGameScenes.GameSceneUI, CGameSettings.EGameScenes.EmptyScene);
    }

    // ---- bowling, fielding and keeping

    /// <summary>The marker on the pitch where the ball is to land; made by LoadBowlingMarker.</summary>
    public GameObject m_BowlingMarkerObject;
    /// <summary>Marker size for the bowler's accuracy, and the size it shrinks to as the ball is bowled.</summary>
    public Vector3 startMarkerSize = Vector3.one;
    public Vector3 endMarkerSize = Vector3.zero;
    /// <summary>How far from the chosen spot the ball may land, from the bowler's accuracy.</summary>
    public float maxMarkerDeflection;
    /// <summary>The user's bowling speed bar, 0 to 1; above 0.84 is a no-ball.</summary>
    public float BowlingSpeedVal;
    /// <summary>True from the end of the user's bowling input until the bowler is back at his mark.</summary>
    public bool isBowlerbowlling;
    /// <summary>The team and bowler the user faces in the nets.</summary>
    public int m_NetsTeamID;
    public CIGModelPlayer.EPlayerTier m_NetsBowlerTier;
    public CPlayerModel.EPlayerHandness m_NetsBowlerHanded;

    /// <summary>Shows the bowling marker, making it from its prefab (a bare object without the art) the first time.</summary>
    public void LoadBowlingMarker()
    {
        if (m_BowlingMarkerObject == null)
        {
            GameObject l_prefab = Resources.Load("Prefabs/BowlingMarker") as GameObject;
            m_BowlingMarkerObject = l_prefab != null ? (GameObject)Instantiate(l_prefab) : new GameObject("BowlingMarker");
            m_BowlingMarkerObject.transform.localScale = startMarkerSize;
        }
        m_BowlingMarkerObject.SetActive(true);
    }

    /// <summary>Hides the bowling marker; it is kept for the next ball.</summary>
    public void DeleteBowlingMarker()
    {
        if (m_BowlingMarkerObject != null)
        {
            m_BowlingMarkerObject.SetActive(false);
        }
    }

    /// <summary>The user has set line, length, speed and swing: the bowler runs in and the field gets ready.</summary>
    public void BowlingInputDone()
    {
        isBowlerbowlling = true;
        OnBatsmanReadyEvent();
    }

    /// <summary>
    /// True when a wicket on this ball stands: it is neither a no-ball nor a free hit.
    /// </summary>
    public bool CheckNoBallOrFreeBall()
    {
        bool l_bNoBall = CGameSettings.m_EBallType == CGameSettings.EBallType.NO_BALL
            || (ModuleHandler != null && ModuleHandler.BowlingData.isNoBall);
        return !l_bNoBall && !CGameSettings.m_bIsFreeHit;
    }

    /// <summary>The nets bowler: the best bowler of the nets team.</summary>
    public CIGModelPlayer GetBowlerModelForNets()
    {
        CIGTeam l_team = TeamData.GetTeamByID(m_NetsTeamID);
        CIGModelPlayer l_best = null;
        foreach (CIGModelPlayer l_player in l_team.m_lstOfIDPlayer)
        {
            if (l_best == null || BowlingStrength(l_player) > BowlingStrength(l_best))
            {
                l_best = l_player;
            }
        }
        return l_best;
    }

    private static float BowlingStrength(CIGModelPlayer a_player)
    {
        if (a_player.PlayerBowlerType == CIGModelPlayer.EBowlerType.None || a_player.PlayerBowling == null)
        {
            return -1f;
        }
        return a_player.PlayerBowling.Speed + a_player.PlayerBowling.Accuracy + a_player.PlayerBowling.Ability;
    }

    /// <summary>Region and grid of the striker's last shot choice, as "r5" and "B2" (the computer's also names its height band).</summary>
    public string m_strShotRegionInfo;
    public string m_strShotGridInfo;

    /// <summary>Debug text naming the shot the striker chose for the ball.</summary>
    public string animText;

    public CBatsman GetStriker()
    {
        return ModuleHandler.GetStriker();
    }

    public CBatsman GetNonStriker()
    {
        return ModuleHandler.GetNonStriker();
    }

    public CStrikerState.StateEvents GetStrikerFSMCurrentState()
    {
        return ModuleHandler.GetStrikerFSMCurrentState();
    }

    public CNonStrikerState.StateEvents GetNonStrikerFSMCurrentState()
    {
        return ModuleHandler.GetNonStrikerFSMCurrentState();
    }

    public void StrikerChangeStateTo(CStrikerState.StateEvents a_event)
    {
        ModuleHandler.StrikerChangeStateTo(a_event);
    }

    public void NonStrikerChangeStateTo(CNonStrikerState.StateEvents a_event)
    {
        ModuleHandler.NonStrikerChangeStateTo(a_event);
    }

    /// <summary>Running input while a run is being completed: the next run starts once this one is done.</summary>
    public void SetQueuedRunning()
    {
        CGameSettings.m_bQueueContinuousRun = true;
    }

    /// <summary>
    /// A batsman has run his leg to the crossing point: he turns for another run when one was asked
    /// for, otherwise he completes the run.
    /// </summary>
    public void CheckForConsecutiveOrCompleteRun(bool a_bIsStriker)
    {
        if (a_bIsStriker)
        {
            StrikerChangeStateTo(CGameSettings.m_bStrikerConsecutiveRun ? CStrikerState.StateEvents.ConsecutiveRun : CStrikerState.StateEvents.CompleteRun);
            CGameSettings.m_bStrikerConsecutiveRun = false;
        }
        else
        {
            NonStrikerChangeStateTo(CGameSettings.m_bNonStrikerConsecutiveRun ? CNonStrikerState.StateEvents.ConsecutiveRun : CNonStrikerState.StateEvents.CompleteRun);
            CGameSettings.m_bNonStrikerConsecutiveRun = false;
        }
    }

    /// <summary>The batsmen have crossed: the running control shows the next run from the end they head for, and the computer's batsmen judge another.</summary>
    public void ConsecutiveRunHUD(bool a_bNonStrikerEnd)
    {
        CNewRunningControlPage l_page = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE) as CNewRunningControlPage;
        if (l_page != null)
        {
            l_page.ConsecutiveRun(a_bNonStrikerEnd);
        }
        ModuleHandler.BatsmanModuleHandler.OnBattingAICrossOver();
    }

    public void OnShotTappedForBatting(Vector3 a_vDirectionalSwipe)
    {
        ModuleHandler.OnShotTappedForBatting(a_vDirectionalSwipe);
    }

    /// <summary>The bat is at the ball: decides whether it is middled, edged or missed.</summary>
    public void BallInBatZone()
    {
        ModuleHandler.BallInBatZone();
    }

    public void InitiateBattingAIShots()
    {
        ModuleHandler.InitiateBattingAIShots();
    }

    /// <summary>Frames from the start of the striker's shot to the bat meeting the ball.</summary>
    public float GetUpdatedBatsmanHitFrameNumber()
    {
        CBatsman l_striker = GetStriker();
        return l_striker.m_currentShotData != null ? l_striker.m_currentShotData.m_HitFrameNumber : 0f;
    }

    public float GetStrikerStrength()
    {
        return ModuleHandler.GetStrikerStrength();
    }

    public float GetStrikerElevationAngle()
    {
        return ModuleHandler.GetStrikerElevationAngle();
    }

    public void SetBatsmanAIShotAttribute(float a_fStrength, float a_fElevation)
    {
        ModuleHandler.SetBatsmanAIShotAttribute(a_fStrength, a_fElevation);
    }

    public void SetGroundShot(bool a_bGrounded)
    {
        ModuleHandler.SetGroundShot(a_bGrounded);
    }

    /// <summary>Keeps the shot the bat gave the ball, which the ball's flight then follows.</summary>
    public void SetBallBatHitData(CProjectileDataWithDirectionElevation a_shot)
    {
        ModuleHandler.SetBallBatHitdata(a_shot);
    }

    public CProjectileDataWithDirectionElevation GetBallBatHitData()
    {
        return ModuleHandler.GetBallBatHitdata();
    }

    public void SetRegionAndGridInfo(string a_strRegion, string a_strGrid)
    {
        m_strShotRegionInfo = a_strRegion;
        m_strShotGridInfo = a_strGrid;
    }

    public Vector3 GetBallPositionAsPerBatingGrid(float a_fZ)
    {
        return ModuleHandler.GetBallPositionAsPerBatingGrid(a_fZ);
    }

    public void LoadBattingAttributesIfTweaked()
    {
        ModuleHandler.LoadBattingAttributesIfTweaked();
    }

    /// <summary>
    /// The striker is ready: the delivery is set up and its flight worked out (a replay flies the
    /// recorded ball instead), then the bowler runs in and the field gets set.
    /// </summary>
    public void OnBatsmanReadyEvent()
    {
        if (!CGameSettings.ReplayMode)
        {
            ModuleHandler.SetBowlingData();
        }
        ModuleHandler.OnBatsmanReadyEvent();
    }

    public void OnBatsmanEntry()
    {
        ModuleHandler.OnBatsmanEntry();
    }

    public void OnBatsmanExit()
    {
        ModuleHandler.OnBatsmanExit();
    }

    public void OnBatsmanGameEntry()
    {
        ModuleHandler.OnBatsmanGameEntry();
    }

    public void OnStrikerNoneStateInitialization()
    {
        ModuleHandler.OnStrikerNoneStateInitialization();
    }

    public void OnNonStrikerNoneStateInitialization()
    {
        ModuleHandler.OnNonStrikerNoneStateInitialization();
    }

    public void OnNonStrikerIdleStateInitialization()
    {
        ModuleHandler.OnNonStrikerIdleStateInitialization();
    }

    public void OnNonStrikerRunAlertStateInitialization()
    {
        ModuleHandler.OnNonStrikerRunAlertStateInitialization();
    }

    public void OnNonStrikerRunReadyToRunStateInitialization()
    {
        ModuleHandler.OnNonStrikerRunReadyToRunStateInitialization();
    }

    public void OnNonStrikerRunReturnToCreaseStateInitialization()
    {
        ModuleHandler.OnNonStrikerRunReturnToCreaseStateInitialization();
    }

    /// <summary>Has the fielding AI work out, from the shot off the bat, who fields the ball and how.</summary>
    public void GetBallValuesInSimulationForFieldingAI(CProjectileDataWithDirectionElevation a_shot)
    {
        ModuleHandler.GetBallValuesInSimulationForFieldingAI(a_shot);
    }


    #region In-match flow

    /// <summary>The animator hashes of the players, stumps and umpire.</summary>
    public CHashId AnimationHashIDs = new CHashId();
    /// <summary>The "action replay" caption shown during a replay (set in the scene).</summary>
    public Component actionReplayText;
    /// <summary>The dimmer over the screen between scenes (set in the scene).</summary>
    public GameObject m_ScreenDimmer;
    /// <summary>True while the user bats; the bowler follow camera reads it.</summary>
    public bool m_isUserBatting;
    /// <summary>
    /// Set when the skip button cut a sequence short, so the animation event that would have
    /// ended it does nothing; cleared when the next skippable sequence starts.
    /// </summary>
    public bool SkipButtonPress;
    /// <summary>Milestones already called by the commentator this match.</summary>
    public static bool teamhalfcentury, teamcentury, teamdoublecentury, teamtripelcentury;
    public static bool Strikerhalfcentury, Strikercentury, Strikerdoublecentury;
    public static bool NonStrikerhalfcentury, NonStrikercentury, NonStrikerdoublecentury;

    /// <summary>Moves the match flow to the in-game state registered under the event.</summary>
    public void InGameChangeStateTo(CInGameState.StateEvents a_event)
    {
        ModuleHandler.InGameChangeStateTo(a_event);
    }

    /// <summary>Starts play once the batsmen are in.</summary>
    public void GamePlayStartHandler()
    {
        ModuleHandler.GamePlayStartHandler();
    }

    /// <summary>Hands a bat-ball hit to the camera.</summary>
    public void CameraBallBatHit(CCameraBallHitData a_oBallHitData)
    {
        ModuleHandler.CameraBallBatHit(a_oBallHitData);
    }

    /// <summary>Applies the camera the player chose last time (kept in the prefs).</summary>
    public void SetIsInGameCameraSwitched()
    {
        CCameraSetting.m_SwitchInGameCamera = PlayerPrefs.GetInt("PlayerHasSwitchedInGameCamera", 0) == 1;
    }

    /// <summary>The user picked the next batsmen: they walk in.</summary>
    public void BattingSelectionNextButtonClicked(int a_iFirstIndex, int a_iSecondIndex)
    {
        ModuleHandler.AssignStrikerAndNonStriker(a_iFirstIndex, a_iSecondIndex);
        InGameChangeStateTo(CInGameState.StateEvents.BatsmanEntry);
    }

    /// <summary>Shows the skip button for a sequence that can be skipped.</summary>
    public void AddSkippage()
    {
        SkipButtonPress = false;
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SKIP_PAGE);
    }

    public void RemoveSkipPage()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIP_PAGE);
    }

    /// <summary>
    /// The skip button: ends the sequence of the current in-game state the way its own end would
    /// (batsmen walking in or out, the reset after a ball, a replay, the cheerleaders, the cup).
    /// </summary>
    public void OnSkipButtonClick()
    {
        SkipButtonPress = true;
        RemoveSkipPage();
        CInGameState l_state = ModuleHandler.InGameModuleHandler.m_InGameFSM.CurrentState;
        switch (l_state != null ? l_state.m_stateEvent : CInGameState.StateEvents.None)
        {
            case CInGameState.StateEvents.BattingEntryState:
                GamePlayStartHandler();
                break;
            case CInGameState.StateEvents.BatsmanEntry:
                ModuleHandler.CheckBattingOrBowling();
                break;
            case CInGameState.StateEvents.BatsmanExit:
                if (CGameSettings.IsPlayerBatting)
                {
                    InGameChangeStateTo(CInGameState.StateEvents.BattingSelectionState);
                }
                else
                {
                    ModuleHandler.AssignStrikerAndNonStriker(0, 0, true);
                    InGameChangeStateTo(CInGameState.StateEvents.BatsmanEntry);
                }
                break;
            case CInGameState.StateEvents.BeforeResetForNextBall:
                ((CBeforeResetForNextBall)l_state).SkipButtonCalled();
                break;
            case CInGameState.StateEvents.ReplayState:
                ModuleHandler.AfterReplayCompleted();
                break;
            case CInGameState.StateEvents.CheerleadersState:
                ModuleHandler.ResetGamePlayBall();
                break;
            case CInGameState.StateEvents.CupceremonyState:
                FielderCupCeremonyCompleted();
                break;
        }
    }

    /// <summary>Skipping Hawk-Eye after the over: the next over starts.</summary>
    public void OnHawkeyeSkipButtonClick()
    {
        InGameChangeStateTo(CInGameState.StateEvents.BattingControlState);
    }

    /// <summary>The cup ceremony is over: the results follow.</summary>
    public void FielderCupCeremonyCompleted()
    {
        RemoveSkipPage();
        TransitionTo(CGameState.StateEvents.RESULT_STATE);
    }

    /// <summary>Ends the review: its pages close and the ball is reset with the decision standing.</summary>
    public void HideDRS()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.DRS_POPUP);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.DRS_InfoPage);
        ModuleHandler.ResetGamePlayBall();
    }

    /// <summary>Takes the NGUI score HUD off the screen while the user aims a loft.</summary>
    public void HideInGameHud()
    {
        GameUIManager.RemovePage(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
    }

    public void ShowPauseButton()
    {
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
    }

    /// <summary>Shows the running control once the ball is hit.</summary>
    public void LoadRunningControlPage()
    {
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE);
    }

    public void UnLoadRunningControlPage()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE);
    }

    /// <summary>
    /// Running input up the pitch; the mirror of DownRunningControlClicked. With an even count of
    /// provisional runs the batsmen are in their creases and the tap starts a run (the first, or
    /// the next once a run is completed and before they cross); with an odd count it queues,
    /// chains or cancels the run under way.
    /// </summary>
    public void UpRunningControlClicked()
    {
        if (CGameSettings.m_bCancelTheRunNow)
        {
            return;
        }
        if (ModuleHandler.BatsmanModuleHandler.m_ProvisionalRuns % 2 == 0)
        {
            if (!CGameSettings.m_bBatsmanRunningStarted || (!CGameSettings.m_bBatsmanCrossOverDone && (CGameSettings.m_bStrikerARunCompleted || CGameSettings.m_bNonStrikerARunCompleted)))
            {
                CGameSettings.m_bBatsmanRunningStarted = true;
                StrikerChangeStateTo(CStrikerState.StateEvents.Run);
                NonStrikerChangeStateTo(CNonStrikerState.StateEvents.Run);
            }
        }
        else if (GetStrikerFSMCurrentState() == CStrikerState.StateEvents.CompleteRun || GetNonStrikerFSMCurrentState() == CNonStrikerState.StateEvents.CompleteRun)
        {
            SetQueuedRunning();
        }
        else if (CGameSettings.m_bBatsmanCrossOverDone)
        {
            CGameSettings.m_bStrikerConsecutiveRun = true;
            CGameSettings.m_bNonStrikerConsecutiveRun = true;
        }
        else if (CGameSettings.m_bBatsmanRunningStarted)
        {
            CGameSettings.m_bCancelTheRunNow = true;
            StrikerChangeStateTo(CStrikerState.StateEvents.CancelRun);
            NonStrikerChangeStateTo(CNonStrikerState.StateEvents.CancelRun);
        }
    }

    /// <summary>Has the commentator call the line.</summary>
    public void PlayCommentary(CGameSoundManager.CommentaryType a_line)
    {
        p_SoundManagerInstance.PlayCommentary(a_line);
    }

    /// <summary>Forgets the milestones called, for a new match.</summary>
    public void ResetCommentryVar()
    {
        teamhalfcentury = teamcentury = teamdoublecentury = teamtripelcentury = false;
        Strikerhalfcentury = Strikercentury = Strikerdoublecentury = false;
        NonStrikerhalfcentury = NonStrikercentury = NonStrikerdoublecentury = false;
    }

    /// <summary>Turns the screen dimmer off (true) or on (false).</summary>
    public void SetScreenDimmerOFF(bool a_bOff)
    {
        if (m_ScreenDimmer != null)
        {
            m_ScreenDimmer.SetActive(!a_bOff);
        }
    }

    #endregion

    // ---- the match's scene objects, tutorial, pause menu and stadium (rest)

    /// <summary>Set to fetch the stadiums that come as downloads (2 and 3) before the match scene loads.</summary>
    public static bool skipStadiumdownload;
    /// <summary>True while the match is paused; play and input wait while it is set.</summary>
    public bool PauseGame;
    /// <summary>Set when the tutorial froze the first ball for the swipe hint; the batting page shows the hint and clears it.</summary>
    public bool m_tutorialHandSwipe;
    /// <summary>Set after a ball for the batting page to go on by itself.</summary>
    public bool autoTapToContinueOn;
    /// <summary>The tutorial's fade and skip button and the stadium's advert boards (from the scene).</summary>
    public GameObject tutorialFadeImage;
    public GameObject tutorialSkipButton;
    public GameObject stadiumAdBanners;
    /// <summary>When the match's first ball was set up, for the match-time event.</summary>
    public System.DateTime matchTotalTime;
    /// <summary>The debug page's choices: the tier, the player and upgrades it puts in the match, and the batsman's attributes (0: his own) with their labels.</summary>
    public string tierText;
    public int _debugPlayerId;
    public int _debugBatUpdId;
    public int _debugBowlUpdId;
    public int _debugFieldUpdId;
    public int _batsmanStrength;
    public int _batsmanAbility;
    public int _batsmanAccuracy;
    public int _batsmanElevation;
    public UnityEngine.UI.Text _batsmanStrengthText;
    public UnityEngine.UI.Text _batsmanAbilityText;
    public UnityEngine.UI.Text _batsmanAccuracyText;
    public UnityEngine.UI.Text _batsmanElevationText;

    /// <summary>How near the bowler may stand to the umpire while he signals.</summary>
    public const float MIN_BOWLER_UMPIRE_DISTANCE = 2f;

    /// <summary>
    /// Fetches the downloadable stadium. Stand-in: no stadium bundle can be had, so it reports the
    /// stadium absent and ends; the scene load that follows finds no scene.
    /// </summary>
    public System.Collections.IEnumerator downloadStadium()
    {
        DebugUtils.Warning("CGameFSM: no stadium bundle can be downloaded for stadium " + CGameSettings.CurrentStadiumID);
        yield break;
    }

    /// <summary>The ball was hit (the fielding cheat's hit): it leaves the bowling flight off the bat.</summary>
    public void BallHit()
    {
        ModuleHandler.BallModuleHandler.BallInBatZone();
    }

    /// <summary>The ball is hit into the field: the keeper goes up to the stumps to take the throw.</summary>
    public void OnWicketkeeperRunState()
    {
        // He no longer collects the ball as a miss (timed as the ball left the bowler's hand).
        ModuleHandler.WicketKeeperModuleHandler.CancelInvoke("InvokeCollectMissedBallAnimationTrigger");
        ModuleHandler.WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperWaitForThrowState);
    }

    /// <summary>After the hit, the score HUD shows the shot's region and grid (set by SetRegionAndGridInfo) and its timing.</summary>
    public void HandleOtherMiscCalculations()
    {
        CNewInGameScoreHud l_hud = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CNewInGameScoreHud;
        if (l_hud != null)
        {
            l_hud.SetRegionAndGrid(m_strShotRegionInfo, m_strShotGridInfo);
            ModuleHandler.SetShotTiming();
        }
    }

    /// <summary>A dead ball: the bowler steps back from the umpire, who signals it, to MIN_BOWLER_UMPIRE_DISTANCE.</summary>
    public void KeepBowlerAwayFromUmpire()
    {
        CBowler l_bowler = ModuleHandler.BowlingModuleHandler.Bowler;
        GameObject l_umpire = ModuleHandler.UmpireModuleHandler.m_Umpire;
        if (l_bowler == null || l_umpire == null)
        {
            return;
        }
        Vector3 l_vUmpire = l_umpire.transform.position;
        Vector3 l_vAway = l_bowler.BowlerPosition - l_vUmpire;
        l_vAway.y = 0f;
        if (l_vAway.magnitude >= MIN_BOWLER_UMPIRE_DISTANCE)
        {
            return;
        }
        // Standing on the umpire's spot, the bowler steps back towards his run-up.
        Vector3 l_vDirection = l_vAway.sqrMagnitude > 0.0001f ? l_vAway.normalized : Vector3.back;
        l_bowler.BowlerPosition = new Vector3(l_vUmpire.x, l_bowler.BowlerPosition.y, l_vUmpire.z) + l_vDirection * MIN_BOWLER_UMPIRE_DISTANCE;
    }

    /// <summary>The match is over or left: the bowling marker goes and the match's player art is released.</summary>
    public void DestroyGameRelatedAssets()
    {
        DeleteBowlingMarker();
        Singleton<AssetBundleManager>.Instance.ReleaseImageAssets();
    }

    /// <summary>The camera choice was changed from the pause menu: play goes on under it.</summary>
    public void OnSimulateButtonClicked()
    {
        OnResumeButtonClicked();
    }

    /// <summary>Back from the scorecard shown over the paused match: the pause menu again.</summary>
    public void OnScoreBackClick()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SCORECARD);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PAUSE_PAGE);
    }

    /// <summary>From the pause menu: the settings over the paused match; their back button returns to the pause menu.</summary>
    public void OnOptionsButtonClicked()
    {
        PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SETTINGS_PAGE);
    }

    /// <summary>From the pause menu: the match so far is abandoned and played again from the toss, same teams and overs.</summary>
    public void OnReplayButtonClicked()
    {
        AbandonMatch();
        ResumeMatch = false;
        CGameSettings.ResumeMatch = false;
        MatchScoreManager.InitialiseTeams();
        TransitionTo(CGameState.StateEvents.TOSS_STATE);
    }

    /// <summary>From the pause menu: the match is abandoned and the game goes back to the main menu.</summary>
    public void OnQuitToGameButtonClicked()
    {
        AbandonMatch();
        QuitToGame();
    }

    /// <summary>The stadium view is skipped: the innings begins with the batsmen walking in.</summary>
    public void StadiumViewClickSkipCallback()
    {
        ModuleHandler.GameplayLoadingComplete();
    }

    /// <summary>Ends the match in play as a forced quit: its objective events are dropped, play stops and the players go.</summary>
    private void AbandonMatch()
    {
        CGameSettings.GameForceQuit = true;
        CAchievementAndObjectiveManager.Instance.InterruptMatchAndObjectives();
        PauseGame = false;
        Time.timeScale = 1f;
        RI_UIManager.Instance.HideAllpages();
        if (ModuleHandler != null)
        {
            InGameChangeStateTo(CInGameState.StateEvents.None);
            ModuleHandler.DestroyAllAvatar();
        }
    }

    #endregion

    #region Menus

    /// <summary>The reward coins the pages fly to the coin counter (from the scene).</summary>
    public GameObject[] coinAnimation;
    /// <summary>Where the reward coins fly to (the coin counter, from the scene).</summary>
    public GameObject coinDestination;
    /// <summary>The label showTextAnim floats over the menus (from the scene).</summary>
    public UnityEngine.UI.Text m_FloatingText;
    /// <summary>The player the fatigue popup shows.</summary>
    public int GetFatiugePlayerIDFromPlayingEleven;
    /// <summary>Team strength when team management opened, reported when the team changed.</summary>
    public int previousTeamStrength;
    /// <summary>True once the playing eleven was changed on the team management screen.</summary>
    public bool teamChanged;
    /// <summary>The player whose place the swap screen fills.</summary>
    public int SwapPlayerID;
    /// <summary>The state MainMenuCallBack goes to instead of the main menu (NONE_STATE: the main menu).</summary>
    public CGameState.StateEvents m_stateEventCardDeckManagement;

    /// <summary>Coins a fatigued player's refill costs when none is stored for him.</summary>
    public const int DEFAULT_REPLENISH_COST = 2000;

    /// <summary>
    /// Opens a menu screen; the screen remembers the one it was opened from, where its back button
    /// returns.
    /// </summary>
    private void OpenMenuState(CGameState.StateEvents a_event)
    {
        CGameState l_target = GetStateByTransitionEvent<CGameState>(a_event);
        if (l_target == null)
        {
            DebugUtils.Error("CGameFSM: no state " + a_event);
            return;
        }
        if (l_target != CurrentState)
        {
            l_target.m_lastState = CurrentState;
            TransitionTo(a_event);
        }
    }

    /// <summary>Back button of a menu screen: to the screen it was opened from, else the main menu.</summary>
    private void GoBack()
    {
        CGameState l_back = CurrentState != null ? CurrentState.m_lastState : null;
        if (l_back == null || l_back == CurrentState)
        {
            TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        }
        else
        {
            TransitionTo(l_back);
        }
    }

    /// <summary>Opens the upgrade screen of the player.</summary>
    public void ChangeToPlayerUpgradeState(int a_iPlayerID)
    {
        CPlayerUpgradeState l_state = GetStateByTransitionEvent<CPlayerUpgradeState>(CGameState.StateEvents.PLAYER_UPGRADE_STATE);
        if (l_state != null)
        {
            l_state.LastPlayerClickID = a_iPlayerID;
        }
        OpenMenuState(CGameState.StateEvents.PLAYER_UPGRADE_STATE);
    }

    /// <summary>Opens the upgrade screen of the player shown last.</summary>
    public void ChangeToPlayerUpgradeState()
    {
        OpenMenuState(CGameState.StateEvents.PLAYER_UPGRADE_STATE);
    }

    /// <summary>Back from the player upgrade screen.</summary>
    public void onPlayerUpgradeBackClick()
    {
        GoBack();
    }

    /// <summary>A short description of the player: name and current skills.</summary>
    public string getPlayerBio(int a_iPlayerID)
    {
        CIGModelPlayer l_player = PlayerData.GetPlayerData(a_iPlayerID);
        return l_player.m_strPlayerName + "\nBatting " + CGameSettings.GetPlayerCurrentBTUpgrade(a_iPlayerID)
            + "  Bowling " + CGameSettings.GetPlayerCurrentBOUpgrade(a_iPlayerID)
            + "  Fielding " + CGameSettings.GetPlayerCurrentFDUpgrade(a_iPlayerID);
    }

    /// <summary>Takes away the player's fatigue (the coins or the advert are settled by the caller).</summary>
    public void Replenish(int a_iPlayerID)
    {
        CGameSettings.SetPlayerCurrentFatigue(a_iPlayerID, 0f);
        CGameSettings.SetIsPlayerFatigue(a_iPlayerID, false);
        CGameSettings.SetPlayerEndFatigueTime(a_iPlayerID, string.Empty);
        CGameSettings.SetPlayerFTMoney(a_iPlayerID, 0);
    }

    /// <summary>Coins the refill of a player costs: his stored cost while fatigued, else the default.</summary>
    public int GetReplenishCost(int a_iPlayerID)
    {
        if (CGameSettings.GetPlayerID_HasKey(a_iPlayerID) && CGameSettings.GetIsPlayerFatigue(a_iPlayerID) && CGameSettings.GetPlayerFTMoney(a_iPlayerID) > 0)
        {
            return CGameSettings.GetPlayerFTMoney(a_iPlayerID);
        }
        return DEFAULT_REPLENISH_COST;
    }

    /// <summary>
    /// The coin refill of a fatigued player: paid and done when the coins suffice, else the
    /// not-enough-coins popup shows.
    /// </summary>
    public void ShowReplenishPopup(int a_iPlayerID)
    {
        GetFatiugePlayerIDFromPlayingEleven = a_iPlayerID;
        int l_iCost = GetReplenishCost(a_iPlayerID);
        if (l_iCost > CGameSettings.GetUserCurrency())
        {
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.INSUFFICIENT_COINS);
            return;
        }
        CGameSettings.SetUserCurrency(-l_iCost);
        Replenish(a_iPlayerID);
        showTextAnim("FATIGUE REPLENISHED", Vector3.zero, new Vector3(0, 175, 0), 1.5f, 57);
    }

    /// <summary>Opens team management.</summary>
    public void ChangeToTeamManagement()
    {
        OpenMenuState(CGameState.StateEvents.TEAM_MANAGEMENT_STATE);
    }

    /// <summary>Opens the swap screen for the player of the eleven.</summary>
    public void ChangeToSwapPlayerState(int a_iPlayerID)
    {
        SwapPlayerID = a_iPlayerID;
        OpenMenuState(CGameState.StateEvents.SWAP_PLAYER_STATE);
    }

    /// <summary>Opens the team upgrade screen.</summary>
    public void ChangeToTeamUpgradeState()
    {
        OpenMenuState(CGameState.StateEvents.TEAM_UPGRADE_STATE);
    }

    /// <summary>Back from team management.</summary>
    public void OnTeamManagementBackClick()
    {
        GoBack();
    }

    /// <summary>Back from the swap screen.</summary>
    public void OnSwapBackClick()
    {
        GoBack();
    }

    /// <summary>Back from the team upgrade screen.</summary>
    public void OnTeamUpgradeBackClick()
    {
        GoBack();
    }

    /// <summary>Back from the upgrade-before-match screen.</summary>
    public void OnUpgradeBeoreMatchBackClick()
    {
        GoBack();
    }

    /// <summary>Back from the quick match team selection.</summary>
    public void onQuickMatchBackClick()
    {
        GoBack();
    }

    /// <summary>Opens the store.</summary>
    public void ChangeToStore()
    {
        OpenMenuState(CGameState.StateEvents.STORE_PAGE);
    }

    /// <summary>Back from the store.</summary>
    public void OnStoreBackClick()
    {
        GoBack();
    }

    /// <summary>Opens the settings.</summary>
    public void ChangeToMenuSettingsPage()
    {
        OpenMenuState(CGameState.StateEvents.SETTINGS_STATE);
    }

    /// <summary>Back from the settings: to the pause menu when opened over a paused match, else the screen before.</summary>
    public void onMenuSettingsBackClick()
    {
        if (PauseGame)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SETTINGS_PAGE);
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PAUSE_PAGE);
            return;
        }
        GoBack();
    }

    /// <summary>Opens the starting player selection.</summary>
    public void ChangeToPlayerSelection()
    {
        OpenMenuState(CGameState.StateEvents.START_PLAYER_SELECTION_STATE);
    }

    /// <summary>Goes where a popup over the menus asked to go (m_stateEventCardDeckManagement), else the main menu.</summary>
    public void MainMenuCallBack()
    {
        CGameState.StateEvents l_event = m_stateEventCardDeckManagement;
        m_stateEventCardDeckManagement = CGameState.StateEvents.NONE_STATE;
        OpenMenuState(l_event == CGameState.StateEvents.NONE_STATE ? CGameState.StateEvents.MAINMENU_STATE : l_event);
    }

    /// <summary>The match's objective events count now that it ended.</summary>
    public void SetObjectiveAfterMatch()
    {
        CAchievementAndObjectiveManager.Instance.CommitMatch();
    }

    /// <summary>Floats a message from one place to another over a_fDuration (font size as given).</summary>
    public void showTextAnim(string a_strText, Vector3 a_vFrom, Vector3 a_vTo, float a_fDuration, int a_iFontSize)
    {
        showTextAnim(a_strText, a_vFrom, a_vTo, a_fDuration, a_iFontSize, 0f, 0f);
    }

    /// <summary>
    /// Floats a message: after a_fDelay it moves from a_vFrom to a_vTo over a_fDuration, stays
    /// a_fFadeTime, then hides. The label is the scene's m_FloatingText; without one nothing shows.
    /// </summary>
    public void showTextAnim(string a_strText, Vector3 a_vFrom, Vector3 a_vTo, float a_fDuration, int a_iFontSize, float a_fDelay, float a_fFadeTime)
    {
        if (m_FloatingText == null)
        {
            return;
        }
        m_FloatingText.text = a_strText;
        m_FloatingText.transform.localPosition = a_vFrom;
        m_FloatingText.gameObject.SetActive(true);
        StartCoroutine(FloatText(m_FloatingText, a_vFrom, a_vTo, a_fDuration, a_fDelay, a_fFadeTime));
    }

    private System.Collections.IEnumerator FloatText(UnityEngine.UI.Text a_text, Vector3 a_vFrom, Vector3 a_vTo, float a_fDuration, float a_fDelay, float a_fFadeTime)
    {
        yield return new WaitForSeconds(a_fDelay);
        for (float l_fT = 0f; l_fT < a_fDuration; l_fT += Time.deltaTime)
        {
            a_text.transform.localPosition = Vector3.Lerp(a_vFrom, a_vTo, l_fT / a_fDuration);
            yield return null;
        }
        a_text.transform.localPosition = a_vTo;
        yield return new WaitForSeconds(a_fFadeTime);
        a_text.gameObject.SetActive(false);
    }

    // ---- Live scenarios, tournament, world tour and cup, only batting

    /// <summary>Team id of the user's side in the tournament and the live scenarios.</summary>
    public int m_KKRTeamID = 40005;
    public int m_BELROVANTeamID = 40005;
    /// <summary>Overs of a tournament match.</summary>
    public const int IPL_TOURNAMENT_OVERS = 5;

    /// <summary>The live scenario tile and its match (from Resources: there is no server), and what the tile shows.</summary>
    public CLiveScenarioTile LiveTile = new CLiveScenarioTile { matchID = -1 };
    public CLiveScenarioMatchData data;
    public bool m_HideStoreFromLiveScenario;
    public System.DateTime dt_msgEndDate;
    public Texture m_texture;
    public string timespanText = string.Empty;
    /// <summary>The over being played and its strip; the strip's over text.</summary>
    public CIPLMatchData Current_LS_MatchData = new CIPLMatchData();
    public COverStrip m_LSOverStrip;
    public string currentLiveScenarioOverText;

    /// <summary>The tournament: the tour, its season, its fixtures and league matches, the match being played and the table.</summary>
    public CWorldTour m_CurrentIPLTour;
    public CSeason m_OnGoingIPLSeason;
    public List<CFixtures> m_lstOfFixtures;
    public List<CWorldTourTeam> m_lstOfIPLTeamFixture;
    public CWorldTourTeam m_OnGoingIPLMatch;
    public List<teamstats> m_lstOfTeamStats;

    /// <summary>The world tour, the world cup, and whichever of them is being played.</summary>
    public CTourData WorldTourData;
    public CTourData WorldCupData;
    public CTourData m_CurrentTourData;
    /// <summary>World cup progress as saved: the user's team, matches played, cups won, whether it is bought.</summary>
    public string WorldCup_PlayerTeamID = "-1";
    public int m_UserNoOfMatchecsPlayed;
    public string m_NoOfWorldCupWon = "0";
    public string m_IsWorldCupPurchased = "False";
    public bool m_isComingFromResetWorldCupData;
    private CWorldTourTeam m_OnGoingTourMatch;
    private int m_iSelectedSeasonID = -1;
    private int m_iSelectedFixtureID = -1;

    /// <summary>Only batting: the team the user bats for, the level reached, whether the mode is bought.</summary>
    public int UserOnlyBatsFavTeamsId;
    public int m_OnlyBattingLevel;
    public bool m_IsOnlyBattingPurchased;

    /// <summary>The time now, from this machine's clock (no server).</summary>
    public System.DateTime GetCurrentServerTime
    {
        get { return System.DateTime.Now; }
    }

    /// <summary>
    /// Reads the live scenario tile and its match from Resources (LiveScenario/LiveScenarioTile and
    /// LiveScenario/LiveScenarioMatch). The tile is live from its tile start time to its scenario
    /// end time; otherwise, or without data, its matchID is -1. Sets the countdown text and the
    /// free-play offer (the store is hidden until msgEndDate).
    /// </summary>
    public void GetLiveScenarioTile()
    {
        System.DateTime l_now = GetCurrentServerTime;
        TextAsset l_tile = Resources.Load("LiveScenario/LiveScenarioTile", typeof(TextAsset)) as TextAsset;
        TextAsset l_match = Resources.Load("LiveScenario/LiveScenarioMatch", typeof(TextAsset)) as TextAsset;
        LiveTile = l_tile != null ? JsonUtility.FromJson<CLiveScenarioTile>(l_tile.text) : new CLiveScenarioTile { matchID = -1 };
        LiveTile.currentTime = l_now.ToString(System.Globalization.CultureInfo.InvariantCulture);
        System.DateTime l_start = ParseTime(LiveTile.scenarioTileStartTime, System.DateTime.MaxValue);
        System.DateTime l_end = ParseTime(LiveTile.scenarioEndTime, System.DateTime.MinValue);
        data = l_match != null ? JsonUtility.FromJson<CLiveScenarioMatchData>(l_match.text) : null;
        if (data == null || data.matchID != LiveTile.matchID || l_now < l_start || l_now >= l_end)
        {
            LiveTile.matchID = -1;
            timespanText = string.Empty;
        }
        else
        {
            data.SetData();
            System.TimeSpan l_left = l_end - l_now;
            timespanText = string.Format("{0:00}:{1:00}:{2:00}", (int)l_left.TotalHours, l_left.Minutes, l_left.Seconds);
        }
        dt_msgEndDate = ParseTime(LiveTile.msgEndDate, System.DateTime.MinValue);
        m_HideStoreFromLiveScenario = l_now < dt_msgEndDate;
    }

    private static System.DateTime ParseTime(string a_strTime, System.DateTime a_default)
    {
        System.DateTime l_time;
        return System.DateTime.TryParse(a_strTime, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out l_time) ? l_time : a_default;
    }

    /// <summary>From the main menu tile: the live scenario's overs, when a scenario is live.</summary>
    public void ChangeToLiveScenario()
    {
        if (LiveTile == null || LiveTile.matchID == -1)
        {
            return;
        }
        CurrentGameMode = EGameMode.LiveScenario;
        TransitionTo(CGameState.StateEvents.LIVE_SCENARIO_STATE);
    }

    /// <summary>The live scenario button: the tile is read afresh, then its overs are shown.</summary>
    public void OnLiveScenarioButonPressed()
    {
        GetLiveScenarioTile();
        ChangeToLiveScenario();
    }

    /// <summary>
    /// Plays an over of the live scenario from its JSON: the teams, the target and the balls
    /// come from it, the user bats or bowls as the over says, and the innings it is in begins.
    /// </summary>
    public void OnLiveScenarioButonPressed(string a_strJson, COverStrip a_strip)
    {
        m_LSOverStrip = a_strip;
        Current_LS_MatchData = new CIPLMatchData().LoadData(a_strJson);
        if (a_strip != null && a_strip.matchdata != null)
        {
            Current_LS_MatchData.overNumber = a_strip.matchdata.overNumber;
            Current_LS_MatchData.OverTitle = a_strip.matchdata.OverTitle;
        }
        Current_LS_MatchData.JsonData = a_strJson;
        CurrentGameMode = EGameMode.LiveScenario;
        CGameSettings.m_PlayingLiveScenarioQuickMatch = false;
        CGameSettings.m_PlayingMatchType = CGameSettings.MatchType.Livescenario;
        CGameSettings.setCurrentLiveScenarioMatchID(LiveTile.matchID);
        ResumeMatch = false;
        CGameSettings.ResumeMatch = false;
        m_isUserBatting = CGameSettings.IsPlayerBatting;
        // The teams are made afresh, which starts a match at its first innings: the over's innings is kept.
        CGameSettings.EMatchInnings l_eInning = CGameSettings.ECurrentInning;
        MatchScoreManager.InitialiseTeams();
        CGameSettings.ECurrentInning = l_eInning;
        if (l_eInning == CGameSettings.EMatchInnings.SecondInning)
        {
            // The runs the chase needs, as the side that batted first made one fewer.
            MatchScoreManager.BowlingTeam.m_TotalScore = CGameSettings.LiveScenarioTargetScore - 1;
        }
        // An over of the second innings comes in there as a resumed match does: its stadium and players are set up afresh.
        CGameSettings.ResumeMatch = l_eInning == CGameSettings.EMatchInnings.SecondInning;
        TransitionTo(l_eInning == CGameSettings.EMatchInnings.FirstInning
            ? CGameState.StateEvents.FIRST_INNING_ENTRY_STATE : CGameState.StateEvents.SECOND_INNING_ENTRY_STATE);
    }

    /// <summary>Coins a player's card costs: the economy's buy value of the card's tier (0 for a player not in the master).</summary>
    public int GetPlayerCostById(int a_iPlayerID)
    {
        CPlayerData l_card = Singleton<CMasterTables>.Instance.GetPlayerDataById(a_iPlayerID);
        return l_card == null ? 0 : l_card.CurrentBuyPrice;
    }

    /// <summary>A quick match from the live scenario page: resumes the one saved, else sets up a new one.</summary>
    public void OnLiveScenarioQuickMatch()
    {
        CurrentGameMode = EGameMode.QuickMatch;
        CGameSettings.m_PlayingLiveScenarioQuickMatch = true;
        CGameSettings.m_PlayingMatchType = CGameSettings.MatchType.QuickMatch;
        ResumeMatch = false;
        CGameModuleHandler l_handler = CGameModuleHandler.Instance;
        bool l_bSaved = l_handler != null && l_handler.m_LSmatchdata != null && SerializedSave.FileExist("LS_CurrentQuickMatchData");
        TransitionTo(l_bSaved ? CGameState.StateEvents.MATCH_RESUME_STATE : CGameState.StateEvents.QUICK_MATCH_STATE);
    }

    /// <summary>Back from the live scenario page.</summary>
    public void onLiveScenarioBackClick()
    {
        ChangeStateToMainMenu();
    }

    /// <summary>After a live scenario over's result: back to the scenario's overs, read afresh.</summary>
    public void LiveScenarioAfterResultscreen()
    {
        PauseGame = false;
        Time.timeScale = 1f;
        RI_UIManager.Instance.HideAllpages();
        GetLiveScenarioTile();
        if (LiveTile.matchID == -1)
        {
            ChangeStateToMainMenu();
        }
        else
        {
            TransitionTo(CGameState.StateEvents.LIVE_SCENARIO_STATE);
        }
    }

    /// <summary>
    /// The tournament from the main menu: the saved tournament (User_IPLTourData) or a fresh one
    /// from Resources (Tournament/IPLTour); a tournament match left part played is offered for
    /// resuming, else the fixtures show.
    /// </summary>
    public void ChangeStateToIPLTournament()
    {
        CurrentGameMode = EGameMode.IPLTournament;
        CGameSettings.m_PlayingLiveScenarioQuickMatch = false;
        CGameSettings.m_PlayingMatchType = CGameSettings.MatchType.IPLTournament;
        LoadIPLTournament();
        CGameModuleHandler l_handler = CGameModuleHandler.Instance;
        bool l_bSaved = l_handler != null && l_handler.m_Tournamentmatchdata != null && SerializedSave.FileExist("Tournamment_MatchData");
        TransitionTo(l_bSaved ? CGameState.StateEvents.MATCH_RESUME_STATE : CGameState.StateEvents.IPL_TOURNAMENT_STATE);
    }

    /// <summary>Points the tournament fields at the saved tournament, or a fresh one.</summary>
    public void LoadIPLTournament()
    {
        CTourData l_data = CTourData.Load("User_IPLTourData", "Tournament/IPLTour");
        m_CurrentIPLTour = l_data != null ? l_data.Tour : new CWorldTour();
        m_OnGoingIPLSeason = m_CurrentIPLTour.GetSeason(1);
        m_lstOfFixtures = m_OnGoingIPLSeason != null ? m_OnGoingIPLSeason.m_lstOfFixtures : new List<CFixtures>();
        m_lstOfIPLTeamFixture = m_lstOfFixtures.Count > 0 ? m_lstOfFixtures[0].m_lstOfTeam : new List<CWorldTourTeam>();
        m_lstOfTeamStats = null;
    }

    /// <summary>
    /// Starts the tournament's next match (m_OnGoingIPLMatch) between the two teams. A knockout
    /// match takes its teams now; the other semi-final takes the other pair of the table's top
    /// four (1 v 4, 2 v 3).
    /// </summary>
    public void OnTournamentPlayButtonClick(int a_iTeam1, int a_iTeam2)
    {
        if (m_OnGoingIPLMatch == null)
        {
            return;
        }
        if (m_OnGoingIPLMatch.m_team1ID == 0 && m_OnGoingIPLMatch.m_team2ID == 0)
        {
            m_OnGoingIPLMatch.m_team1ID = a_iTeam1;
            m_OnGoingIPLMatch.m_team2ID = a_iTeam2;
            CFixtures l_semis = m_lstOfFixtures.Find(a_fixture => a_fixture.m_lstOfTeam.Contains(m_OnGoingIPLMatch));
            if (l_semis != null && l_semis.m_iID == 1 && m_lstOfTeamStats != null && m_lstOfTeamStats.Count >= 4)
            {
                CWorldTourTeam l_other = l_semis.m_lstOfTeam.Find(a_match => a_match != m_OnGoingIPLMatch);
                bool l_bFirstPair = m_OnGoingIPLMatch.HasTeam(m_lstOfTeamStats[0].ID) && m_OnGoingIPLMatch.HasTeam(m_lstOfTeamStats[3].ID);
                if (l_other != null)
                {
                    l_other.m_team1ID = m_lstOfTeamStats[l_bFirstPair ? 1 : 0].ID;
                    l_other.m_team2ID = m_lstOfTeamStats[l_bFirstPair ? 2 : 3].ID;
                }
            }
        }
        m_OnGoingIPLMatch.m_MatchStatus = CWorldTourTeam.EMatchStatus.OnGoing;
        SerializedSave.Save<CWorldTour>("User_IPLTourData", m_CurrentIPLTour);
        CurrentGameMode = EGameMode.IPLTournament;
        ResumeMatch = false;
        COvers l_overs = new COvers();
        l_overs.m_NumberOfOver = IPL_TOURNAMENT_OVERS;
        l_overs.m_PowerPlayOver = 1;
        TeamSelectionNextButtonClicked(a_iTeam1, a_iTeam2, CGameSettings.CurrentStadiumID, l_overs);
    }

    /// <summary>
    /// Records the result of the user's tournament match (status for the user, the winner and the
    /// winning run-rate margin), then plays out the computer's matches up to the user's next one:
    /// each at random, the league's end marking the league complete, the semi-finals' end setting
    /// the final. The tournament is saved.
    /// </summary>
    public void RecordIPLMatchResult(CWorldTourTeam.EMatchStatus a_eResult, int a_iWinningTeamID, float a_fRunRate)
    {
        if (m_OnGoingIPLMatch == null)
        {
            return;
        }
        m_OnGoingIPLMatch.m_MatchStatus = a_eResult;
        m_OnGoingIPLMatch.m_winningTeamID = a_iWinningTeamID;
        m_OnGoingIPLMatch.m_RunRate = a_fRunRate;
        m_OnGoingIPLMatch = null;
        foreach (CFixtures l_fixture in m_lstOfFixtures)
        {
            foreach (CWorldTourTeam l_match in l_fixture.m_lstOfTeam)
            {
                if (l_match.m_MatchStatus != CWorldTourTeam.EMatchStatus.NOT_STARTED || l_match.m_team1ID == 0)
                {
                    continue;
                }
                if (l_match.HasTeam(m_KKRTeamID))
                {
                    break;
                }
                l_match.m_winningTeamID = Random.Range(0, 2) == 0 ? l_match.m_team1ID : l_match.m_team2ID;
                l_match.m_RunRate = Mathf.Round(Random.Range(0f, 2f) * 100f) / 100f;
                l_match.m_MatchStatus = l_match.m_winningTeamID == l_match.m_team1ID ? CWorldTourTeam.EMatchStatus.WIN : CWorldTourTeam.EMatchStatus.LOSE;
            }
            l_fixture.m_bCompleted = l_fixture.m_lstOfTeam.TrueForAll(a_match => a_match.m_MatchStatus != CWorldTourTeam.EMatchStatus.NOT_STARTED && a_match.m_MatchStatus != CWorldTourTeam.EMatchStatus.OnGoing);
            if (!l_fixture.m_bCompleted)
            {
                break;
            }
            if (l_fixture.m_iID == 1 && m_lstOfFixtures.Count > 2 && l_fixture.m_lstOfTeam.Count >= 2)
            {
                CWorldTourTeam l_final = m_lstOfFixtures[2].m_lstOfTeam[0];
                l_final.m_team1ID = l_fixture.m_lstOfTeam[0].m_winningTeamID;
                l_final.m_team2ID = l_fixture.m_lstOfTeam[1].m_winningTeamID;
            }
        }
        SerializedSave.Save<CWorldTour>("User_IPLTourData", m_CurrentIPLTour);
    }

    /// <summary>Starts the tournament again from a fresh one, and forgets a part-played tournament match.</summary>
    public void RestartIPLTournament()
    {
        SerializedSave.DeleteFile("User_IPLTourData");
        SerializedSave.DeleteFile("Tournamment_MatchData");
        if (CGameModuleHandler.Instance != null)
        {
            CGameModuleHandler.Instance.m_Tournamentmatchdata = null;
        }
        m_OnGoingIPLMatch = null;
        LoadIPLTournament();
    }

    /// <summary>Resumes the tournament match left part played.</summary>
    public void ResumeMatch_IPLTournament()
    {
        CurrentGameMode = EGameMode.IPLTournament;
        ResumeMatch = true;
        CGameSettings.ResumeMatch = true;
        CGameModuleHandler l_handler = CGameModuleHandler.Instance;
        if (l_handler != null && l_handler.m_Tournamentmatchdata != null)
        {
            MatchScoreManager.ResumeMatch(l_handler.m_Tournamentmatchdata);
        }
        TransitionTo(CGameState.StateEvents.FIRST_INNING_ENTRY_STATE);
    }

    /// <summary>The user's match number in the tournament: the place of the match being played among the user's matches, from 1.</summary>
    public int GetTournamentMatchId()
    {
        int l_iNumber = 0;
        foreach (CFixtures l_fixture in m_lstOfFixtures ?? new List<CFixtures>())
        {
            foreach (CWorldTourTeam l_match in l_fixture.m_lstOfTeam)
            {
                if (l_match == m_OnGoingIPLMatch)
                {
                    return l_iNumber + 1;
                }
                if (l_match.HasTeam(m_KKRTeamID))
                {
                    l_iNumber++;
                }
            }
        }
        return l_iNumber + 1;
    }

    /// <summary>The table row of the team (the fixture page builds the table).</summary>
    public teamstats GetTeamStatsByID(int a_iTeamID)
    {
        return m_lstOfTeamStats == null ? null : m_lstOfTeamStats.Find(a_stats => a_stats.ID == a_iTeamID);
    }

    /// <summary>
    /// The world tour or world cup, as the mode says: its saved progress (or a fresh tour from
    /// Resources, Tour/WorldTour or Tour/WorldCup) becomes the current tour, its tally is rebuilt,
    /// and its trophies (world tour) or the user's team choice, then its stages (world cup) show.
    /// The world cup must be bought first.
    /// </summary>
    public void OnWorldCupEntry()
    {
        bool l_bCup = CurrentGameMode == EGameMode.WorldCup;
        if (l_bCup && m_IsWorldCupPurchased != bool.TrueString)
        {
            CUIManager.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, a_page => ShowGenericPopup(a_page,
                "Buy the World Cup in the store to play it.", "WORLD CUP", CGenericPopupPage.EPopupId.Popup1));
            ChangeStateToMainMenu();
            return;
        }
        if (l_bCup)
        {
            WorldCupData = WorldCupData ?? CTourData.Load("User_WorldCupData", "Tour/WorldCup");
        }
        else
        {
            WorldTourData = WorldTourData ?? CTourData.Load("User_WorldTourData", "Tour/WorldTour");
        }
        m_CurrentTourData = l_bCup ? WorldCupData : WorldTourData;
        if (m_CurrentTourData == null)
        {
            ChangeStateToMainMenu();
            return;
        }
        UpdateWorldTourData();
        if (!l_bCup)
        {
            TransitionTo(CGameState.StateEvents.WORLD_TOUR_TROPHY_SELECT_STATE);
            return;
        }
        m_iSelectedSeasonID = m_CurrentTourData.Tour.m_lstOfSeason[0].m_iID;
        m_iSelectedFixtureID = m_CurrentTourData.Tour.m_lstOfSeason[0].m_lstOfFixtures[0].m_iID;
        TransitionTo(WorldCup_PlayerTeamID == "-1" ? CGameState.StateEvents.WORLD_TOUR_TEAM_SELECT_STATE : CGameState.StateEvents.WORLD_TOUR_TROPHY_FIXTURE_STATE);
    }

    /// <summary>A trophy (fixture) of the current tour is chosen: one already won asks first whether to play it again.</summary>
    public void SelectWorldTourFixture(int a_iSeasonID, int a_iFixtureID)
    {
        m_iSelectedSeasonID = a_iSeasonID;
        m_iSelectedFixtureID = a_iFixtureID;
        CFixtures l_fixture = GetSelectedFixture();
        if (l_fixture != null && l_fixture.m_bCompleted)
        {
            CUIManager.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, a_page => ShowGenericPopup(a_page,
                "You have won this trophy. Play it again?", "TROPHY WON", CGenericPopupPage.EPopupId.Popup2));
            return;
        }
        TransitionTo(CGameState.StateEvents.WORLD_TOUR_TROPHY_FIXTURE_STATE);
    }

    /// <summary>The answer to the trophy-won popup: the trophy is played again from the start.</summary>
    public void OnFixtureCompleteGenericPopupResponseClicked()
    {
        ResetFixture(GetSelectedFixture());
        TransitionTo(CGameState.StateEvents.WORLD_TOUR_TROPHY_FIXTURE_STATE);
    }

    /// <summary>
    /// A match of the chosen fixture is to be played (by its place in the fixture): while another
    /// fixture is part played the user is asked first, as playing this one loses that progress.
    /// </summary>
    public void PlayWorldTourMatch(int a_iMatchIndex)
    {
        CFixtures l_fixture = GetSelectedFixture();
        if (l_fixture == null || a_iMatchIndex < 0 || a_iMatchIndex >= l_fixture.m_lstOfTeam.Count)
        {
            return;
        }
        m_OnGoingTourMatch = l_fixture.m_lstOfTeam[a_iMatchIndex];
        if (IsCurrentlyPlayingOtherFixture(m_iSelectedSeasonID, m_iSelectedFixtureID))
        {
            CUIManager.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, a_page => ShowGenericPopup(a_page,
                "Another trophy is part played. Playing this one loses its progress.", "WORLD TOUR", CGenericPopupPage.EPopupId.Popup2));
            return;
        }
        TransitionTo(CGameState.StateEvents.WORLD_TOUR_TEAM_SELECT_STATE);
    }

    /// <summary>The user accepts losing the other fixture's progress: it is reset, and the match goes on.</summary>
    public void OnMatchPlayLooseProgressConfirmationOkClicked()
    {
        CFixtures l_other = GetCurrentPlayingFixture();
        if (l_other != null && l_other != GetSelectedFixture())
        {
            ResetFixture(l_other);
        }
        TransitionTo(CGameState.StateEvents.WORLD_TOUR_TEAM_SELECT_STATE);
    }

    /// <summary>The user gives up the fixture being played: its progress goes, back to the trophies.</summary>
    public void OnCancelTourLooseProgressConfirmationOkClicked()
    {
        ResetFixture(GetCurrentPlayingFixture());
        m_OnGoingTourMatch = null;
        TransitionTo(CGameState.StateEvents.WORLD_TOUR_TROPHY_SELECT_STATE);
    }

    /// <summary>
    /// Records the result of the world tour or cup match being played, once: the match takes the
    /// result, the tally is rebuilt and the tour is saved. In the world cup the match is counted
    /// and winning the final wins the cup.
    /// </summary>
    public void RecordTourMatchResult(CWorldTourTeam.EMatchStatus a_eResult)
    {
        if (m_OnGoingTourMatch == null || m_CurrentTourData == null)
        {
            return;
        }
        m_OnGoingTourMatch.m_MatchStatus = a_eResult;
        if (CurrentGameMode == EGameMode.WorldCup)
        {
            m_UserNoOfMatchecsPlayed++;
            List<CFixtures> l_stages = m_CurrentTourData.Tour.m_lstOfSeason[0].m_lstOfFixtures;
            if (a_eResult == CWorldTourTeam.EMatchStatus.WIN && l_stages[l_stages.Count - 1].m_lstOfTeam.Contains(m_OnGoingTourMatch))
            {
                int l_iWon;
                int.TryParse(m_NoOfWorldCupWon, out l_iWon);
                m_NoOfWorldCupWon = (l_iWon + 1).ToString();
            }
        }
        m_OnGoingTourMatch = null;
        UpdateWorldTourData();
        m_CurrentTourData.Save();
    }

    /// <summary>Starts the world cup again: a fresh cup, no team, no matches played; then the main menu.</summary>
    public void ResetWorldCupUserData(bool a_bFromResults)
    {
        SerializedSave.DeleteFile("User_WorldCupData");
        WorldCupData = CTourData.Load("User_WorldCupData", "Tour/WorldCup");
        if (CurrentGameMode == EGameMode.WorldCup)
        {
            m_CurrentTourData = WorldCupData;
        }
        WorldCup_PlayerTeamID = "-1";
        m_UserNoOfMatchecsPlayed = 0;
        m_isComingFromResetWorldCupData = a_bFromResults;
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.NETWORK_CALLBACK_WAIT);
        ChangeStateToMainMenu();
    }

    private CFixtures GetSelectedFixture()
    {
        CSeason l_season = m_CurrentTourData == null ? null : m_CurrentTourData.Tour.GetSeason(m_iSelectedSeasonID);
        return l_season == null ? null : l_season.m_lstOfFixtures.Find(a_fixture => a_fixture.m_iID == m_iSelectedFixtureID);
    }

    private void ResetFixture(CFixtures a_fixture)
    {
        if (a_fixture == null)
        {
            return;
        }
        foreach (CWorldTourTeam l_match in a_fixture.m_lstOfTeam)
        {
            l_match.m_MatchStatus = CWorldTourTeam.EMatchStatus.NONE;
        }
        UpdateWorldTourData();
        m_CurrentTourData.Save();
    }

    /// <summary>
    /// Plays an only-batting level: the user bats for a_iUserTeam against a_iOpponentTeam over
    /// a_iOvers, chasing a_iTarget. Only a bought mode can be played; levels open one at a time.
    /// </summary>
    public void OnlyBattingPlayClicked(int a_iLevel, int a_iTarget, int a_iUserTeam, int a_iOpponentTeam, int a_iOvers)
    {
        if (!m_IsOnlyBattingPurchased)
        {
            CUIManager.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, a_page => ShowGenericPopup(a_page,
                "Buy Only Batting in the store to play it.", "ONLY BATTING", CGenericPopupPage.EPopupId.Popup1));
            return;
        }
        m_OnlyBattingLevel = PlayerPrefs.GetInt(ONLY_BATTING_LEVEL_KEY, m_OnlyBattingLevel);
        if (a_iLevel > m_OnlyBattingLevel)
        {
            return;
        }
        CurrentGameMode = EGameMode.OnlyBatting;
        UserOnlyBatsFavTeamsId = a_iUserTeam;
        PlayerPrefs.SetInt("UserOnlyBatsFavTeamsId", a_iUserTeam);
        UserTeamID = a_iUserTeam;
        OppositionTeamID = a_iOpponentTeam;
        ResumeMatch = false;
        // The chase comes in at the second innings as a resumed match does: its stadium and players are set up afresh.
        CGameSettings.ResumeMatch = true;
        MatchScoreManager.InitialiseTeams();
        CGameSettings.ECurrentInning = CGameSettings.EMatchInnings.SecondInning;
        CGameSettings.MaxBallToLoopAGame = 6 * a_iOvers;
        CGameSettings.LiveScenarioTargetScore = a_iTarget;
        // The target is the runs to win: the opponent's innings made one fewer (the chase is scored against it).
        MatchScoreManager.m_OpponentMatchData.m_TotalScore = a_iTarget - 1;
        CGameSettings.IsPlayerBatting = true;
        m_isUserBatting = true;
        TransitionTo(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE);
    }

    /// <summary>Where the only-batting level reached is kept (the map's current level, from 0).</summary>
    public const string ONLY_BATTING_LEVEL_KEY = "OnlyBattingLevel";

    /// <summary>
    /// The only-batting match is over: a win at the level reached (rmobTeamLevel, saved when it was
    /// chosen on the map) opens the next level, up to the map's last.
    /// </summary>
    public void RecordOnlyBattingResult(CWorldTourTeam.EMatchStatus a_eResult)
    {
        m_OnlyBattingLevel = PlayerPrefs.GetInt(ONLY_BATTING_LEVEL_KEY, m_OnlyBattingLevel);
        if (a_eResult == CWorldTourTeam.EMatchStatus.WIN && PlayerPrefs.GetInt("rmobTeamLevel") == m_OnlyBattingLevel
            && m_OnlyBattingLevel < COnlyBatsCountrySettings.SouthAfrica_Level)
        {
            m_OnlyBattingLevel++;
            PlayerPrefs.SetInt(ONLY_BATTING_LEVEL_KEY, m_OnlyBattingLevel);
        }
    }


    // ---- The user's roster (menus2)

    private int[] m_arrPlayerIds;
    private HashSet<int> m_setOverseas;

    /// <summary>Where the overseas players of the roster are listed (ids, comma separated).</summary>
    public const string OVERSEAS_PLAYERS_PATH = "JSONResources/OverseasPlayers";
    /// <summary>Most overseas players the playing eleven may hold.</summary>
    public const int MAX_OVERSEAS_IN_ELEVEN = 4;

    /// <summary>The ids of the user's squad: the players of the user's team in the team table, in its order.</summary>
    public int[] PlayerIds
    {
        get
        {
            if (m_arrPlayerIds == null)
            {
                CIGTeam l_team = TeamData.GetTeamByID(m_BELROVANTeamID);
                m_arrPlayerIds = l_team != null ? l_team.m_lstOfPlayerID.ToArray() : new int[0];
            }
            return m_arrPlayerIds;
        }
    }

    /// <summary>The user's card inventory and purse.</summary>
    public CUserInventory UserInventory
    {
        get { return Singleton<CUserInventory>.Instance; }
    }

    /// <summary>The player's picture (Resources PlayerImages/id); null when the art is absent.</summary>
    public Sprite GetPlayerImageById(int a_iPlayerID)
    {
        return Resources.Load<Sprite>("PlayerImages/" + a_iPlayerID);
    }

    /// <summary>The icon of the player's role (Resources PlayerTypes/role); null when the art or the player is absent.</summary>
    public Sprite GetPlayerType(int a_iPlayerID)
    {
        CIGModelPlayer l_player = PlayerData.GetPlayerData(a_iPlayerID);
        return l_player == null ? null : Resources.Load<Sprite>("PlayerTypes/" + l_player.PlayerType);
    }

    /// <summary>True when the player is listed among the overseas players.</summary>
    public bool IsPlayerOverSeas(int a_iPlayerID)
    {
        if (m_setOverseas == null)
        {
            m_setOverseas = new HashSet<int>();
            TextAsset l_list = Resources.Load(OVERSEAS_PLAYERS_PATH, typeof(TextAsset)) as TextAsset;
            foreach (string l_strID in l_list != null ? l_list.text.Split(',') : new string[0])
            {
                int l_iID;
                if (int.TryParse(l_strID.Trim(), out l_iID))
                {
                    m_setOverseas.Add(l_iID);
                }
            }
        }
        return m_setOverseas.Contains(a_iPlayerID);
    }

    /// <summary>
    /// The starter pack: the economy's first eleven become the user's cards, owned and in the
    /// playing eleven, and the profile records the pack as granted and is saved. A pack already
    /// granted gives nothing.
    /// </summary>
    public void GrantFirst11Cards()
    {
        CUserProfileData l_profile = CUserProfileRC.Instance.RCProfileData;
        if (l_profile.FTUECardsGranted)
        {
            return;
        }
        List<CPlayerData> l_lstCards = new List<CPlayerData>();
        foreach (int l_iID in Singleton<CMasterTables>.Instance.EconomyValuesInstance.FirstElevenIDS)
        {
            CPlayerData l_card = UserInventory.GetNewPlayerDataFromID(l_iID, -1);
            if (l_card != null)
            {
                l_lstCards.Add(l_card);
            }
            CGameSettings.SetPlayerOwn(l_iID, true);
            CGameSettings.SetPlayerPartofEleven(l_iID, true);
        }
        UserInventory.AddItemListToInventory(l_lstCards);
        l_profile.FTUECardsGranted = true;
        CGameSettings.SetTeamOverallValue();
        SaveUserProfile();
    }

    /// <summary>Keeps the user's profile in his game data, with the world tour it is saved beside.</summary>
    private void SaveUserProfile()
    {
        SavedTour(false);
        Singleton<StorageManager>.Instance.UpdateGameCollection(LoadUpdateNetworkCall.UpdateUserProfileForRC);
    }

    // ---- naming the team, only batting's back (rest)

    /// <summary>
    /// The team is named (an empty name keeps the one it has; the logo is already chosen on the
    /// page): the world tour or cup the player set out for opens.
    /// </summary>
    public void NameYourTeamNext(string a_strTeamName)
    {
        PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        if (!string.IsNullOrEmpty(a_strTeamName))
        {
            CUserProfileRC.Instance.RCProfileData.TeamName = a_strTeamName;
            CGameSettings.UserTeamName = a_strTeamName;
        }
        SaveUserProfile();
        // A new player, his team named, plays the tutorial first.
        if (!CGameSettings.GetUserPlayerTutorial())
        {
            LoadBowlingMarker();
            ChangeStateToTutorial();
            return;
        }
        OnWorldCupEntry();
    }

    /// <summary>Back from naming the team: to the screen before, else the main menu.</summary>
    public void NameYourTeamBack()
    {
        PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        GoBack();
    }

    /// <summary>Back from the only-batting map: the main menu.</summary>
    public void QuickMatcheBackButtonPressed()
    {
        PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        ChangeStateToMainMenu();
    }

    #endregion
}
