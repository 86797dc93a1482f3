using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu jobs run from the main menu through the game's own states and pages: the live
/// scenarios, only batting with the favourite country, nets, the leaderboard, the settings,
/// objectives and achievements, the mailbox, the tutorial, the promotions, naming the team, the
/// profile, the credits and the stadium view.
/// </summary>
public class MenuJobsTests
{
    /// <summary>The menu screens, with a game state under each event the job passes through whose own state needs the match scene.</summary>
    private static CGameFSM NewGame(params CGameState.StateEvents[] a_arrPassStates)
    {
        CGameFSM l_fsm = MenuTests.NewMenus(a_arrPassStates);
        l_fsm.FTUEManager = new CFTUEManager();
        MasterTableData.Instance = new MasterTableData(new JSON(Text("JSONResources/MasterTableData")));
        EconomyValues.m_objEconomyValues = new EconomyValues(new JSON(Text("JSONResources/EconomyMaster")));
        return l_fsm;
    }

    private static string Text(string a_strPath)
    {
        return ((TextAsset)Resources.Load(a_strPath, typeof(TextAsset))).text;
    }

    private static T State<T>(CGameFSM a_fsm) where T : CGameState
    {
        GameObject l_go = new GameObject(typeof(T).Name);
        return l_go.AddComponent<T>();
    }

    /// <summary>
    /// Gives each empty widget field of the component (uGUI widgets, NGUI labels and plain objects)
    /// a new child holding one, as the prefab would.
    /// </summary>
    internal static T Wire<T>(T a_comp) where T : Component
    {
        foreach (FieldInfo l_field in a_comp.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            System.Type l_type = l_field.FieldType;
            if (l_field.GetValue(a_comp) as Object != null)
            {
                continue;
            }
            GameObject l_child = new GameObject(l_field.Name);
            l_child.transform.SetParent(a_comp.transform);
            if (l_type == typeof(GameObject))
            {
                l_field.SetValue(a_comp, l_child);
            }
            else if (l_type.Namespace == "UnityEngine.UI" || l_type == typeof(UILabel))
            {
                l_field.SetValue(a_comp, l_child.AddComponent(l_type));
            }
            else
            {
                Object.DestroyImmediate(l_child);
            }
        }
        return a_comp;
    }

    private static T NewPage<T>(RI_UIPage.EUIPageId a_eId, System.Action<T> a_setUp) where T : RI_UIPage
    {
        GameObject l_go = new GameObject(a_eId.ToString());
        l_go.SetActive(false);
        T l_page = l_go.AddComponent<T>();
        l_page.m_PageId = a_eId;
        a_setUp(l_page);
        Wire(l_page);
        l_go.SetActive(true);
        l_go.SetActive(false);
        return l_page;
    }

    private static void SetCoins(int a_iCoins)
    {
        CGameSettings.SetUserCurrency(a_iCoins - CGameSettings.GetUserCurrency());
    }

    // ---- Only batting

    private static readonly string[] s_arrCountries = { "UAE", "Scotland", "Ireland", "Afghanistan", "ZIMBABWE", "BanglaDesh", "WestIndies",
        "NewZealand", "Pakistan", "ENGLAND", "SriLanka", "India", "Australia", "SouthAfrica" };

    /// <summary>The NGUI page manager under the state machine's UI root, with the generic popup.</summary>
    private static CGenericPopupPage NewUIManager(CGameFSM a_fsm)
    {
        a_fsm.UIRoot = new GameObject("UI Root").AddComponent<UIRoot>();
        new GameObject("UIManager").AddComponent<CUIManager>().DoStart();
        return Wire(new GameObject("GenericPopup").AddComponent<CGenericPopupPage>());
    }

    /// <summary>The only-batting map as its prefab holds it: the country icons in level order, each with its status and lock.</summary>
    private static COnlyBattingTournamentMapPage NewOnlyBattingMap()
    {
        COnlyBattingTournamentMapPage l_map = new GameObject("OnlyBattingMap").AddComponent<COnlyBattingTournamentMapPage>();
        l_map.CountryIcons = System.Array.ConvertAll(s_arrCountries, a_strName =>
        {
            GameObject l_icon = new GameObject(a_strName);
            l_icon.transform.SetParent(l_map.transform);
            new GameObject("CurrentStatus").AddComponent<UILabel>().transform.SetParent(l_icon.transform);
            new GameObject("Disabled").transform.SetParent(l_icon.transform);
            return l_icon;
        });
        GameObject l_grid = new GameObject("HomeGrid");
        l_grid.AddComponent<UIGrid>();
        l_map.HomeCountryIcons = new GameObject[1];
        l_map.HomeCountryIcons[0] = new GameObject("Home");
        l_map.HomeCountryIcons[0].transform.SetParent(l_grid.transform);
        l_map.HomeTeamSprite = new GameObject("HomeSprite").AddComponent<UI2DSprite>();
        l_map.OppTeamSprite = new GameObject("OppSprite").AddComponent<UI2DSprite>();
        l_map.SelectedSprite = new GameObject("Selected").AddComponent<UI2DSprite>();
        l_map.ScrollContainer = new GameObject("Scroll");
        l_map.ScrollContainer.AddComponent<UIScrollBar>();
        return l_map;
    }

    private static string Status(COnlyBattingTournamentMapPage a_map, int a_iLevel)
    {
        return a_map.CountryIcons[a_iLevel].FindComponentsInChildren<UILabel>("CurrentStatus").text;
    }

    [Fact]
    public void AnOnlyBattingWinOpensTheNextCountryOnTheMap()
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.MAINMENU_STATE);
        State<COnlyBattingTournamentMapState>(l_fsm);
        NewUIManager(l_fsm);
        COnlyBattingTournamentMapPage l_map = NewOnlyBattingMap();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("UserOnlyBatsFavTeamsId", 40005);
        l_fsm.m_IsOnlyBattingPurchased = true;
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.OnlyBatting;
        l_fsm.TransitionTo(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);
        Assert.Equal("Not Played", Status(l_map, 0));
        PlayerPrefs.SetInt("rmobTeamLevel", 0);    // as the map's play button saves it

        l_fsm.RecordOnlyBattingResult(CWorldTourTeam.EMatchStatus.WIN);
        l_fsm.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        l_fsm.TransitionTo(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);

        Assert.Equal(1, l_fsm.m_OnlyBattingLevel);
        Assert.Equal("Played", Status(l_map, 0));
        Assert.Equal("Not Played", Status(l_map, 1));
    }

    [Theory]
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, 3, 3, 4)]
    [InlineData(CWorldTourTeam.EMatchStatus.LOSE, 3, 3, 3)]
    [InlineData(CWorldTourTeam.EMatchStatus.DRAW, 3, 3, 3)]
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, 1, 3, 3)]     // a level already won, replayed
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, 13, 13, 13)]  // the map's last country
    public void OnlyAWinAtTheLevelReachedOpensTheNext(CWorldTourTeam.EMatchStatus a_eResult, int a_iPlayed, int a_iLevel, int a_iLevelAfter)
    {
        CGameFSM l_fsm = NewGame();
        PlayerPrefs.SetInt(CGameFSM.ONLY_BATTING_LEVEL_KEY, a_iLevel);
        PlayerPrefs.SetInt("rmobTeamLevel", a_iPlayed);

        l_fsm.RecordOnlyBattingResult(a_eResult);

        Assert.Equal(a_iLevelAfter, l_fsm.m_OnlyBattingLevel);
        Assert.Equal(a_iLevelAfter, PlayerPrefs.GetInt(CGameFSM.ONLY_BATTING_LEVEL_KEY));
    }

    [Theory]
    [InlineData(false, 0, "Buy Only Batting in the store to play it.")]
    [InlineData(true, 1, null)]    // a level not yet opened
    public void AnOnlyBattingLevelIsNotPlayedUnboughtOrLocked(bool a_bBought, int a_iLevel, string a_strPopup)
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.FIRST_INNING_ENTRY_STATE, CGameState.StateEvents.SECOND_INNING_ENTRY_STATE);
        State<COnlyBattingTournamentMapState>(l_fsm);
        CGenericPopupPage l_popup = NewUIManager(l_fsm);
        COnlyBattingTournamentMapPage l_map = NewOnlyBattingMap();
        PlayerPrefs.DeleteAll();
        l_fsm.m_IsOnlyBattingPurchased = a_bBought;
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.OnlyBatting;
        l_fsm.TransitionTo(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);

        l_map.EnterMatch(l_map.CountryIcons[a_iLevel].transform);
        l_map.OnPlayButtonClicked();

        Assert.IsType<COnlyBattingTournamentMapState>(l_fsm.CurrentState);
        Assert.Equal(a_strPopup != null, l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.GENERIC_POPUP));
        Assert.Equal(a_strPopup ?? string.Empty, l_popup.m_lblMessage.text ?? string.Empty);
    }
    // ---- Settings

    [Fact]
    public void SettingsChangedFromTheMainMenuAreSavedAndReadBackWhenReopened()
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.MAINMENU_STATE);
        State<CSettingsPageState>(l_fsm);
        CSettingsPanel l_page = NewPage<CSettingsPanel>(RI_UIPage.EUIPageId.SETTINGS_PAGE, a_page => { });
        CGameSettings.SetMusic(true);
        CGameSettings.SetSFX(true);
        CGameSettings.SetCommentryLanguage(0);
        CGameSoundManager l_sound = CGameSoundManager.GetSoundManagerInstance();
        l_sound.PlayBackgroundMusic();
        l_fsm.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);

        l_fsm.ChangeToMenuSettingsPage();
        Assert.Equal("ON", l_page.m_MusicLabel.text);
        l_page.MusicOnOff();
        l_page.SFXOnOff();
        l_page.SetCommentryLanguage();
        l_page.OnClickCross();

        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.False(CGameSettings.GetMusic());
        Assert.False(CGameSettings.GetSFX());
        Assert.Equal((int)CGameSoundManager.LanguageType.Hindi, CGameSettings.GetCommentryLanguage());
        Assert.False(l_sound.IsMusicPlaying);
        l_sound.PlayCommentary(CGameSoundManager.CommentaryType.six);
        Assert.Equal(string.Empty, l_sound.LastCommentary);
        l_fsm.ChangeToMenuSettingsPage();
        Assert.Equal(new[] { "OFF", "OFF", "HINDI" }, new[] { l_page.m_MusicLabel.text, l_page.m_SFXLabel.text, l_page.m_Commentryabel.text });
        l_page.SFXOnOff();
        l_sound.PlayCommentary(CGameSoundManager.CommentaryType.six);
        Assert.Equal("Hindi/six", l_sound.LastCommentary);
    }
    // ---- The leaderboard, offline

    [Fact]
    public void TheLeagueRankAskedForTheRewardSummaryComesBackAbsentWithoutAServer()
    {
        NewGame(CGameState.StateEvents.MAINMENU_STATE);
        CMultiplayerLeaderboard l_board = CMultiplayerLeaderboard.Instance;
        LeagueRewardHandler l_handler = LeagueRewardHandler.Instance;
        l_handler.m_iLastLeagueRank = 3;
        l_handler.m_iRecordCount = 9;

        l_board.SetLastLeagueName("League7");
        EngineLoop.RunFrames(3);
        Assert.Equal(0, l_handler.m_iRecordCount);
        l_board.GetRankForRewardSummary();
        EngineLoop.RunFrames(3);
        Assert.Equal(3, l_handler.m_iLastLeagueRank);    // asked after two seconds
        for (int i = 0; i < 400 && l_handler.m_iLastLeagueRank != -1; i++)
        {
            EngineLoop.RunFrame();
        }

        Assert.Equal(-1, l_handler.m_iLastLeagueRank);
        Assert.Equal(LeagueRewardHandler.rewardHandlerState.none, l_handler.CurrentState);
        Assert.Equal(-99, CMultiplayerLeaderboard.m_UserRank);
    }

    // ---- The favourite country and an only-batting match (menus4)

    /// <summary>The map's home icons by country team id, as the map indexes them, under the home grid.</summary>
    private static readonly string[] s_arrCountriesById = { "None", "India", "Pakistan", "NewZealand", "ENGLAND", "Australia", "SriLanka",
        "BanglaDesh", "ZIMBABWE", "Ireland", "SouthAfrica", "WestIndies", "Afghanistan", "UAE", "Scotland" };

    /// <summary>The only-batting map with a home icon for each country, at its team id.</summary>
    private static COnlyBattingTournamentMapPage NewCountryMap()
    {
        COnlyBattingTournamentMapPage l_map = NewOnlyBattingMap();
        Transform l_grid = l_map.HomeCountryIcons[0].transform.parent;
        l_map.HomeCountryIcons = System.Array.ConvertAll(s_arrCountriesById, a_strName =>
        {
            GameObject l_icon = new GameObject(a_strName);
            l_icon.transform.SetParent(l_grid);
            return l_icon;
        });
        return l_map;
    }

    [Fact]
    public void AFavouriteCountryChosenFromTheMainMenuChasesTheMapsFirstCountry()
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.MAINMENU_STATE, CGameState.StateEvents.SECOND_INNING_ENTRY_STATE);
        State<CFavTeamSelectionState>(l_fsm);
        State<COnlyBattingTournamentMapState>(l_fsm);
        NewUIManager(l_fsm);
        CFavTeamSelectionPage l_fav = new GameObject("FavTeam").AddComponent<CFavTeamSelectionPage>();
        COnlyBattingTournamentMapPage l_map = NewCountryMap();
        PlayerPrefs.DeleteAll();
        l_fsm.m_IsOnlyBattingPurchased = true;
        l_fsm.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);

        l_fsm.TransitionTo(CGameState.StateEvents.FAV_TEAM_SELECTION_STATE);
        Assert.True(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.WHATS_YOUR_FAV_TEAM_PAGE));
        l_fav.OnTeamSelected(1);
        Assert.IsType<COnlyBattingTournamentMapState>(l_fsm.CurrentState);
        Assert.False(l_map.HomeCountryIcons[1].activeSelf);
        l_map.OnPlayButtonClicked();

        Assert.Equal(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal(1, PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"));
        CMatchDataVO l_user = l_fsm.MatchScoreManager.m_UserMatchData;
        CMatchDataVO l_opponent = l_fsm.MatchScoreManager.m_OpponentMatchData;
        Assert.Equal(new object[] { 1, "INDIA", 11 }, new object[] { l_user.m_TeamId, l_user.m_TeamFullName, l_user.m_TeamData.Count });
        Assert.Equal(new object[] { 13, "UAE", 11 }, new object[] { l_opponent.m_TeamId, l_opponent.m_TeamFullName, l_opponent.m_TeamData.Count });
        Assert.Equal(COnlyBatsCountrySettings.UAE_TARGET, CGameSettings.LiveScenarioTargetScore);
        Assert.Equal(30, CGameSettings.MaxBallToLoopAGame);
    }

    [Theory]
    [InlineData("UAE", 13, "UAE")]
    [InlineData("Scotland", 14, "SCOTLAND")]
    [InlineData("Ireland", 9, "IRELAND")]
    [InlineData("Afghanistan", 12, "AFGHANISTAN")]
    [InlineData("ZIMBABWE", 8, "ZIMBABWE")]
    [InlineData("BanglaDesh", 7, "BANGLADESH")]
    [InlineData("WestIndies", 11, "WEST INDIES")]
    [InlineData("NewZealand", 3, "NEW ZEALAND")]
    [InlineData("Pakistan", 2, "PAKISTAN")]
    [InlineData("ENGLAND", 4, "ENGLAND")]
    [InlineData("SriLanka", 6, "SRI LANKA")]
    [InlineData("India", 1, "INDIA")]
    [InlineData("Australia", 5, "AUSTRALIA")]
    [InlineData("SouthAfrica", 10, "SOUTH AFRICA")]
    public void EachCountryOfTheMapIsAnElevenOfTheTeamTable(string a_strIcon, int a_iTeamID, string a_strTeam)
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE);
        State<COnlyBattingTournamentMapState>(l_fsm);
        NewUIManager(l_fsm);
        COnlyBattingTournamentMapPage l_map = NewCountryMap();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt(CGameFSM.ONLY_BATTING_LEVEL_KEY, COnlyBatsCountrySettings.SouthAfrica_Level);
        PlayerPrefs.SetInt("UserOnlyBatsFavTeamsId", 3);
        l_fsm.UserOnlyBatsFavTeamsId = 3;
        l_fsm.m_IsOnlyBattingPurchased = true;
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.OnlyBatting;
        l_fsm.TransitionTo(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);

        l_map.EnterMatch(System.Array.Find(l_map.CountryIcons, a_icon => a_icon.name == a_strIcon).transform);
        l_map.OnPlayButtonClicked();

        Assert.Equal(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE, l_fsm.CurrentState.m_stateEvent);
        CMatchDataVO l_opponent = l_fsm.MatchScoreManager.m_OpponentMatchData;
        Assert.Equal(new object[] { a_iTeamID, a_strTeam, 11 }, new object[] { l_opponent.m_TeamId, l_opponent.m_TeamFullName, l_opponent.m_TeamData.Count });
        Assert.All(l_opponent.m_TeamData, a_player => Assert.Equal(a_iTeamID, l_fsm.TeamData.GetTeamByPlayerID(a_player.ModelPlayer.m_iID).m_iID));
        Assert.Equal("NEW ZEALAND", l_fsm.MatchScoreManager.m_UserMatchData.m_TeamFullName);
    }

    // ---- Daily objectives, achievements and the mailbox (menus4)

    private static List<UILabel> Labels(Component a_page, int a_iCount)
    {
        List<UILabel> l_lst = new List<UILabel>();
        for (int i = 0; i < a_iCount; i++)
        {
            GameObject l_go = new GameObject("Row" + i);
            l_go.transform.SetParent(a_page.transform);
            l_lst.Add(l_go.AddComponent<UILabel>());
        }
        return l_lst;
    }

    /// <summary>A menu game with the NGUI page manager, the given states, the user's objectives save afresh and the main menu entered.</summary>
    private static CGameFSM NewMenuGame(params System.Type[] a_arrStates)
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.MAINMENU_STATE);
        foreach (System.Type l_type in a_arrStates)
        {
            new GameObject(l_type.Name).AddComponent(l_type);
        }
        NewUIManager(l_fsm);
        PlayerPrefs.DeleteAll();
        CUserProfileRC.Instance.UserObjectivesData = new CObjectiveAndAchievementSaveData();
        CAchievementAndObjectiveManager.Instance = null;
        l_fsm.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        return l_fsm;
    }

    [Fact]
    public void TheDailyObjectivesPageShowsEachObjectivesProgressAndGoesBack()
    {
        CGameFSM l_fsm = NewMenuGame(typeof(CDailyObjectiveState));
        CDailyObjectivePage l_page = new GameObject("DailyObjectives").AddComponent<CDailyObjectivePage>();
        l_page.m_lstObjectiveTexts = Labels(l_page, 3);
        l_page.m_lstObjectiveProgress = Labels(l_page, 3);
        l_page.m_lstObjectiveRewards = Labels(l_page, 3);
        CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.FacebookConnection);
        for (int i = 0; i < 25; i++)
        {
            CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.PerBall, null);
        }
        l_fsm.SetObjectiveAfterMatch();

        l_fsm.TransitionTo(CGameState.StateEvents.DAILY_OBJECTIVE_STATE);

        Assert.Equal(new[] { "PerBall x60", "FacebookConnection x1", "" }, l_page.m_lstObjectiveTexts.ConvertAll(a_label => a_label.text));
        Assert.Equal(new[] { "25/60", "DONE", "" }, l_page.m_lstObjectiveProgress.ConvertAll(a_label => a_label.text));
        Assert.Equal(new[] { "500", "1000", "" }, l_page.m_lstObjectiveRewards.ConvertAll(a_label => a_label.text));
        l_page.OnBackClicked();
        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_page.gameObject.activeSelf);
    }

    [Fact]
    public void TheAchievementsPageCountsEachEventEverReached()
    {
        CGameFSM l_fsm = NewMenuGame(typeof(CAchievementsState));
        CAchievementsPage l_page = new GameObject("Achievements").AddComponent<CAchievementsPage>();
        l_page.m_lstAchievementTexts = Labels(l_page, 2);
        for (int i = 0; i < 70; i++)
        {
            CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.PerBall, null);
        }
        l_fsm.SetObjectiveAfterMatch();

        l_fsm.TransitionTo(CGameState.StateEvents.ACHIEVEMENTS_STATE);

        Assert.Equal(new[] { "PerBall: 70", "FacebookConnection: 0" }, l_page.m_lstAchievementTexts.ConvertAll(a_label => a_label.text));
        l_page.OnBackClicked();
        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
    }

    [Fact]
    public void AGiftCardCollectedFromTheMailboxJoinsTheInventoryAndTheSquad()
    {
        CGameFSM l_fsm = NewMenuGame(typeof(CMailBoxState));
        CMailBoxPage l_page = new GameObject("MailBox").AddComponent<CMailBoxPage>();
        l_page.m_lstCardNames = Labels(l_page, 2);
        CUserInventory l_inventory = l_fsm.UserInventory;
        l_inventory.PendingGiftCards = CPendingGiftCards.FromString("40102;40113;");
        int l_iCards = l_inventory.GetInventoryItemCount();
        CGameSettings.SetPlayerOwn(40102, false);

        l_fsm.TransitionTo(CGameState.StateEvents.MAILBOX_STATE);
        Assert.Equal(l_fsm.PlayerData.GetPlayerData(40113).m_strPlayerName, l_page.m_lstCardNames[1].text);
        l_page.OnCollectClicked(0);

        Assert.Equal(new[] { 40113 }, l_inventory.PendingGiftCards.m_lstPlayerIds);
        Assert.Equal(l_iCards + 1, l_inventory.GetInventoryItemCount());
        Assert.Equal(40102, l_inventory.Inventory.m_lstItems[l_iCards].m_iPlayerId);
        Assert.True(CGameSettings.GetPlayerOwn(40102));
        Assert.Equal(new[] { l_fsm.PlayerData.GetPlayerData(40113).m_strPlayerName, "" }, l_page.m_lstCardNames.ConvertAll(a_label => a_label.text));
    }

    // ---- Credits and the profile (menus4)

    [Fact]
    public void TheCreditsOpenFromTheMainMenuAndGoBackToIt()
    {
        CGameFSM l_fsm = NewMenuGame(typeof(CCreditsAndInfoState));
        CCreditsAndInfoPage l_page = new GameObject("Credits").AddComponent<CCreditsAndInfoPage>();

        l_fsm.TransitionTo(CGameState.StateEvents.CREDITS_AND_INFO_STATE);
        Assert.True(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.CREDITS_INFO_PAGE));
        l_page.OnBackClicked();

        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.CREDITS_INFO_PAGE));
    }

    [Theory]
    [InlineData(CGameState.StateEvents.MAINMENU_STATE, CGameState.StateEvents.MAINMENU_STATE)]
    [InlineData(CGameState.StateEvents.ACHIEVEMENTS_STATE, CGameState.StateEvents.MAINMENU_STATE)]
    public void TheProfileShowsTheTeamAndGoesBackWhereItWasOpenedExceptToAchievements(CGameState.StateEvents a_eFrom, CGameState.StateEvents a_eBackTo)
    {
        CGameFSM l_fsm = NewMenuGame(typeof(CProfilePageState), typeof(CAchievementsState));
        CProfilePage l_page = Wire(new GameObject("Profile").AddComponent<CProfilePage>());
        new GameObject("Achievements").AddComponent<CAchievementsPage>();
        CGameSettings.UserTeamName = "Riverside";
        SetCoins(1234);
        l_fsm.TransitionTo(a_eFrom);

        l_fsm.TransitionTo(CGameState.StateEvents.PROFILE_STATE);
        Assert.Equal(new[] { "Riverside", "1234" }, new[] { l_page.m_TeamName.text, l_page.m_Coins.text });
        l_page.OnBackClicked();

        Assert.Equal(a_eBackTo, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_page.gameObject.activeSelf);
    }

    // ---- The stadium view (menus4)

    /// <summary>An in-match state the job passes to: an in-game state under its event.</summary>
    public class CPassInGameState : CInGameState
    {
        public StateEvents m_eEvent;
        public override void Initialize() { base.Initialize(); m_stateEvent = m_eEvent; }
    }

    [Fact]
    public void TheStadiumViewSkippedSendsTheBatsmenIn()
    {
        CGameFSM l_fsm = NewGame();
        NewUIManager(l_fsm);
        // The user bowling, whatever an earlier test's match left: no computer's field to set without a stadium.
        CGameSettings.IsPlayerBatting = false;
        CGameModuleHandler l_game = new GameObject("GameModuleHandler").AddComponent<CGameModuleHandler>();
        GameObject l_inGameGo = new GameObject("InGameModule");
        l_inGameGo.SetActive(false);
        CInGameModuleHandler l_inGame = l_inGameGo.AddComponent<CInGameModuleHandler>();
        l_inGame.m_InGameFSM = l_inGameGo.AddComponent<CInGameFSM>();
        l_inGameGo.AddComponent<CStadiumViewState>();
        l_inGameGo.AddComponent<CPassInGameState>().m_eEvent = CInGameState.StateEvents.BattingEntryState;
        l_inGameGo.SetActive(true);
        l_game.m_listOfModuleHandlers = new List<CBaseModuleHandler> { l_inGame };
        GameObject l_pageGo = new GameObject("StadiumView");
        l_pageGo.SetActive(false);
        CStadiumViewPage l_page = l_pageGo.AddComponent<CStadiumViewPage>();
        l_page.m_PageId = CUIPage.EUIPageId.STADIUM_VIEW_PAGE;    // as the scene sets it
        l_pageGo.SetActive(true);

        l_inGame.ChangeStateTo(CInGameState.StateEvents.StadiumViewState);
        Assert.True(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.STADIUM_VIEW_PAGE));
        l_page.SendMessage("OnClickSkip");

        Assert.Equal(CInGameState.StateEvents.BattingEntryState, CInGameFSM.Instance.CurrentState.m_stateEvent);
        Assert.False(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.STADIUM_VIEW_PAGE));
    }

    // ---- The tutorial, the promotion offline and naming the team (menus4)

    [Theory]
    [InlineData(false, CGameState.StateEvents.TUTORIAL_STATE)]
    [InlineData(true, CGameState.StateEvents.MAINMENU_STATE)]
    public void AfterLoadingAPlayerYetToPlayTheTutorialGoesToItAndNoPromotionShowsOffline(bool a_bTutorialPlayed, CGameState.StateEvents a_eState)
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.MAINMENU_STATE);
        State<CTutorialState>(l_fsm);
        NewUIManager(l_fsm);
        bool l_bPlayedBefore = CGameSettings.GetUserPlayerTutorial();
        CGameSettings.SetUserPlayerTutorial(a_bTutorialPlayed);
        l_fsm.FTUEManager.SetStatus(CFTUEManager.eFTUEStatus.Complete);
        CUserProfileRC.Instance.RCProfileData = new CUserProfileData { FTUECardsGranted = true };
        l_fsm.m_promotionalValues = new CPromotionalPopupValues();
        l_fsm.m_promotionalValues.ReadFromJSONText(new JSON("{\"campaigns\":[{\"id\":\"5\",\"region\":\"IND\",\"startTime\":\"01/01/00,00:00:00\",\"endTime\":\"01/01/99,00:00:00\"}]}"));
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.NetworkLoading;

        l_fsm.TakeGameToCurrentGameMode();

        Assert.Equal(a_eState, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal(!a_bTutorialPlayed, l_fsm.m_BowlingMarkerObject != null && l_fsm.m_BowlingMarkerObject.activeSelf);
        Assert.Null(l_fsm.m_PromoValue);
        Assert.False(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.PROMOTION_POPUP_PAGE));
        CGameSettings.SetUserPlayerTutorial(l_bPlayedBefore);
        l_fsm.FTUEManager.SetStatus(CFTUEManager.eFTUEStatus.Splash);    // a new player's tutorial, for the tests after
    }

    [Fact]
    public void TheSplashHintsMoveOnFiveSecondsApartWhileTheGameLoadsAndStopAtTheLast()
    {
        CGameFSM l_fsm = NewGame();
        State<CNetworkLoadingState>(l_fsm);
        CFTUEManager l_ftue = l_fsm.FTUEManager;
        l_ftue.SetStatus(CFTUEManager.eFTUEStatus.Splash);
        l_ftue.EventRaiseForShow();
        l_fsm.TransitionTo(CGameState.StateEvents.NETWORK_LOADING);

        List<CFTUEManager.eFTUEState> l_lstHints = new List<CFTUEManager.eFTUEState>();
        foreach (float l_fSeconds in new[] { 4.9f, 0.2f, 5f, 10f })
        {
            EngineLoop.RunFrame(l_fSeconds);
            l_lstHints.Add(l_ftue.GetState());
        }

        Assert.Equal(new[] { CFTUEManager.eFTUEState.Splash1, CFTUEManager.eFTUEState.Splash2, CFTUEManager.eFTUEState.Splash3, CFTUEManager.eFTUEState.Splash3 }, l_lstHints);
        Assert.Equal(CFTUEManager.eFTUEStateStatus.Executing, l_ftue.GetStateStatus());
        l_ftue.SetStatus(CFTUEManager.eFTUEStatus.Splash);
    }

    /// <summary>The name-your-team page as its prefab holds it: the logo grid and the logo tile prefab.</summary>
    private static CNameYourTeamPage NewNameYourTeamPage()
    {
        GameObject l_logo = new GameObject("Logo");
        CNameYourTeamLogoUI l_logoRef = l_logo.AddComponent<CNameYourTeamLogoUI>();
        l_logoRef.m_logoImage = new GameObject("Image").AddComponent<UISprite>();
        l_logoRef.m_logoImage.transform.SetParent(l_logo.transform);
        l_logoRef.m_ToggleButton = new GameObject("Toggle").AddComponent<UIToggle>();
        l_logoRef.m_ToggleButton.transform.SetParent(l_logo.transform);
        CNameYourTeamPage l_page = new GameObject("NameYourTeam").AddComponent<CNameYourTeamPage>();
        l_page.m_TeamLogoGrid = new GameObject("Grid").AddComponent<UIGrid>();
        l_page.m_TeamLogoGrid.transform.SetParent(l_page.transform);
        l_page.m_TeamLogoGridObject = l_logo;
        return l_page;
    }

    [Fact]
    public void TheWalkthroughPointsAtTheLogosAndTheNamedTeamWithItsLogoGoesOnToTheWorldTour()
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.WORLD_TOUR_TROPHY_SELECT_STATE);
        State<CNameYourTeamState>(l_fsm);
        NewUIManager(l_fsm);
        CNameYourTeamPage l_page = NewNameYourTeamPage();
        CFTUEManager l_ftue = l_fsm.FTUEManager;
        l_ftue.SetStatus(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch);
        l_ftue.SkipFTUESteps(4);    // the cards of the starter pack are open
        CUserProfileRC.Instance.RCProfileData = new CUserProfileData();
        SerializedSave.DeleteFile("User_WorldTourData");
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.WorldTour;

        l_fsm.TransitionTo(CGameState.StateEvents.NAME_YOUR_TEAM_STATE);
        Assert.Equal(15, l_page.m_ListOfTeamLogos.Count);
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectTeamLogo, CFTUEManager.eFTUEStateStatus.Executing));
        EngineLoop.RunFrame();
        l_page.m_ListOfTeamLogos[2].m_ToggleButton.value = true;
        l_page.OnNextButtonPressed();

        Assert.Equal(2, CUserProfileRC.Instance.RCProfileData.TeamLogoId);
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectTeamLogo, CFTUEManager.eFTUEStateStatus.Complete));
        Assert.Equal(CGameState.StateEvents.WORLD_TOUR_TROPHY_SELECT_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_page.gameObject.activeSelf);
        l_ftue.SetStatus(CFTUEManager.eFTUEStatus.Splash);
    }

    // ---- The nets (menus4)

    /// <summary>
    /// Starts the game as the start program does for a returning player, on a save folder of its
    /// own, runs it to the main menu, then plays a_play there with the exceptions the engine logs.
    /// </summary>
    private static void PlayFromTheMainMenu(System.Action<CGameFSM, List<System.Exception>> a_play)
    {
        string l_strOtherSave = System.Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
        List<System.Exception> l_lstExceptions = new List<System.Exception>();
        System.Action<System.Exception> l_onException = l_lstExceptions.Add;
        try
        {
            System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", TestSetup.NewReturningPlayerSave());
            EngineLoop.Reset();
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Reload();
            // The PC build's local user, whoever an earlier test signed in (the user manager outlives a reset).
            Singleton<UserManager>.Instance.IsLoggedin = false;
            EngineLoop.ExceptionLogged += l_onException;
            Program.CreateFirstScene();
            Assert.True(RunUntil(() => CGameFSM.Instance.CurrentState != null && CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE, 600));
            a_play(CGameFSM.Instance, l_lstExceptions);
        }
        finally
        {
            EngineLoop.ExceptionLogged -= l_onException;
            System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", l_strOtherSave);
        }
    }

    private static bool InGameState(CInGameState.StateEvents a_event)
    {
        return CInGameFSM.Instance != null && CInGameFSM.Instance.CurrentState != null && CInGameFSM.Instance.CurrentState.m_stateEvent == a_event;
    }

    /// <summary>
    /// The nets from the main menu: the settings page picks the nets bowler's team, play goes to
    /// the stadium scene, where that team's best bowler comes in and the user bats or bowls; a
    /// batting user's tap sends the bowler in. (The delivery stops there, as the quick match's
    /// does: see QuickMatchPlayTests.)
    /// </summary>
    [Theory]
    [InlineData(true, CInGameState.StateEvents.BattingControlState)]
    [InlineData(false, CInGameState.StateEvents.BowlingControlState)]
    public void TheNetsPickedFromTheMainMenuLoadTheStadiumWithTheChosenTeamsBowler(bool a_bBatting, CInGameState.StateEvents a_eControl)
    {
        PlayFromTheMainMenu((l_fsm, l_lstExceptions) =>
        {
            CPracticeNetsSettingsPage l_page = new GameObject("NetsSettings").AddComponent<CPracticeNetsSettingsPage>();

            l_fsm.TransitionTo(CGameState.StateEvents.PRACTICE_NETS_SETTINGS_PAGE_STATE);
            Assert.Equal(CGameFSM.EGameMode.Nets, l_fsm.CurrentGameMode);
            Assert.True(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.PRACTICE_NETS_SETTINGS_PAGE));
            l_page.OnTeamSelected(40003);
            l_page.OnPlayClicked(a_bBatting);
            CGameModuleHandler l_game = CGameModuleHandler.Instance;
            Assert.True(RunUntil(() => InGameState(a_eControl), 900));
            if (a_bBatting)
            {
                ((CNewBattingControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE)).OnTapToContinueClicked();
                Assert.True(RunUntil(() => l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState != null
                    && l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState.m_StateEvent == CBowlingState.EStateEvents.BowlingRunupState, 300));
            }

            Assert.Empty(l_lstExceptions);
            Assert.Equal(CGameState.StateEvents.MULTI_PLAYER_LOADING_TO_GAME, l_fsm.CurrentState.m_stateEvent);
            Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("GameScene_00").isLoaded);
            Assert.Equal(l_fsm.GetBowlerModelForNets().m_iID, l_game.BowlingModuleHandler.Bowler.IGPlayer.m_iID);
            Assert.Equal(40003, l_fsm.TeamData.GetTeamByPlayerID(l_game.BowlingModuleHandler.Bowler.IGPlayer.m_iID).m_iID);
        });
    }

    /// <summary>
    /// An only-batting chase from the main menu in the game's own scene: the favourite country
    /// picked, the map's first country played, the chase's openers are chosen from the country's
    /// eleven. (Going on into play needs the stadium, which a second innings started from the
    /// menus does not load: CSceneLoadingHandler.GameSecondInning expects it loaded.)
    /// </summary>
    [Fact]
    public void AnOnlyBattingChaseFromTheMainMenuOffersTheCountrysElevenAsOpeners()
    {
        PlayFromTheMainMenu((l_fsm, l_lstExceptions) =>
        {
            CFavTeamSelectionPage l_fav = new GameObject("FavTeam").AddComponent<CFavTeamSelectionPage>();
            COnlyBattingTournamentMapPage l_map = NewCountryMap();
            l_fsm.m_IsOnlyBattingPurchased = true;

            l_fsm.TransitionTo(CGameState.StateEvents.FAV_TEAM_SELECTION_STATE);
            l_fav.OnTeamSelected(1);
            l_map.OnPlayButtonClicked();

            Assert.Empty(l_lstExceptions);
            Assert.Equal(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE, l_fsm.CurrentState.m_stateEvent);
            CNewBattingSelection l_openers = (CNewBattingSelection)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BattingSelection_PAGE);
            Assert.True(l_openers.Active);
            Assert.Equal(l_fsm.TeamData.GetTeamByID(1).m_lstOfIDPlayer.ConvertAll(a_player => a_player.m_strPlayerName),
                l_openers.m_lstOfBatsmanStrips.ConvertAll(a_strip => a_strip.GetComponent<CBatsmanStrip>().m_strPlayerName));
        });
    }

    private static bool RunUntil(System.Func<bool> a_condition, int a_iFrames)
    {
        for (int i = 0; i < a_iFrames && !a_condition(); i++)
        {
            EngineLoop.RunFrame();
        }
        return a_condition();
    }
}
