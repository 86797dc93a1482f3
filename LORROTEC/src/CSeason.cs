using System.Collections.Generic;

/// <summary>A season of a tour or tournament: its fixtures and the user's points over them.</summary>
[System.Serializable]
public class CSeason
{
    /// <summary>The season id.</summary>
    public int m_iID;
    /// <summary>The season's fixtures.</summary>
    public List<CFixtures> m_lstOfFixtures = new List<CFixtures>();
    /// <summary>Points the user earned over the season's fixtures.</summary>
    public int SeasonPointsEarned;
    /// <summary>Points the season can give (2 a match).</summary>
    public int SeasonTotalPoints;
}
