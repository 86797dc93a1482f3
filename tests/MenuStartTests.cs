using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The menu jobs from the main menu's own buttons in the started game: quick match into play,
/// the resume and quit popups, the settings, the store, and a first run from a fresh save.
/// </summary>
public class MenuStartTests
{
    private readonly ITestOutputHelper m_output;
    public MenuStartTests(ITestOutputHelper a_output) { m_output = a_output; }

    private static CGameState.StateEvents State { get { return CGameFSM.Instance.CurrentState.m_stateEvent; } }

    private static T Page<T>(RI_UIPage.EUIPageId a_eId) where T : RI_UIPage { return (T)RI_UIManager.Instance.GetPagebyID(a_eId); }

    [Fact]
    public void AQuickMatchFromTheMainMenuGoesThroughItsPagesAndTheTossIntoPlay()
    {
        CMatchDriver d = new CMatchDriver();
        try
        {
            d.StartAtMainMenu();
            Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickQuickMatch();
            d.RunUntil(() => State == CGameState.StateEvents.QUICK_MATCH_STATE, 100);
            QuickMatch l_quick = Page<QuickMatch>(RI_UIPage.EUIPageId.QUICK_MATCH);
            Assert.True(l_quick.Active);
            l_quick.oversClicked(1);
            l_quick.teamChanged(1);
            l_quick.OnNextButtonClicked();
            d.RunUntil(() => State == CGameState.StateEvents.TOSS_STATE, 100);
            m_output.WriteLine("state " + State);
            CNewTossPage l_toss = Page<CNewTossPage>(RI_UIPage.EUIPageId.TOSS_PAGE);
            Assert.True(l_toss.Active);
            l_toss.OnClickHeadTail();
            d.RunUntil(() => l_toss.selectBattingBowlingPanel.activeSelf, 60);
            // Seeded, the computer wins the toss and chooses; the user goes on with the other side.
            Assert.True(l_toss.opponentWonPanel.activeSelf);
            l_toss.OnClickContinue();
            d.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetSceneByName("GameScene_00").isLoaded && CMatchDriver.InGameState != null, 600);
            Assert.Equal(CGameState.StateEvents.GAMEPLAY_STATE, State);
            Assert.NotNull(CMatchDriver.InGameState);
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
            QuitGame l_quit = Page<QuitGame>(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
            Page<CNewPauseButtonPage>(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE).OnPauseButtonClicked();
            Page<CNewPauseMenuPage>(RI_UIPage.EUIPageId.PAUSE_PAGE).OnQuitToMenuButtonClicked();
            Assert.True(l_quit.Active);
            l_quit.onClickCancel();
            Assert.False(l_quit.Active);
            Assert.Equal(CGameState.StateEvents.GAMEPLAY_STATE, State);
            Page<CNewPauseMenuPage>(RI_UIPage.EUIPageId.PAUSE_PAGE).OnQuitToMenuButtonClicked();
            l_quit.onClickYes();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.MAINMENU_STATE, 600));
            Assert.False(Application.QuitRequested);

            Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickQuickMatch();
            Assert.True(d.RunUntil(() => State == CGameState.StateEvents.MATCH_RESUME_STATE, 100));
            CResumeMatch l_resume = Page<CResumeMatch>(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
            Assert.True(l_resume.Active);
            l_resume.ResumeMatch();
            Assert.True(d.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 3000));
            Assert.Equal(1, CGameFSM.Instance.MatchScoreManager.GetTotalBalls());
            Assert.False(l_resume.Active);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }
}
