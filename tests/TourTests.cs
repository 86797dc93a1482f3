/*
 * Runs the started game, brought to the main menu by a CMatchDriver, through a tournament's league
 * and semi-finals, a world tour fixture and an event match. After each recorded result it checks
 * the state machine's fixture, points and trophy records. The two tour tests delete their saved
 * tour data first, so each starts from a fresh tournament. Dispose writes the driver's dump to the
 * test output after every test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The tournament's knock-out stages, the world tour's fixture completion, and the events'
/// progress, in the started game.
/// </summary>
public class TourTests : IDisposable
{
    private readonly ITestOutputHelper m_output;
    /// <summary>
    /// xUnit creates a new class instance for each test, so this driver holds only one test's run.
    /// </summary>
    private readonly CMatchDriver m_driver = new CMatchDriver();

    public TourTests(ITestOutputHelper a_output)
    {
        m_output = a_output;
    }

    public void Dispose()
    {
        // Dispose runs after each test, pass or fail, so the output always shows what the driver
        // recorded.
        m_driver.Dump(m_output);
    }

    /// <summary>The game started as the start program starts it, at the main menu.</summary>
    private CGameFSM NewGame()
    {
        m_driver.StartAtMainMenu();
        return CGameFSM.Instance;
    }

    [Fact]
    public void TheLeaguesEndCompletesItAndTheSemiFinalsEndSetsTheFinal()
    {
        CGameFSM l_fsm = NewGame();
        SerializedSave.DeleteFile("User_IPLTourData");
        l_fsm.LoadIPLTournament();
        // Every league match involving the user's team is recorded as a loss to the opponent.
        // After the last one, fixture 0 (the league) is completed and fixture 1 (the semi-finals)
        // is not.
        foreach (CWorldTourTeam l_match in l_fsm.m_lstOfIPLTeamFixture.FindAll(a_match => a_match.HasTeam(l_fsm.m_KKRTeamID)))
        {
            l_fsm.m_OnGoingIPLMatch = l_match;
            l_fsm.RecordIPLMatchResult(CWorldTourTeam.EMatchStatus.LOSE, l_match.m_team1ID == l_fsm.m_KKRTeamID ? l_match.m_team2ID : l_match.m_team1ID, 0.5f);
        }
        Assert.True(l_fsm.m_lstOfFixtures[0].m_bCompleted);
        Assert.False(l_fsm.m_lstOfFixtures[1].m_bCompleted);

        // The user (seeded 4th) plays the 1st seed; the other semi-final takes the 2nd and 3rd.
        l_fsm.m_lstOfTeamStats = new List<teamstats>
        {
            new teamstats { ID = 40001 }, new teamstats { ID = 40002 }, new teamstats { ID = 40003 }, new teamstats { ID = 40005 },
        };
        // The team stats set the seeds, with 40001 first and the user's 40005 fourth. Starting the
        // first semi-final as 40005 against 40001 fills the other semi with 40002 against 40003.
        l_fsm.m_OnGoingIPLMatch = l_fsm.m_lstOfFixtures[1].m_lstOfTeam[0];
        l_fsm.OnTournamentPlayButtonClick(40005, 40001);
        CWorldTourTeam l_otherSemi = l_fsm.m_lstOfFixtures[1].m_lstOfTeam[1];
        Assert.Equal(new[] { 40002, 40003 }, new[] { l_otherSemi.m_team1ID, l_otherSemi.m_team2ID });

        // Recording the user's win completes the semi-final stage without the other semi being
        // played here. The final then holds the user as team 1 and that semi's winner as team 2.
        l_fsm.RecordIPLMatchResult(CWorldTourTeam.EMatchStatus.WIN, 40005, 1f);

        CWorldTourTeam l_final = l_fsm.m_lstOfFixtures[2].m_lstOfTeam[0];
        Assert.True(l_fsm.m_lstOfFixtures[1].m_bCompleted);
        Assert.Equal(40005, l_final.m_team1ID);
        Assert.Equal(l_otherSemi.m_winningTeamID, l_final.m_team2ID);
    }

    /// <summary>
    /// W,W,L gives 4 points and wins the trophy. W,D,L gives 3, so a win counts 2, a draw 1, and 3
    /// is too few. W,W,NONE also has 4 points, but its last match is unplayed, so the fixture stays
    /// uncompleted.
    /// </summary>
    [Theory]
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, CWorldTourTeam.EMatchStatus.WIN, CWorldTourTeam.EMatchStatus.LOSE, true, 4)]
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, CWorldTourTeam.EMatchStatus.DRAW, CWorldTourTeam.EMatchStatus.LOSE, false, 3)]
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, CWorldTourTeam.EMatchStatus.WIN, CWorldTourTeam.EMatchStatus.NONE, false, 4)]
    public void AWorldTourTrophyIsWonOnceEveryMatchIsPlayedWithTheMinimumPoints(CWorldTourTeam.EMatchStatus a_e1, CWorldTourTeam.EMatchStatus a_e2,
        CWorldTourTeam.EMatchStatus a_eLast, bool a_bWon, int a_iPoints)
    {
        CGameFSM l_fsm = NewGame();
        SerializedSave.DeleteFile("User_WorldTourData");
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.WorldTour;
        l_fsm.OnWorldCupEntry();
        CFixtures l_asiaCup = l_fsm.m_CurrentTourData.Tour.GetSeason(1).m_lstOfFixtures[0];
        // The tour holds three trophies in all. The first fixture of season 1 is the one played.
        Assert.Equal(3, l_fsm.m_CurrentTourData.Tour.TotalTrophyCount);

        l_fsm.SelectWorldTourFixture(1, l_asiaCup.m_iID);
        l_fsm.PlayWorldTourMatch(0);
        l_fsm.RecordTourMatchResult(a_e1);
        l_fsm.PlayWorldTourMatch(1);
        l_fsm.RecordTourMatchResult(a_e2);
        l_fsm.PlayWorldTourMatch(2);
        l_fsm.RecordTourMatchResult(a_eLast);

        Assert.Equal(a_bWon, l_asiaCup.m_bCompleted);
        Assert.Equal(a_iPoints, l_asiaCup.UserPointForFixture);
        Assert.Equal(a_bWon ? 1 : 0, l_fsm.m_CurrentTourData.Tour.TrophyWonCount);
        // The tour data file is written whether or not the trophy is won.
        Assert.True(SerializedSave.FileExist("User_WorldTourData"));
    }

    [Fact]
    public void AnEventMatchSetsThePlayingCountryUntilTheEventIsOver()
    {
        CGameFSM l_fsm = NewGame();
        // Stored prefs are cleared so no event state from an earlier test is read back.
        PlayerPrefs.DeleteAll();
        CEventsManager l_events = MBSingleton<CEventsManager>.Instance;
        CEventBase l_event = new CEventBase();
        // The start and end times surround the present, so the event is active now. The one reward
        // entry gives 500 coins.
        l_event.Initilise(new JSON("{\"id\":7,\"start_time\":\"2000-01-01 00:00:00\",\"end_time\":\"2999-01-01 00:00:00\",\"rewards\":[{\"rank_from\":1,\"rank_to\":3,\"coins\":500}]}"));
        l_events.AddEvent(l_event);
        Assert.Equal(500, l_event.m_EventRewards[0].m_iCoins);

        // Before any match the playing country is -1. TriggerMatch then sets it to the first team
        // id, 40005.
        l_events.TournamentOverSanityCheck();
        Assert.Equal(-1, l_events.GetPlayingCountryId());
        l_events.TriggerMatch(40005, 40003);
        Assert.Equal(40005, l_events.GetPlayingCountryId());

        // Moving the end time a minute into the past makes the next sanity check treat the event
        // as over and reset the country to -1.
        l_event.m_EndTime = DateTime.Now.AddMinutes(-1);
        l_events.TournamentOverSanityCheck();
        Assert.Equal(-1, l_events.GetPlayingCountryId());
    }
}
