/*
 * Fills a gold-buying popup. A call to UpdateBuyGoldPopupInfo records this component as the static
 * Instance, sets the required-gold text from the handler's current purchase type, shows the
 * player's gold and starts loading content. After one second, the loader takes the gold tab values
 * from CPurchaseCommonFlowPage, sorts them by m_ItemOrderNo and repositions the grid at the end of
 * a frame. Choosing a gold option maps its id to a gold purchase type, makes sure the common flow
 * page listens to the handler's event, and starts the purchase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CPromoBuyGoldPopup : CObjectBehaviour {
    /// <summary>
    /// Reads the master InAppGold array on every access; it is the same array that
    /// GoldPurchasedSuccessfully indexes with the selected id.
    /// </summary>
    public int[] qty
    {
        get
        {
            return Singleton<CMasterTables>.Instance.EconomyValuesInstance.InAppGold;
        }
    }

    private PromoCampaign m_PromoCampaignValues;
    public UILabel m_RequiredGold;
    public UILabel m_YourGold;
    public GameObject m_GoldGridObject;
    public UIGrid m_GoldGrid;
    public CTabValues m_GoldTabValues;
    private int m_NoOfGolds;
    /// <summary>
    /// Null until the first UpdateBuyGoldPopupInfo call; after that it points at whichever popup
    /// called most recently.
    /// </summary>
    private static CPromoBuyGoldPopup m_Instance;

    public static CPromoBuyGoldPopup Instance
    {
        get
        {
            return CPromoBuyGoldPopup.m_Instance;
        }
    }

    /// <summary>
    /// a_RequiredGold appears only for purchase types that the top-bar switch does not handle
    /// itself, such as the gold bundles.
    /// </summary>
    public void UpdateBuyGoldPopupInfo(int a_RequiredGold = 0)
    {
        CPromoBuyGoldPopup.m_Instance = this;
        m_PromoCampaignValues = CGameFSM.Instance.m_PromoValue;
        DebugUtils.Log("CPromoBuyGoldPopup CALLED !!!!!2222", 0, DebugCategory.ALL);
        this.UpdaterBuyGoldPopupTopBar(a_RequiredGold);
        this.m_YourGold.text = Singleton<CUserInventory>.Instance.UserProfile.Gold.ToString();
        // Started by name, and the string must match the coroutine's method name.
        this.StartCoroutine("LoadGoldContent");
    }

    private IEnumerator LoadGoldContent()
    {
        // Waits a second before reading CPurchaseCommonFlowPage.Instance, so that page's
        // m_GoldTabValues must be set by then.
        yield return new WaitForSeconds(1f);
        this.m_GoldTabValues = CPurchaseCommonFlowPage.Instance.m_GoldTabValues;
        // Sorts the contents in ascending m_ItemOrderNo order; items with equal numbers keep their
        // previous order because OrderBy is stable.
        this.m_GoldTabValues.m_Contents = Enumerable.ToList<CTabContentValue>(Enumerable.OrderBy<CTabContentValue, int>(this.m_GoldTabValues.m_Contents, x => x.m_ItemOrderNo));
        this.m_NoOfGolds = this.m_GoldTabValues.m_Contents.Count;
        this.InstantiateGoldButtons();
        this.StopCoroutine("LoadGoldContent");
    }

    private void InstantiateGoldButtons()
    {
        this.UpdateGoldButtonDetails();
        this.StartCoroutine(this.ResetGoldGrid());
    }

    public void UpdateGoldButtonDetails()
    {
    }

    /// <summary>
    /// Defers Reposition until every update in the current frame has finished.
    /// </summary>
    private IEnumerator ResetGoldGrid()
    {
        yield return new WaitForEndOfFrame();
        this.m_GoldGrid.Reposition();
    }

    /// <summary>
    /// Ids 0 to 4 map to GoldBag, GoldKit, GoldPot, GoldBox and GoldPlanet in that order;
    /// GoldStadium cannot be chosen here. Any other id leaves None, and the handler then reports
    /// None. The id is also passed on as the item id that GoldPurchasedSuccessfully uses to index
    /// InAppGold.
    /// </summary>
    private void OnGoldTypeSelected(int a_ID)
    {
        DebugUtils.Log("Selected Gold ID : - " + a_ID, 0, DebugCategory.ALL);
        CPurchaseCommonFlowPage purchaseCommonFlowPage = CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE) as CPurchaseCommonFlowPage;
        // Returns early when the page is not loaded; Unity's overloaded comparison also treats a
        // destroyed page as null.
        if (!(purchaseCommonFlowPage != null))
            return;
        CDynamicPopupPurchaseHandler.EPurchaseType a_PurchaseType = CDynamicPopupPurchaseHandler.EPurchaseType.None;
        switch (a_ID)
        {
            case 0:
                a_PurchaseType = CDynamicPopupPurchaseHandler.EPurchaseType.GoldBag;
                break;
            case 1:
                a_PurchaseType = CDynamicPopupPurchaseHandler.EPurchaseType.GoldKit;
                break;
            case 2:
                a_PurchaseType = CDynamicPopupPurchaseHandler.EPurchaseType.GoldPot;
                break;
            case 3:
                a_PurchaseType = CDynamicPopupPurchaseHandler.EPurchaseType.GoldBox;
                break;
            case 4:
                a_PurchaseType = CDynamicPopupPurchaseHandler.EPurchaseType.GoldPlanet;
                break;
        }
        // Removing before adding keeps exactly one subscription for this page, so repeated
        // selections do not call ShowPopupOfType more than once.
        MBSingleton<CDynamicPopupPurchaseHandler>.Instance.OnPurchaseItemButtonClicked -= new CDynamicPopupPurchaseHandler.PurchaseItemButtonClicked(purchaseCommonFlowPage.ShowPopupOfType);
        MBSingleton<CDynamicPopupPurchaseHandler>.Instance.OnPurchaseItemButtonClicked += new CDynamicPopupPurchaseHandler.PurchaseItemButtonClicked(purchaseCommonFlowPage.ShowPopupOfType);
        // InSufficentGold is pushed as the calling popup, so the next GetPreviousPopupState
        // returns it.
        MBSingleton<CDynamicPopupPurchaseHandler>.Instance.PurchaseButtonClicked(CDynamicPopupPurchaseHandler.EShowPopupType.InSufficentGold, a_PurchaseType, a_ID);
    }

    /// <summary>
    /// Card packs show PriceForCardPacks for row 0 to 3, epic packs show nothing, and inventory
    /// slots show the current slot price.
    /// </summary>
    private void UpdaterBuyGoldPopupTopBar(int a_RequiredGold = 0)
    {
        switch (MBSingleton<CDynamicPopupPurchaseHandler>.Instance.m_CurrentPurchaseType)
        {
            case CDynamicPopupPurchaseHandler.EPurchaseType.AMATEUR_PACK:
                this.m_RequiredGold.text = this.PriceForCardPacks(0);
                break;
            case CDynamicPopupPurchaseHandler.EPurchaseType.PRO_PACK:
                this.m_RequiredGold.text = this.PriceForCardPacks(1);
                break;
            case CDynamicPopupPurchaseHandler.EPurchaseType.PREMIER_PACK:
                this.m_RequiredGold.text = this.PriceForCardPacks(2);
                break;
            case CDynamicPopupPurchaseHandler.EPurchaseType.SUPER_PACK:
                this.m_RequiredGold.text = this.PriceForCardPacks(3);
                break;
            case CDynamicPopupPurchaseHandler.EPurchaseType.EPIC_PACK:
                this.m_RequiredGold.text = string.Empty;
                break;
            case CDynamicPopupPurchaseHandler.EPurchaseType.InventorySlots:
                this.m_RequiredGold.text = this.PriceForInventory().ToString();
                break;
            default:
                this.m_RequiredGold.text = a_RequiredGold.ToString();
                break;
        }
    }

    private string PriceForCardPacks(int a_ProductID)
    {
        return string.Empty;
    }

    /// <summary>
    /// Gives the same value as CDynamicPopupPurchaseHandler.CalculateInventorySlotPrice.
    /// </summary>
    public int PriceForInventory()
    {
        return Singleton<CMasterTables>.Instance.GetInventorySlotPrice(Singleton<CUserInventory>.Instance.Inventory.PurchasedInventorySlotCount);
    }
}
