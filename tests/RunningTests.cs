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
            CGameFSM l_fsm = m_driver.SetUpQuickMatchBatting();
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
    /// <summary>The quick match of one over a side, the tutorial done, the user batting first (each ball swiped as the driver does, or left as the test times it), to the second innings' first ball.</summary>
    private CGameFSM PlayFirstInnings()
    {
        // Past the tutorial, whose batting part has the computer's batsman play at every ball.
        m_driver.StartAtMainMenu(true);
        CGameFSM l_fsm = m_driver.SetUpQuickMatchBatting();
        Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ScoreState, 20000));
        ((CNewScorePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE)).OnClickSkip();
        ((CNewBowlingSelectionPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE)).NextButtonPressed();
        return l_fsm;
    }

    /// <summary>
    /// The user's drag of the bowling marker on the ball numbered a_iBall of his innings: pressed once
    /// the speed and swing are set, dragged a_fPixels a frame across (right is positive) and let go.
    /// </summary>
    private void DragBowlingMarker(Func<bool> a_bThisBall, float a_fPixels)
    {
        int l_iFrame = 0;
        m_driver.m_OnFrame += () =>
        {
            CNewBowlingControlPage l_page = (CNewBowlingControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
            bool l_bMarker = CMatchDriver.InGameState == CInGameState.StateEvents.BowlingControlState && l_page.Active && a_bThisBall() && l_page.m_MarkerHoldCounter > 0.8f;
            if (!l_bMarker)
            {
                l_iFrame = 0;
                return;
            }
            l_iFrame++;
            if (l_iFrame == 1)
            {
                Input.SimulateMousePosition(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
                Input.SimulateMouseButtonDown(0);
            }
            else if (l_iFrame < 12)
            {
                Input.SimulateMousePosition(Input.mousePosition + new Vector3(a_fPixels, 0f, 0f));
            }
            else if (l_iFrame == 12)
            {
                Input.SimulateMouseButtonUp(0);
            }
        };
    }

    /// <summary>
    /// The user drags his marker wide of the off stump on the first ball of his over: the ball passes
    /// the batsman wide, the scorecard has one extra (a wide) to the batting side and the bowler, no
    /// ball bowled, and the over still has six legal balls.
    /// </summary>
    [Fact]
    public void AMarkerDraggedWideOfTheOffStumpBowlsAWide()
    {
        try
        {
            m_driver.m_iSeed = 8;
            CGameFSM l_fsm = PlayFirstInnings();
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            CMatchDataVO l_user = l_score.m_UserMatchData;
            CMatchDataVO l_opponent = l_score.m_OpponentMatchData;
            DragBowlingMarker(() => l_score.BallDataVO.Count(a_b => l_user.GetPlayerByID(a_b.m_BowlerId) != null) == 0, 100f);
            Assert.True(m_driver.RunUntil(() => l_score.BallDataVO.Any(a_b => l_user.GetPlayerByID(a_b.m_BowlerId) != null), 5000));

            Assert.Empty(m_driver.m_lstExceptions);
            CBallDataVO l_ball = l_score.BallDataVO.Last();
            Assert.Equal(CGameSettings.EBallType.WIDE_BALL, l_ball.m_BallType);
            Assert.Equal(0, l_user.m_BallsBowled);
            Assert.Equal(1 + l_ball.m_RunsScored, l_opponent.m_TotalExtras);
            Assert.Equal(l_opponent.m_TotalExtras, l_opponent.m_TotalScore);
            CTeamDataVO l_bowler = l_user.GetPlayerByID(l_ball.m_BowlerId);
            Assert.Equal(1, l_bowler.m_WideBall);
            Assert.Equal(0, l_bowler.m_BallsBowled);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }
    /// <summary>
    /// The user taps the speed meter while it is still in the red on the first ball of his over: a
    /// no-ball, one extra to the batting side and the bowler, faced but not counted in the over; the
    /// next ball is a free hit, and the free hit used up by a legal ball leaves the one after it
    /// an ordinary ball.
    /// </summary>
    [Fact]
    public void ASpeedTappedInTheRedBowlsANoBallAndTheNextBallIsAFreeHit()
    {
        try
        {
            // The user leaves each ball of his innings: his eleven's swipes score nothing, the seeded
            // over's wides give him runs enough that the no-ball's extra does not win the match.
            m_driver.m_iSeed = 83;
            m_driver.m_fSwipeAtZ = float.MaxValue;
            CGameFSM l_fsm = PlayFirstInnings();
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            CMatchDataVO l_user = l_score.m_UserMatchData;
            CMatchDataVO l_opponent = l_score.m_OpponentMatchData;
            Func<List<CBallDataVO>> l_myBalls = () => l_score.BallDataVO.FindAll(a_b => l_user.GetPlayerByID(a_b.m_BowlerId) != null);
            bool l_bTapped = false;
            m_driver.m_OnFrame += () =>
            {
                CNewBowlingControlPage l_page = (CNewBowlingControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
                if (!l_bTapped && CMatchDriver.InGameState == CInGameState.StateEvents.BowlingControlState && l_page.Active
                    && l_page.m_BowlingSpeedValObj.GetComponent<UnityEngine.UI.Image>().fillAmount > 0.84f)
                {
                    l_bTapped = true;
                    l_page.OnClickSpeedSwing();
                }
            };
            Assert.True(m_driver.RunUntil(() => l_myBalls().Count == 3, 8000));

            Assert.Empty(m_driver.m_lstExceptions);
            List<CBallDataVO> l_balls = l_myBalls();
            Assert.Equal(CGameSettings.EBallType.NO_BALL, l_balls[0].m_BallType);
            Assert.False(l_balls[0].m_bIsFreeHit);
            Assert.True(l_balls[1].m_bIsFreeHit);
            Assert.Equal(l_balls[1].IsLegal, !l_balls[2].m_bIsFreeHit);
            CTeamDataVO l_bowler = l_user.GetPlayerByID(l_balls[0].m_BowlerId);
            Assert.Equal(1, l_bowler.m_NoBall);
            Assert.Equal(l_balls.Count(a_b => a_b.IsLegal), l_user.m_BallsBowled);
            Assert.True(l_opponent.m_TotalExtras >= 1);
            Assert.Equal(l_opponent.m_TotalScore, l_opponent.m_TeamData.Sum(a_p => a_p.m_RunsScored) + l_opponent.m_TotalExtras);
            Assert.Equal(3, l_opponent.m_TeamData.Sum(a_p => a_p.m_BallsFaced) - l_balls.Count(a_b => a_b.m_BallType == CGameSettings.EBallType.WIDE_BALL));
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }
    /// <summary>
    /// The user bats, his swipe late enough (the ball 4 m short of the crease) to keep the fourth
    /// ball of the seeded over in the field, the three before it scoring nothing: he taps Run once,
    /// twice, once and then Cancel, or once, Cancel and, back in his crease, Run again. The
    /// scorecard has the runs completed to him and his side, and the strike changes ends only
    /// after an odd number; a cancelled run scores nothing and keeps the strike. The running strip
    /// draws each batsman at his end.
    /// </summary>
    [Theory]
    [InlineData(1, false, 1)]
    [InlineData(2, false, 2)]
    [InlineData(1, true, 0)]
    [InlineData(1, true, 1, 1)]
    public void TheUsersRunTapsScoreTheRunsCompleted(int a_iTaps, bool a_bCancel, int a_iRuns, int a_iTapsAfterCancel = 0)
    {
        try
        {
            m_driver.m_iSeed = 66;
            m_driver.StartAtMainMenu(true);
            m_driver.SwipeAtZ = -4f;
            CGameFSM l_fsm = m_driver.SetUpQuickMatchBatting();
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            int l_iTaps = 0, l_iCancelWait = 0;
            float l_fStrikerIconY = 0f, l_fNonStrikerIconY = 0f;
            m_driver.m_OnFrame += () =>
            {
                CGameModuleHandler l_game = CGameModuleHandler.Instance;
                CNewRunningControlPage l_page = (CNewRunningControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE);
                if (l_game == null || l_score.BallDataVO.Count != 3 || !l_page.Active || !l_game.BatsmanModuleHandler.m_ShotTapped
                    || l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.BowlingProjectile)
                {
                    return;
                }
                if (l_iTaps < a_iTaps && l_page.m_Run.activeSelf)
                {
                    if (l_iTaps == 0)
                    {
                        l_fStrikerIconY = l_page.m_Striker.transform.localPosition.y;
                        l_fNonStrikerIconY = l_page.m_NonStriker.transform.localPosition.y;
                    }
                    l_iTaps++;
                    m_driver.m_lstLog.Add("input: run");
                    l_page.TakeRun();
                }
                else if (a_bCancel && l_iTaps == a_iTaps && l_page.m_CancelRun.activeSelf && ++l_iCancelWait == 20)
                {
                    m_driver.m_lstLog.Add("input: cancel");
                    l_page.CancelRun();
                }
                else if (l_iCancelWait >= 20 && l_iTaps < a_iTaps + a_iTapsAfterCancel && l_page.m_Run.activeSelf && ++l_iCancelWait == 80)
                {
                    l_iTaps++;
                    m_driver.m_lstLog.Add("input: run");
                    l_page.TakeRun();
                }
            };
            Assert.True(m_driver.RunUntil(() => l_score.BallDataVO.Count == 4, 9000));
            // The next ball set up for the batsman on strike.
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 3000));

            Assert.Empty(m_driver.m_lstExceptions);
            CMatchDataVO l_user = l_score.m_UserMatchData;
            CBallDataVO l_ball = l_score.BallDataVO[3];
            Assert.Equal(a_iTaps + a_iTapsAfterCancel, l_iTaps);
            // The running strip drew each batsman at his end when the run was tapped.
            Assert.True(l_fStrikerIconY > 0f && l_fNonStrikerIconY < 0f);
            Assert.Equal(CBallDataVO.eBallBoundryType.none, l_ball.m_CurrentBallBoundryType);
            Assert.Equal(a_iRuns, l_ball.m_RunsScored);
            Assert.Equal(CGameSettings.EWicketType.NOT_OUT, l_ball.m_Wicket);
            Assert.Equal(a_iRuns, l_user.m_TotalScore);
            Assert.Equal(a_iRuns, l_user.GetPlayerByID(l_ball.m_BatsmanId).m_RunsScored);
            Assert.Equal(a_iRuns % 2 == 1, l_user.CurrentStrikerId != l_ball.m_BatsmanId);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// The user bats, the fourth ball of the seeded over kept in the field as above, and the field
    /// throws well enough to hit the stumps every time: the fielder takes the ball as the batsmen
    /// turn for their fourth run and hits the non-striker's stumps directly. Three runs tapped, the
    /// striker has grounded his bat past the line: not out. Four tapped, he is short of it: run
    /// out, the three runs before it scored, and the next batsman in with his partner.
    /// </summary>
    [Theory]
    [InlineData(3, false)]
    [InlineData(4, true)]
    public void ADirectHitRunsOutTheBatsmanShortOfTheCreaseLine(int a_iTaps, bool a_bOut)
    {
        try
        {
            m_driver.m_iSeed = 66;
            m_driver.StartAtMainMenu(true);
            m_driver.SwipeAtZ = -4f;
            CGameFSM l_fsm = m_driver.SetUpQuickMatchBatting();
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            int l_iTaps = 0;
            CGameSettings.EFielderThrowAtEnd l_eThrow = CGameSettings.EFielderThrowAtEnd.None;
            float l_fStrikerZ = 0f;
            m_driver.m_OnFrame += () =>
            {
                CGameModuleHandler l_game = CGameModuleHandler.Instance;
                if (l_game == null || l_score.BallDataVO.Count != 3)
                {
                    return;
                }
                // A throw from any fielder hits the stumps.
                foreach (CFielder l_fielder in l_game.FieldingModuleHandler.ListOfFielder) l_fielder.m_Throwing = 400f;
                if (l_eThrow == CGameSettings.EFielderThrowAtEnd.None && l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.Throw)
                {
                    l_eThrow = CGameSettings.m_eThrowAt;
                }
                if (l_game.StumpsModuleHandler.m_NonStrikerFSM.CurrentBaseState != null && l_fStrikerZ == 0f)
                {
                    l_fStrikerZ = l_game.BatsmanModuleHandler.Striker.transform.position.z;
                }
                CNewRunningControlPage l_page = (CNewRunningControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE);
                if (l_page.Active && l_game.BatsmanModuleHandler.m_ShotTapped && l_iTaps < a_iTaps && l_page.m_Run.activeSelf
                    && l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent != CBallState.StateEvents.BowlingProjectile)
                {
                    l_iTaps++;
                    m_driver.m_lstLog.Add("input: run");
                    l_page.TakeRun();
                }
            };
            Assert.True(m_driver.RunUntil(() => l_score.BallDataVO.Count == 3, 9000));
            CMatchDataVO l_user = l_score.m_UserMatchData;
            int l_iStriker = l_user.CurrentStrikerId, l_iNonStriker = l_user.CurrentNonStrikerId, l_iScore = l_user.m_TotalScore;
            Assert.True(m_driver.RunUntil(() => l_score.BallDataVO.Count == 4, 3000));
            // The next ball set up, a new batsman in after a wicket.
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 3000));

            Assert.Empty(m_driver.m_lstExceptions);
            CBallDataVO l_ball = l_score.BallDataVO[3];
            Assert.Equal(l_iStriker, l_ball.m_BatsmanId);
            Assert.Equal(CGameSettings.EFielderThrowAtEnd.NonStrikerEndDirectHit, l_eThrow);
            // The striker, running to the non-striker's end, short of its crease line (z -9) or past it.
            Assert.Equal(a_bOut, l_fStrikerZ > -9f);
            Assert.Equal(a_bOut ? CGameSettings.EWicketType.RUNOUT : CGameSettings.EWicketType.NOT_OUT, l_ball.m_Wicket);
            Assert.Equal(a_bOut ? 1 : 0, l_user.m_TotalWickets);
            Assert.Equal(a_bOut ? CGameSettings.EWicketType.RUNOUT : CGameSettings.EWicketType.NOT_OUT, l_user.GetPlayerByID(l_iStriker).m_WicketType);
            Assert.Equal(CGameSettings.EWicketType.NOT_OUT, l_user.GetPlayerByID(l_iNonStriker).m_WicketType);
            List<int> l_lstIn = new List<int> { l_user.CurrentStrikerId, l_user.CurrentNonStrikerId };
            Assert.Contains(l_iNonStriker, l_lstIn);
            Assert.Equal(!a_bOut, l_lstIn.Contains(l_iStriker));
            if (a_bOut)
            {
                Assert.Equal(l_iScore + 3, l_user.m_TotalScore);
                Assert.False(l_user.GetPlayerByID(l_lstIn.Single(a_i => a_i != l_iNonStriker)).m_bStillToBat);
            }
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }
}
