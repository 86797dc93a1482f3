using System;
using System.Collections.Generic;

/// <summary>
/// The sale popup shown at the main menu: its texts, offers, modes and time window, a master table kept by version. There is no game server: the table loads from its
/// saved copy or from Resources only.
/// </summary>
[Serializable]
public class SalePopup : MasterBase
{
    [NonSerialized]
    private static SalePopup m_objInstance;

    /// <summary>Modes in which the popup shows.</summary>
    public List<Modes> m_modes = new List<Modes>();
    /// <summary>Items offered.</summary>
    public List<Offer> m_offers = new List<Offer>();
    /// <summary>Small print under the offers.</summary>
    public string m_disclaimerText;
    /// <summary>Text of the star burst on the top bar.</summary>
    public string m_starBurstTextOnTopBar;
    /// <summary>True when the popup shows on reaching the main menu.</summary>
    public bool m_showPopupAtMainMenu = true;
    /// <summary>How many offers the sale page can show.</summary>
    public int m_number_of_items_supported_on_sales_ui = 3;
    /// <summary>True when only the first offer shows as a picture.</summary>
    public bool m_showOnlyFirstItemAsImage;
    /// <summary>Start of the sale window.</summary>
    public string m_startTime;
    /// <summary>End of the sale window.</summary>
    public string m_endTime;
    /// <summary>Milliseconds between two showings of the popup.</summary>
    public int m_popupFrequencyInMS;
    /// <summary>Line under the header.</summary>
    public string m_subHeaderText;
    /// <summary>Header of the popup.</summary>
    public string m_headerText;

    public SalePopup()
    {
        m_masterType = EMasterType.SalesPopUp;
    }

    protected override string ResourceName
    {
        get { return "SalePopup"; }
    }

    private SalePopup FromJSON(JSON a_objJSON)
    {
        SalePopup l_data = new SalePopup();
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
        Load<SalePopup>(ref m_objInstance, Version, FromJSON);
    }

    public override void LoadDataCallBack(string a_strData)
    {
        LoadCallBack<SalePopup>(a_strData, ref m_objInstance, FromJSON);
    }

    protected override void PostLoadData()
    {
        CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
    }
}
