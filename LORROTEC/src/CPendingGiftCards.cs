using System.Collections.Generic;

/// <summary>
/// Player cards gifted to the user and waiting in the mailbox, by player id. Its record
/// ("pendingGiftCard") is the ids, each followed by ';'.
/// </summary>
[System.Serializable]
public class CPendingGiftCards
{
    public List<int> m_lstPlayerIds = new List<int>();

    /// <summary>The gift cards from their record.</summary>
    public static CPendingGiftCards FromString(string a_strRecord)
    {
        CPendingGiftCards l_cards = new CPendingGiftCards();
        foreach (string l_strId in (a_strRecord ?? string.Empty).Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            l_cards.m_lstPlayerIds.Add(int.Parse(l_strId));
        }
        return l_cards;
    }

    /// <summary>The gift cards' record.</summary>
    public string GetString()
    {
        return m_lstPlayerIds.Count == 0 ? string.Empty : string.Join(";", m_lstPlayerIds) + ";";
    }
}
