/// <summary>What a team needs to enter an event: a minimum team strength and an entry fee in coins.</summary>
[System.Serializable]
public class CEventEntryCriteria
{
    /// <summary>The least team strength that may enter.</summary>
    public int m_iMinTeamStrength;
    /// <summary>Coins the entry costs.</summary>
    public int m_iEntryFee;

    /// <summary>Reads the criteria from the event's "entry_criteria" object.</summary>
    public void Initilise(JSON a_objJSON)
    {
        int.TryParse(a_objJSON["min_team_strength"].Value, out m_iMinTeamStrength);
        int.TryParse(a_objJSON["entry_fee"].Value, out m_iEntryFee);
    }
}
