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
    private CGameFSM StartQuickMatch(int a_iPowerPlayOvers = 0, int a_iOvers = 1)
    {
        m_driver.StartAtMainMenu();
        CGameFSM l_fsm = m_driver.SetUpQuickMatchBatting(a_iOvers, a_iPowerPlayOvers);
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
            // A seeded match with no wicket: before the tutorial is finished no next batsman is picked.
            m_driver.m_iSeed = 12;
            CGameFSM l_fsm = StartQuickMatch();
            Assert.True(m_driver.RunUntil(() => BallsPlayed(2), 6000));
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            int l_iRuns = l_score.m_UserMatchData.m_TotalScore, l_iWickets = l_score.m_UserMatchData.m_TotalWickets;
            int l_iStriker = l_score.m_UserMatchData.CurrentStrikerId;
            List<CBallDataVO> l_lstBalls = new List<CBallDataVO>(l_score.BallDataVO);

            QuitGame l_quit = CMatchDriver.Page<QuitGame>(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
            l_quit.onClickYes();
            Assert.True(m_driver.RunUntil(() => l_fsm.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE, 600));

            CResumeMatch l_resume = CMatchDriver.Page<CResumeMatch>(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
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

            CResumeMatch l_resume = CMatchDriver.Page<CResumeMatch>(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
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

    /// <summary>
    /// A quick match of two overs with one of power play, the user batting: each ball of the first
    /// over is bowled to the computer's power-play field (at most two fielders outside the circle),
    /// and when the over ends the new bowler's field is a normal one.
    /// </summary>
    [Fact]
    public void APowerPlayOverIsBowledToThePowerPlayFieldAndTheNextToTheNormalField()
    {
        try
        {
            // A seeded match with no wicket: before the tutorial is finished no next batsman is picked.
            m_driver.m_iSeed = 12;
            CGameFSM l_fsm = StartQuickMatch(1, 2);
            List<string> l_lstFields = new List<string>();
            int l_iLastBall = -1;
            m_driver.m_OnFrame = () =>
            {
                int l_iBalls = l_fsm.MatchScoreManager.m_OpponentMatchData.m_BallsBowled;
                if (CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState && l_iBalls != l_iLastBall)
                {
                    l_iLastBall = l_iBalls;
                    l_lstFields.Add(Field());
                }
            };
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.OverCompleteIndicator, 20000));

            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Equal(Enumerable.Repeat("POWER_PLAY", 6), l_lstFields.Select(a_s => a_s.Split(' ')[0]));
            Assert.All(l_lstFields, a_s => Assert.True(int.Parse(a_s.Split(' ')[1]) <= 2));
            Assert.False(CGameModuleHandler.Instance.IsPowerPlayOn());
            Assert.StartsWith("NONE ", Field());

            // The summary closed, the over's Hawk-Eye tracks its balls and is skipped, and the
            // second over is bowled to the normal field through to the innings' end.
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ScoreState, 20000));
            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Contains("in-game state HawkEyeState", m_driver.m_lstLog);
            Assert.Contains("input: Hawk-Eye skipped", m_driver.m_lstLog);
            Assert.Equal(12, l_fsm.MatchScoreManager.m_OpponentMatchData.m_BallsBowled);
            Assert.All(l_lstFields.Skip(6), a_s => Assert.StartsWith("NONE ", a_s));
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>The computer's field: its preset's type and the fielders outside the circle.</summary>
    private static string Field()
    {
        CFieldingModuleHandler l_fielding = CGameModuleHandler.Instance.FieldingModuleHandler;
        return l_fielding.FieldSetting.m_ListOfFieldingPresets[l_fielding.fieldsetID].m_FieldingPresetType + " "
            + l_fielding.ListOfFielder.Count(a_f => !a_f.m_IsInsideCircle);
    }

    /// <summary>
    /// A live scenario's second-innings over from the main menu: the user chases the runs the
    /// scenario leaves (14 off 6 balls for Delhi), the opponent's total set one short of them, and
    /// the over is batted to its result, a loss when fewer are made.
    /// </summary>
    [Fact]
    public void ALiveScenarioChaseFromTheMainMenuIsPlayedAgainstTheRunsItLeaves()
    {
        try
        {
            m_driver.StartAtMainMenu();
            CGameFSM l_fsm = CGameFSM.Instance;
            foreach (int l_iID in new[] { 40106, 40110, 40105 })
            {
                CGameSettings.SetPlayerOwn(l_iID, true);
            }
            ((CMainMenu)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.MAIN_MENU_PAGE)).OnLiveScenario();
            m_driver.RunUntil(() => l_fsm.CurrentState.m_stateEvent == CGameState.StateEvents.LIVE_SCENARIO_STATE, 100);
            CLiveScenarios l_page = (CLiveScenarios)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.LIVE_SCENARIO);
            // An over the stand-ins play through to its end.
            UnityEngine.Random.InitState(30);
            l_page.m_lstofGameobject.Find(a_go => a_go.name == "overs_21").GetComponent<COverStrip>().OnPlayButtonClick();
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            Assert.Equal(13, l_score.m_OpponentMatchData.m_TotalScore);
            ((CNewBattingSelection)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BattingSelection_PAGE)).OnNextButtonPressed();

            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ResultState, 20000));
            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Equal(6, l_score.m_OpponentMatchData.m_BallsBowled);
            Assert.Equal(13, l_score.GetTargetScore());
            int l_iRuns = l_score.m_UserMatchData.m_TotalScore;
            Assert.Equal(l_iRuns >= 14 ? CWorldTourTeam.EMatchStatus.WIN : CWorldTourTeam.EMatchStatus.LOSE, l_score.MatchResult);
            if (l_iRuns < 13)
            {
                Assert.Equal("MUMBAI WON BY " + (13 - l_iRuns) + " RUNS", l_score.MatchResultDescription);
            }
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// A quick match saved after its first ball, the game quit and started again on the same save
    /// (the match read back from disk as the game starts, the match settings as a new process has
    /// them): the quick match button offers it, and it is resumed with the score carried on and
    /// the over finished.
    /// </summary>
    [Fact]
    public void AQuickMatchSavedAfterABallIsResumedFromDiskWhenTheGameStartsAgain()
    {
        try
        {
            // A seeded match with no wicket: before the tutorial is finished no next batsman is picked.
            m_driver.m_iSeed = 12;
            CGameFSM l_fsm = StartQuickMatch();
            Assert.True(m_driver.RunUntil(() => BallsPlayed(1), 6000));
            CMatchDataVO l_user = l_fsm.MatchScoreManager.m_UserMatchData;
            int l_iRuns = l_user.m_TotalScore, l_iWickets = l_user.m_TotalWickets, l_iStriker = l_user.CurrentStrikerId;

            m_driver.RestartAtMainMenu();
            CGameSettings.MaxBallToLoopAGame = 0;
            CGameSettings.IsPlayerBatting = false;
            CGameSettings.ResumeMatch = false;
            l_fsm = CGameFSM.Instance;
            Assert.NotNull(CGameModuleHandler.Instance.m_matchdata);
            CResumeMatch l_resume = CMatchDriver.Page<CResumeMatch>(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
            l_fsm.QuickMatchODIButonPressed();
            Assert.Equal(CGameState.StateEvents.MATCH_RESUME_STATE, l_fsm.CurrentState.m_stateEvent);
            l_resume.ResumeMatch();
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 3000));

            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            Assert.Equal(1, l_score.GetTotalBalls());
            Assert.Equal(6, CGameSettings.MaxBallToLoopAGame);
            Assert.Equal(l_iRuns, l_score.m_UserMatchData.m_TotalScore);
            Assert.Equal(l_iStriker, CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.IGPlayer.m_iID);

            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ScoreState, 20000));
            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Equal(6, l_score.m_OpponentMatchData.m_BallsBowled);
            Assert.Equal(l_iRuns + l_score.BallDataVO.Skip(1).Sum(a_b => RunsOf(a_b)), l_score.m_UserMatchData.m_TotalScore);
            Assert.Equal(l_iWickets + l_score.BallDataVO.Skip(1).Count(a_b => a_b.IsWicket), l_score.m_UserMatchData.m_TotalWickets);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }
}
