using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A tour: its seasons, each of fixtures of matches. The world tour, the world cup (one season
/// whose fixtures are its stages: group, qualifiers, semi-finals, final) and the tournament
/// (one season: league, semi-finals, final) are all tours. A fresh tour is read from Resources;
/// the user's progress is saved as CSV rows in JSON arrays.
/// </summary>
[System.Serializable]
public class CWorldTour
{
    /// <summary>The tour's seasons.</summary>
    public List<CSeason> m_lstOfSeason = new List<CSeason>();
    /// <summary>Trophies (fixtures) in the tour, and those the user has won.</summary>
    public int TotalTrophyCount;
    public int TrophyWonCount;

    /// <summary>The fresh tour held in Resources at this path, or null when it is missing.</summary>
    public static CWorldTour Load(string a_strPath)
    {
        TextAsset l_asset = Resources.Load(a_strPath, typeof(TextAsset)) as TextAsset;
        if (l_asset == null)
        {
            DebugUtils.Error("CWorldTour: no tour at " + a_strPath);
            return null;
        }
        return JsonUtility.FromJson<CWorldTour>(l_asset.text);
    }

    /// <summary>The season with this id, or null.</summary>
    public CSeason GetSeason(int a_iID)
    {
        return m_lstOfSeason.Find(a_season => a_season.m_iID == a_iID);
    }

    /// <summary>Each season as "id,points earned,total points".</summary>
    public string GetSeasonString()
    {
        List<string> l_lstRows = new List<string>();
        foreach (CSeason l_season in m_lstOfSeason)
        {
            l_lstRows.Add(Csv(l_season.m_iID, l_season.SeasonPointsEarned, l_season.SeasonTotalPoints));
        }
        return ToJsonArray(l_lstRows);
    }

    /// <summary>Each fixture as "season,fixture,played,won,drawn,points,completed".</summary>
    public string GetFixtureString()
    {
        List<string> l_lstRows = new List<string>();
        foreach (CSeason l_season in m_lstOfSeason)
        {
            foreach (CFixtures l_fixture in l_season.m_lstOfFixtures)
            {
                l_lstRows.Add(Csv(l_season.m_iID, l_fixture.m_iID, l_fixture.m_MatchPlayed, l_fixture.m_MatchWon, l_fixture.m_MatchDrawn,
                    l_fixture.UserPointForFixture, l_fixture.m_bCompleted));
            }
        }
        return ToJsonArray(l_lstRows);
    }

    /// <summary>Each match as "season,fixture,match,team1,team2,status,winner,run rate".</summary>
    public string GetFixtureTeamString()
    {
        List<string> l_lstRows = new List<string>();
        foreach (CSeason l_season in m_lstOfSeason)
        {
            foreach (CFixtures l_fixture in l_season.m_lstOfFixtures)
            {
                AddTeamRows(l_lstRows, l_season.m_iID, l_fixture);
            }
        }
        return ToJsonArray(l_lstRows);
    }

    /// <summary>The world cup's group stage matches, as GetFixtureTeamString writes them.</summary>
    public string WorldCupGroupStageTeamObjectToCSVJSON() { return WorldCupStageToCSVJSON(0); }
    /// <summary>The world cup's qualifier matches.</summary>
    public string WorldCupQualifiersTeamObjectToCSVJSON() { return WorldCupStageToCSVJSON(1); }
    /// <summary>The world cup's semi-final matches.</summary>
    public string WorldCupSemiFinalsTeamObjectToCSVJSON() { return WorldCupStageToCSVJSON(2); }
    /// <summary>The world cup's final.</summary>
    public string WorldCupFinalsTeamObjectToCSVJSON() { return WorldCupStageToCSVJSON(3); }

    private string WorldCupStageToCSVJSON(int a_iStage)
    {
        List<string> l_lstRows = new List<string>();
        if (m_lstOfSeason.Count > 0 && m_lstOfSeason[0].m_lstOfFixtures.Count > a_iStage)
        {
            AddTeamRows(l_lstRows, m_lstOfSeason[0].m_iID, m_lstOfSeason[0].m_lstOfFixtures[a_iStage]);
        }
        return ToJsonArray(l_lstRows);
    }

    /// <summary>Reads back GetSeasonString: each season named takes its points; rows of unknown seasons are skipped.</summary>
    public void SetSeasonString(string a_strJSON)
    {
        foreach (string[] l_arrRow in Rows(a_strJSON, 3))
        {
            CSeason l_season = GetSeason(Int(l_arrRow[0]));
            if (l_season != null)
            {
                l_season.SeasonPointsEarned = Int(l_arrRow[1]);
                l_season.SeasonTotalPoints = Int(l_arrRow[2]);
            }
        }
    }

    /// <summary>Reads back GetFixtureString: each fixture named takes its tally.</summary>
    public void SetFixtureString(string a_strJSON)
    {
        foreach (string[] l_arrRow in Rows(a_strJSON, 7))
        {
            CFixtures l_fixture = GetFixture(Int(l_arrRow[0]), Int(l_arrRow[1]));
            if (l_fixture != null)
            {
                l_fixture.m_MatchPlayed = Int(l_arrRow[2]);
                l_fixture.m_MatchWon = Int(l_arrRow[3]);
                l_fixture.m_MatchDrawn = Int(l_arrRow[4]);
                l_fixture.UserPointForFixture = Int(l_arrRow[5]);
                l_fixture.m_bCompleted = bool.Parse(l_arrRow[6]);
            }
        }
    }

    /// <summary>
    /// Reads back GetFixtureTeamString, or a world cup stage's rows (they carry their season and
    /// fixture): each match named takes its teams, status, winner and run rate.
    /// </summary>
    public void SetFixtureTeamString(string a_strJSON)
    {
        foreach (string[] l_arrRow in Rows(a_strJSON, 8))
        {
            CFixtures l_fixture = GetFixture(Int(l_arrRow[0]), Int(l_arrRow[1]));
            int l_iMatchID = Int(l_arrRow[2]);
            CWorldTourTeam l_team = l_fixture == null ? null : l_fixture.m_lstOfTeam.Find(a_team => a_team.m_iID == l_iMatchID);
            if (l_team != null)
            {
                l_team.m_team1ID = Int(l_arrRow[3]);
                l_team.m_team2ID = Int(l_arrRow[4]);
                l_team.m_MatchStatus = (CWorldTourTeam.EMatchStatus)System.Enum.Parse(typeof(CWorldTourTeam.EMatchStatus), l_arrRow[5]);
                l_team.m_winningTeamID = Int(l_arrRow[6]);
                l_team.m_RunRate = float.Parse(l_arrRow[7], CultureInfo.InvariantCulture);
            }
        }
    }

    private CFixtures GetFixture(int a_iSeasonID, int a_iFixtureID)
    {
        CSeason l_season = GetSeason(a_iSeasonID);
        return l_season == null ? null : l_season.m_lstOfFixtures.Find(a_fixture => a_fixture.m_iID == a_iFixtureID);
    }

    private static IEnumerable<string[]> Rows(string a_strJSON, int a_iFields)
    {
        foreach (string l_strRow in System.Text.Json.JsonSerializer.Deserialize<List<string>>(a_strJSON))
        {
            string[] l_arrRow = l_strRow.Split(',');
            if (l_arrRow.Length == a_iFields)
            {
                yield return l_arrRow;
            }
        }
    }

    private static int Int(string a_strValue)
    {
        return int.Parse(a_strValue, CultureInfo.InvariantCulture);
    }

    private static void AddTeamRows(List<string> a_lstRows, int a_iSeasonID, CFixtures a_fixture)
    {
        foreach (CWorldTourTeam l_team in a_fixture.m_lstOfTeam)
        {
            a_lstRows.Add(Csv(a_iSeasonID, a_fixture.m_iID, l_team.m_iID, l_team.m_team1ID, l_team.m_team2ID, l_team.m_MatchStatus,
                l_team.m_winningTeamID, l_team.m_RunRate));
        }
    }

    private static string Csv(params object[] a_arrValues)
    {
        string[] l_arrText = new string[a_arrValues.Length];
        for (int l_i = 0; l_i < a_arrValues.Length; l_i++)
        {
            l_arrText[l_i] = System.Convert.ToString(a_arrValues[l_i], CultureInfo.InvariantCulture);
        }
        return string.Join(",", l_arrText);
    }

    private static string ToJsonArray(List<string> a_lstRows)
    {
        return System.Text.Json.JsonSerializer.Serialize(a_lstRows);
    }
}
