/*
 * Works out which popup to show when a purchase button is pressed, using the purchase type, the
 * player's gold, the number of empty inventory slots and whether the network is online. It then
 * raises OnPurchaseItemButtonClicked with the result. The calling popup is pushed on a stack so a
 * later caller can pop back to it. OnInstanceCreated must run first, because it builds that stack
 * and the price table. After a purchase completes, GoldPurchasedSuccessfully or
 * CardPackPurchasedSuccessfully reads the item id stored by the last button press. The card-pack
 * path draws five cards, deducts gold for the gold-priced packs, adds the cards to the inventory
 * and shows the CardPackPurchased popup.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CDynamicPopupPurchaseHandler : MBSingleton<CDynamicPopupPurchaseHandler>, ISingleton
{
    /// <summary>
    /// Set by the offline and in-app failure paths just before an ErrorPopup is shown, and read by
    /// ReturnErrorMsg; it is never reset, so it keeps its last value until another failure sets it.
    /// </summary>
    public CDynamicPopupPurchaseHandler.ErrorType m_CurrentErrorType;
    /// <summary>
    /// Five rows indexed by purchase item id, two columns each: column 0 picks the path in
    /// PurchaseCardPackButtonClicked (0 or 1 means a gold purchase, any other value the store
    /// path), column 1 is the gold cost.
    /// </summary>
    public int[,] price;
    /// <summary>
    /// Grows by one entry on every PurchaseButtonClicked and shrinks by one on every
    /// GetPreviousPopupState that finds it non-empty.
    /// </summary>
    public Stack<CDynamicPopupPurchaseHandler.EShowPopupType> m_listOfPreviousPopups;

    /// <summary>
    /// Type from the most recent button press; CPromoBuyGoldPopup reads it to choose its
    /// required-gold text.
    /// </summary>
    public CDynamicPopupPurchaseHandler.EPurchaseType m_CurrentPurchaseType;
    /// <summary>
    /// Item id from the most recent button press; after a purchase succeeds it indexes price,
    /// InAppGold and CardPackUnlockLevel, so it must be valid for whichever table is read.
    /// </summary>
    public int m_PurchaseItemId;
    public Texture m_OfferTexture;
    /// <summary>
    /// Returned by ReturnErrorMsg for ErrorType.InappPurchase; it starts as an empty string.
    /// </summary>
    private string m_InAppPurchaseError = string.Empty;

    /// <summary>
    /// Invoked directly at the end of PurchaseButtonClicked with no null check, so a subscriber
    /// must be attached before any button press.
    /// </summary>
    public event CDynamicPopupPurchaseHandler.PurchaseItemButtonClicked OnPurchaseItemButtonClicked;

    public event CDynamicPopupPurchaseHandler.PurchaseConfirmationBuyButtonClicked OnPurchaseConfirmationBuyButtonClicked;

    /// <summary>
    /// One-shot: PurchaseCallback invokes it and then clears it, so each purchase needs a fresh
    /// subscription.
    /// </summary>
    public event CDynamicPopupPurchaseHandler.PurchaseSucccess OnPurchaseSucccess;

    /// <summary>
    /// Reads CardPackCost[0..3] from the master tables, so those tables must be loaded before the
    /// instance is created.
    /// </summary>
    public void OnInstanceCreated()
    {
        this.m_listOfPreviousPopups = new Stack<CDynamicPopupPurchaseHandler.EShowPopupType>();
        // Rows 0 to 3 take their gold cost from CardPackCost at the same index, for example
        // price[2,1] equals CardPackCost[2]; row 4 has 2 in column 0, so item id 4 goes down the
        // store path.
        this.price = new int[,]
    {
      {
        0,
        Singleton<CMasterTables>.Instance.EconomyValuesInstance.CardPackCost[0]
      },
      {
        0,
        Singleton<CMasterTables>.Instance.EconomyValuesInstance.CardPackCost[1]
      },
      {
        0,
        Singleton<CMasterTables>.Instance.EconomyValuesInstance.CardPackCost[2]
      },
      {
        0,
        Singleton<CMasterTables>.Instance.EconomyValuesInstance.CardPackCost[3]
      },
      {
        2,
        600
      }
    };
    }

    /// <summary>
    /// Stores the type and item id for the later success handlers. For card packs, a_ItemId selects
    /// the price row and must be in 0 to 4, or indexing price throws.
    /// </summary>
    public void PurchaseButtonClicked(CDynamicPopupPurchaseHandler.EShowPopupType a_CallingPopup, CDynamicPopupPurchaseHandler.EPurchaseType a_PurchaseType, int a_ItemId = 0)
    {
        DebugUtils.Log(" 000 PurchaseButtonClicked !!!!! :: " + a_PurchaseType, 0, DebugCategory.ALL);
        this.m_CurrentPurchaseType = a_PurchaseType;
        // Types with no case here (None, RemoveAds) leave this as None, and subscribers receive
        // None.
        CDynamicPopupPurchaseHandler.EShowPopupType a_Act = CDynamicPopupPurchaseHandler.EShowPopupType.None;
        this.m_PurchaseItemId = a_ItemId;
        DebugUtils.Log("==================m_PurchaseItemId=============" + this.m_PurchaseItemId, 0, DebugCategory.ALL);
        switch (a_PurchaseType)
        {
            // These four share one check; the price row comes from a_ItemId, not from the enum
            // value.
            case CDynamicPopupPurchaseHandler.EPurchaseType.AMATEUR_PACK:
            case CDynamicPopupPurchaseHandler.EPurchaseType.PRO_PACK:
            case CDynamicPopupPurchaseHandler.EPurchaseType.PREMIER_PACK:
            case CDynamicPopupPurchaseHandler.EPurchaseType.SUPER_PACK:
                DebugUtils.Log(" 222 PurchaseButtonClicked CARD PACK OTHERS", 0, DebugCategory.ALL);
                a_Act = this.PurchaseCardPackButtonClicked(a_ItemId);
                break;
            // Runs the same check whatever the caller. When the result is TakeToAppStore, the
            // confirmation step gets DynamicOfferPopup if the offer popup made the call, otherwise
            // None.
            case CDynamicPopupPurchaseHandler.EPurchaseType.EPIC_PACK:
                DebugUtils.Log(" 222 PurchaseButtonClicked CARD PACK EPIC_PACK", 0, DebugCategory.ALL);
                if (a_CallingPopup == CDynamicPopupPurchaseHandler.EShowPopupType.DynamicOfferPopup)
                {
                    DebugUtils.Log(" 333 PurchaseButtonClicked a_CallingPopup : " + a_CallingPopup, 0, DebugCategory.ALL);
                    a_Act = this.PurchaseCardPackButtonClicked(a_ItemId);
                    if (a_Act == CDynamicPopupPurchaseHandler.EShowPopupType.TakeToAppStore)
                    {
                        DebugUtils.Log(" 333_111 PurchaseButtonClicked a_CallingPopup : " + a_CallingPopup, 0, DebugCategory.ALL);
                        this.PurchaseConfirmationBuyClicked(CDynamicPopupPurchaseHandler.EShowPopupType.DynamicOfferPopup, a_PurchaseType);
                        break;
                    }
                    break;
                }
                DebugUtils.Log(" 444 PurchaseButtonClicked a_CallingPopup : " + a_CallingPopup, 0, DebugCategory.ALL);
                a_Act = this.PurchaseCardPackButtonClicked(a_ItemId);
                if (a_Act == CDynamicPopupPurchaseHandler.EShowPopupType.TakeToAppStore)
                {
                    DebugUtils.Log(" 444_111 PurchaseButtonClicked a_CallingPopup : " + a_CallingPopup, 0, DebugCategory.ALL);
                    this.PurchaseConfirmationBuyClicked(CDynamicPopupPurchaseHandler.EShowPopupType.None, a_PurchaseType);
                    break;
                }
                break;
            // Gold bundles need only a network check; on TakeToAppStore, both branches hand the
            // calling popup on to PurchaseConfirmationBuyClicked.
            case CDynamicPopupPurchaseHandler.EPurchaseType.GoldBox:
            case CDynamicPopupPurchaseHandler.EPurchaseType.GoldBag:
            case CDynamicPopupPurchaseHandler.EPurchaseType.GoldKit:
            case CDynamicPopupPurchaseHandler.EPurchaseType.GoldPot:
            case CDynamicPopupPurchaseHandler.EPurchaseType.GoldStadium:
            case CDynamicPopupPurchaseHandler.EPurchaseType.GoldPlanet:
                DebugUtils.Log(" 555 PurchaseButtonClicked GOLD", 0, DebugCategory.ALL);
                if (a_CallingPopup == CDynamicPopupPurchaseHandler.EShowPopupType.DynamicOfferPopup)
                {
                    DebugUtils.Log(" 666 PurchaseButtonClicked a_CallingPopup : " + a_CallingPopup, 0, DebugCategory.ALL);
                    a_Act = this.PurchaseGoldBuyButtonClicked(a_ItemId, a_CallingPopup);
                    if (a_Act == CDynamicPopupPurchaseHandler.EShowPopupType.TakeToAppStore)
                    {
                        this.PurchaseConfirmationBuyClicked(CDynamicPopupPurchaseHandler.EShowPopupType.DynamicOfferPopup, a_PurchaseType);
                        break;
                    }
                    break;
                }
                DebugUtils.Log(" 777 PurchaseButtonClicked a_CallingPopup : " + a_CallingPopup, 0, DebugCategory.ALL);
                a_Act = this.PurchaseGoldBuyButtonClicked(a_ItemId, a_CallingPopup);
                if (a_Act == CDynamicPopupPurchaseHandler.EShowPopupType.TakeToAppStore)
                {
                    DebugUtils.Log(" 888 PurchaseButtonClicked ", 0, DebugCategory.ALL);
                    this.PurchaseConfirmationBuyClicked(a_CallingPopup, a_PurchaseType);
                    break;
                }
                break;
            // Succeeds when the player's gold is at least the current slot price.
            case CDynamicPopupPurchaseHandler.EPurchaseType.InventorySlots:
                a_Act = this.PurchaseInventoryButtonClicked();
                break;
        }
        // The push happens before the event, so a handler that calls GetPreviousPopupState during
        // the event pops this caller.
        this.SetPreviousPopupState(a_CallingPopup);
        this.OnPurchaseItemButtonClicked(a_Act, this.m_CurrentPurchaseType);
    }

    /// <summary>
    /// Column 0 at 0 or 1: needs at least five empty slots, which is the size of a pack drawn by
    /// GetCardsBasedOnCardPackProbability, then enough gold. Any other value: needs the network
    /// online, then five empty slots, and returns TakeToAppStore.
    /// </summary>
    private CDynamicPopupPurchaseHandler.EShowPopupType PurchaseCardPackButtonClicked(int a_Id)
    {
        if (this.price[a_Id, 0] == 0 || this.price[a_Id, 0] == 1)
        {
            DebugUtils.Log("Calling Card Pack Normal", 9, DebugCategory.ALL);
            // Inventory is checked before gold, so a player short of both sees
            // InSufficentInventory; for example, with CardPackCost[1] at 500 and 300 gold but
            // enough slots, id 1 gives InSufficentGold.
            if (Singleton<CUserInventory>.Instance.GetEmptyInventorySlots() >= 5)
                return Singleton<CUserInventory>.Instance.UserProfile.Gold >= this.price[a_Id, 1] ? CDynamicPopupPurchaseHandler.EShowPopupType.PurchseConfirmation : CDynamicPopupPurchaseHandler.EShowPopupType.InSufficentGold;
            return CDynamicPopupPurchaseHandler.EShowPopupType.InSufficentInventory;
        }
        DebugUtils.Log("^^^^^^^ 1111 Calling Card Pack EPIC PACK", 9, DebugCategory.ALL);
        // On the store path the network is checked first, so an offline player gets the network
        // error even when the inventory is full.
        if (Singleton<NetworkManager>.Instance.IsOnline)
        {
            DebugUtils.Log("^^^^^^^ 2222 Calling Card Pack EPIC PACK", 9, DebugCategory.ALL);
            if (Singleton<CUserInventory>.Instance.GetEmptyInventorySlots() >= 5)
            {
                DebugUtils.Log("^^^^^^^ 33333 Calling Card Pack EPIC PACK", 9, DebugCategory.ALL);
                DebugUtils.Log("^^^^^^^ 55555 Calling Card Pack EPIC PACK", 9, DebugCategory.ALL);
                DebugUtils.Log("IN APP PURCHASE EPIC PACK", 0, DebugCategory.ALL);
                return CDynamicPopupPurchaseHandler.EShowPopupType.TakeToAppStore;
            }
            DebugUtils.Log("^^^^^^^ 66666 Calling Card Pack EPIC PACK LOW ON INVENTORY", 9, DebugCategory.ALL);
            return CDynamicPopupPurchaseHandler.EShowPopupType.InSufficentInventory;
        }
        DebugUtils.Log("^^^^^^^ 77777 Calling Card Pack EPIC PACK NETOWRK LOST", 9, DebugCategory.ALL);
        // Set before returning so that ReturnErrorMsg gives the not-connected text for this
        // ErrorPopup.
        this.m_CurrentErrorType = CDynamicPopupPurchaseHandler.ErrorType.NetworkConnectionLost;
        return CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup;
    }

    /// <summary>
    /// Only the network state decides the result: online gives TakeToAppStore, offline sets
    /// NetworkConnectionLost and gives ErrorPopup.
    /// </summary>
    private CDynamicPopupPurchaseHandler.EShowPopupType PurchaseGoldBuyButtonClicked(int a_id, CDynamicPopupPurchaseHandler.EShowPopupType a_CallingPopup)
    {
        DebugUtils.Log(" 111 PurchaseGoldBuyButtonClicked : " + a_CallingPopup, 0, DebugCategory.ALL);
        if (Singleton<NetworkManager>.Instance.IsOnline)
            return CDynamicPopupPurchaseHandler.EShowPopupType.TakeToAppStore;
        this.m_CurrentErrorType = CDynamicPopupPurchaseHandler.ErrorType.NetworkConnectionLost;
        return CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup;
    }

    private CDynamicPopupPurchaseHandler.EShowPopupType PurchaseInventoryButtonClicked()
    {
        // Because the comparison is >=, gold exactly equal to the price still reaches the
        // confirmation popup.
        return Singleton<CUserInventory>.Instance.UserProfile.Gold >= this.CalculateInventorySlotPrice() ? CDynamicPopupPurchaseHandler.EShowPopupType.PurchseConfirmation : CDynamicPopupPurchaseHandler.EShowPopupType.InSufficentGold;
    }

    /// <summary>
    /// The price depends on how many slots have already been bought, so it can change after every
    /// slot purchase; CPromoBuyGoldPopup.PriceForInventory computes the same value.
    /// </summary>
    public int CalculateInventorySlotPrice()
    {
        return Singleton<CMasterTables>.Instance.GetInventorySlotPrice(Singleton<CUserInventory>.Instance.Inventory.PurchasedInventorySlotCount);
    }

    private void SetPreviousPopupState(CDynamicPopupPurchaseHandler.EShowPopupType a_PreviousPopup)
    {
        this.m_listOfPreviousPopups.Push(a_PreviousPopup);
    }

    public CDynamicPopupPurchaseHandler.EShowPopupType GetPreviousPopupState()
    {
        // Returns the most recently pushed caller; an empty stack yields None instead of letting
        // Pop throw.
        return this.m_listOfPreviousPopups.Count <= 0 ? CDynamicPopupPurchaseHandler.EShowPopupType.None : this.m_listOfPreviousPopups.Pop();
    }

    public void PurchaseConfirmationBuyClicked(CDynamicPopupPurchaseHandler.EShowPopupType a_CallingPopup, CDynamicPopupPurchaseHandler.EPurchaseType a_PurchaseType)
    {
    }

    public void InAppPurchaseResponse(object[] a_arrObj)
    {
        DebugUtils.Log("InAppPurchaseResponse",9,DebugCategory.ALL);
    }

    /// <summary>
    /// The field is cleared after the invoke, so a handler that subscribes while the callback runs
    /// is dropped as well.
    /// </summary>
    public void PurchaseCallback()
    {
        if (this.OnPurchaseSucccess == null)
            return;
        this.OnPurchaseSucccess();
        this.OnPurchaseSucccess = null;
    }

    /// <summary>
    /// Casts with "as", so a page that is not a CPurchaseCommonFlowPage becomes null and the
    /// ActivatePopup call throws.
    /// </summary>
    public void PurchaseSuccessfulFlowPageAdded(CUIPage a_Page)
    {
        DebugUtils.Log("PurchaseCommonFlowPageAdded PAGE ADDED WITH PURCHASE SUCCESSFUL PAGE ACTIVE !!!", 9, DebugCategory.ALL);
        (a_Page as CPurchaseCommonFlowPage).ActivatePopup(CDynamicPopupPurchaseHandler.EShowPopupType.PurchaseSuccessful, CDynamicPopupPurchaseHandler.EPurchaseType.None, string.Empty, 0);
    }

    public void PurchaseUnSuccessfulFlowPageAdded(CUIPage a_Page)
    {
        // Sets the error type before the ErrorPopup is shown, so ReturnErrorMsg returns
        // m_InAppPurchaseError for it.
        this.m_CurrentErrorType = CDynamicPopupPurchaseHandler.ErrorType.InappPurchase;
        DebugUtils.Log("PurchaseCommonFlowPageAdded PAGE ADDED WITH PURCHASE UNSUCCESSFUL PAGE ACTIVE !!!", 9, DebugCategory.ALL);
        (a_Page as CPurchaseCommonFlowPage).ActivatePopup(CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup, CDynamicPopupPurchaseHandler.EPurchaseType.None, string.Empty, 0);
    }
    private void PurchaseInAppCommonFlow(string a_ProductID)
    {
    }

    /// <summary>
    /// Fires the one-shot success callback first, then looks up InAppGold for the stored item id
    /// and logs it, then asks StorageManager to update the user profile.
    /// </summary>
    public void GoldPurchasedSuccessfully()
    {
        this.PurchaseCallback();
        DebugUtils.Log(this.m_PurchaseItemId + "==================m_PurchaseItemId============="+ this.m_PurchaseItemId, 0, DebugCategory.ALL);
        int num = Singleton<CMasterTables>.Instance.EconomyValuesInstance.InAppGold[this.m_PurchaseItemId];
        DebugUtils.Log(this.m_PurchaseItemId + "==================numGold=============" + num, 0, DebugCategory.ALL);
        Singleton<StorageManager>.Instance.UpdateCommonCollection(LoadUpdateNetworkCall.UpdateUserProfile);
    }

    /// <summary>
    /// Item id 4 draws with id 3, which GetCardsBasedOnCardPackProbability raises to pack type 4,
    /// and deducts no gold. Without the minus one it would become 5 and overrun the five tier
    /// lists. Other ids draw with their own id and deduct price[id,1], for example id 1 gives pack
    /// type 2.
    /// </summary>
    public void CardPackPurchasedSuccessfully()
    {
        // This placeholder list is replaced in both branches.
        System.Collections.Generic.List<CPlayerData> source = new System.Collections.Generic.List<CPlayerData>() ;
        if (m_PurchaseItemId == 4)
        {
            source = this.GetCardsBasedOnCardPackProbability(this.m_PurchaseItemId - 1);
        }
        else
        {
            source = this.GetCardsBasedOnCardPackProbability(this.m_PurchaseItemId);
            Singleton<CUserInventory>.Instance.UserProfile.DeductGold(this.price[this.m_PurchaseItemId, 1]);
        }
        CGameFSM.Instance.UserInventory.AddItemListToInventory(source);
        // The cards are added whether or not the common flow page is loaded; only the popup
        // depends on it.
        if (CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE) != null)
            (CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE) as CPurchaseCommonFlowPage).ActivatePopup(CDynamicPopupPurchaseHandler.EShowPopupType.CardPackPurchased, CDynamicPopupPurchaseHandler.EPurchaseType.None, string.Empty, 0);
    }

    /// <summary>
    /// Loads five tier lists (0 to 4) and their weights for the pack. Tiers with weight 0 are left
    /// out, so they cannot be drawn by the weighted picks. Returns five cards. Random.Range(int,
    /// int) excludes its upper bound, so every list that is drawn from must be non-empty or the
    /// index throws.
    /// </summary>
    private System.Collections.Generic.List<CPlayerData> GetCardsBasedOnCardPackProbability(int a_currentPackType)
    {
        DebugUtils.Log("*$&^%$*^&$*&^ a_currentPackType " + a_currentPackType, 9, DebugCategory.ALL);
        // Turns the caller's item id into the pack type, for example id 0 becomes 1. The same
        // value also indexes the five tier lists for the guaranteed card, so it must end up at
        // most 4.
        ++a_currentPackType;
        System.Collections.Generic.List<CPlayerData> cPlayerDataList1 = new System.Collections.Generic.List<CPlayerData>();
        System.Collections.Generic.List<CPlayerData>[] cPlayerDataListArray = new System.Collections.Generic.List<CPlayerData>[5];
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, double>> keyValuePairList = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, double>>();
        for (int index = 0; index < 5; ++index)
        {
            System.Collections.Generic.List<CPlayerData> cPlayerDataList2 = Singleton<CMasterTables>.Instance.GetPlayerDataList(CUserInventory.CardFilter.Tier, index, -1, -1, -1);
            cPlayerDataListArray[index] = cPlayerDataList2;
            int a = Singleton<CMasterTables>.Instance.EconomyValuesInstance.ProbabilityForCardPack(a_currentPackType)[index];
            // Weights are stored as doubles, but they come in as ints.
            if (a > 0)
                keyValuePairList.Add(new System.Collections.Generic.KeyValuePair<int, double>(index, a));
            DebugUtils.Log("Added Key: " + index + " Weigtage: " + a, 5, DebugCategory.ALL);
        }
        DebugUtils.Log("*$&^%$*^&$*&^  tieredList ::: " + cPlayerDataListArray.Length, 9, DebugCategory.ALL);
        DebugUtils.Log("*$&^%$*^&$*&^  tieredList COUNT ::: " + cPlayerDataListArray.Count<System.Collections.Generic.List<CPlayerData>>(), 9, DebugCategory.ALL);
        for (int index1 = 0; index1 < 5; ++index1)
        {
            // The third card always comes from the tier equal to the pack type.
            if (index1 == 2)
            {
                cPlayerDataList1.Add(cPlayerDataListArray[a_currentPackType][Random.Range(0, cPlayerDataListArray[a_currentPackType].Count)]);
            }
            else
            {
                // The returned value is used directly as a tier index, so it has to be one of the
                // keys added above.
                int ProbabilityGeneratorForCards = CUtilities.ProbabilityGeneratorForCards(keyValuePairList);
                DebugUtils.Log("randomCardType: " + ProbabilityGeneratorForCards, 5, DebugCategory.ALL);
                cPlayerDataList1.Add(cPlayerDataListArray[ProbabilityGeneratorForCards][Random.Range(0, cPlayerDataListArray[ProbabilityGeneratorForCards].Count)]);
            }
        }
        return cPlayerDataList1;
    }

    public float GetInAppCardPrice(int a_ProductID)
    {
        float a1 = 0.0f;
        return a1;
    }

    /// <summary>
    /// Maps the stored error type to its text; None gives an empty string. The unlock-level text
    /// indexes CardPackUnlockLevel with the last item id.
    /// </summary>
    public string ReturnErrorMsg()
    {
        string str = string.Empty;
        switch (m_CurrentErrorType)
        {
            case CDynamicPopupPurchaseHandler.ErrorType.NetworkConnectionLost:
                str = "You are not connected to internet,please connect and try again";
                break;
            case CDynamicPopupPurchaseHandler.ErrorType.InappPurchase:
                str = this.m_InAppPurchaseError;
                break;
            case CDynamicPopupPurchaseHandler.ErrorType.ProductListNotAvaiable:
                str = "Product list is not avaialble !";
                break;
            case CDynamicPopupPurchaseHandler.ErrorType.Other:
                str = "SomeOther Error Has Occored";
                break;
            case CDynamicPopupPurchaseHandler.ErrorType.OfferExpired:
                str = "This offer is expired";
                break;
            case CDynamicPopupPurchaseHandler.ErrorType.CardPackUnlockLevelNotReached:
                    str = "To purchase card pack reach level " + Singleton<CMasterTables>.Instance.EconomyValuesInstance.CardPackUnlockLevel[this.m_PurchaseItemId];
                break;
        }
        return str;
    }

    /// <summary>
    /// Reuses the common flow page when it is already loaded. Otherwise it asks CUIManager to add
    /// the page and passes PurchaseSuccessfulFlowPageAdded as the callback that shows the success
    /// popup once the page is ready.
    /// </summary>
    private void InAppPurchaseDataSyncCompleted()
    {
        if (CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE) != null)
        {
            DebugUtils.Log(" MAIN MENU InAppPurchaseDataSyncCompleted InAppPurchaseResponse PURCHASE_COMMON_FLOW_PAGE IS AVAIABLE", 9, DebugCategory.ALL);
            this.PurchaseSuccessfulFlowPageAdded(CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE));
        }
        else
        {
            DebugUtils.Log(" MAIN MENU InAppPurchaseDataSyncCompleted InAppPurchaseResponse PURCHASE_COMMON_FLOW_PAGE IS NOT AVAIABLE ADDED NEW PAGE", 9, DebugCategory.ALL);
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE, new CUIPage.OnDownloadCompleteCallBack(this.PurchaseSuccessfulFlowPageAdded));
        }
    }

    public enum EPurchaseType
    {
        None,
        AMATEUR_PACK,
        PRO_PACK,
        PREMIER_PACK,
        SUPER_PACK,
        EPIC_PACK,
        GoldBox,
        GoldBag,
        GoldKit,
        GoldPot,
        GoldStadium,
        GoldPlanet,
        InventorySlots,
        RemoveAds,
    }

    public enum EPurchaseableType
    {
        GOLD,
        SILVER,
        INAPP,
    }

    /// <summary>
    /// Used both as the result of the checks sent to subscribers and as the calling popup pushed on
    /// the stack.
    /// </summary>
    public enum EShowPopupType
    {
        None,
        DynamicOfferPopup,
        HotDealsPopup,
        TakeToAppStore,
        ProductListNotAvaiable,
        PurchseConfirmation,
        PurchaseSuccessful,
        PurchseUnsuccessful,
        InSufficentInventory,
        InSufficentGold,
        CardPackPurchased,
        ErrorPopup,
    }

    /// <summary>
    /// Selects the text that ReturnErrorMsg returns.
    /// </summary>
    public enum ErrorType
    {
        None,
        NetworkConnectionLost,
        InappPurchase,
        ProductListNotAvaiable,
        OfferExpired,
        CardPackUnlockLevelNotReached,
        Other,
    }

    /// <summary>
    /// Receives the popup to show and the purchase type from PurchaseButtonClicked.
    /// </summary>
    public delegate void PurchaseItemButtonClicked(CDynamicPopupPurchaseHandler.EShowPopupType a_PopupTypeToShow, CDynamicPopupPurchaseHandler.EPurchaseType a_PurchaseType);

    public delegate void PurchaseConfirmationBuyButtonClicked(CDynamicPopupPurchaseHandler.EShowPopupType a_PopupTypeToShow);

    /// <summary>
    /// Takes no arguments; it fires once per registration through PurchaseCallback.
    /// </summary>
    public delegate void PurchaseSucccess();
}
