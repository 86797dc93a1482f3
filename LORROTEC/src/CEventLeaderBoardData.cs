/// <summary>The leaderboard an event ranks its players on, and how many places it shows.</summary>
[System.Serializable]
public class CEventLeaderBoardData
{
    /// <summary>The leaderboard's name.</summary>
    public string m_strName;
    /// <summary>The places shown.</summary>
    public int m_iTopCount;

    /// <summary>Reads the leaderboard from the event's "leaderboard" object.</summary>
    public void Initilise(JSON a_objJSON)
    {
        m_strName = a_objJSON["name"].Value;
        int.TryParse(a_objJSON["top_count"].Value, out m_iTopCount);
    }
}
