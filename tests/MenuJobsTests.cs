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
    internal static CLiveScenarios NewLiveScenarioPage()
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

    // ---- Settings
    // ---- The leaderboard, offline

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

    // ---- Credits and the profile (menus4)

    // ---- The stadium view (menus4)

    /// <summary>An in-match state the job passes to: an in-game state under its event.</summary>
    public class CPassInGameState : CInGameState
    {
        public StateEvents m_eEvent;
        public override void Initialize() { base.Initialize(); m_stateEvent = m_eEvent; }
    }

    // ---- The tutorial, the promotion offline and naming the team (menus4)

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

    private static bool RunUntil(System.Func<bool> a_condition, int a_iFrames)
    {
        for (int i = 0; i < a_iFrames && !a_condition(); i++)
        {
            EngineLoop.RunFrame();
        }
        return a_condition();
    }
}
