/*
 * Fills the low-inventory popup with the total and free slot counts and the next slot price, and
 * starts a slot purchase through the shared purchase handler. The buy button subscribes
 * ShowPopupOfType to the handler's confirmation-buy event, and ShowPopupOfType hands any popup
 * type it receives to the common purchase flow page.
 */
using UnityEngine;

public class CPromoBuyInventoryPopup : CObjectBehaviour
{
    public UILabel m_TotalSlots;
    public UILabel m_FreeSlots;
    public UILabel m_YouGetInventory;
    public UILabel m_ButtonLabel;
    public UIPanel m_InventoryPanel;

    /// <summary>
    /// Free slots are total minus used, and can be negative if the item count exceeds the slot
    /// count.
    /// </summary>
    public void UpdatedPopDetails()
    {
        int inventorySlots = Singleton<CUserInventory>.Instance.GetInventorySlots();
        int inventoryItemCount = Singleton<CUserInventory>.Instance.GetInventoryItemCount();
        int num = inventorySlots - inventoryItemCount;
        this.m_InventoryPanel.Refresh();
        this.m_TotalSlots.text = inventorySlots.ToString();
        this.m_FreeSlots.text = num.ToString();
        // The amount shown here is a fixed 20 and is not read from the economy tables.
        this.m_YouGetInventory.text = "20";
        this.UpdatedButtonPriceForInventory();
    }

    /// <summary>
    /// Removing before adding keeps repeated clicks from subscribing this popup more than once.
    /// </summary>
    public void OnInsufficentInventBuyButtonClicked()
    {
        MBSingleton<CDynamicPopupPurchaseHandler>.Instance.OnPurchaseConfirmationBuyButtonClicked -= new CDynamicPopupPurchaseHandler.PurchaseConfirmationBuyButtonClicked(this.ShowPopupOfType);
        MBSingleton<CDynamicPopupPurchaseHandler>.Instance.OnPurchaseConfirmationBuyButtonClicked += new CDynamicPopupPurchaseHandler.PurchaseConfirmationBuyButtonClicked(this.ShowPopupOfType);
        // Passing InSufficentInventory pushes it on the handler's back stack, so going back
        // returns here. The handler also raises OnPurchaseItemButtonClicked, which this popup does
        // not subscribe to.
        MBSingleton<CDynamicPopupPurchaseHandler>.Instance.PurchaseButtonClicked(CDynamicPopupPurchaseHandler.EShowPopupType.InSufficentInventory, CDynamicPopupPurchaseHandler.EPurchaseType.InventorySlots, 0);
    }

    public void ShowPopupOfType(CDynamicPopupPurchaseHandler.EShowPopupType a_PopupType)
    {
        DebugUtils.Log("ShowPopupOfType OF LOW ON INVENTORY CALLED _________________ :: " + a_PopupType, 0, DebugCategory.ALL);
        (CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE) as CPurchaseCommonFlowPage).ActivatePopup(a_PopupType, CDynamicPopupPurchaseHandler.EPurchaseType.None, string.Empty, 0);
    }

    public void UpdatedButtonPriceForInventory()
    {
        // This uses the same lookup as CalculateInventorySlotPrice, so the label matches the price
        // the handler checks gold against.
        int itemPrice = Singleton<CMasterTables>.Instance.GetInventorySlotPrice(Singleton<CUserInventory>.Instance.Inventory.PurchasedInventorySlotCount);
        this.m_ButtonLabel.text = itemPrice.ToString();
    }
}
