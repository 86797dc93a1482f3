using System.Collections.Generic;

/// <summary>
/// The mailbox page (NGUI): a row per player card gifted to the user (CUserInventory.PendingGiftCards)
/// with the player's name; collecting one takes the card into the inventory and the squad.
/// </summary>
public class CMailBoxPage : CUIPage
{
    /// <summary>The rows' card names, in the order of the gift cards; rows beyond them are cleared.</summary>
    public List<UILabel> m_lstCardNames = new List<UILabel>();

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.MAILBOX_PAGE;
    }

    protected override void OnStart()
    {
        base.OnStart();
        ShowCards();
    }

    private void ShowCards()
    {
        List<int> l_lstIds = Singleton<CUserInventory>.Instance.PendingGiftCards.m_lstPlayerIds;
        for (int i = 0; i < m_lstCardNames.Count; i++)
        {
            m_lstCardNames[i].text = i < l_lstIds.Count ? GameFSM.PlayerData.GetPlayerData(l_lstIds[i]).m_strPlayerName : string.Empty;
        }
    }

    /// <summary>
    /// Takes the gift card of row a_iIndex out of the mailbox into the inventory (which saves both)
    /// and makes the player the user's own.
    /// </summary>
    public void OnCollectClicked(int a_iIndex)
    {
        CUserInventory l_inventory = Singleton<CUserInventory>.Instance;
        int l_iID = l_inventory.PendingGiftCards.m_lstPlayerIds[a_iIndex];
        l_inventory.PendingGiftCards.m_lstPlayerIds.RemoveAt(a_iIndex);
        l_inventory.AddItemListToInventory(new List<CPlayerData> { l_inventory.GetNewPlayerDataFromID(l_iID, -1) });
        CGameSettings.SetPlayerOwn(l_iID, true);
        ShowCards();
    }

    /// <summary>Back to the main menu.</summary>
    public void OnBackClicked()
    {
        GameFSM.ChangeStateToMainMenu();
    }
}
