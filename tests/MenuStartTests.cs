using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The menu jobs from the main menu's own buttons in the started game: quick match into play,
/// the resume and quit popups, the settings, the store, and a first run from a fresh save.
/// </summary>
public class MenuStartTests : System.IDisposable
{
    private readonly ITestOutputHelper m_output;
    public MenuStartTests(ITestOutputHelper a_output) { m_output = a_output; }

    private static CGameState.StateEvents State { get { return CGameFSM.Instance.CurrentState.m_stateEvent; } }

    /// <summary>The shared header (coins, title, store, settings, back) the screen holds.</summary>
    private static HeaderPanelScript Header(RI_UIPage.EUIPageId a_eId) { return RI_UIManager.Instance.GetPagebyID(a_eId).GetComponentInChildren<HeaderPanelScript>(true); }

    /// <summary>
    /// Quick match from the main menu's button: the quick match page's overs and next opponent
    /// chosen, on to the toss (the flow passes no opponent and location page), the toss tossed and
    /// the side taken, into the stadium's first innings with the overs and opponent chosen.
    /// </summary>
    [Fact]
    public void AQuickMatchFromTheMainMenuGoesThroughItsPagesAndTheTossIntoPlay()
    {
        CMatchDriver d = new CMatchDriver();
        try
        {
            d.StartAtMainMenu();
            CMatchDriver.Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickQuickMatch();
            d.RunUntil(() => State == CGameState.StateEvents.QUICK_MATCH_STATE, 100);
            QuickMatch l_quick = CMatchDriver.Page<QuickMatch>(RI_UIPage.EUIPageId.QUICK_MATCH);
            Assert.True(l_quick.Active);
            l_quick.oversClicked(1);
            l_quick.teamChanged(1);
            l_quick.OnNextButtonClicked();
            d.RunUntil(() => State == CGameState.StateEvents.TOSS_STATE, 100);
            CNewTossPage l_toss = CMatchDriver.Page<CNewTossPage>(RI_UIPage.EUIPageId.TOSS_PAGE);
            Assert.True(l_toss.Active);
            l_toss.OnClickHeadTail();
            d.RunUntil(() => l_toss.selectBattingBowlingPanel.activeSelf, 60);
            // Seeded, the computer wins the toss and chooses; the user goes on with the other side.
            Assert.True(l_toss.opponentWonPanel.activeSelf);
            l_toss.OnClickContinue();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.GAMEPLAY_STATE && CMatchDriver.InGameState == CInGameState.StateEvents.BattingEntryState, 600));
            Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("GameScene_00").isLoaded);
            Assert.Equal(l_toss.aiSelectBatBowl.text == "BOWL.", CGameSettings.IsPlayerBatting);
            Assert.Equal(5 * 6, CGameSettings.MaxBallToLoopAGame);
            Assert.Equal(40007, CGameFSM.Instance.OppositionTeamID);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// A quick match paused after its first ball and quit from the pause menu's quit popup (a
    /// cancel first keeps the match); the main menu's quick match then offers the saved match in
    /// the resume popup, which resumes it where it was.
    /// </summary>
    [Fact]
    public void AMatchQuitFromThePauseMenuIsOfferedAgainByTheResumePopup()
    {
        CMatchDriver d = new CMatchDriver();
        try
        {
            d.StartAtMainMenu();
            d.SetUpQuickMatchBatting();
            Assert.True(d.RunUntil(() => CGameFSM.Instance.MatchScoreManager.GetTotalBalls() == 1 && CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 6000));
            QuitGame l_quit = CMatchDriver.Page<QuitGame>(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
            CMatchDriver.Page<CNewPauseButtonPage>(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE).OnPauseButtonClicked();
            CMatchDriver.Page<CNewPauseMenuPage>(RI_UIPage.EUIPageId.PAUSE_PAGE).OnQuitToMenuButtonClicked();
            Assert.True(l_quit.Active);
            l_quit.onClickCancel();
            Assert.False(l_quit.Active);
            Assert.Equal(CGameState.StateEvents.GAMEPLAY_STATE, State);
            CMatchDriver.Page<CNewPauseMenuPage>(RI_UIPage.EUIPageId.PAUSE_PAGE).OnQuitToMenuButtonClicked();
            l_quit.onClickYes();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.MAINMENU_STATE, 600));
            Assert.False(Application.QuitRequested);

            CMatchDriver.Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickQuickMatch();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.MATCH_RESUME_STATE, 100));
            CResumeMatch l_resume = CMatchDriver.Page<CResumeMatch>(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
            Assert.True(l_resume.Active);
            l_resume.ResumeMatch();
            Assert.True(d.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 3000));
            Assert.Equal(1, CGameFSM.Instance.MatchScoreManager.GetTotalBalls());
            Assert.False(l_resume.Active);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// The settings opened over the main menu (by the state machine: the main menu page has no
    /// settings button and no page holds the header's), music, sounds and the commentary language
    /// changed and closed; saved, acted on, and read back when opened again.
    /// </summary>
    [Fact]
    public void SettingsChangedFromTheMainMenuAreSavedAndReadBackWhenReopened()
    {
        CMatchDriver d = new CMatchDriver();
        try
        {
            d.StartAtMainMenu();
            CGameSettings.SetMusic(true);
            CGameSettings.SetSFX(true);
            CGameSettings.SetCommentryLanguage(0);
            CGameSoundManager l_sound = CGameSoundManager.GetSoundManagerInstance();
            l_sound.PlayBackgroundMusic();
            CSettingsPanel l_page = CMatchDriver.Page<CSettingsPanel>(RI_UIPage.EUIPageId.SETTINGS_PAGE);

            Header(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickSettings();
            Assert.True(l_page.Active);
            Assert.Equal("ON", l_page.m_MusicLabel.text);
            l_page.MusicOnOff();
            l_page.SFXOnOff();
            l_page.SetCommentryLanguage();
            l_page.OnClickCross();

            Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, State);
            Assert.False(l_page.Active);
            Assert.False(CGameSettings.GetMusic());
            Assert.False(CGameSettings.GetSFX());
            Assert.Equal((int)CGameSoundManager.LanguageType.Hindi, CGameSettings.GetCommentryLanguage());
            Assert.False(l_sound.IsMusicPlaying);
            l_sound.PlayCommentary(CGameSoundManager.CommentaryType.six);
            Assert.Equal(string.Empty, l_sound.LastCommentary);
            Header(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickSettings();
            Assert.Equal(new[] { "OFF", "OFF", "HINDI" }, new[] { l_page.m_MusicLabel.text, l_page.m_SFXLabel.text, l_page.m_Commentryabel.text });
            l_page.SFXOnOff();
            l_sound.PlayCommentary(CGameSoundManager.CommentaryType.six);
            Assert.Equal("Hindi/six", l_sound.LastCommentary);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// The store opened from the main menu's button: a coin tile each coin pack; a pack bought is
    /// refused unpaid (the store stand-in answers unpaid) and credited once the store approves it.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ACoinPackBoughtInTheStoreIsRefusedUnpaidAndCreditedWhenPaid(bool a_bPaid)
    {
        CMatchDriver d = new CMatchDriver();
        try
        {
            d.StartAtMainMenu();
            CStorePanel l_store = CMatchDriver.Page<CStorePanel>(RI_UIPage.EUIPageId.STORE_PAGE);
            CMatchDriver.Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickStore();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.STORE_PAGE, 100));
            Assert.True(l_store.Active);
            Assert.Equal(CNetworkManager.iapProducts.Length, l_store.m_lstCoinTiles.Count);
            int l_iCoins = CGameSettings.GetUserCurrency();
            if (a_bPaid)
            {
                CNetworkManager.Instance.ApprovePurchase(CNetworkManager.iapProducts[1]);
            }

            l_store.m_lstCoinTiles[1].onClickBuy();
            d.RunUntil(() => false, 10);

            int l_iPack = Singleton<CMasterTables>.Instance.EconomyValuesInstance.InAppGold[1];
            Assert.Equal(l_iCoins + (a_bPaid ? l_iPack : 0), CGameSettings.GetUserCurrency());
            CPurchaseCommonFlowPage l_flow = (CPurchaseCommonFlowPage)CUIManager.Instance.GetPageByEnum(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE);
            Assert.Equal(a_bPaid ? CDynamicPopupPurchaseHandler.EShowPopupType.PurchaseSuccessful : CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup, l_flow.m_CurrentPopup);
            Assert.Equal(!a_bPaid, l_flow.m_arrPopups[(int)CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup].activeSelf);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// After a quick match quit from the pause menu, back at the main menu, an NGUI page the game
    /// builds afresh (the store's purchase popup, an unpaid coin pack refused) opens.
    /// </summary>
    [Fact]
    public void AfterAMatchTheMainMenuOpensAnNGUIPage()
    {
        CMatchDriver d = new CMatchDriver();
        try
        {
            d.StartAtMainMenu();
            d.SetUpQuickMatchBatting();
            Assert.True(d.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 900));
            CMatchDriver.Page<CNewPauseButtonPage>(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE).OnPauseButtonClicked();
            CMatchDriver.Page<CNewPauseMenuPage>(RI_UIPage.EUIPageId.PAUSE_PAGE).OnQuitToMenuButtonClicked();
            CMatchDriver.Page<QuitGame>(RI_UIPage.EUIPageId.QUIT_GAME_POPUP).onClickYes();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.MAINMENU_STATE, 600));
            CMatchDriver.Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickStore();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.STORE_PAGE, 100));

            CMatchDriver.Page<CStorePanel>(RI_UIPage.EUIPageId.STORE_PAGE).m_lstCoinTiles[1].onClickBuy();
            d.RunUntil(() => false, 10);

            Assert.NotNull(CMatchDriver.Page<CPurchaseCommonFlowPage>(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE));
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// Back goes to the screen that opened one, without looping: the store opened from team
    /// management (opened from the main menu) goes back to it by the store's header, team
    /// management's back to the main menu, whose header's back offers to quit; cancelled, the
    /// main menu stays.
    /// </summary>
    [Fact]
    public void BackReturnsToTheScreenThatOpenedOneWithoutLooping()
    {
        CMatchDriver d = new CMatchDriver();
        try
        {
            d.StartAtMainMenu();
            CMatchDriver.Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickTeamManagement();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.TEAM_MANAGEMENT_STATE, 100));
            CTeamManagement l_team = CMatchDriver.Page<CTeamManagement>(RI_UIPage.EUIPageId.TEAM_MANAGEMENT);
            l_team.onClickStore();
            Assert.Equal(CGameState.StateEvents.STORE_PAGE, State);
            Header(RI_UIPage.EUIPageId.STORE_PAGE).OnClickBack();
            Assert.Equal(CGameState.StateEvents.TEAM_MANAGEMENT_STATE, State);
            Assert.True(l_team.Active);
            l_team.onClickBack();
            Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, State);
            d.RunUntil(() => false, 2);
            Header(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickBack();
            QuitGame l_quit = CMatchDriver.Page<QuitGame>(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
            Assert.True(l_quit.Active);
            l_quit.onClickCancel();
            Assert.False(l_quit.Active);
            Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, State);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// The game started as the start program starts it on a fresh save (a new empty save folder,
    /// or one holding only the tutorial's progress given), run to the first screen that waits for
    /// the player; the driver restores the other tests' save folder when dumped.
    /// </summary>
    private CMatchDriver StartOnAFreshSave(int a_iFrames = 600, int a_iSplashHint = -1)
    {
        CMatchDriver d = new CMatchDriver();
        string l_strSave = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lorrotec-fresh-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(l_strSave);
        System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", l_strSave);
        EngineLoop.Reset();
        Random.InitState(d.m_iSeed);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Reload();
        if (a_iSplashHint >= 0)
        {
            // The splash's hint showing as the game loads.
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("FTUEStep", a_iSplashHint);
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("FTUEStepStatus", (int)CFTUEManager.eFTUEStateStatus.Executing);
        }
        // A new process: no user signed in, no profile read (the singletons outlive a reset).
        Singleton<UserManager>.Instance.IsLoggedin = false;
        CUserProfileRC.Instance.RCProfileData = new CUserProfileData();
        CGameSettings.ReplayMode = false;
        EngineLoop.ExceptionLogged += d.m_lstExceptions.Add;
        m_onStop = () => EngineLoop.ExceptionLogged -= d.m_lstExceptions.Add;
        Program.CreateFirstScene();
        d.RunUntil(() => CGameFSM.Instance.CurrentState != null && State != CGameState.StateEvents.NETWORK_LOADING, a_iFrames);
        return d;
    }

    private System.Action m_onStop;

    public void Dispose()
    {
        if (m_onStop != null) m_onStop();
    }

    /// <summary>
    /// A first run on a fresh save: the starter pack tapped grants the first eleven and shows
    /// their cards, opened goes on to naming the team, whose logo chosen is kept as the tutorial
    /// match starts, the user batting with the tutorial's taps, then bowling its second innings'
    /// first ball, which ends it in the starting eleven's choice; chosen, the tutorial is played
    /// and the main menu opens. Started again, the game goes straight to the main menu with the
    /// pack, the logo and the eleven kept, nothing granted twice.
    /// </summary>
    [Fact]
    public void AFirstRunFromAFreshSavePlaysTheTutorialMatchAndChoosesTheElevenToTheMainMenu()
    {
        CMatchDriver d = StartOnAFreshSave();
        try
        {
            Assert.Equal(CGameState.StateEvents.FTUE_STARTER_PACK, State);
            CGameFSM l_fsm = CGameFSM.Instance;
            int l_iCards = l_fsm.UserInventory.GetInventoryItemCount();
            CMatchDriver.Page<CFTUEStarterPackTap>(CUIPage.EUIPageId.FTUE_STARTER_PACK_TAP).OnTapToOpenClicked();
            d.RunUntil(() => false, 2);

            int[] l_arrEleven = Singleton<CMasterTables>.Instance.EconomyValuesInstance.FirstElevenIDS;
            Assert.Equal(l_iCards + 11, l_fsm.UserInventory.GetInventoryItemCount());
            Assert.All(l_arrEleven, a_iID => Assert.True(CGameSettings.GetPlayerOwn(a_iID) && CGameSettings.GetPlayerPartofEleven(a_iID)));
            CFTUEStarterPackOpen l_open = CMatchDriver.Page<CFTUEStarterPackOpen>(CUIPage.EUIPageId.FTUE_STARTER_PACK_OPEN);
            Assert.All(l_open.m_lstCardNames, a_label => Assert.Equal(l_fsm.PlayerData.GetPlayerData(l_arrEleven[l_open.m_lstCardNames.IndexOf(a_label)]).m_strPlayerName, a_label.text));
            l_open.OnOpenClicked();
            d.RunUntil(() => false, 2);

            CNameYourTeamPage l_name = CMatchDriver.Page<CNameYourTeamPage>(CUIPage.EUIPageId.NAME_YOUR_TEAM_PAGE);
            l_name.m_ListOfTeamLogos[2].m_ToggleButton.value = true;
            l_name.OnNextButtonPressed();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.GAMEPLAY_STATE, 600));
            Assert.Equal(CGameFSM.TUTORIAL_OPPONENT_TEAM, l_fsm.OppositionTeamID);
            Assert.True(CGameSettings.IsPlayerBatting);

            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.START_PLAYER_SELECTION_STATE, 6000));
            Assert.Equal(CGameSettings.EMatchInnings.SecondInning, CGameSettings.ECurrentInning);
            Assert.Equal(1, l_fsm.MatchScoreManager.GetTotalBalls());
            Assert.Contains("input: run", d.m_lstLog);
            Assert.Contains("input: loft", d.m_lstLog);
            Assert.Contains("input: marker", d.m_lstLog);
            PlayerSelectionManagement l_eleven = CMatchDriver.Page<PlayerSelectionManagement>(RI_UIPage.EUIPageId.START_PLAYERS_SELECTION);
            l_eleven.onClickAutoSelect();
            Assert.Equal(11, l_eleven.listSelected.Count);
            l_eleven.onClickContinue();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.MAINMENU_STATE, 600));
            Assert.True(CGameSettings.GetUserPlayerTutorial());
            Assert.Equal(4500000, CGameSettings.GetUserCurrency());
            int[] l_arrChosen = l_fsm.PlayerIds.Where(CGameSettings.GetPlayerPartofEleven).ToArray();
            Assert.Equal(11, l_arrChosen.Length);

            d.RestartAtMainMenu();
            Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, State);
            Assert.Equal(2, CUserProfileRC.Instance.RCProfileData.TeamLogoId);
            Assert.Equal(l_iCards + 11, CGameFSM.Instance.UserInventory.GetInventoryItemCount());
            Assert.Equal(l_arrChosen, CGameFSM.Instance.PlayerIds.Where(CGameSettings.GetPlayerPartofEleven));
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// The tutorial's skip button, shown a second into the tutorial match's first ball, ends the
    /// match in the starting eleven's choice, the tutorial's fade and button hidden; the tutorial
    /// is played only once the eleven is chosen.
    /// </summary>
    [Fact]
    public void TheTutorialsSkipButtonEndsItsMatchInTheStartingElevensChoice()
    {
        CMatchDriver d = StartOnAFreshSave();
        try
        {
            CMatchDriver.Page<CFTUEStarterPackTap>(CUIPage.EUIPageId.FTUE_STARTER_PACK_TAP).OnTapToOpenClicked();
            d.RunUntil(() => false, 2);
            CMatchDriver.Page<CFTUEStarterPackOpen>(CUIPage.EUIPageId.FTUE_STARTER_PACK_OPEN).OnOpenClicked();
            d.RunUntil(() => false, 2);
            CMatchDriver.Page<CNameYourTeamPage>(CUIPage.EUIPageId.NAME_YOUR_TEAM_PAGE).OnNextButtonPressed();
            GameObject l_skip = CGameFSM.Instance.tutorialSkipButton;
            Assert.True(d.RunUntil(() => l_skip.activeSelf, 600));
            Assert.True(CGameFSM.Instance.tutorialFadeImage.activeSelf);

            l_skip.GetComponent<UnityEngine.UI.Button>().Press();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.START_PLAYER_SELECTION_STATE, 60));
            Assert.False(l_skip.activeSelf || CGameFSM.Instance.tutorialFadeImage.activeSelf);
            Assert.False(CGameSettings.GetUserPlayerTutorial());
            Assert.True(CMatchDriver.Page<PlayerSelectionManagement>(RI_UIPage.EUIPageId.START_PLAYERS_SELECTION).Active);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// With the walkthrough at the logos, its hint shows as the team is named and is done on Next;
    /// started again in the tutorial, the player is sent back to it, the bowling marker out, the
    /// pack not granted again and no promotion shown offline.
    /// </summary>
    [Fact]
    public void TheWalkthroughHintsTheLogosAndARelaunchBeforeTheTutorialIsPlayedGoesBackToIt()
    {
        CMatchDriver d = StartOnAFreshSave();
        try
        {
            CGameFSM l_fsm = CGameFSM.Instance;
            CFTUEManager l_ftue = l_fsm.FTUEManager;
            CMatchDriver.Page<CFTUEStarterPackTap>(CUIPage.EUIPageId.FTUE_STARTER_PACK_TAP).OnTapToOpenClicked();
            d.RunUntil(() => false, 2);
            int l_iCards = l_fsm.UserInventory.GetInventoryItemCount();
            // The walkthrough has shown the cards opened.
            l_ftue.SetStatus(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch);
            l_ftue.SkipFTUESteps(4);
            CMatchDriver.Page<CFTUEStarterPackOpen>(CUIPage.EUIPageId.FTUE_STARTER_PACK_OPEN).OnOpenClicked();
            d.RunUntil(() => false, 2);

            CNameYourTeamPage l_name = CMatchDriver.Page<CNameYourTeamPage>(CUIPage.EUIPageId.NAME_YOUR_TEAM_PAGE);
            Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectTeamLogo, CFTUEManager.eFTUEStateStatus.Executing));
            l_name.OnNextButtonPressed();
            d.RunUntil(() => false, 2);
            Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectTeamLogo, CFTUEManager.eFTUEStateStatus.Complete));

            d.RestartAtMainMenu();
            Assert.Equal(CGameState.StateEvents.FIRST_INNING_ENTRY_STATE, State);
            Assert.Equal(CGameFSM.Instance.m_BELROVANTeamID, CGameFSM.Instance.UserTeamID);
            Assert.Equal(l_iCards, CGameFSM.Instance.UserInventory.GetInventoryItemCount());
            Assert.True(CGameFSM.Instance.m_BowlingMarkerObject != null && CGameFSM.Instance.m_BowlingMarkerObject.activeSelf);
            Assert.False(CGameFSM.Instance.GameUIManager.IsPageActive(CUIPage.EUIPageId.PROMOTION_POPUP_PAGE));
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }

    /// <summary>
    /// The splash's hints, the first showing as the game loads: each moves on five seconds after
    /// the last, up to the third, where they stop; the loading waits out the first hint's time
    /// before the game goes on.
    /// </summary>
    [Fact]
    public void TheSplashHintsMoveOnFiveSecondsApartWhileTheGameLoadsAndStopAtTheLast()
    {
        CMatchDriver d = StartOnAFreshSave(1, 0);
        try
        {
            CFTUEManager l_ftue = CGameFSM.Instance.FTUEManager;
            List<CFTUEManager.eFTUEState> l_lstHints = new List<CFTUEManager.eFTUEState>();
            foreach (float l_fSeconds in new[] { 4.9f, 0.2f, 5f, 4.7f })
            {
                EngineLoop.RunFrame(l_fSeconds);
                l_lstHints.Add(l_ftue.GetState());
            }
            Assert.Equal(CGameState.StateEvents.NETWORK_LOADING, State);
            EngineLoop.RunFrame(0.5f);
            EngineLoop.RunFrame(0.1f);

            Assert.Equal(new[] { CFTUEManager.eFTUEState.Splash1, CFTUEManager.eFTUEState.Splash2, CFTUEManager.eFTUEState.Splash3, CFTUEManager.eFTUEState.Splash3 }, l_lstHints);
            Assert.Equal(CFTUEManager.eFTUEStateStatus.Executing, l_ftue.GetStateStatus());
            Assert.Equal(CGameState.StateEvents.FTUE_STARTER_PACK, State);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }
}
