/// <summary>A player card in the user's inventory: the player and the card's batting and bowling levels.</summary>
[System.Serializable]
public class CInventoryItem
{
    public int m_iPlayerId;
    public int m_iBattingLevel;
    public int m_iBowlingLevel;

    public CInventoryItem(int a_iPlayerId, int a_iBattingLevel, int a_iBowlingLevel)
    {
        m_iPlayerId = a_iPlayerId;
        m_iBattingLevel = a_iBattingLevel;
        m_iBowlingLevel = a_iBowlingLevel;
    }

    /// <summary>The card as "id,battingLevel,bowlingLevel", as the "inv" record holds it.</summary>
    public override string ToString()
    {
        return m_iPlayerId + "," + m_iBattingLevel + "," + m_iBowlingLevel;
    }
}
