using System.Collections.Generic;

/// <summary>
/// The sale offers the user has bought, by offer name, so a one-time offer is not shown again. Its
/// record ("sales") is the names, each followed by ';'.
/// </summary>
[System.Serializable]
public class COfferDataSales
{
    public List<string> m_lstBoughtOffers = new List<string>();

    /// <summary>The bought offers from their record.</summary>
    public static COfferDataSales FromString(string a_strRecord)
    {
        COfferDataSales l_sales = new COfferDataSales();
        l_sales.m_lstBoughtOffers.AddRange((a_strRecord ?? string.Empty).Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries));
        return l_sales;
    }

    /// <summary>The bought offers' record.</summary>
    public string GetString()
    {
        return m_lstBoughtOffers.Count == 0 ? string.Empty : string.Join(";", m_lstBoughtOffers) + ";";
    }
}
