/// <summary>
/// One match of a tour or tournament fixture: the two teams, when it is played, how it went for
/// the user and, once played, who won and by what run-rate margin.
/// </summary>
[System.Serializable]
public class CWorldTourTeam
{
    /// <summary>How a fixture match stands for the user.</summary>
    public enum EMatchStatus
    {
        NOT_STARTED,
        WIN,
        LOSE,
        DRAW,
        NONE,
        OnGoing,
        NotPlayed,
    }

    /// <summary>The match id: league matches count up from 1, 100 and 101 are the semi-finals, 1000 the final.</summary>
    public int m_iID;
    /// <summary>The first team; 0 while a knockout team is still to be decided.</summary>
    public int m_team1ID;
    /// <summary>The second team; 0 while a knockout team is still to be decided.</summary>
    public int m_team2ID;
    /// <summary>How the match stands.</summary>
    public EMatchStatus m_MatchStatus = EMatchStatus.NOT_STARTED;
    /// <summary>The winner's team id once the match is played.</summary>
    public int m_winningTeamID;
    /// <summary>The winner's run-rate margin, added to the winner's net run rate and taken from the loser's.</summary>
    public float m_RunRate;
    /// <summary>The match date as shown.</summary>
    public string m_Date;

    /// <summary>True when the team plays in this match.</summary>
    public bool HasTeam(int a_iTeamID)
    {
        return m_team1ID == a_iTeamID || m_team2ID == a_iTeamID;
    }
}
