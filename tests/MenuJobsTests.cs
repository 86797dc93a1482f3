using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The menu jobs run from the main menu through the game's own states and pages: the live
/// scenarios, only batting, nets, the leaderboard, the settings, objectives and achievements, the
/// mailbox, the tutorial, the promotions and the profile screens.
/// </summary>
public class MenuJobsTests
{
    /// <summary>A screen the job passes through whose own state needs the match scene: a game state under its event.</summary>
    public class CPassState : CGameState
    {
        public StateEvents m_eEvent;
        public override void Initialize() { base.Initialize(); m_stateEvent = m_eEvent; }
    }

    private static CGameFSM NewGame(params CGameState.StateEvents[] a_arrPassStates)
    {
        EngineLoop.Reset();
        CGameFSM l_fsm = new GameObject("GameFSM").AddComponent<CGameFSM>();
        CGameFSM.Instance = l_fsm;
        new GameObject("RI_UIManager").AddComponent<RI_UIManager>();
        foreach (CGameState.StateEvents l_event in a_arrPassStates)
        {
            GameObject l_go = new GameObject(l_event.ToString());
            l_go.SetActive(false);
            l_go.AddComponent<CPassState>().m_eEvent = l_event;
            l_go.SetActive(true);
        }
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
    private static T Wire<T>(T a_comp) where T : Component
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

    private static void Own(params int[] a_arrIDs)
    {
        foreach (int l_iID in CGameFSM.Instance.PlayerIds)
        {
            CGameSettings.SetPlayerOwn(l_iID, System.Array.IndexOf(a_arrIDs, l_iID) >= 0);
        }
    }

    private static void SetCoins(int a_iCoins)
    {
        CGameSettings.SetUserCurrency(a_iCoins - CGameSettings.GetUserCurrency());
    }

    // ---- Live scenarios

    /// <summary>The live scenario page as its prefab holds it, with its innings and over strip prefabs.</summary>
    private static CLiveScenarios NewLiveScenarioPage()
    {
        GameObject l_inning = new GameObject("InningStrip");
        Wire(l_inning.AddComponent<CInningStrip>());
        Resources.RegisterAsset("Tests/InningStrip", l_inning);
        GameObject l_over = new GameObject("OverStrip");
        Wire(l_over.AddComponent<COverStrip>());
        Resources.RegisterAsset("Tests/OverStrip", l_over);
        return NewPage<CLiveScenarios>(RI_UIPage.EUIPageId.LIVE_SCENARIO, a_page =>
        {
            a_page.m_Innigstrips = l_inning;
            a_page.m_OverStrips = l_over;
            a_page.m_lstofGameobject = new List<GameObject>();
        });
    }

    private static CGameFSM NewLiveScenarioGame(out CLiveScenarios a_page)
    {
        CGameFSM l_fsm = NewGame(CGameState.StateEvents.MAINMENU_STATE, CGameState.StateEvents.FIRST_INNING_ENTRY_STATE,
            CGameState.StateEvents.SECOND_INNING_ENTRY_STATE, CGameState.StateEvents.STORE_PAGE);
        State<LiveScenarioState>(l_fsm);
        a_page = NewLiveScenarioPage();
        NewPage<CInsufficientCoins>(RI_UIPage.EUIPageId.INSUFFICIENT_COINS, a_p => { });
        l_fsm.TeamData.GetTeamByID(l_fsm.m_BELROVANTeamID);
        PlayerPrefs.DeleteAll();
        l_fsm.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        return l_fsm;
    }

    private static COverStrip Strip(CLiveScenarios a_page, string a_strOver)
    {
        return a_page.m_lstofGameobject.Find(a_go => a_go.name == a_strOver).GetComponent<COverStrip>();
    }

    [Fact]
    public void ALiveScenarioOverIsChosenFromTheMainMenuAndStartsItsMatch()
    {
        CGameFSM l_fsm = NewLiveScenarioGame(out CLiveScenarios l_page);
        Own(40106, 40110, 40105);

        l_fsm.OnLiveScenarioButonPressed();

        Assert.IsType<LiveScenarioState>(l_fsm.CurrentState);
        Assert.True(l_page.Active);
        Assert.Equal("MUMBAI", l_page.m_OpponentTeamText.text);
        Assert.Equal(new[] { "overs_21", "overs_20" }, l_page.m_lstofGameobject.ConvertAll(a_go => a_go.name).FindAll(a_name => a_name.StartsWith("overs")));
        COverStrip l_chase = Strip(l_page, "overs_21");
        Assert.True(l_chase.PlayButton.activeSelf);
        Assert.Equal("Defend 12 runs.", Strip(l_page, "overs_20").m_overDesription.text);

        l_chase.OnPlayButtonClick();

        Assert.Equal(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal(CGameFSM.EGameMode.LiveScenario, l_fsm.CurrentGameMode);
        Assert.Equal(CGameSettings.EMatchInnings.SecondInning, CGameSettings.ECurrentInning);
        Assert.True(CGameSettings.IsPlayerBatting);
        Assert.Equal(14, CGameSettings.LiveScenarioTargetScore);
        Assert.Equal(6, CGameSettings.MaxBallToLoopAGame);
        Assert.Equal(40005, l_fsm.MatchScoreManager.m_UserMatchData.m_TeamId);
        Assert.Equal(40003, l_fsm.MatchScoreManager.m_OpponentMatchData.m_TeamId);
        Assert.Equal(40106, l_fsm.Current_LS_MatchData.CurrentStrikerID);
        Assert.Equal(43005, l_fsm.Current_LS_MatchData.CurrentBolwerID);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ALiveScenarioOverNeedingAPlayerIsUnlockedByCoinsOrAsksForThem(bool a_bEnoughCoins)
    {
        CGameFSM l_fsm = NewLiveScenarioGame(out CLiveScenarios l_page);
        Own(40106, 40105);
        int l_iCost = l_fsm.GetPlayerCostById(40110);
        Assert.True(l_iCost > 0);
        SetCoins(a_bEnoughCoins ? l_iCost : l_iCost - 1);
        l_fsm.OnLiveScenarioButonPressed();
        COverStrip l_chase = Strip(l_page, "overs_21");
        Assert.False(l_chase.PlayButton.activeSelf);
        Assert.Equal(l_iCost, l_chase.TotalCost);

        l_chase.onClickBuy();

        Assert.Equal(a_bEnoughCoins, CGameSettings.GetPlayerOwn(40110));
        Assert.Equal(a_bEnoughCoins ? 0 : l_iCost - 1, CGameSettings.GetUserCurrency());
        Assert.Equal(!a_bEnoughCoins, RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INSUFFICIENT_COINS).Active);
        Assert.Equal(a_bEnoughCoins, Strip(l_page, "overs_21").PlayButton.activeSelf);
    }

    [Fact]
    public void AWonLiveScenarioOverIsKeptCompletedForItsStrip()
    {
        CGameFSM l_fsm = NewLiveScenarioGame(out CLiveScenarios l_page);
        Own(40106, 40110, 40105);
        l_fsm.OnLiveScenarioButonPressed();
        Strip(l_page, "overs_20").OnPlayButtonClick();
        l_fsm.MatchScoreManager.MatchResult = CWorldTourTeam.EMatchStatus.WIN;

        l_fsm.MatchScoreManager.SetLiveScenarioResult();

        Assert.True(CGameSettings.getLiveScenarioOverResult("overs_20"));
        Assert.False(CGameSettings.getLiveScenarioOverResult("overs_21"));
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
}
