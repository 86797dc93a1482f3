using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The replay in a played quick match (seeded, through CMatchDriver): the user's boundary is
/// replayed with his shot played again before play goes on.
/// </summary>
public class ReviewTests
{
    private readonly ITestOutputHelper m_output;
    private readonly CMatchDriver m_driver = new CMatchDriver();

    public ReviewTests(ITestOutputHelper a_output)
    {
        m_output = a_output;
    }

    private CGameModuleHandler StartBatting(bool a_bTutorialFinished = false, int a_iSeed = 0)
    {
        if (a_iSeed != 0)
        {
            m_driver.m_iSeed = a_iSeed;
        }
        m_driver.StartAtMainMenu(a_bTutorialFinished);
        CGameFSM l_fsm = m_driver.SetUpQuickMatchBatting();
        return CGameModuleHandler.Instance;
    }

    /// <summary>
    /// The user's first ball goes for a boundary in the seeded match, his hardest hitter opening
    /// (tapped on the openers page in place of the one it offers): its replay bowls the ball
    /// again and, at the time the user swiped, plays his shot again (the bat meets the ball and it
    /// flies off as it did), then play goes on with the next ball.
    /// </summary>
    [Fact]
    public void TheReplayOfABoundaryPlaysTheUsersShotAgain()
    {
        try
        {
            CGameModuleHandler l_game = StartBatting(true);
            CNewBattingSelection l_openers = CMatchDriver.Page<CNewBattingSelection>(RI_UIPage.EUIPageId.BattingSelection_PAGE);
            l_openers.BatsmanSelected(l_openers.m_lstOfBatsmanStrips[l_openers.strikerIndex].GetComponent<CBatsmanStrip>().m_playerID);
            l_openers.BatsmanSelected(l_openers.m_TeamData.OrderByDescending(a_player => a_player.ModelPlayer.m_PlayerBatting.Power).First().ModelPlayer.m_iID);
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ReplayState, 5000));
            CBallDataVO l_ball = l_game.m_matchdata.GetLastBallData();
            Assert.True(l_ball.m_BoundaryRunType != LORROTEC.BOUNDARY_RUN_TYPE.NONE);
            Assert.True(l_ball.m_fShotTime > 0f);
            int l_iLogged = m_driver.m_lstLog.Count;
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 5000));

            List<string> l_replay = m_driver.m_lstLog.Skip(l_iLogged).ToList();
            Assert.Contains(l_replay, a_s => a_s.StartsWith("animation event AnimEventBallInBatZone"));
            Assert.Contains(l_replay, a_s => a_s.StartsWith("  ball ThirdProjectile"));
            Assert.DoesNotContain(l_replay, a_s => a_s.StartsWith("input: swipe"));
            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Equal(1, CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_BallsBowled);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// With the tutorial finished, the user leaves every ball; the seeded match's pad hit is given
    /// LBW and he reviews it: Hawk-Eye tracks the ball from the crease (pitched in line), the
    /// review's page decides on whether it was hitting the stumps, the out stands (a review lost)
    /// or is overturned (the wicket taken back, the review kept), and play goes on with the next ball.
    /// </summary>
    [Theory]
    [InlineData(11, "HITTING", CDRSInfoPage.OUT)]
    [InlineData(5, "MISSING", CDRSInfoPage.NOT_OUT)]
    public void AnLbwIsReviewedAndStandsOrIsOverturned(int a_iSeed, string a_strWicket, string a_strDecision)
    {
        try
        {
            CGameModuleHandler l_game = StartBatting(true, a_iSeed);
            m_driver.m_fSwipeAtZ = float.MaxValue;
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.DRSState, 20000));
            Assert.Contains("input: openers picked", m_driver.m_lstLog);
            CMatchDataVO l_user = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
            CBallDataVO l_ball = l_game.m_matchdata.GetLastBallData();
            Assert.Equal(CGameSettings.EWicketType.LBW, l_ball.m_Wicket);
            Assert.Equal(1, l_user.m_TotalWickets);
            Assert.Equal(1, l_user.BattingReview);
            RI_UIPage l_popup = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.DRS_POPUP);
            Assert.True(l_popup.Active);

            int l_iStriker = l_user.CurrentStrikerId;
            ((CDRSPopup)l_popup).OnReviewClicked();
            CDRSInfoPage l_info = (CDRSInfoPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.DRS_InfoPage);
            Assert.True(l_info.Active);
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState != CInGameState.StateEvents.DRSState, 3000));

            Assert.Equal("IN-LINE", CGameSettings.pitch);
            Assert.Equal(a_strWicket, CGameSettings.Wicket);
            Assert.Equal(a_strDecision, l_info.m_DecisionText.text);
            bool l_bOut = a_strDecision == CDRSInfoPage.OUT;
            Assert.Equal(l_bOut ? CGameSettings.EWicketType.LBW : CGameSettings.EWicketType.UMPIRE_NOT_OUT, l_ball.m_Wicket);
            Assert.Equal(l_bOut ? 1 : 0, l_user.m_TotalWickets);
            Assert.Equal(l_bOut ? 0 : 1, l_user.BattingReview);
            Assert.False(l_info.Active);
            int l_iBalls = CGameFSM.Instance.MatchScoreManager.BallDataVO.Count;
            Assert.True(m_driver.RunUntil(() => CGameFSM.Instance.MatchScoreManager.BallDataVO.Count > l_iBalls, 5000));
            // The next ball is faced by a new batsman when the out stood, by the same one otherwise.
            Assert.Equal(!l_bOut, l_iStriker == l_game.m_matchdata.GetLastBallData().m_BatsmanId);
            Assert.Empty(m_driver.m_lstExceptions);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// The seeded match's LBW is not reviewed: the user declines on the review's popup, the out
    /// stands with his review kept, and the next batsman faces the next ball.
    /// </summary>
    [Fact]
    public void AnLbwNotReviewedStandsAndTheReviewIsKept()
    {
        try
        {
            CGameModuleHandler l_game = StartBatting(true, 11);
            m_driver.m_fSwipeAtZ = float.MaxValue;
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.DRSState, 20000));
            CMatchDataVO l_user = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
            int l_iStriker = l_user.CurrentStrikerId;
            ((CDRSPopup)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.DRS_POPUP)).OnDeclineClicked();
            int l_iBalls = CGameFSM.Instance.MatchScoreManager.BallDataVO.Count;
            Assert.True(m_driver.RunUntil(() => CGameFSM.Instance.MatchScoreManager.BallDataVO.Count > l_iBalls, 5000));

            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Equal(CGameSettings.EWicketType.LBW, CGameFSM.Instance.MatchScoreManager.BallDataVO[l_iBalls - 1].m_Wicket);
            Assert.Equal(1, l_user.m_TotalWickets);
            Assert.Equal(1, l_user.BattingReview);
            Assert.NotEqual(l_iStriker, l_game.m_matchdata.GetLastBallData().m_BatsmanId);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// With the tutorial finished, the user leaves every ball; the seeded match's second ball passes
    /// the striker's pads on the stumps' line and hits the stumps: he is bowled, the wicket is
    /// recorded against the bowler on the scorecard, and the next batsman faces the next ball.
    /// </summary>
    [Fact]
    public void ABallLeftOnTheStumpsBowlsTheBatsman()
    {
        try
        {
            StartBatting(true, 33);
            m_driver.m_fSwipeAtZ = float.MaxValue;
            List<CBallDataVO> l_balls = CGameFSM.Instance.MatchScoreManager.BallDataVO;
            Assert.True(m_driver.RunUntil(() => l_balls.Count == 2, 8000));
            CBallDataVO l_ball = l_balls[1];
            Assert.Equal(CGameSettings.EWicketType.BOWLED, l_ball.m_Wicket);
            Assert.Contains("  ball BallStumpsBowledState", m_driver.m_lstLog.Select(a_s => a_s.Split('@')[0].TrimEnd()));
            CMatchDataVO l_user = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
            Assert.Equal(1, l_user.m_TotalWickets);
            CTeamDataVO l_out = l_user.GetPlayerByID(l_ball.m_BatsmanId);
            Assert.Equal(CGameSettings.EWicketType.BOWLED, l_out.m_WicketType);
            Assert.StartsWith("b ", l_out.m_WicketString);
            Assert.False(l_out.m_bStillToBat);
            Assert.True(m_driver.RunUntil(() => l_balls.Count == 3, 5000));
            Assert.NotEqual(l_ball.m_BatsmanId, l_balls[2].m_BatsmanId);
            Assert.Empty(m_driver.m_lstExceptions);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// With the tutorial finished, the user swipes at the seeded match's first ball: a poor shot
    /// off the ball's region rolls an edge (the outside edge flies off at the code's fixed line
    /// behind square, 10 to 14 strong at 10 degrees, and the field settles it), a bad shot is
    /// always a miss (the ball passes the bat to the keeper), a good one is middled and flies
    /// off; the scorecard counts the ball faced and the runs either way.
    /// </summary>
    [Theory]
    [InlineData(32, 0.1f, 0.35f, "1", "Not Inline - Edge Case")]
    [InlineData(2, 0.5f, 0.1f, "2", "Not Inline - Miss Case")]
    [InlineData(7, 0.1f, 0.35f, "3", "Not Inline - Hit Case")]
    public void ASwipeIsEdgedMissedOrMiddledAsTheRollSays(int a_iSeed, float a_fSwipeX, float a_fSwipeY, string a_strRoll, string a_strInline)
    {
        try
        {
            StartBatting(true, a_iSeed);
            m_driver.m_vSwipeTo = new Vector2(a_fSwipeX, a_fSwipeY);
            string l_strInline = null, l_strRoll = null;
            CGameSettings.EInlineFeedback l_feedback = CGameSettings.EInlineFeedback.Perfect_Shot_Selection;
            CGameSettings.EBattingShotTrajectoryCategory l_category = CGameSettings.EBattingShotTrajectoryCategory.None;
            Vector3? l_vDeflection = null;
            float l_fElevation = 0f, l_fMagnitude = 0f;
            m_driver.m_OnFrame = () =>
            {
                List<string> l_log = m_driver.m_lstLog;
                if (l_strRoll == null && l_log[l_log.Count - 1].StartsWith("animation event AnimEventBallInBatZone"))
                {
                    l_strInline = CGameSettings.m_ShotInline;
                    l_strRoll = CGameSettings.replaySelectedRegion;
                    l_feedback = CGameSettings.InlineFeedback;
                    l_category = CGameSettings.ShotTrajectoryCategory;
                }
                CGameModuleHandler l_game = CGameModuleHandler.Instance;
                if (l_game == null || l_game.BallModuleHandler.BallFSM.CurrentState == null) return;
                CBall l_ball = l_game.BallModuleHandler.Ball;
                if (l_vDeflection == null && l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.ThirdProjectile)
                {
                    l_vDeflection = l_ball.m_SwipeDirection;
                    l_fElevation = l_ball.m_ElevationAngle;
                    l_fMagnitude = l_ball.m_Magnitude;
                }
            };
            List<CBallDataVO> l_balls = CGameFSM.Instance.MatchScoreManager.BallDataVO;
            // Played out to the next ball, past any replay of this one.
            Assert.True(m_driver.RunUntil(() => l_balls.Count == 1 && !CGameSettings.ReplayMode && CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 8000));
            m_driver.m_OnFrame = null;

            Assert.Equal(a_strRoll, l_strRoll);
            Assert.Equal(a_strInline, l_strInline);
            CBallDataVO l_faced = l_balls[0];
            CMatchDataVO l_user = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
            CTeamDataVO l_striker = l_user.GetPlayerByID(l_faced.m_BatsmanId);
            Assert.Equal(1, l_striker.m_BallsFaced);
            Assert.Equal(l_faced.m_RunsScored, l_striker.m_RunsScored);
            Assert.Equal(l_faced.m_RunsScored + l_user.m_TotalExtras, l_user.m_TotalScore);
            switch (a_strRoll)
            {
                case "1":
                    Assert.Equal(CGameSettings.EInlineFeedback.Poor_Shot_Selection, l_feedback);
                    Assert.Equal(CGameSettings.EBattingShotTrajectoryCategory.OutOutsideEdge, l_category);
                    Assert.Equal(new Vector3(-0.1717222f, 0f, 0.9851454f), l_vDeflection.Value);
                    Assert.Equal(10f, l_fElevation);
                    Assert.InRange(l_fMagnitude, 10f, 14f);
                    break;
                case "2":
                    Assert.Equal(CGameSettings.EInlineFeedback.Bad_Shot_Selection, l_feedback);
                    Assert.Null(l_vDeflection);
                    Assert.Contains("animation event AnimEventWicketKeeperCatchBall on " + CGameModuleHandler.Instance.WicketKeeperModuleHandler.WicketKeeper.name, m_driver.m_lstLog);
                    Assert.Equal(0, l_faced.m_RunsScored);
                    break;
                default:
                    Assert.NotNull(l_vDeflection);
                    Assert.True(l_vDeflection.Value.z < 0f);
                    // Harder than any edge.
                    Assert.True(l_fMagnitude > 14f);
                    break;
            }
            Assert.Equal(CGameSettings.EWicketType.NOT_OUT, l_faced.m_Wicket);
            Assert.Empty(m_driver.m_lstExceptions);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// An inside edge (the debug settings' edge forced on the user's shot) is played on from the
    /// bat onto the stumps: he is bowled though no keeper takes the ball, play stops, and the next
    /// batsman comes in.
    /// </summary>
    [Fact]
    public void AnInsideEdgePlayedOnBowlsTheBatsman()
    {
        try
        {
            StartBatting(true, 7);
            m_driver.m_vSwipeTo = new Vector2(0.1f, 0.35f);
            CDebugSettings.Instance.CheatForEdge = true;
            CDebugSettings.Instance.CheatWithBatEdge = CGameSettings.EdgeType.InsideEdge;
            List<CBallDataVO> l_balls = CGameFSM.Instance.MatchScoreManager.BallDataVO;
            Assert.True(m_driver.RunUntil(() => l_balls.Count == 1 && !CGameSettings.ReplayMode && CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 8000));

            Assert.Equal(CGameSettings.EWicketType.BOWLED, l_balls[0].m_Wicket);
            Assert.Contains("  ball BallStumpsBowledState", m_driver.m_lstLog.Select(a_s => a_s.Split('@')[0].TrimEnd()));
            Assert.Contains("input: next batsman picked", m_driver.m_lstLog);
            Assert.Equal(1, CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalWickets);
            Assert.Empty(m_driver.m_lstExceptions);
        }
        finally
        {
            CDebugSettings.Instance.CheatForEdge = false;
            CDebugSettings.Instance.CheatWithBatEdge = CGameSettings.EdgeType.None;
            m_driver.Dump(m_output);
        }
    }
}
