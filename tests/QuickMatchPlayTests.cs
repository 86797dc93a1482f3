using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// A quick match played whole, in-process, as the start program starts the game for a returning
/// player: from the main menu through the quick-match setup, the toss and every ball (the user's
/// input given as the pages give it) to the result, on the match scene CGameSceneBuilder makes.
/// </summary>
public class QuickMatchPlayTests
{
    private readonly ITestOutputHelper m_output;
    private readonly CMatchDriver m_driver = new CMatchDriver();

    public QuickMatchPlayTests(ITestOutputHelper a_output)
    {
        m_output = a_output;
    }

    /// <summary>
    /// From the main menu into play: the one-over quick match is set up and tossed, the stadium
    /// scene loads with its players, the batting side's openers and the bowling side's bowler,
    /// keeper and fielders take the field, the striker walks in and the user's tap sends the
    /// bowler in.
    /// </summary>
    [Fact]
    public void AQuickMatchGoesFromTheMainMenuIntoPlayOnTheStadiumScene()
    {
        try
        {
            m_driver.StartAtMainMenu();
            CGameFSM l_fsm = CGameFSM.Instance;
            l_fsm.QuickMatchODIButonPressed();
            List<CIGTeam> l_teams = l_fsm.TeamData.ListOfTeams;
            l_fsm.TeamSelectionNextButtonClicked(l_teams[0].m_iID, l_teams[1].m_iID, CGameFSM.EMatchFormat.QuickMatch, new COvers { m_NumberOfOver = 1, m_PowerPlayOver = 0 });
            Assert.Equal(CGameState.StateEvents.TOSS_STATE, l_fsm.CurrentState.m_stateEvent);
            Assert.Equal(6, CGameSettings.MaxBallToLoopAGame);
            l_fsm.TossPlayerSelectedBattingCallback();

            CGameModuleHandler l_game = CGameModuleHandler.Instance;
            Assert.True(m_driver.RunUntil(() => l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState != null
                && l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState.m_StateEvent == CBowlingState.EStateEvents.BowlingRunupState, 900));

            Assert.Empty(m_driver.m_lstExceptions);
            Assert.Equal(CGameState.StateEvents.GAMEPLAY_STATE, l_fsm.CurrentState.m_stateEvent);
            Assert.Equal(CInGameState.StateEvents.BattingControlState, CInGameFSM.Instance.CurrentState.m_stateEvent);
            Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("GameScene_00").isLoaded);
            CMatchDataVO l_user = l_fsm.MatchScoreManager.m_UserMatchData;
            CMatchDataVO l_opponent = l_fsm.MatchScoreManager.m_OpponentMatchData;
            Assert.Equal(l_user.CurrentStrikerId, l_game.BatsmanModuleHandler.Striker.IGPlayer.m_iID);
            Assert.Equal(l_user.CurrentNonStrikerId, l_game.BatsmanModuleHandler.NonStriker.IGPlayer.m_iID);
            Assert.Equal(l_opponent.m_CurrentBowlerId, l_game.BowlingModuleHandler.Bowler.IGPlayer.m_iID);
            Assert.NotNull(l_opponent.GetPlayerByID(l_game.WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_iID));
            Assert.All(l_game.FieldingModuleHandler.ListOfFielder, a_fielder => Assert.NotNull(l_opponent.GetPlayerByID(a_fielder.IGPlayer.m_iID)));
            Assert.Equal(0, l_fsm.MatchScoreManager.GetTotalBalls());
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// The quick match of one over a side played whole: the user bats first, swiping at each ball
    /// the computer bowls (each ball to its reset, boundaries to their replay), the over and the
    /// innings end on the scorecard; the second innings sets in with the user's bowler, he bowls
    /// each ball through the bowling page while the computer bats and its fielders field, and the
    /// match ends on the result page with the result described and the coins paid.
    /// </summary>
    [Fact]
    public void AQuickMatchOfOneOverASideIsPlayedWholeToItsResult()
    {
        try
        {
            // A seeded match whose chase goes the whole over.
            m_driver.m_iSeed = 72;
            m_driver.StartAtMainMenu();
            CGameFSM l_fsm = m_driver.SetUpQuickMatchBatting();
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            CMatchDataVO l_user = l_score.m_UserMatchData;
            CMatchDataVO l_opponent = l_score.m_OpponentMatchData;

            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ScoreState, 20000));
            Assert.Empty(m_driver.m_lstExceptions);
            AssertInningsAddsUp(l_user, l_opponent);
            Assert.True(m_driver.m_lstLog.Contains("in-game state ReplayState") == l_user.m_TeamData.Exists(a_p => a_p.m_Fours + a_p.m_Sixes > 0));
            CNewScorePage l_card = (CNewScorePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE);
            Assert.True(l_card.Active);
            Assert.Equal(l_user.m_TotalScore + "/" + l_user.m_TotalWickets, l_card.m_Total.text);
            Assert.Equal("1.0", l_card.m_OverText.text);
            Assert.Equal(l_user.m_TotalExtras.ToString(), l_card.m_ExtraText.text);

            l_card.OnClickSkip();
            CNewBowlingSelectionPage l_bowlers = (CNewBowlingSelectionPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
            Assert.True(l_bowlers.Active);
            l_bowlers.NextButtonPressed();
            int l_iCoins = CGameSettings.GetUserCurrency();
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ResultState, 20000));

            Assert.Empty(m_driver.m_lstExceptions);
            Assert.False(CGameSettings.IsPlayerBatting);
            Assert.Contains("input: bowling tap", m_driver.m_lstLog);
            AssertInningsAddsUp(l_opponent, l_user);
            int l_iUserRuns = l_user.m_TotalScore, l_iOpponentRuns = l_opponent.m_TotalScore;
            string l_strResult = l_iUserRuns == l_iOpponentRuns ? "MATCH TIED"
                : l_iUserRuns > l_iOpponentRuns ? l_user.m_TeamFullName + " WON BY " + (l_iUserRuns - l_iOpponentRuns)
                : l_opponent.m_TeamFullName + " WON BY " + (10 - l_opponent.m_TotalWickets);
            Assert.StartsWith(l_strResult, l_score.MatchResultDescription);
            CNewWinLosePage l_result = (CNewWinLosePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE);
            Assert.True(l_result.Active);
            Assert.Equal(l_score.MatchResultDescription, l_result.winLoseText.text);
            Assert.Equal(new[] { l_user.m_TotalScore + "/" + l_user.m_TotalWickets, l_opponent.m_TotalScore + "/" + l_opponent.m_TotalWickets }.OrderBy(a_s => a_s),
                new[] { l_result.m_Team1Score.text, l_result.m_Team2Score.text }.OrderBy(a_s => a_s));
            Assert.Equal("COINS - " + l_result.totalScore, l_result.rewardText.text);
            Assert.Equal(l_iCoins + l_result.totalScore, CGameSettings.GetUserCurrency());
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// The user bowling first (the quick-match page's two overs): the computer's openers, its
    /// first two by batting order, take guard and face each ball the user bowls, each over goes to
    /// the bowler who bowled it, the innings ends on the scorecard and the user bats the chase to
    /// the result.
    /// </summary>
    [Fact]
    public void WithTheUserBowlingFirstTheComputersOpenersFaceTheInningsAndTheUserChases()
    {
        try
        {
            m_driver.StartAtMainMenu();
            CGameFSM l_fsm = m_driver.SetUpQuickMatchBatting(2, 1, a_bUserBowls: true);
            CMatchDataVO l_user = l_fsm.MatchScoreManager.m_UserMatchData;
            CMatchDataVO l_opponent = l_fsm.MatchScoreManager.m_OpponentMatchData;
            CBatsmanModuleHandler l_batsmen = CGameModuleHandler.Instance.BatsmanModuleHandler;
            // On the next over's page the user taps another bowler, the one offered again, then the
            // one who bowled the over: he stays barred, and the one offered stays chosen.
            m_driver.m_OnNextBowler = a_page =>
            {
                CBowlerStrip[] l_strips = a_page.m_lstOfBowlingStrips.Select(a_go => a_go.GetComponent<CBowlerStrip>()).ToArray();
                int l_iOffered = l_strips.First(a_strip => a_strip.status == CBowlerStrip.stripStatus.Selected).m_playerID;
                a_page.BowlerSelected(l_strips.Last(a_strip => a_strip.status == CBowlerStrip.stripStatus.None).m_playerID);
                a_page.BowlerSelected(l_iOffered);
                a_page.BowlerSelected(l_user.m_CurrentBowlerId);
            };
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BowlingControlState, 900));
            Assert.Equal(new[] { l_opponent.m_TeamData[0].ModelPlayer.m_iID, l_opponent.m_TeamData[1].ModelPlayer.m_iID },
                new[] { l_batsmen.Striker.IGPlayer.m_iID, l_batsmen.NonStriker.IGPlayer.m_iID });

            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ScoreState, 30000));
            Assert.Empty(m_driver.m_lstExceptions);
            AssertInningsAddsUp(l_opponent, l_user, 12);
            Assert.Equal(new[] { 6, 6 }, l_user.m_TeamData.Select(a_p => a_p.m_BallsBowled).Where(a_i => a_i > 0));
            Assert.Equal("2.0", ((CNewScorePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE)).m_OverText.text);

            ((CNewScorePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE)).OnClickSkip();
            ((CNewBattingSelection)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BattingSelection_PAGE)).OnNextButtonPressed();
            Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.ResultState, 30000));
            Assert.Empty(m_driver.m_lstExceptions);
            Assert.True(CGameSettings.IsPlayerBatting);
            Assert.Contains(" WON BY ", l_fsm.MatchScoreManager.MatchResultDescription);
        }
        finally
        {
            m_driver.Dump(m_output);
        }
    }

    /// <summary>
    /// An innings as the scorecard keeps it (one over unless told): its legal balls bowled, the
    /// total the batsmen's runs and the extras, the balls they faced the legal balls and no-balls, the
    /// bowlers' runs the total less the byes, the wickets the batsmen out.
    /// </summary>
    private static void AssertInningsAddsUp(CMatchDataVO a_batting, CMatchDataVO a_bowling, int a_iBalls = 6)
    {
        Assert.Equal(a_iBalls, a_bowling.m_BallsBowled);
        int l_iBatsmenRuns = 0, l_iFaced = 0, l_iOut = 0;
        foreach (CTeamDataVO l_player in a_batting.m_TeamData)
        {
            l_iBatsmenRuns += l_player.m_RunsScored;
            l_iFaced += l_player.m_BallsFaced;
            l_iOut += l_player.m_WicketType != CGameSettings.EWicketType.NOT_OUT ? 1 : 0;
        }
        int l_iBowled = 0, l_iNoBalls = 0, l_iGiven = 0, l_iWides = 0;
        foreach (CTeamDataVO l_player in a_bowling.m_TeamData)
        {
            l_iBowled += l_player.m_BallsBowled;
            l_iNoBalls += l_player.m_NoBall;
            l_iWides += l_player.m_WideBall;
            l_iGiven += l_player.m_RunsGiven;
        }
        Assert.Equal(a_iBalls, l_iBowled);
        Assert.Equal(a_batting.m_TotalScore, l_iBatsmenRuns + a_batting.m_TotalExtras);
        Assert.Equal(a_iBalls + l_iNoBalls, l_iFaced);
        Assert.True(l_iGiven <= a_batting.m_TotalScore && l_iGiven >= l_iBatsmenRuns + l_iWides + l_iNoBalls);
        Assert.Equal(a_batting.m_TotalWickets, l_iOut);
    }
}
