using System.Collections.Generic;

/// <summary>
/// One fixture of a season: a league, a knockout round or one trophy of the world tour, with its
/// matches and the user's tally in it. The tally is rebuilt from the matches' statuses.
/// </summary>
[System.Serializable]
public class CFixtures
{
    /// <summary>The fixture id within its season (in the tournament 0 is the league, 1 the semi-finals, 2 the final).</summary>
    public int m_iID;
    /// <summary>The fixture's name as shown.</summary>
    public string m_strFixtureName;
    /// <summary>The fixture's matches, in play order.</summary>
    public List<CWorldTourTeam> m_lstOfTeam = new List<CWorldTourTeam>();
    /// <summary>The points needed to win the fixture's trophy.</summary>
    public int m_iMinimumPoints;
    /// <summary>Matches played, won and drawn by the user.</summary>
    public int m_MatchPlayed;
    public int m_MatchWon;
    public int m_MatchDrawn;
    /// <summary>The points the user earned in the fixture.</summary>
    public int m_iUserPointForFixture;
    /// <summary>True once every match is played and the user has the minimum points.</summary>
    public bool m_bCompleted;

    /// <summary>The points the user earned in the fixture (2 a win, 1 a draw).</summary>
    public int UserPointForFixture
    {
        get { return m_iUserPointForFixture; }
        set { m_iUserPointForFixture = value; }
    }
}
