using System.Collections.Generic;

/// <summary>
/// The user's objectives and achievements as saved in the profile ("dob2", "storage2", "ach2"):
/// progress on each daily objective, values the objectives keep between sessions, and the count of
/// each objective event ever reached. Each part is saved as a JSON string of comma-separated values.
/// </summary>
[System.Serializable]
public class CObjectiveAndAchievementSaveData
{
    /// <summary>Progress on each daily objective, in the order of the manager's objectives.</summary>
    public List<int> m_lstDailyProgress = new List<int>();
    /// <summary>Values the objectives keep between sessions, as key=value.</summary>
    public Dictionary<string, string> m_dicLocalStorage = new Dictionary<string, string>();
    /// <summary>Count of each objective event ever reached, by eObjectiveEventType.</summary>
    public List<int> m_lstAchievements = new List<int>();

    /// <summary>Starts the day's objectives afresh: no progress on any.</summary>
    public void CreateDefaultDailyObjective()
    {
        m_lstDailyProgress.Clear();
        int l_iCount = CAchievementAndObjectiveManager.Instance.GetListOfDailyObjectives().Count;
        for (int i = 0; i < l_iCount; i++)
        {
            m_lstDailyProgress.Add(0);
        }
    }

    /// <summary>The daily progress, saved as "\"3,0\"".</summary>
    public string DaliyObjectiveObjectToCSVJSON()
    {
        return System.Text.Json.JsonSerializer.Serialize(string.Join(",", m_lstDailyProgress));
    }

    /// <summary>The kept values, saved as "\"key=value,...\"".</summary>
    public string LocalStorageObjectToCSVJSON()
    {
        List<string> l_lstPairs = new List<string>();
        foreach (KeyValuePair<string, string> l_pair in m_dicLocalStorage)
        {
            l_lstPairs.Add(l_pair.Key + "=" + l_pair.Value);
        }
        return System.Text.Json.JsonSerializer.Serialize(string.Join(",", l_lstPairs));
    }

    /// <summary>The achievement counts, saved as "\"12,1\"".</summary>
    public string AchivementObjectToCSVJSON()
    {
        return System.Text.Json.JsonSerializer.Serialize(string.Join(",", m_lstAchievements));
    }

    /// <summary>Reads back DaliyObjectiveObjectToCSVJSON.</summary>
    public void DaliyObjectiveCSVJSONToObject(string a_strJSON)
    {
        ReadInts(a_strJSON, m_lstDailyProgress);
    }

    /// <summary>Reads back LocalStorageObjectToCSVJSON.</summary>
    public void LocalStorageCSVJSONToObject(string a_strJSON)
    {
        m_dicLocalStorage.Clear();
        foreach (string l_strPair in Values(a_strJSON))
        {
            int l_iEquals = l_strPair.IndexOf('=');
            if (l_iEquals > 0)
            {
                m_dicLocalStorage[l_strPair.Substring(0, l_iEquals)] = l_strPair.Substring(l_iEquals + 1);
            }
        }
    }

    /// <summary>Reads back AchivementObjectToCSVJSON.</summary>
    public void AchivementCSVJSONToObject(string a_strJSON)
    {
        ReadInts(a_strJSON, m_lstAchievements);
    }

    private static void ReadInts(string a_strJSON, List<int> a_lstInto)
    {
        a_lstInto.Clear();
        foreach (string l_strValue in Values(a_strJSON))
        {
            a_lstInto.Add(int.Parse(l_strValue));
        }
    }

    private static string[] Values(string a_strJSON)
    {
        return System.Text.Json.JsonSerializer.Deserialize<string>(a_strJSON).Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
    }
}
