/// <summary>One item listed on a store tab.</summary>
[System.Serializable]
public class CTabContentValue
{
    /// <summary>Place of the item on its tab, lowest first.</summary>
    public int m_ItemOrderNo;
}
