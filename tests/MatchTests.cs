/*
 * Drives quick-match scoring through CGameFSM and its CMatchScoreManager, with each ball's inputs
 * written into static CGameSettings fields. NewMatchFSM resets the engine, creates the UI manager
 * before the game FSM and fills a two-team table; StartInnings then initialises the teams and
 * picks striker, non-striker and bowler by squad position. Ball writes the settings and then
 * records the ball. Because CGameSettings is static, each test sets the values it depends on
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The quick match through the game's own states and the score manager: setup, toss, scoring
/// each ball, over and innings end, the result, pause and quit, and a match saved and resumed.
/// </summary>
public class MatchTests
{
    private const int USER = 40005;
    /// <summary>
    /// Team ids are kept apart from player ids, which NewTeam numbers from 100 for the user and 200
    /// for the opponent.
    /// </summary>
    private const int OPPONENT = 40001;

    /// <summary>A game FSM with a UI manager and a team table of two sides of eleven, built here.</summary>
    private static CGameFSM NewMatchFSM()
    {
        EngineLoop.Reset();
        new GameObject("RI_UIManager").AddComponent<RI_UIManager>();
        CGameFSM l_fsm = new GameObject("GameFSM").AddComponent<CGameFSM>();
        l_fsm.m_TeamData = new CIGTeamData();
        l_fsm.m_TeamData.ListOfTeams.Add(NewTeam(USER, "BELROVAN", 100));
        l_fsm.m_TeamData.ListOfTeams.Add(NewTeam(OPPONENT, "CHENNAI", 200));
        l_fsm.UserTeamID = USER;
        l_fsm.OppositionTeamID = OPPONENT;
        // Every match starts at a 100 percent AI level; the setup test lowers it to 90, which
        // turns the opponent's timing of 80 into 72.
        CGameSettings.setAILevelPercentage(100);
        return l_fsm;
    }

    private static CIGTeam NewTeam(int a_iID, string a_strName, int a_iFirstPlayer)
    {
        List<CIGModelPlayer> l_players = new List<CIGModelPlayer>();
        for (int i = 0; i < 11; i++)
        {
            CIGModelPlayer l_player = new CIGModelPlayer { m_iID = a_iFirstPlayer + i, m_strPlayerName = a_strName + i };
            l_player.PlayerBatting.m_fTiming = 80f;
            l_players.Add(l_player);
        }
        // The scoreboard name is the first three letters, BEL and CHE here, so a team name needs
        // at least three characters or Substring throws.
        return new CIGTeam { m_iID = a_iID, m_strTeamName = a_strName, m_strScroeBoardName = a_strName.Substring(0, 3), m_lstOfIDPlayer = l_players };
    }

    /// <summary>A started first innings with the user batting: openers 100 and 101, bowler 210.</summary>
    private static CMatchScoreManager StartInnings(CGameFSM a_fsm, bool a_bUserBats = true)
    {
        a_fsm.CurrentGameMode = CGameFSM.EGameMode.QuickMatch;
        CMatchScoreManager l_mgr = a_fsm.MatchScoreManager;
        l_mgr.InitialiseTeams();
        CGameSettings.IsPlayerBatting = a_bUserBats;
        // At six balls an over, as the setup test's 5 overs becoming 30 balls shows, 12 allows two
        // overs.
        CGameSettings.MaxBallToLoopAGame = 12;
        l_mgr.BattingTeam.CurrentStrikerId = l_mgr.BattingTeam.m_TeamData[0].ModelPlayer.m_iID;
        l_mgr.BattingTeam.CurrentNonStrikerId = l_mgr.BattingTeam.m_TeamData[1].ModelPlayer.m_iID;
        // Ids come from the batting and bowling sides by position, so with the user bowling the
        // openers are 200 and 201 and the bowler is the user's 110.
        l_mgr.BowlingTeam.m_CurrentBowlerId = l_mgr.BowlingTeam.m_TeamData[10].ModelPlayer.m_iID;
        return l_mgr;
    }

    /// <summary>Plays one ball as the per-ball settings describe it and records it.</summary>
    private static void Ball(CMatchScoreManager a_mgr, int a_iRuns, CGameSettings.EBallType a_type = CGameSettings.EBallType.NORMAL_BALL,
        CGameSettings.EWicketType a_wicket = CGameSettings.EWicketType.NOT_OUT, bool a_bHit = true, bool a_bBoundary = false)
    {
        CGameSettings.m_EBallType = a_type;
        CGameSettings.ScoreScored = a_iRuns;
        CGameSettings.WicketType = a_wicket;
        CGameSettings.TempWicketType = a_wicket;
        CGameSettings.m_bBallHit = a_bHit;
        CGameSettings.m_bBoundaryHit = a_bBoundary;
        // Order matters: GameEventTesting records the ball, the over check runs only for a normal
        // ball so a wide or no-ball never reaches TestOverComplete, and SetCurrentBallData comes
        // last.
        a_mgr.GameEventTesting();
        if (a_type == CGameSettings.EBallType.NORMAL_BALL)
        {
            a_mgr.TestOverComplete();
        }
        a_mgr.SetCurrentBallData();
    }

    [Fact]
    public void QuickMatchSetupScalesTheOpponentByTheWinStreakPercentageAndGoesToTheToss()
    {
        CGameFSM l_fsm = NewMatchFSM();
        new GameObject("QuickMatch").AddComponent<QuickMatchState>();
        new GameObject("Toss").AddComponent<CTossState>();
        CGameSettings.SetUserPlayerTutorial(true);
        CGameSettings.setAILevelPercentage(90);

        l_fsm.QuickMatchODIButonPressed();
        Assert.Equal(CGameState.StateEvents.QUICK_MATCH_STATE, l_fsm.CurrentState.m_stateEvent);

        // Five overs become 30 balls in MaxBallToLoopAGame, and the power play of 2 goes to
        // PowerPlayOvers.
        l_fsm.TeamSelectionNextButtonClicked(USER, OPPONENT, CGameFSM.EMatchFormat.QuickMatch, new COvers { m_NumberOfOver = 5, m_PowerPlayOver = 2 });

        Assert.Equal(CGameState.StateEvents.TOSS_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal(30, CGameSettings.MaxBallToLoopAGame);
        Assert.Equal(2, CGameSettings.PowerPlayOvers);
        Assert.Equal("CHENNAI", l_fsm.MatchScoreManager.m_OpponentMatchData.m_TeamFullName);
        Assert.Equal(72f, l_fsm.MatchScoreManager.m_OpponentMatchData.m_TeamData[0].ModelPlayer.PlayerBatting.m_fTiming, 3);
        Assert.Equal(80f, l_fsm.MatchScoreManager.m_UserMatchData.m_TeamData[0].ModelPlayer.PlayerBatting.m_fTiming, 3);
        Assert.Equal(12, l_fsm.MatchScoreManager.m_UserMatchData.m_TeamData[0].m_BattingIndex);
    }

    [Fact]
    public void TossChoiceSetsWhoBats()
    {
        CGameFSM l_fsm = NewMatchFSM();
        l_fsm.TossPlayerSelectedBowlingCallback();
        Assert.False(CGameSettings.IsPlayerBatting);
        l_fsm.TossPlayerSelectedBattingCallback();
        Assert.True(CGameSettings.IsPlayerBatting);
    }

    [Fact]
    public void EachBallIsScoredIntoTotalsFiguresAndTheOverStrip()
    {
        CMatchScoreManager l_mgr = StartInnings(NewMatchFSM());
        // Four, single, wide: 4 + 1 + 1 = 6, with the wide as the one extra; striker 100 faced
        // both scoring balls for 5, bowler 210 is charged all 6, and with only 2 legal balls, 6
        // runs in a third of an over is 18.00 an over.
        Ball(l_mgr, 4, a_bBoundary: true);
        Ball(l_mgr, 1);
        Ball(l_mgr, 0, CGameSettings.EBallType.WIDE_BALL);

        CMatchDataVO l_bat = l_mgr.m_UserMatchData;
        Assert.Equal(6, l_bat.m_TotalScore);
        Assert.Equal(1, l_bat.m_TotalExtras);
        Assert.Equal(2, l_mgr.GetTotalBalls());
        Assert.Equal(5, l_bat.GetPlayerByID(100).m_RunsScored);
        Assert.Equal(1, l_bat.GetPlayerByID(100).m_Fours);
        Assert.Equal(6, l_mgr.m_OpponentMatchData.GetPlayerByID(210).m_RunsGiven);
        Assert.Equal(new[] { "4", "1", "Wd" }, l_mgr.m_CurrentOverData);
        Assert.Equal("18.00", l_mgr.m_CurrentRunRate);
    }

    [Theory]
    [InlineData(CGameSettings.EBallType.NO_BALL, true)]
    [InlineData(CGameSettings.EBallType.WIDE_BALL, false)]
    [InlineData(CGameSettings.EBallType.NORMAL_BALL, false)]
    public void OnlyANoBallGivesAFreeHit(CGameSettings.EBallType a_type, bool a_bFreeHit)
    {
        CMatchScoreManager l_mgr = StartInnings(NewMatchFSM());
        Ball(l_mgr, 0, a_type);
        Assert.Equal(a_bFreeHit, CGameSettings.m_bIsFreeHit);
    }

    [Theory]
    [InlineData(CGameSettings.EWicketType.CATCH, 0)]
    [InlineData(CGameSettings.EWicketType.BOWLED, 0)]
    [InlineData(CGameSettings.EWicketType.RUNOUT, 1)]
    public void OnAFreeHitOnlyARunOutIsOut(CGameSettings.EWicketType a_wicket, int a_iWickets)
    {
        CMatchScoreManager l_mgr = StartInnings(NewMatchFSM());
        Ball(l_mgr, 0, CGameSettings.EBallType.NO_BALL);
        // After the no-ball sets the free hit, a catch or bowled counts no wicket while a run-out
        // counts one, and none is credited to bowler 210.
        Ball(l_mgr, 0, a_wicket: a_wicket);
        Assert.Equal(a_iWickets, l_mgr.GetTotalWickets());
        Assert.Equal(a_iWickets == 1, l_mgr.ISWicketOnLastBall());
        Assert.Equal(0, l_mgr.m_OpponentMatchData.GetPlayerByID(210).m_WicketsGained);
    }

    [Fact]
    public void TheSixthLegalBallCompletesTheOverWithItsFigures()
    {
        CMatchScoreManager l_mgr = StartInnings(NewMatchFSM());
        CGameSettings.OverComplete = false;
        Ball(l_mgr, 2);
        Ball(l_mgr, 1, CGameSettings.EBallType.NO_BALL);
        Ball(l_mgr, 1, CGameSettings.EBallType.WIDE_BALL);
        for (int i = 0; i < 4; i++)
        {
            Ball(l_mgr, 0);
            Assert.False(CGameSettings.OverComplete);
        }
        // The six legal balls are the 2, the four dots and this unhit 3; the no-ball and wide do
        // not count, so only this ball completes the over.
        Ball(l_mgr, 3, a_bHit: false);

        Assert.True(CGameSettings.OverComplete);
        Assert.Equal(6, l_mgr.GetTotalBalls());
        Assert.Equal(3, l_mgr.GetRunsThisOver());
        Assert.Equal(1, l_mgr.GetNoBallsThisOver());
        Assert.Equal(1, l_mgr.GetWideThisOver());
        Assert.Equal(4, l_mgr.GetByesThisOver());
        // The total is read as runs this over plus one each for the no-ball and the wide plus
        // byes: 3 + 1 + 1 + 4 = 9.
        Assert.Equal(l_mgr.m_UserMatchData.m_TotalScore, l_mgr.GetRunsThisOver() + 1 + 1 + l_mgr.GetByesThisOver());
    }

    [Fact]
    public void AThirdWicketInARowForTheBowlerIsAHatTrick()
    {
        CMatchScoreManager l_mgr = StartInnings(NewMatchFSM(), false);
        Ball(l_mgr, 0, a_wicket: CGameSettings.EWicketType.BOWLED);
        Ball(l_mgr, 0, CGameSettings.EBallType.WIDE_BALL);
        Ball(l_mgr, 0, a_wicket: CGameSettings.EWicketType.CATCH);
        Assert.False(CGameSettings.m_GotHatRick);
        Ball(l_mgr, 0, a_wicket: CGameSettings.EWicketType.LBW);
        Assert.True(CGameSettings.m_GotHatRick);
        Assert.Equal(3, l_mgr.m_UserMatchData.GetPlayerByID(110).m_WicketsGained);
        // Fall of wickets reads as score-wicket pairs: 0 for the first, then 1 for the second and
        // third because the wide added a run.
        Assert.Equal("0-1, 1-2, 1-3", l_mgr.m_OpponentMatchData.m_FOW);
    }

    [Fact]
    public void InningsEndSwapsSidesAndTheChaseIsWonByWicketsLeft()
    {
        CGameFSM l_fsm = NewMatchFSM();
        CMatchScoreManager l_mgr = StartInnings(l_fsm);
        Ball(l_mgr, 6, a_bBoundary: true);
        // The user's 6 closes the first innings; ResetAfterInningData swaps sides, so the user now
        // bowls and the second innings begins.
        l_mgr.ResetAfterInningData();

        Assert.False(CGameSettings.IsPlayerBatting);
        Assert.Equal(CGameSettings.EMatchInnings.SecondInning, CGameSettings.ECurrentInning);
        // The openers and bowler are set by hand because StartInnings chose them for the first
        // innings only.
        l_mgr.m_OpponentMatchData.CurrentStrikerId = 200;
        l_mgr.m_OpponentMatchData.CurrentNonStrikerId = 201;
        l_mgr.m_UserMatchData.m_CurrentBowlerId = 110;
        Assert.Equal(6, l_mgr.GetTargetScore());
        Ball(l_mgr, 0, a_wicket: CGameSettings.EWicketType.BOWLED);
        Ball(l_mgr, 4, a_bBoundary: true);
        // The chase wins only by passing the target: 0 + 4 = 4 is not above 6, while 8 is.
        Assert.False(l_mgr.GetTotalScore() > l_mgr.GetTargetScore());
        Ball(l_mgr, 4, a_bBoundary: true);
        Assert.True(l_mgr.GetTotalScore() > l_mgr.GetTargetScore());

        l_mgr.SetMatchResult();
        Assert.Equal(CWorldTourTeam.EMatchStatus.LOSE, l_mgr.MatchResult);
        // One wicket fallen leaves nine, and the user, having batted first and been overtaken,
        // gets LOSE.
        Assert.Equal("CHENNAI WON BY 9 WICKETS", l_mgr.MatchResultDescription);
    }

    [Fact]
    public void TheSideBattingFirstWinsByRunsWhenTheChaseIsAllOut()
    {
        CMatchScoreManager l_mgr = StartInnings(NewMatchFSM(), false);
        Ball(l_mgr, 2);
        l_mgr.ResetAfterInningData();
        l_mgr.m_UserMatchData.CurrentStrikerId = 100;
        l_mgr.m_UserMatchData.CurrentNonStrikerId = 101;
        l_mgr.m_OpponentMatchData.m_CurrentBowlerId = 210;
        // m_MaxWickets is static and set here so that ten run-outs are enough to end the chase.
        CGameSettings.m_MaxWickets = 10;
        for (int i = 0; i < 10; i++)
        {
            Ball(l_mgr, 0, a_wicket: CGameSettings.EWicketType.RUNOUT);
        }
        Assert.True(l_mgr.GetTotalWickets() >= CGameSettings.m_MaxWickets);
        l_mgr.SetMatchResult();
        Assert.Equal(CWorldTourTeam.EMatchStatus.LOSE, l_mgr.MatchResult);
        Assert.Equal("CHENNAI WON BY 2 RUNS", l_mgr.MatchResultDescription);
    }

    [Fact]
    public void AMatchSavedAfterABallIsResumedAsItWas()
    {
        CGameFSM l_fsm = NewMatchFSM();
        CMatchScoreManager l_mgr = StartInnings(l_fsm, false);
        // Overrides StartInnings' 12 so that the saved game can be told apart from the fresh one's
        // 6.
        CGameSettings.MaxBallToLoopAGame = 30;
        Ball(l_mgr, 3);
        // The no-ball adds 1 run and no legal ball: a total of 3 + 1 = 4 from 1 ball, two ball
        // records, and a free hit pending.
        Ball(l_mgr, 0, CGameSettings.EBallType.NO_BALL);
        CMatchData l_saved = new CMatchData();
        l_saved.setMacthData(l_mgr);
        SerializedSave.Save("CurrentQuickMatchData", l_saved);

        CGameFSM l_fresh = NewMatchFSM();
        // The fresh machine gets the opposite settings, so each assertion below passes only if
        // ResumeMatch restored the value from the save.
        CGameSettings.IsPlayerBatting = true;
        CGameSettings.m_bIsFreeHit = false;
        CGameSettings.MaxBallToLoopAGame = 6;
        CMatchData l_loaded = null;
        SerializedSave.Load("CurrentQuickMatchData", ref l_loaded, true);
        l_fresh.MatchScoreManager.ResumeMatch(l_loaded);

        CMatchScoreManager l_resumed = l_fresh.MatchScoreManager;
        Assert.False(CGameSettings.IsPlayerBatting);
        Assert.True(CGameSettings.m_bIsFreeHit);
        Assert.Equal(30, CGameSettings.MaxBallToLoopAGame);
        Assert.Equal(2, CGameSettings.PowerPlayOvers);
        Assert.Equal(4, l_resumed.GetTotalScore());
        Assert.Equal(1, l_resumed.GetTotalBalls());
        Assert.Equal(2, l_resumed.BallDataVO.Count);
        Assert.Equal(3, l_resumed.m_OpponentMatchData.GetPlayerByID(200).m_RunsScored);
        Assert.Equal(l_mgr.m_CurrentOverData, l_resumed.m_CurrentOverData);
    }

    [Fact]
    public void PauseStopsTimeAndQuitLeavesForTheMainMenu()
    {
        CGameFSM l_fsm = NewMatchFSM();
        l_fsm.OnPauseButtonClicked();
        Assert.True(l_fsm.PauseGame);
        Assert.Equal(0f, Time.timeScale);
        l_fsm.OnResumeButtonClicked();
        Assert.Equal(1f, Time.timeScale);
        l_fsm.OnPauseButtonClicked();
        // Quitting while paused also clears the pause, restores a time scale of 1 and marks the
        // user as out of the game.
        l_fsm.QuitToGame();
        Assert.False(l_fsm.PauseGame);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(CGameSettings.IsUserInGame);
    }
}
