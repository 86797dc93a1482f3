using System;
using System.Collections.Generic;

/// <summary>
/// One innings of a live scenario's over JSON: the batting team, its score so far, whether it is
/// the innings being played, and its batsmen and bowlers. The players arrive as "id:status"
/// entries and are turned into player records before use.
/// </summary>
[Serializable]
public class CInning
{
    public int battingTeamID;
    public int TotalRuns;
    public int TotalWickets;
    public int TotalBalls;
    public bool CurrentPlayingInning;
    /// <summary>Batsmen as "playerID:status" entries, as in the JSON.</summary>
    public List<string> BattingPlayers;
    /// <summary>Bowlers as "playerID:status" entries, as in the JSON.</summary>
    public List<string> BowlingPlayers;

    [NonSerialized]
    public List<CInningBatsmanPlayer> GetBattingPlayers = new List<CInningBatsmanPlayer>();
    [NonSerialized]
    public List<CInningBowlerPlayer> GetBowlingPlayers = new List<CInningBowlerPlayer>();

    /// <summary>Turns the batsman entries into batsman records.</summary>
    public void AddBattingPlayerData()
    {
        GetBattingPlayers = new List<CInningBatsmanPlayer>();
        foreach (string l_entry in BattingPlayers ?? new List<string>())
        {
            string[] l_parts = l_entry.Split(':');
            GetBattingPlayers.Add(new CInningBatsmanPlayer { playerID = l_parts[0].Trim(), status = l_parts.Length > 1 ? l_parts[1].Trim() : string.Empty });
        }
    }

    /// <summary>Turns the bowler entries into bowler records.</summary>
    public void AddBowlingPlayerData()
    {
        GetBowlingPlayers = new List<CInningBowlerPlayer>();
        foreach (string l_entry in BowlingPlayers ?? new List<string>())
        {
            string[] l_parts = l_entry.Split(':');
            GetBowlingPlayers.Add(new CInningBowlerPlayer { playerID = l_parts[0].Trim(), status = l_parts.Length > 1 ? l_parts[1].Trim() : string.Empty });
        }
    }

    /// <summary>Makes the innings consistent: no negative figures, and wickets within ten.</summary>
    public void Init()
    {
        TotalRuns = Math.Max(0, TotalRuns);
        TotalBalls = Math.Max(0, TotalBalls);
        TotalWickets = Math.Min(Math.Max(0, TotalWickets), CGameSettings.m_MaxWickets);
    }

    /// <summary>
    /// For the innings being played, stores its batting and bowling teams and the striker,
    /// non-striker and bowler marked by their status in the scenario data.
    /// </summary>
    public void SetCurrentBowlerAndBatsman(CIPLMatchData a_data)
    {
        if (!CurrentPlayingInning)
        {
            return;
        }
        a_data.CurrentBattingTeamID = battingTeamID;
        a_data.CurrentBowlingTeamID = battingTeamID == a_data.MatchData.userTeamID ? a_data.MatchData.opponentTeamID : a_data.MatchData.userTeamID;
        foreach (CInningBatsmanPlayer l_player in GetBattingPlayers)
        {
            if (l_player.status == "x1" || l_player.status == "y1")
            {
                a_data.CurrentStrikerID = int.Parse(l_player.playerID);
            }
            else if (l_player.status == "x2" || l_player.status == "y2")
            {
                a_data.CurrentNonStrikerID = int.Parse(l_player.playerID);
            }
        }
        foreach (CInningBowlerPlayer l_player in GetBowlingPlayers)
        {
            if (l_player.status == "x" || l_player.status == "y")
            {
                a_data.CurrentBolwerID = int.Parse(l_player.playerID);
            }
        }
    }

    /// <summary>For the innings being played, sets whether the user's team is batting.</summary>
    public void GetUserMatchStatus(CIPLMatchData a_data)
    {
        if (CurrentPlayingInning)
        {
            CGameSettings.IsPlayerBatting = battingTeamID == a_data.MatchData.userTeamID;
        }
    }
}
