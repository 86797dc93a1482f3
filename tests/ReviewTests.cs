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

    private CGameModuleHandler StartBatting()
    {
        m_driver.StartAtMainMenu();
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
}
