using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does Unity's part for the match: the scene content no file holds here. The match controllers
/// (the game module handler, each module handler with its state machine and states, tagged
/// "GameController") and the in-match pages under the UI manager are in the first scene, as the
/// menus' code finds them before a match; the stadium scene (GameScene_00, which the asset bundle
/// manager loads for a match) gets the ball, batsmen, stumps, umpire, camera and the holders the
/// avatars go under, handed to the controllers, and the prefabs the game instantiates from
/// Resources (bowler, keeper, animator controllers) as blank objects holding the game's components.
/// Widgets and bones a component holds are blank child objects, as the prefab would hold them.
/// </summary>
public static class CGameSceneBuilder
{
    private static readonly string[] c_arrAnimatorControllers =
    {
        "AnimationController/FielderAnimationController", "AnimationController/FielderAnimationController_AI",
        "AnimationController/StumpsStrikerAnimController", "AnimationController/StumpsNonStrikerAnimController",
        "AnimationController/StrikerAnimControllerNew_1", "AnimationController/StrikerAnimControllerNewLeftHanded_1",
        "AnimationController/NonStrikerAnimControllerNew", "AnimationController/NonStrikerAnimControllerNewLeftHanded",
    };

    /// <summary>
    /// The uGUI pages by id, as the scenes' UI holds them: the menus' and the match's, each the
    /// class its opening code casts it to. An id no class claims is a page of the base class.
    /// </summary>
    private static readonly Dictionary<RI_UIPage.EUIPageId, Type> c_dicPages = new Dictionary<RI_UIPage.EUIPageId, Type>
    {
        { RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE, typeof(CNewRunningControlPage) },
        { RI_UIPage.EUIPageId.BATSMAN_ENTRY_PAGE, typeof(CNewBatsmanEntryPage) },
        { RI_UIPage.EUIPageId.BATSMAN_EXIT_PAGE, typeof(CNewBatsmanExitPage) },
        { RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE, typeof(CNewBattingControlPage) },
        { RI_UIPage.EUIPageId.BATTING_ORDER_SELECTION_PAGE, typeof(CNewBattingSelectionPage) },
        { RI_UIPage.EUIPageId.BattingSelection_PAGE, typeof(CNewBattingSelection) },
        { RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE, typeof(CNewPauseButtonPage) },
        { RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE, typeof(CNewBowlingControlPage) },
        { RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE, typeof(CNewBowlingSelectionPage) },
        { RI_UIPage.EUIPageId.BowlingSelection_PAGE, typeof(CNewBowlingSelection) },
        { RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE, typeof(CNewInGameScoreHud) },
        { RI_UIPage.EUIPageId.INGAME_EVENT_POPUPS_PAGE, typeof(CNewIngameEventPopups) },
        { RI_UIPage.EUIPageId.Loading_PAGE, typeof(CNewLoadingPage) },
        { RI_UIPage.EUIPageId.PAUSE_PAGE, typeof(CNewPauseMenuPage) },
        { RI_UIPage.EUIPageId.DRS_POPUP, typeof(CDRSPopup) },
        { RI_UIPage.EUIPageId.DRS_InfoPage, typeof(CDRSInfoPage) },
        { RI_UIPage.EUIPageId.FATIGUE_POPUP, typeof(CFatigueOutPopUp) },
        { RI_UIPage.EUIPageId.HAWKKYE_SKIP_PAGE, typeof(CHawkeyePage) },
        { RI_UIPage.EUIPageId.SCORE_CARD_PAGE, typeof(CNewScorePage) },
        { RI_UIPage.EUIPageId.BatsmanGameEntry, typeof(CGameEntryPage) },
        { RI_UIPage.EUIPageId.OVER_COMPLETE_INDICATOR_PAGE, typeof(CNewOverCompleteIndicator) },
        { RI_UIPage.EUIPageId.SKIP_PAGE, typeof(CNewSkipPage) },
        { RI_UIPage.EUIPageId.RESULT_PAGE, typeof(CNewWinLosePage) },
        { RI_UIPage.EUIPageId.MAIN_MENU_PAGE, typeof(CMainMenu) },
        { RI_UIPage.EUIPageId.FIXTURE_PAGE, typeof(CFixturePage) },
        { RI_UIPage.EUIPageId.INFORMATION_PANEL, typeof(CInformationPanel) },
        { RI_UIPage.EUIPageId.INSUFFICIENT_COINS, typeof(CInsufficientCoins) },
        { RI_UIPage.EUIPageId.LIVE_SCENARIO, typeof(CLiveScenarios) },
        { RI_UIPage.EUIPageId.PLAYER_UPGRADE_PAGE, typeof(CPlayerUpgradeManagement) },
        { RI_UIPage.EUIPageId.PLAYER_UPGRADE_POPUP, typeof(PlayerUpgradePoPuP) },
        { RI_UIPage.EUIPageId.QUICK_MATCH, typeof(QuickMatch) },
        { RI_UIPage.EUIPageId.QUIT_GAME_POPUP, typeof(QuitGame) },
        { RI_UIPage.EUIPageId.REGISTRATION_PAGE, typeof(CRegistrationPage) },
        { RI_UIPage.EUIPageId.RESET_TOUNAMENT_POPUP, typeof(CRestTournament) },
        { RI_UIPage.EUIPageId.RESUME_MATCH_PAGE, typeof(CResumeMatch) },
        { RI_UIPage.EUIPageId.SCORECARD, typeof(CScoreCardPage) },
        { RI_UIPage.EUIPageId.SETTINGS_PAGE, typeof(CSettingsPanel) },
        { RI_UIPage.EUIPageId.SPLASH_PAGE, typeof(CSplashPage) },
        { RI_UIPage.EUIPageId.START_PLAYERS_SELECTION, typeof(PlayerSelectionManagement) },
        { RI_UIPage.EUIPageId.STORE_PAGE, typeof(CStorePanel) },
        { RI_UIPage.EUIPageId.TEAM_MANAGEMENT, typeof(CTeamManagement) },
        { RI_UIPage.EUIPageId.TEAM_UPGRADE_PAGE, typeof(CTeamUpgradeManagement) },
        { RI_UIPage.EUIPageId.TOSS_PAGE, typeof(CNewTossPage) },
        { RI_UIPage.EUIPageId.TOURNAMENT_POPUP, typeof(CTournamentPopup) },
    };

    /// <summary>The NGUI pages whose id the scene sets (their Initialize sets none).</summary>
    private static readonly Dictionary<Type, CUIPage.EUIPageId> c_dicSceneSetPageIds = new Dictionary<Type, CUIPage.EUIPageId>
    {
        { typeof(CStadiumViewPage), CUIPage.EUIPageId.STADIUM_VIEW_PAGE },
        { typeof(COnlyBattingRewardpopup), CUIPage.EUIPageId.ONLY_BATTING_REWARD_POPUP },
        { typeof(CSuperStarOfTheDay), CUIPage.EUIPageId.SUPERSTAR_OF_THE_DAY },
    };

    /// <summary>List and array fields (by name) and how many elements the prefab holds.</summary>
    private static readonly Dictionary<string, int> c_dicListCounts = new Dictionary<string, int>
    {
        { "_cPlayerOrderMainMenuRef", 11 },
        { "m_arrPopups", 12 },
        { "m_lstAchievementTexts", 2 },
        { "m_lstCardNames", 11 },
        { "m_lstObjectiveProgress", 3 },
        { "m_lstObjectiveRewards", 3 },
        { "m_lstObjectiveTexts", 3 },
        { "m_lstOfTeamPoints", 8 },
        { "teamImages", 7 },
    };

    /// <summary>
    /// List and array fields (by name) whose elements the code finds by their names: the elements'
    /// names in order, and the named children each element holds (a child's widget, if any, from
    /// c_dicWidgetObjects). The elements are under a holder object named after the field, which
    /// holds the field's own widget from c_dicWidgetObjects, if any.
    /// </summary>
    private static readonly Dictionary<string, (string[] m_arrElements, string[] m_arrChildren)> c_dicNamedElements = new Dictionary<string, (string[], string[])>
    {
        { "CountryIcons", (new[] { "UAE", "Scotland", "Ireland", "Afghanistan", "ZIMBABWE", "BanglaDesh", "WestIndies", "NewZealand",
            "Pakistan", "ENGLAND", "SriLanka", "India", "Australia", "SouthAfrica" }, new[] { "CurrentStatus", "Disabled" }) },
        { "HomeCountryIcons", (new[] { "None", "India", "Pakistan", "NewZealand", "ENGLAND", "Australia", "SriLanka", "BanglaDesh",
            "ZIMBABWE", "Ireland", "SouthAfrica", "WestIndies", "Afghanistan", "UAE", "Scotland" }, new string[0]) },
    };

    /// <summary>The prefab fields (by name) and the component each prefab holds.</summary>
    private static readonly Dictionary<string, Type> c_dicPrefabs = new Dictionary<string, Type>
    {
        { "AddtilePrefab", typeof(CPlayerTileSubstituteManagement) },
        { "m_FixtureStrip", typeof(CFixtureStrip) },
        { "m_Innigstrips", typeof(CInningStrip) },
        { "m_OverStrips", typeof(COverStrip) },
        { "m_RowPrefab", typeof(CTeamUpgrade) },
        { "m_ScoreCardBattingStrips", typeof(CScoreCardStrip) },
        { "m_ScoreCardBowlingStrips", typeof(CScoreCardStrip) },
        { "m_BatsmanStrips", typeof(CBatsmanStrip) },
        { "m_BowlerStrips", typeof(CBowlerStrip) },
        { "m_CoinTilePrefab", typeof(CStoreCoinsTile) },
        { "m_TeamLogoGridObject", typeof(CNameYourTeamLogoUI) },
        { "m_playerTileFinal", typeof(PlayerTile) },
        { "tilePrefab", typeof(CPlayerTileTeamManagement) },
    };

    /// <summary>
    /// The menu screens that hold the shared header (HeaderPanelScript: coins, title, store,
    /// settings and back), as the states its title and back name them.
    /// </summary>
    private static readonly HashSet<RI_UIPage.EUIPageId> c_setHeaderPages = new HashSet<RI_UIPage.EUIPageId>
    {
        RI_UIPage.EUIPageId.FIXTURE_PAGE, RI_UIPage.EUIPageId.LIVE_SCENARIO, RI_UIPage.EUIPageId.MAIN_MENU_PAGE,
        RI_UIPage.EUIPageId.PLAYER_UPGRADE_PAGE, RI_UIPage.EUIPageId.QUICK_MATCH, RI_UIPage.EUIPageId.START_PLAYERS_SELECTION,
        RI_UIPage.EUIPageId.STORE_PAGE, RI_UIPage.EUIPageId.TEAM_MANAGEMENT, RI_UIPage.EUIPageId.TEAM_UPGRADE_PAGE,
        RI_UIPage.EUIPageId.UPGRADE_BEFORE_MATCH,
    };

    /// <summary>The pages' object fields (by name) whose object holds children the page finds by index.</summary>
    private static readonly Dictionary<string, string[]> c_dicObjectChildren = new Dictionary<string, string[]>
    {
        { "m_Run", new[] { "Blink" } },
    };

    /// <summary>The pages' object and widget fields (by name) whose object the prefab holds hidden until the page shows it.</summary>
    private static readonly HashSet<string> c_setHiddenObjects = new HashSet<string>
    {
        "upgradePopup", "hand",
    };

    /// <summary>The pages' object fields (by name) whose object is a widget the page reads from it.</summary>
    private static readonly Dictionary<string, Type> c_dicWidgetObjects = new Dictionary<string, Type>
    {
        { "CurrentStatus", typeof(UILabel) },
        { "HomeCountryIcons", typeof(UIGrid) },
        { "ScrollContainer", typeof(UIScrollBar) },
        { "m_BowlingSpeedValObj", typeof(UnityEngine.UI.Image) },
        { "m_NoBallObj", typeof(UnityEngine.UI.Image) },
        { "m_riskFeedbackkObj", typeof(RectTransform) },
        { "toggleButton", typeof(UnityEngine.UI.Button) },
        { "over1_button", typeof(UnityEngine.UI.Image) },
        { "over2_button", typeof(UnityEngine.UI.Image) },
        { "over3_button", typeof(UnityEngine.UI.Image) },
        { "over4_button", typeof(UnityEngine.UI.Image) },
    };

    /// <summary>
    /// Unity's build settings (the scenes by build index, as CGameSettings.EGameScenes numbers
    /// them), the match controllers and in-match pages in the scene being built, and the stadium
    /// scene's content whenever it loads.
    /// </summary>
    public static void Hook()
    {
        SceneManager.SetBuildScenes(Enumerable.Range(0, (int)CGameSettings.EGameScenes.LoadingScene_4x3 + 1)
            .Select(a_i => ((CGameSettings.EGameScenes)a_i).ToString()).ToArray());
        CreateControllers();
        CreatePages();
        CreateRewardCoins(CGameFSM.Instance);
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private static void OnSceneLoaded(Scene a_scene, LoadSceneMode a_mode)
    {
        if (a_scene.name == CGameSettings.EGameScenes.GameScene_00.ToString() && CGameModuleHandler.Instance != null)
        {
            CreateStadium(CGameModuleHandler.Instance);
        }
    }

    /// <summary>The game module handler and its module handlers, in the order they set up.</summary>
    private static void CreateControllers()
    {
        GameObject l_root = NewObject("GameModuleHandler", null, "GameController", false);
        CGameModuleHandler l_game = l_root.AddComponent<CGameModuleHandler>();

        CInGameModuleHandler l_inGame = NewObject("InGameModule", l_root.transform).AddComponent<CInGameModuleHandler>();
        l_inGame.m_InGameFSM = l_inGame.gameObject.AddComponent<CInGameFSM>();
        AddStates(typeof(CInGameState), l_inGame.gameObject);
        l_inGame.BeforeResetForNextBallstate = l_inGame.GetComponent<CBeforeResetForNextBall>();
        CreateHawkEyePrefabs(l_inGame.GetComponent<CDRSState>(), l_inGame.GetComponent<CHawkEyeState>());
        // The cheerleaders' stage prefab, without its art.
        l_inGame.GetComponent<CCheerleadersState>().m_CheerLeaderWithStage = NewObject("CheerLeaderWithStage", null, null, false);

        CCameraModuleHandler l_camera = NewObject("CameraModule", l_root.transform).AddComponent<CCameraModuleHandler>();
        l_camera.m_CameraFSM = l_camera.gameObject.AddComponent<CCameraFSM>();
        AddStates(typeof(CCameraState), l_camera.gameObject);

        CUmpireModuleHandler l_umpire = NewObject("UmpireModule", l_root.transform).AddComponent<CUmpireModuleHandler>();
        CStumpsModuleHandler l_stumps = NewObject("StumpsModule", l_root.transform).AddComponent<CStumpsModuleHandler>();

        CBallModuleHandler l_ball = NewObject("BallModule", l_root.transform).AddComponent<CBallModuleHandler>();
        l_ball.BallFSM = l_ball.gameObject.AddComponent<CBallFSM>();
        AddStates(typeof(CBallState), l_ball.gameObject);

        CBatsmanModuleHandler l_batsmen = NewObject("BatsmanModule", l_root.transform).AddComponent<CBatsmanModuleHandler>();
        l_batsmen.m_StrikerFSM = NewObject("StrikerFSM", l_batsmen.transform).AddComponent<CStrikerFSM>();
        AddStates(typeof(CStrikerState), l_batsmen.m_StrikerFSM.gameObject);
        l_batsmen.m_NonStrikerFSM = NewObject("NonStrikerFSM", l_batsmen.transform).AddComponent<CNonStrikerFSM>();
        AddStates(typeof(CNonStrikerState), l_batsmen.m_NonStrikerFSM.gameObject);

        CBowlingModuleHandler l_bowling = NewObject("BowlingModule", l_root.transform).AddComponent<CBowlingModuleHandler>();
        l_bowling.m_BowlerFSM = l_bowling.gameObject.AddComponent<CBowlingFSM>();
        l_bowling.m_BowlingAIRegionData = l_bowling.gameObject.AddComponent<CBowlingAIRegionData>();
        // A ball that passes the batsman above his head (in his stance) is wide.
        l_bowling.m_BallHeightForWideBall = 1.7f;

        CWicketKeeperModuleHandler l_keeper = NewObject("WicketKeeperModule", l_root.transform).AddComponent<CWicketKeeperModuleHandler>();
        l_keeper.WicketKeeperFSM = l_keeper.gameObject.AddComponent<CWicketKeeperFSM>();

        CFieldingModuleHandler l_fielding = NewObject("FieldingModule", l_root.transform).AddComponent<CFieldingModuleHandler>();
        l_fielding.m_FieldingFSM = l_fielding.gameObject.AddComponent<CFieldingFSM>();
        typeof(CFieldingModuleHandler).GetField("m_fieldingAI", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(l_fielding, NewObject("FieldingAI", l_fielding.transform).AddComponent<CFieldingAI>());

        l_game.m_listOfModuleHandlers = new List<CBaseModuleHandler> { l_inGame, l_camera, l_umpire, l_stumps, l_ball, l_batsmen, l_keeper, l_fielding, l_bowling };
        foreach (CBaseModuleHandler l_handler in l_game.m_listOfModuleHandlers)
        {
            FillParts(l_handler, false);
        }
        l_root.SetActive(true);
    }

    /// <summary>
    /// The review's and Hawk-Eye's prefabs: the tracked ball (its collider and a kinematic body, and
    /// the line its path is drawn with), and the crease with the pitch's zones and the striker's
    /// stumps as triggers the ball is judged by (in line between the middle lines, off and on to
    /// the pitch's edges, along the pitch).
    /// </summary>
    private static void CreateHawkEyePrefabs(CDRSState a_drs, CHawkEyeState a_hawkEye)
    {
        GameObject l_ball = NewObject("HawkeyeBall", null);
        Rigidbody l_body = l_ball.AddComponent<Rigidbody>();
        l_body.isKinematic = true;
        l_body.useGravity = false;
        l_ball.AddComponent<SphereCollider>().radius = CGameSettings.m_ballRadius;
        CHawkEye l_hawkEye = l_ball.AddComponent<CHawkEye>();
        l_hawkEye.m_linerender = NewObject("HawkeyeLine", null);
        l_hawkEye.m_linerender.AddComponent<LineRenderer>();
        Resources.RegisterAsset("Hawkeye/HawkeyeLine", l_hawkEye.m_linerender);
        Resources.RegisterAsset("Hawkeye/HawkeyeBall", l_ball);
        a_drs.m_Ball = a_hawkEye.m_Ball = l_ball;

        GameObject l_crease = NewObject("Crease", null);
        const float c_fMiddle = 0.106f, c_fEdge = 1.5463f, c_fLength = 20.12f;
        NewTrigger("PitchRef", l_crease.transform, new Vector3(0f, -0.09f, 0f), new Vector3(2f * c_fMiddle, 0.2f, c_fLength));
        // A right-hander's off side is -x (CHawkEye's RH pitch extreme): the trigger names are his sides.
        // The side zones start a ball's width past the middle lines, so the ball touches one only
        // when it pitched wholly outside the line (CHawkEye keeps the last zone entered).
        float l_fSide = c_fMiddle + 2f * CGameSettings.m_ballRadius;
        NewTrigger("PitchRef_off", l_crease.transform, new Vector3(-(l_fSide + c_fEdge) / 2f, -0.09f, 0f), new Vector3(c_fEdge - l_fSide, 0.2f, c_fLength));
        NewTrigger("PitchRef_ON", l_crease.transform, new Vector3((l_fSide + c_fEdge) / 2f, -0.09f, 0f), new Vector3(c_fEdge - l_fSide, 0.2f, c_fLength));
        NewTrigger("Striker Stumps", l_crease.transform, new Vector3(0f, 0.3555f, c_fLength / 2f), new Vector3(0.2286f, 0.711f, 0.04f));
        Resources.RegisterAsset("Hawkeye/Crease", l_crease);
        a_drs.m_Crease = l_crease;
    }

    /// <summary>
    /// The state machine's widgets in the first scene: the replay caption, and the twenty reward
    /// coins the result and menu pages fly to the coin counter, and the counter; the stadium's ad
    /// banners, hidden until the toss is decided; the tutorial's fade and its skip button (which
    /// skips the tutorial match), hidden until the tutorial shows them.
    /// </summary>
    private static void CreateRewardCoins(CGameFSM a_fsm)
    {
        a_fsm.tutorialFadeImage = NewObject("TutorialFadeImage", RI_UIManager.Instance.transform, null, false);
        a_fsm.tutorialSkipButton = NewObject("TutorialSkipButton", RI_UIManager.Instance.transform, null, false);
        a_fsm.tutorialSkipButton.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => CGameModuleHandler.Instance.skipTutorial());
        a_fsm.actionReplayText = NewObject("ActionReplayText", RI_UIManager.Instance.transform, null, false).AddComponent<UnityEngine.UI.Text>();
        a_fsm.coinDestination = NewObject("CoinCounter", RI_UIManager.Instance.transform);
        a_fsm.stadiumAdBanners = NewObject("StadiumAdBanners", a_fsm.transform, null, false);
        a_fsm.coinAnimation = Enumerable.Range(0, 20).Select(a_i => NewObject("Coin" + a_i, RI_UIManager.Instance.transform, null, false)).ToArray();
    }

    /// <summary>
    /// The pages: every uGUI page, hidden, under the UI manager that keeps it; and every NGUI page
    /// as the prefab at Resources UIAssetPath + its id, from which CUIManager builds it when added
    /// (an id no class claims is a page of the base class).
    /// </summary>
    private static void CreatePages()
    {
        foreach (RI_UIPage.EUIPageId l_eId in c_dicPages.Keys.Concat(Enum.GetValues(typeof(RI_UIPage.EUIPageId)).Cast<RI_UIPage.EUIPageId>().Except(c_dicPages.Keys)))
        {
            Type l_type;
            GameObject l_go = NewObject(l_eId.ToString(), RI_UIManager.Instance.transform, null, false);
            l_go.AddComponent<RectTransform>();
            RI_UIPage l_page = (RI_UIPage)l_go.AddComponent(c_dicPages.TryGetValue(l_eId, out l_type) ? l_type : typeof(RI_UIPage));
            l_page.m_PageId = l_eId;
            FillParts(l_page);
            FillPrefabs(l_page);
            if (c_setHeaderPages.Contains(l_eId))
            {
                FillParts(NewObject("Header", l_go.transform).AddComponent<HeaderPanelScript>());
            }
            l_go.SetActive(true);
            l_go.SetActive(false);
        }

        Dictionary<CUIPage.EUIPageId, Type> l_dicPrefabs = new Dictionary<CUIPage.EUIPageId, Type>();
        foreach (Type l_type in typeof(CUIPage).Assembly.GetTypes().Where(a_t => typeof(CUIPage).IsAssignableFrom(a_t) && !a_t.IsAbstract && a_t != typeof(CUIPage)))
        {
            CUIPage.EUIPageId l_eId;
            if (!c_dicSceneSetPageIds.TryGetValue(l_type, out l_eId))
            {
                // The id the page sets as it wakes.
                CUIPage l_probe = (CUIPage)NewObject(l_type.Name, null, null, false).AddComponent(l_type);
                l_probe.m_PageId = (CUIPage.EUIPageId)(-1);
                l_probe.Initialize();
                l_eId = l_probe.m_PageId;
                UnityEngine.Object.DestroyImmediate(l_probe.gameObject);
                if (l_eId == (CUIPage.EUIPageId)(-1))
                {
                    // A page that sets no id (as CRewardSelectionPage) is no prefab the game adds by id.
                    continue;
                }
            }
            l_dicPrefabs[l_eId] = l_type;
        }
        foreach (CUIPage.EUIPageId l_eId in Enum.GetValues(typeof(CUIPage.EUIPageId)))
        {
            Type l_type;
            GameObject l_go = NewObject(l_eId.ToString(), null, null, false);
            CUIPage l_page = (CUIPage)l_go.AddComponent(l_dicPrefabs.TryGetValue(l_eId, out l_type) ? l_type : typeof(CUIPage));
            l_page.m_PageId = l_eId;
            FillParts(l_page);
            FillPrefabs(l_page);
            RegisterPrefab(CGameSettings.UIAssetPath + l_eId, l_go);
        }
    }

    /// <summary>
    /// The stadium: the players' avatar controller, ball, batsmen, stumps, umpire, camera and the
    /// holders of the avatars the handlers instantiate, handed to the controllers.
    /// </summary>
    private static void CreateStadium(CGameModuleHandler a_game)
    {
        RuntimeAnimatorController l_controller = new RuntimeAnimatorController();
        foreach (string l_strPath in c_arrAnimatorControllers)
        {
            Resources.RegisterAsset(l_strPath, l_controller);
        }
        RegisterPrefab("MainCharacters/bowler_generic", NewPlayer<CBowler>("bowler_generic", null).gameObject);
        RegisterPrefab("MainCharacters/wicketkeeper_generic", NewPlayer<CWicketKeeper>("wicketkeeper_generic", null).gameObject);
        RegisterPrefab("dummyBall", NewObject("dummyBall", null, null, false));

        GameObject l_root = NewObject("GameScene", null, "GameScene", false);
        NewObject("AvatarController", l_root.transform, "AvatarController").AddComponent<CAvatarController>();

        CBallModuleHandler l_ballHandler = a_game.BallModuleHandler;
        GameObject l_ball = NewObject("Ball", l_root.transform);
        l_ballHandler.Ball = l_ball.AddComponent<CBall>();
        // The ball's own transform, body, collider (the ball's radius) and trail, as the prefab links them.
        l_ballHandler.Ball.m_transform = l_ball.transform;
        l_ballHandler.Ball.m_rigidBody = l_ball.AddComponent<Rigidbody>();
        SphereCollider l_ballCollider = l_ball.AddComponent<SphereCollider>();
        l_ballCollider.radius = CGameSettings.m_ballRadius;
        l_ballHandler.Ball.m_collider = l_ballCollider;
        l_ballHandler.Ball.TrailRenderer = l_ball.AddComponent<TrailRenderer>();
        // The prefab's projectile script (not in the sources), which the states switch off while the ball is held.
        l_ballHandler.Ball.m_projectile = l_ball.AddComponent<MonoBehaviour>();
        FillParts(l_ballHandler.Ball);
        l_ballHandler.m_BallShadow = NewObject("BallShadow", l_root.transform);

        CBatsmanModuleHandler l_batsmen = a_game.BatsmanModuleHandler;
        l_batsmen.m_BatsmanHolder = NewObject("Batsmen", l_root.transform);
        l_batsmen.Striker = NewPlayer<CBatsman>("Striker", l_batsmen.m_BatsmanHolder.transform);
        l_batsmen.NonStriker = NewPlayer<CBatsman>("NonStriker", l_batsmen.m_BatsmanHolder.transform);
        foreach (CBatsman l_batsman in new[] { l_batsmen.Striker, l_batsmen.NonStriker })
        {
            // The pads (the body layer 16 the bowled ball is judged on): both legs in the stance, to the knee rolls.
            NewTrigger("Pads", l_batsman.transform, new Vector3(0f, 0.3f, 0f), new Vector3(0.8f, 0.6f, 0.3f)).layer = 16;
        }
        l_batsmen.Striker.gameObject.SetActive(true);
        l_batsmen.NonStriker.gameObject.SetActive(true);

        CStumpsModuleHandler l_stumps = a_game.StumpsModuleHandler;
        l_stumps.StrikerStumps = NewStumps("StrikerStumps", l_root.transform, 10.06f, typeof(CStumpsStrikerState), typeof(CStumpsStrikerState.StateEvents));
        l_stumps.NonStrikerStumps = NewStumps("NonStrikerStumps", l_root.transform, -10.06f, typeof(CStumpsNonStrikerState), typeof(CStumpsNonStrikerState.StateEvents));

        CUmpireModuleHandler l_umpire = a_game.UmpireModuleHandler;
        l_umpire.m_Umpire = NewObject("Umpire", l_root.transform);
        l_umpire.m_Umpire.transform.position = new Vector3(0f, 0f, -12.5f);
        l_umpire.m_Umpire.AddComponent<Animator>();
        foreach (CUmpireState.StateEvents l_signal in Enum.GetValues(typeof(CUmpireState.StateEvents)))
        {
            l_umpire.m_Umpire.AddComponent<CUmpireState>().m_stateEvent = l_signal;
        }

        GameObject l_cameraHolder = NewObject("CameraHolder", l_root.transform);
        GameObject l_camera = NewObject("Main Camera", l_cameraHolder.transform, "MainCamera");
        a_game.CameraModuleHandler.m_CameraFSM.m_CameraRef = l_camera.AddComponent<Camera>();
        // The camera's cut-scene clips (Hawk-Eye's sweep), off until a state plays one.
        l_camera.AddComponent<Animator>().enabled = false;

        a_game.BowlingModuleHandler.m_bowlerHolder = NewObject("Bowlers", l_root.transform);
        a_game.FieldingModuleHandler.m_FielderHolder = NewObject("Fielders", l_root.transform);
        a_game.WicketKeeperModuleHandler.m_WicketKeeperrHolder = NewObject("WicketKeepers", l_root.transform);
        l_root.SetActive(true);
    }

    /// <summary>A player as his prefab holds him, not yet woken: an animator, the game's component and its bones.</summary>
    private static T NewPlayer<T>(string a_strName, Transform a_parent) where T : Component
    {
        GameObject l_go = NewObject(a_strName, a_parent, null, false);
        l_go.AddComponent<Animator>();
        T l_player = l_go.AddComponent<T>();
        FillParts(l_player);
        return l_player;
    }

    /// <summary>Makes the object a prefab at the path; its copies are active and wake when made.</summary>
    private static void RegisterPrefab(string a_strPath, GameObject a_prefab)
    {
        Resources.RegisterAsset(a_strPath, a_prefab);
        a_prefab.SetActive(true);
    }

    /// <summary>A set of stumps at the end, with an animator and one fall state per event.</summary>
    private static CStumps NewStumps(string a_strName, Transform a_parent, float a_fZ, Type a_stateType, Type a_eventType)
    {
        GameObject l_go = NewObject(a_strName, a_parent);
        l_go.transform.position = new Vector3(0f, 0f, a_fZ);

        l_go.AddComponent<Animator>();
        // The three stumps as one trigger: 22.86 cm across, 71.1 cm high.
        AddTrigger(l_go, new Vector3(0f, 0.3555f, 0f), new Vector3(0.2286f, 0.711f, 0.04f));
        CStumps l_stumps = l_go.AddComponent<CStumps>();
        l_stumps.m_GlowController = l_go.AddComponent<CStumpsGlow>();
        FillParts(l_stumps);
        FillParts(l_stumps.m_GlowController);
        foreach (object l_event in Enum.GetValues(a_eventType))
        {
            Component l_state = l_go.AddComponent(a_stateType);
            a_stateType.GetField("m_stateEvent").SetValue(l_state, l_event);
        }
        return l_stumps;
    }

    /// <summary>A child object holding a box trigger of the size, its centre at a_centre.</summary>
    private static GameObject NewTrigger(string a_strName, Transform a_parent, Vector3 a_centre, Vector3 a_size)
    {
        GameObject l_go = NewObject(a_strName, a_parent);
        AddTrigger(l_go, a_centre, a_size);
        return l_go;
    }

    private static BoxCollider AddTrigger(GameObject a_go, Vector3 a_centre, Vector3 a_size)
    {
        BoxCollider l_box = a_go.AddComponent<BoxCollider>();
        l_box.isTrigger = true;
        l_box.center = a_centre;
        l_box.size = a_size;
        return l_box;
    }

    /// <summary>Every state of a family, as the scene holds them: one component of each kind.</summary>
    private static void AddStates(Type a_baseType, GameObject a_go)
    {
        foreach (Type l_type in a_baseType.Assembly.GetTypes().Where(a_t => a_baseType.IsAssignableFrom(a_t) && a_t != a_baseType && !a_t.IsAbstract).OrderBy(a_t => a_t.Name))
        {
            // The scene's serialized state: its lists and strings empty at least.
            FillParts(a_go.AddComponent(l_type), false);
        }
    }

    /// <summary>
    /// The engine parts a component's serialized fields name that are still empty (widgets, bones,
    /// colliders, child objects): blank child objects holding them, as the prefab would; with
    /// a_bParts false only its serialized strings, lists and arrays get their empty defaults.
    /// </summary>
    private static void FillParts(Component a_component, bool a_bParts = true)
    {
        for (Type l_type = a_component.GetType(); l_type != null && l_type.Assembly != typeof(GameObject).Assembly; l_type = l_type.BaseType)
        {
            foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                bool l_bSerialized = (l_field.IsPublic || l_field.IsDefined(typeof(SerializeField), false)) && !l_field.IsDefined(typeof(NonSerializedAttribute), false);
                Type l_fieldType = l_field.FieldType;
                if (l_bSerialized && l_fieldType == typeof(string) && l_field.GetValue(a_component) == null)
                {
                    // Unity's serializer gives a string field an empty string at least.
                    l_field.SetValue(a_component, string.Empty);
                    continue;
                }
                bool l_bList = l_fieldType.IsGenericType && l_fieldType.GetGenericTypeDefinition() == typeof(List<>);
                if (l_bSerialized && (l_fieldType.IsArray || l_bList))
                {
                    // Unity's serializer gives a list or array field an empty one at least; the
                    // prefab's own elements (by the field's name) are blank parts.
                    int l_iCount;
                    (string[] m_arrElements, string[] m_arrChildren) l_named;
                    if (!a_bParts || !c_dicNamedElements.TryGetValue(l_field.Name, out l_named))
                    {
                        l_named = (null, null);
                    }
                    if (!a_bParts || !c_dicListCounts.TryGetValue(l_field.Name, out l_iCount))
                    {
                        l_iCount = l_named.m_arrElements != null ? l_named.m_arrElements.Length : 0;
                    }
                    if (l_field.GetValue(a_component) == null || l_iCount > 0)
                    {
                        Type l_element = l_fieldType.IsArray ? l_fieldType.GetElementType() : l_fieldType.GetGenericArguments()[0];
                        Array l_parts = Array.CreateInstance(l_element, l_iCount);
                        Transform l_holder = l_named.m_arrElements != null ? ((GameObject)NewPart(l_field.Name, typeof(GameObject), a_component.transform)).transform : a_component.transform;
                        for (int i = 0; i < l_iCount; i++)
                        {
                            object l_part = NewPart(l_named.m_arrElements != null ? l_named.m_arrElements[i] : l_field.Name + i, l_element, l_holder);
                            l_parts.SetValue(l_part, i);
                            foreach (string l_strChild in l_named.m_arrChildren ?? new string[0])
                            {
                                NewPart(l_strChild, typeof(GameObject), l_part is GameObject ? ((GameObject)l_part).transform : ((Component)l_part).transform);
                            }
                        }
                        l_field.SetValue(a_component, l_fieldType.IsArray ? l_parts : Activator.CreateInstance(l_fieldType, l_parts));
                    }
                    continue;
                }
                if (!a_bParts)
                {
                    continue;
                }
                if (!l_bSerialized || l_fieldType.Assembly != typeof(GameObject).Assembly || !typeof(UnityEngine.Object).IsAssignableFrom(l_fieldType) || l_field.GetValue(a_component) as UnityEngine.Object != null)
                {
                    continue;
                }
                l_field.SetValue(a_component, NewPart(l_field.Name, l_fieldType, a_component.transform));
            }
        }
    }

    /// <summary>
    /// A blank child object standing for the part: the object itself, its transform, or the
    /// component on it (a widget the object is read as, by the field's name); null for a part no
    /// blank object can hold.
    /// </summary>
    private static object NewPart(string a_strName, Type a_type, Transform a_parent)
    {
        if (a_type == typeof(GameObject))
        {
            GameObject l_child = NewObject(a_strName, a_parent);
            Type l_widget;
            if (c_dicWidgetObjects.TryGetValue(a_strName, out l_widget))
            {
                l_child.AddComponent(l_widget);
            }
            string[] l_arrChildren;
            foreach (string l_strChild in c_dicObjectChildren.TryGetValue(a_strName, out l_arrChildren) ? l_arrChildren : new string[0])
            {
                NewObject(l_strChild, l_child.transform);
            }
            l_child.SetActive(!c_setHiddenObjects.Contains(a_strName));
            return l_child;
        }
        if (a_type == typeof(Transform))
        {
            return NewObject(a_strName, a_parent).transform;
        }
        if (typeof(Component).IsAssignableFrom(a_type) && !a_type.IsAbstract && a_type != typeof(Behaviour) && a_type != typeof(Component))
        {
            Component l_part = NewObject(a_strName, a_parent, null, !c_setHiddenObjects.Contains(a_strName)).AddComponent(a_type);
            if (a_type.Assembly != typeof(GameObject).Assembly)
            {
                FillParts(l_part);
            }
            return l_part;
        }
        return null;
    }

    /// <summary>The page's prefab fields (by name): each the prefab of the component it holds.</summary>
    private static void FillPrefabs(Component a_page)
    {
        foreach (KeyValuePair<string, Type> l_prefab in c_dicPrefabs)
        {
            FieldInfo l_field = a_page.GetType().GetField(l_prefab.Key);
            if (l_field != null)
            {
                l_field.SetValue(a_page, NewPrefab(l_prefab.Key, l_prefab.Value));
            }
        }
    }

    /// <summary>A prefab the page instantiates: the component it holds, with its parts.</summary>
    private static GameObject NewPrefab(string a_strName, Type a_type)
    {
        GameObject l_prefab = NewObject(a_strName, null, null, false);
        FillParts(l_prefab.AddComponent(a_type));
        RegisterPrefab("Prefabs/" + a_strName + "/" + a_type.Name, l_prefab);
        return l_prefab;
    }

    private static GameObject NewObject(string a_strName, Transform a_parent, string a_strTag = null, bool a_bActive = true)
    {
        GameObject l_go = new GameObject(a_strName);
        l_go.SetActive(a_bActive);
        if (a_parent != null)
        {
            l_go.transform.SetParent(a_parent, false);
        }
        if (a_strTag != null)
        {
            l_go.tag = a_strTag;
        }
        return l_go;
    }
}
