using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The card team management page (NGUI): the user's team, or the catalogue of the cards the user
/// holds (one label per card, with the player's name and levels).
/// </summary>
public class CTeamManagementNewPage : CUIPage
{
    /// <summary>The page while it is in the scene.</summary>
    public static CTeamManagementNewPage Instance;

    public GameObject m_TeamPanel;
    public GameObject m_CataloguePanel;
    public List<UILabel> m_lstCardLabels = new List<UILabel>();

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.PLAYERCARD_SCENE;
        Instance = this;
    }

    /// <summary>Opens on the team.</summary>
    protected override void OnStart()
    {
        base.OnStart();
        m_TeamPanel.SetActive(true);
        m_CataloguePanel.SetActive(false);
    }

    /// <summary>Shows the catalogue of the user's cards in place of the team; labels beyond the cards are cleared.</summary>
    public void ShowCardCatalogue()
    {
        m_TeamPanel.SetActive(false);
        m_CataloguePanel.SetActive(true);
        List<CInventoryItem> l_lstCards = GameFSM.UserInventory.Inventory.m_lstItems;
        for (int i = 0; i < m_lstCardLabels.Count; i++)
        {
            CIGModelPlayer l_player = i < l_lstCards.Count ? GameFSM.PlayerData.GetPlayerData(l_lstCards[i].m_iPlayerId) : null;
            m_lstCardLabels[i].text = l_player == null ? string.Empty
                : l_player.m_strPlayerName + "  BAT " + l_lstCards[i].m_iBattingLevel + "  BOWL " + l_lstCards[i].m_iBowlingLevel;
        }
    }
}
