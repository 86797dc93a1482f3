using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// Matches saved after each ball and resumed or discarded from the main menu, matches that begin
/// at their second innings from the menus, and the power-play overs, played through CMatchDriver.
/// </summary>
public class ResumeTests
{
    private readonly ITestOutputHelper m_output;
    private readonly CMatchDriver m_driver = new CMatchDriver();

    public ResumeTests(ITestOutputHelper a_output)
    {
        m_output = a_output;
    }

    /// <summary>A one-over quick match set up from the main menu, the user batting first.</summary>
    private CGameFSM StartQuickMatch(int a_iPowerPlayOvers = 0)
    {
        m_driver.StartAtMainMenu();
        CGameFSM l_fsm = CGameFSM.Instance;
        l_fsm.QuickMatchODIButonPressed();
        List<CIGTeam> l_teams = l_fsm.TeamData.ListOfTeams;
        l_fsm.TeamSelectionNextButtonClicked(l_teams[0].m_iID, l_teams[1].m_iID, CGameFSM.EMatchFormat.QuickMatch, new COvers { m_NumberOfOver = 1, m_PowerPlayOver = a_iPowerPlayOvers });
        l_fsm.TossPlayerSelectedBattingCallback();
        return l_fsm;
    }

    /// <summary>True when a_iBalls balls are scored and the next is waiting for the user's tap.</summary>
    private static bool BallsPlayed(int a_iBalls)
    {
        return CGameFSM.Instance.MatchScoreManager.GetTotalBalls() == a_iBalls && CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState;
    }

    /// <summary>The runs a ball adds to the total: a wide or no-ball's one besides the runs taken.</summary>
    private static int RunsOf(CBallDataVO a_ball)
    {
        bool l_bExtra = a_ball.m_BallType == CGameSettings.EBallType.WIDE_BALL || a_ball.m_BallType == CGameSettings.EBallType.NO_BALL;
        return a_ball.m_RunsScored + (l_bExtra ? 1 : 0);
    }

    /// <summary>
    /// Two balls of a quick match, then the user quits to the main menu from the quit popup; the
    /// quick match button offers the saved match, and resuming it brings the stadium back with the
    /// score, the batsmen and the over as they were, and the over is finished on it.
    /// </summary>
    [Fact]
    public void AQuickMatchQuitAfterTwoBallsIsResumedFromTheMainMenuAndTheOverFinished()
    {
        try
        {
            CGameFSM l_fsm = StartQuickMatch();
            Assert.True(m_driver.RunUntil(() => BallsPlayed(2), 6000));
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            int l_iRuns = l_score.m_UserMatchData.m_TotalScore, l_iWickets = l_score.m_UserMatchData.m_TotalWickets;
            int l_iStriker = l_score.m_UserMatchData.CurrentStrikerId;
            List<CBallDataVO> l_lstBalls = new List<CBallDataVO>(l_score.BallDataVO);

            QuitGame l_quit = m_driver.AddPage<QuitGame>(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
            l_quit.onClickYes();
            Assert.True(m_driver.RunUntil(() => l_fsm.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE, 600));

            CResumeMatch l_resume = m_driver.AddPage<CResumeMatch>(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
            l_fsm.QuickMatchODIButonPressed();
            Assert.Equal(CGameState.StateEvents.MATCH_RESUME_STATE, l_fsm.CurrentState.m_stateEvent);
            Assert.True(l_resume.Active);
            l_resume.ResumeMatch();
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 3000));

            Assert.Empty(m_driver.m_lstExceptions);
            l_score = l_fsm.MatchScoreManager;
            Assert.Equal(2, l_score.GetTotalBalls());
            Assert.Equal(l_iRuns, l_score.m_UserMatchData.m_TotalScore);
            Assert.Equal(l_iWickets, l_score.m_UserMatchData.m_TotalWickets);
            Assert.Equal(l_iStriker, CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.IGPlayer.m_iID);
            Assert.Equal(l_lstBalls.Select(a_b => a_b.m_RunsScored), l_score.BallDataVO.Select(a_b => a_b.m_RunsScored));

            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ScoreState, 20000));
            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Equal(6, l_score.m_OpponentMatchData.m_BallsBowled);
            Assert.Equal(l_iRuns + l_score.BallDataVO.Skip(2).Sum(a_b => RunsOf(a_b)), l_score.m_UserMatchData.m_TotalScore);
            Assert.Equal(l_iWickets + l_score.BallDataVO.Skip(2).Count(a_b => a_b.IsWicket), l_score.m_UserMatchData.m_TotalWickets);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// An only-batting chase from the menus: the level's chase begins at the second innings, the
    /// user picks the openers, the stadium is built as the match's first loading builds it, and
    /// the chase is batted to its result.
    /// </summary>
    [Fact]
    public void AnOnlyBattingChaseStartedFromTheMenusIsPlayedToItsResult()
    {
        try
        {
            m_driver.StartAtMainMenu();
            CGameFSM l_fsm = CGameFSM.Instance;
            l_fsm.m_IsOnlyBattingPurchased = true;
            List<CIGTeam> l_teams = l_fsm.TeamData.ListOfTeams;
            l_fsm.OnlyBattingPlayClicked(0, 9, l_teams[0].m_iID, l_teams[1].m_iID, 1);
            Assert.Equal(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE, l_fsm.CurrentState.m_stateEvent);
            CNewBattingSelection l_openers = (CNewBattingSelection)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BattingSelection_PAGE);
            Assert.True(l_openers.Active);
            l_openers.OnNextButtonPressed();

            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ResultState, 20000));
            Assert.Empty(m_driver.m_lstExceptions);
            Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("GameScene_00").isLoaded);
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            Assert.Equal(CGameSettings.EMatchInnings.SecondInning, CGameSettings.ECurrentInning);
            Assert.True(l_score.m_OpponentMatchData.m_BallsBowled == 6 || l_score.m_UserMatchData.m_TotalScore >= 9);
            Assert.Equal(l_score.m_UserMatchData.m_TotalScore >= 9 ? CWorldTourTeam.EMatchStatus.WIN : CWorldTourTeam.EMatchStatus.LOSE, l_score.MatchResult);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// A quick match quit after a ball is offered again from the main menu; the user declines it:
    /// the saved match is deleted and forgotten, and the quick match button opens a new setup.
    /// </summary>
    [Fact]
    public void ASavedQuickMatchDiscardedFromTheMainMenuIsGone()
    {
        try
        {
            CGameFSM l_fsm = StartQuickMatch();
            Assert.True(m_driver.RunUntil(() => BallsPlayed(1), 6000));
            Assert.True(SerializedSave.FileExist("CurrentQuickMatchData"));
            l_fsm.QuitToGame();
            Assert.True(m_driver.RunUntil(() => l_fsm.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE, 600));
            Assert.False(UnityEngine.SceneManagement.SceneManager.GetSceneByName("GameScene_00").isLoaded);

            CResumeMatch l_resume = m_driver.AddPage<CResumeMatch>(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
            l_fsm.QuickMatchODIButonPressed();
            Assert.True(l_resume.Active);
            l_resume.CancelResumeMatch();

            Assert.Empty(m_driver.m_lstExceptions);
            Assert.False(SerializedSave.FileExist("CurrentQuickMatchData"));
            Assert.Null(CGameModuleHandler.Instance.m_matchdata);
            Assert.False(l_resume.Active);
            Assert.Equal(CGameState.StateEvents.QUICK_MATCH_STATE, l_fsm.CurrentState.m_stateEvent);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }
}
