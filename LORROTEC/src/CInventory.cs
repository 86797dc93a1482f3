using System.Collections.Generic;
using System.Text;

/// <summary>
/// The user's card slots and cards. Its record ("inv") is "slots,purchasedSlotBlocks;" followed by
/// one "id,battingLevel,bowlingLevel;" per card, so the card count is the segment count less two.
/// </summary>
[System.Serializable]
public class CInventory
{
    public int m_iSlots;
    /// <summary>How many blocks of slots were bought; it prices the next block.</summary>
    public int PurchasedInventorySlotCount;
    public List<CInventoryItem> m_lstItems = new List<CInventoryItem>();

    public CInventory(int a_iSlots)
    {
        m_iSlots = a_iSlots;
    }

    /// <summary>The inventory from its record; an empty record gives an empty inventory of no slots.</summary>
    public static CInventory FromString(string a_strRecord)
    {
        CInventory l_inventory = new CInventory(0);
        string[] l_arrSegments = (a_strRecord ?? string.Empty).Split(';');
        string[] l_arrHead = l_arrSegments[0].Split(',');
        if (l_arrHead[0] == string.Empty)
        {
            return l_inventory;
        }
        l_inventory.m_iSlots = int.Parse(l_arrHead[0]);
        l_inventory.PurchasedInventorySlotCount = l_arrHead.Length > 1 ? int.Parse(l_arrHead[1]) : 0;
        for (int i = 1; i < l_arrSegments.Length; i++)
        {
            if (l_arrSegments[i] == string.Empty)
            {
                continue;
            }
            string[] l_arrCard = l_arrSegments[i].Split(',');
            l_inventory.m_lstItems.Add(new CInventoryItem(int.Parse(l_arrCard[0]), int.Parse(l_arrCard[1]), int.Parse(l_arrCard[2])));
        }
        return l_inventory;
    }

    /// <summary>The inventory's record.</summary>
    public string GetString()
    {
        StringBuilder l_sb = new StringBuilder();
        l_sb.Append(m_iSlots).Append(',').Append(PurchasedInventorySlotCount).Append(';');
        foreach (CInventoryItem l_item in m_lstItems)
        {
            l_sb.Append(l_item).Append(';');
        }
        return l_sb.ToString();
    }
}
