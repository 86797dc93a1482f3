using System;
using System.Collections.Generic;

/// <summary>
/// Which advert placements show and how often, a master table kept by version. There is no game server: the table loads from its
/// saved copy or from Resources only.
/// </summary>
[Serializable]
public class ShowAdsData : MasterBase
{
    [NonSerialized]
    private static ShowAdsData m_objInstance;

    /// <summary>The advert placements.</summary>
    public List<ShowAdsDetails> m_AdsDetails = new List<ShowAdsDetails>();

    public ShowAdsData()
    {
        m_masterType = EMasterType.ShowAds;
    }

    protected override string ResourceName
    {
        get { return "ShowAdsData"; }
    }

    private ShowAdsData FromJSON(JSON a_objJSON)
    {
        ShowAdsData l_data = new ShowAdsData();
        if (a_objJSON != null)
        {
            int.TryParse(a_objJSON["version"], out l_data.m_iVersion);
        }
        return l_data;
    }

    /// <summary>No game server: the local copy stands.</summary>
    protected override void LoadFromServer()
    {
        PostLoadData();
    }

    public override void LoadData()
    {
        Load<ShowAdsData>(ref m_objInstance, Version, FromJSON);
    }

    public override void LoadDataCallBack(string a_strData)
    {
        LoadCallBack<ShowAdsData>(a_strData, ref m_objInstance, FromJSON);
    }

    protected override void PostLoadData()
    {
        CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
    }
}
