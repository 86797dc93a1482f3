using System.Collections.Generic;

/// <summary>One tab of the store (gold, card packs...): the items it lists.</summary>
[System.Serializable]
public class CTabValues
{
    /// <summary>The items of the tab, shown in the order of their m_ItemOrderNo.</summary>
    public List<CTabContentValue> m_Contents = new List<CTabContentValue>();
}
