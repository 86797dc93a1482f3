using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>Running between the wickets in a played quick match, through CMatchDriver.</summary>
public class RunningTests
{
    private readonly ITestOutputHelper m_output;
    private readonly CMatchDriver m_driver = new CMatchDriver();

    public RunningTests(ITestOutputHelper a_output)
    {
        m_output = a_output;
    }

    /// <summary>
    /// The user bats the first over and bowls the second: the computer's batsmen judge the runs in
    /// each ball the fielders field and run them; the scorecard has the runs to the striker and
    /// the bowler, and the batsmen change ends after an odd number.
    /// </summary>
    [Fact]
    public void TheComputersBatsmenRunTheRunsInABallFieldedShortOfTheBoundary()
    {
        try
        {
            m_driver.StartAtMainMenu();
            CGameFSM l_fsm = CGameFSM.Instance;
            l_fsm.QuickMatchODIButonPressed();
            List<CIGTeam> l_teams = l_fsm.TeamData.ListOfTeams;
            l_fsm.TeamSelectionNextButtonClicked(l_teams[0].m_iID, l_teams[1].m_iID, CGameFSM.EMatchFormat.QuickMatch, new COvers { m_NumberOfOver = 1, m_PowerPlayOver = 0 });
            l_fsm.TossPlayerSelectedBattingCallback();
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ScoreState, 20000));
            ((CNewScorePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE)).OnClickSkip();
            ((CNewBowlingSelectionPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE)).NextButtonPressed();
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ResultState, 20000));

            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Contains("  striker CompleteRun", m_driver.m_lstLog.Select(a_s => a_s.Split('@')[0].TrimEnd()));
            CMatchDataVO l_opponent = l_fsm.MatchScoreManager.m_OpponentMatchData;
            CMatchDataVO l_user = l_fsm.MatchScoreManager.m_UserMatchData;
            List<CBallDataVO> l_balls = l_fsm.MatchScoreManager.BallDataVO.FindAll(a_b => l_user.GetPlayerByID(a_b.m_BowlerId) != null);
            List<int> l_lstRun = Enumerable.Range(0, l_balls.Count).Where(a_i => l_balls[a_i].m_RunsScored > 0 && l_balls[a_i].m_CurrentBallBoundryType == CBallDataVO.eBallBoundryType.none).ToList();
            Assert.NotEmpty(l_lstRun);
            foreach (int l_i in l_lstRun)
            {
                CBallDataVO l_ball = l_balls[l_i];
                Assert.False(l_ball.m_bByes);
                Assert.InRange(l_ball.m_RunsScored, 1, 3);
                if (l_i + 1 < l_balls.Count)
                {
                    Assert.Equal(l_ball.m_RunsScored % 2 == 1, l_balls[l_i + 1].m_BatsmanId != l_ball.m_BatsmanId);
                }
            }
            Assert.Equal(l_balls.Sum(a_b => a_b.m_RunsScored), l_opponent.m_TotalScore);
            Assert.Equal(l_opponent.m_TotalScore, l_opponent.m_TeamData.Sum(a_p => a_p.m_RunsScored) + l_opponent.m_TotalExtras);
            Assert.Equal(l_opponent.m_TotalScore, l_user.m_TeamData.Sum(a_p => a_p.m_RunsGiven));
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }
}
