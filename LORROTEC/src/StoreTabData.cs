using System;
using System.Collections.Generic;

/// <summary>
/// The layout of the store's tabs, a master table kept by version. There is no game server: the table loads from its
/// saved copy or from Resources only.
/// </summary>
[Serializable]
public class StoreTabData : MasterBase
{
    [NonSerialized]
    private static StoreTabData m_objInstance;

    public StoreTabData()
    {
        m_masterType = EMasterType.StoreTabData;
    }

    protected override string ResourceName
    {
        get { return "StoreTabData"; }
    }

    private StoreTabData FromJSON(JSON a_objJSON)
    {
        StoreTabData l_data = new StoreTabData();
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
        Load<StoreTabData>(ref m_objInstance, Version, FromJSON);
    }

    public override void LoadDataCallBack(string a_strData)
    {
        LoadCallBack<StoreTabData>(a_strData, ref m_objInstance, FromJSON);
    }

    protected override void PostLoadData()
    {
        CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
    }
}
