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
        m_driver.StartAtMainMenu(a_bTutorialFinished);
        if (a_iSeed != 0)
        {
            UnityEngine.Random.InitState(a_iSeed);
        }
        CGameFSM l_fsm = CGameFSM.Instance;
        l_fsm.QuickMatchODIButonPressed();
        List<CIGTeam> l_teams = l_fsm.TeamData.ListOfTeams;
        l_fsm.TeamSelectionNextButtonClicked(l_teams[0].m_iID, l_teams[1].m_iID, CGameFSM.EMatchFormat.QuickMatch, new COvers { m_NumberOfOver = 1, m_PowerPlayOver = 0 });
        l_fsm.TossPlayerSelectedBattingCallback();
        return CGameModuleHandler.Instance;
    }

    /// <summary>
    /// The user's first ball goes for a boundary in the seeded match: its replay bowls the ball
    /// again and, at the time the user swiped, plays his shot again (the bat meets the ball and it
    /// flies off as it did), then play goes on with the next ball.
    /// </summary>
    [Fact]
    public void TheReplayOfABoundaryPlaysTheUsersShotAgain()
    {
        try
        {
            CGameModuleHandler l_game = StartBatting();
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
    [InlineData(6, "HITTING", CDRSInfoPage.OUT)]
    [InlineData(4, "MISSING", CDRSInfoPage.NOT_OUT)]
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
            CGameModuleHandler l_game = StartBatting(true, 6);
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
}
