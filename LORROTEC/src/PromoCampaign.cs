/// <summary>
/// One promotional campaign: the region and number it runs under and its time window
/// ("dd/MM/yy,HH:mm:ss", all zeros when unset).
/// </summary>
[System.Serializable]
public class PromoCampaign
{
    /// <summary>Regions a campaign may run in.</summary>
    public enum Regions
    {
        IND,
    }

    /// <summary>Region the campaign runs in.</summary>
    public Regions m_eRegion;
    /// <summary>Number of the campaign within its region.</summary>
    public int m_iCampaignId;
    /// <summary>Start of the campaign window.</summary>
    public string m_startTime = "00/00/00,00:00:00";
    /// <summary>End of the campaign window.</summary>
    public string m_endTime = "00/00/00,00:00:00";
}
