using System;
using System.Collections.Generic;

/// <summary>
/// The promotional campaigns read from the promotion master table:
/// {"campaigns":[{"region":"IND","id":5,"startTime":"...","endTime":"..."}]}.
/// </summary>
public class CPromotionalPopupValues
{
    private readonly List<PromoCampaign> m_lstCampaigns = new List<PromoCampaign>();

    /// <summary>Reads the campaigns, replacing those held; entries of an unknown region are skipped.</summary>
    public void ReadFromJSONText(JSON a_objJSON)
    {
        m_lstCampaigns.Clear();
        if (a_objJSON == null)
        {
            return;
        }
        JSON l_campaigns = a_objJSON["campaigns"];
        for (int i = 0; i < l_campaigns.Count; i++)
        {
            JSON l_entry = l_campaigns[i];
            PromoCampaign l_campaign = new PromoCampaign();
            if (!Enum.TryParse(l_entry["region"].Value, out l_campaign.m_eRegion))
            {
                continue;
            }
            int.TryParse(l_entry["id"].Value, out l_campaign.m_iCampaignId);
            if (l_entry.ContainsKey("startTime"))
            {
                l_campaign.m_startTime = l_entry["startTime"];
            }
            if (l_entry.ContainsKey("endTime"))
            {
                l_campaign.m_endTime = l_entry["endTime"];
            }
            m_lstCampaigns.Add(l_campaign);
        }
    }

    /// <summary>The campaign of the region under that number; null when there is none.</summary>
    public PromoCampaign GetCampaign(PromoCampaign.Regions a_eRegion, int a_iCampaignId)
    {
        return m_lstCampaigns.Find(a_campaign => a_campaign.m_eRegion == a_eRegion && a_campaign.m_iCampaignId == a_iCampaignId);
    }
}
