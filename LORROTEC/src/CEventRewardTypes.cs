/// <summary>An event's reward for a band of finishing ranks.</summary>
[System.Serializable]
public class CEventRewardTypes
{
    /// <summary>The best and worst rank the reward is for.</summary>
    public int m_iRankFrom;
    public int m_iRankTo;
    /// <summary>Coins the reward gives.</summary>
    public int m_iCoins;

    /// <summary>Reads the reward from one element of the event's "rewards" array.</summary>
    public void Initilise(JSON a_objJSON)
    {
        int.TryParse(a_objJSON["rank_from"].Value, out m_iRankFrom);
        int.TryParse(a_objJSON["rank_to"].Value, out m_iRankTo);
        int.TryParse(a_objJSON["coins"].Value, out m_iCoins);
    }
}
