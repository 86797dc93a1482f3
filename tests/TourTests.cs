using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The tournament (its fresh schedule, the user's result and the computer's matches up to the
/// user's next one, the reset), the world tour's fixture completion, and the events' progress.
/// </summary>
public class TourTests
{
    private static CGameFSM NewGame()
    {
        EngineLoop.Reset();
        new GameObject("RI_UIManager").AddComponent<RI_UIManager>();
        CGameFSM l_fsm = new GameObject("GameFSM").AddComponent<CGameFSM>();
        CGameFSM.Instance = l_fsm;
        return l_fsm;
    }

    [Fact]
    public void TheTournamentOpensOnAFreshScheduleAndPlaysOnToTheUsersNextMatchThenResets()
    {
        CGameFSM l_fsm = NewGame();
        new GameObject("Tournament").AddComponent<IPLTournamentState>();
        SerializedSave.DeleteFile("User_IPLTourData");

        l_fsm.ChangeStateToIPLTournament();

        Assert.IsType<IPLTournamentState>(l_fsm.CurrentState);
        Assert.Equal(CGameFSM.EGameMode.IPLTournament, l_fsm.CurrentGameMode);
        Assert.Equal(56, l_fsm.m_lstOfIPLTeamFixture.Count);
        Assert.All(new[] { 40001, 40002, 40003, 40004, 40005, 40006, 40007, 40008 },
            a_id => Assert.Equal(14, l_fsm.m_lstOfIPLTeamFixture.FindAll(a_match => a_match.HasTeam(a_id)).Count));

        CWorldTourTeam l_first = l_fsm.m_lstOfIPLTeamFixture.Find(a_match => a_match.HasTeam(l_fsm.m_KKRTeamID));
        l_fsm.m_OnGoingIPLMatch = l_first;
        Assert.Equal(1, l_fsm.GetTournamentMatchId());
        l_fsm.RecordIPLMatchResult(CWorldTourTeam.EMatchStatus.WIN, l_fsm.m_KKRTeamID, 1.5f);

        Assert.Equal(CWorldTourTeam.EMatchStatus.WIN, l_first.m_MatchStatus);
        int l_iNextUserMatch = l_fsm.m_lstOfIPLTeamFixture.FindIndex(a_match => a_match.m_MatchStatus == CWorldTourTeam.EMatchStatus.NOT_STARTED);
        Assert.True(l_fsm.m_lstOfIPLTeamFixture[l_iNextUserMatch].HasTeam(l_fsm.m_KKRTeamID));
        Assert.All(l_fsm.m_lstOfIPLTeamFixture.GetRange(0, l_iNextUserMatch), a_match => Assert.NotEqual(CWorldTourTeam.EMatchStatus.NOT_STARTED, a_match.m_MatchStatus));
        Assert.True(SerializedSave.FileExist("User_IPLTourData"));

        l_fsm.RestartIPLTournament();

        Assert.False(SerializedSave.FileExist("User_IPLTourData"));
        Assert.All(l_fsm.m_lstOfIPLTeamFixture, a_match => Assert.Equal(CWorldTourTeam.EMatchStatus.NOT_STARTED, a_match.m_MatchStatus));
    }

    [Fact]
    public void TheLeaguesEndCompletesItAndTheSemiFinalsEndSetsTheFinal()
    {
        CGameFSM l_fsm = NewGame();
        SerializedSave.DeleteFile("User_IPLTourData");
        l_fsm.LoadIPLTournament();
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
        l_fsm.m_OnGoingIPLMatch = l_fsm.m_lstOfFixtures[1].m_lstOfTeam[0];
        l_fsm.OnTournamentPlayButtonClick(40005, 40001);
        CWorldTourTeam l_otherSemi = l_fsm.m_lstOfFixtures[1].m_lstOfTeam[1];
        Assert.Equal(new[] { 40002, 40003 }, new[] { l_otherSemi.m_team1ID, l_otherSemi.m_team2ID });

        l_fsm.RecordIPLMatchResult(CWorldTourTeam.EMatchStatus.WIN, 40005, 1f);

        CWorldTourTeam l_final = l_fsm.m_lstOfFixtures[2].m_lstOfTeam[0];
        Assert.True(l_fsm.m_lstOfFixtures[1].m_bCompleted);
        Assert.Equal(40005, l_final.m_team1ID);
        Assert.Equal(l_otherSemi.m_winningTeamID, l_final.m_team2ID);
    }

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
        Assert.True(SerializedSave.FileExist("User_WorldTourData"));
    }

    [Fact]
    public void AnEventMatchSetsThePlayingCountryUntilTheEventIsOver()
    {
        CGameFSM l_fsm = NewGame();
        PlayerPrefs.DeleteAll();
        CEventsManager l_events = MBSingleton<CEventsManager>.Instance;
        CEventBase l_event = new CEventBase();
        l_event.Initilise(new JSON("{\"id\":7,\"start_time\":\"2000-01-01 00:00:00\",\"end_time\":\"2999-01-01 00:00:00\",\"rewards\":[{\"rank_from\":1,\"rank_to\":3,\"coins\":500}]}"));
        l_events.AddEvent(l_event);
        Assert.Equal(500, l_event.m_EventRewards[0].m_iCoins);

        l_events.TournamentOverSanityCheck();
        Assert.Equal(-1, l_events.GetPlayingCountryId());
        l_events.TriggerMatch(40005, 40003);
        Assert.Equal(40005, l_events.GetPlayingCountryId());

        l_event.m_EndTime = DateTime.Now.AddMinutes(-1);
        l_events.TournamentOverSanityCheck();
        Assert.Equal(-1, l_events.GetPlayingCountryId());
    }
}
