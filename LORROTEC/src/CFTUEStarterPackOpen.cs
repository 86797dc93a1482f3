using System;
using System.Collections.Generic;

/// <summary>
/// The starter pack's second page (NGUI): the pack opened, showing the cards it granted (the
/// user's first eleven), and its button to go on. The state listening is told of the button.
/// </summary>
public class CFTUEStarterPackOpen : CUIPage
{
    /// <summary>A label per card shown, filled with the granted players' names in order.</summary>
    public List<UILabel> m_lstCardNames = new List<UILabel>();
    private Action m_onOpen;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.FTUE_STARTER_PACK_OPEN;
    }

    /// <summary>Shows the pack's cards, the economy's first eleven.</summary>
    protected override void OnStart()
    {
        base.OnStart();
        int[] l_arrIDs = Singleton<CMasterTables>.Instance.EconomyValuesInstance.FirstElevenIDS;
        for (int i = 0; i < m_lstCardNames.Count; i++)
        {
            CIGModelPlayer l_player = i < l_arrIDs.Length ? GameFSM.PlayerData.GetPlayerData(l_arrIDs[i]) : null;
            m_lstCardNames[i].text = l_player != null ? l_player.m_strPlayerName : string.Empty;
        }
    }

    /// <summary>Who is told of the button.</summary>
    public void SetListener(Action a_onOpen)
    {
        m_onOpen = a_onOpen;
    }

    /// <summary>The button to go on.</summary>
    public void OnOpenClicked()
    {
        if (m_onOpen != null)
        {
            m_onOpen();
        }
    }
}
