using System.Collections.Generic;

/// <summary>
/// The user's inventory: card slots and cards, the purse (UserProfile), gift cards and bought sale
/// offers. It is kept in the user's local data file (StorageManager's "UserData" collection) under
/// the keys "inv", "pro1", "pendingGiftCard" and "sales"; with no server, loading reads that file.
/// </summary>
public class CUserInventory : Singleton<CUserInventory>
{
    public enum CardFilter { Tier }

    public CInventoryUserProfile UserProfile = new CInventoryUserProfile(0, 0f);
    public CInventory Inventory = new CInventory(0);
    public CPendingGiftCards PendingGiftCards = new CPendingGiftCards();
    public COfferDataSales OfferDataSales = new COfferDataSales();

    /// <summary>A new player's inventory: the economy's starting slots, gold and dust, and nothing else; it is saved.</summary>
    public void InitializeNewInventory()
    {
        EconomyValues l_economy = Singleton<CMasterTables>.Instance.EconomyValuesInstance;
        Inventory = new CInventory(l_economy.InitialInvSlots);
        UserProfile = new CInventoryUserProfile(l_economy.InitialGoldValue, l_economy.InitialDustValue);
        PendingGiftCards = new CPendingGiftCards();
        OfferDataSales = new COfferDataSales();
        SaveLocally();
    }

    /// <summary>The inventory's record ("inv").</summary>
    public string GetString()
    {
        return Inventory.GetString();
    }

    public int GetInventorySlots()
    {
        return Inventory.m_iSlots;
    }

    public int GetInventoryItemCount()
    {
        return Inventory.m_lstItems.Count;
    }

    /// <summary>Slots less cards; negative when there are more cards than slots.</summary>
    public int GetEmptyInventorySlots()
    {
        return GetInventorySlots() - GetInventoryItemCount();
    }

    /// <summary>Adds the cards, at their levels, and saves the inventory with the purse.</summary>
    public void AddItemListToInventory(List<CPlayerData> a_lstCards)
    {
        foreach (CPlayerData l_card in a_lstCards)
        {
            Inventory.m_lstItems.Add(new CInventoryItem(l_card.m_Id, l_card.m_BattingLevel, l_card.m_BowlingLevel));
        }
        SaveLocally();
    }

    /// <summary>A new card of the player in the players master, at the level given (-1 keeps the master's levels).</summary>
    public CPlayerData GetNewPlayerDataFromID(int a_iPlayerId, int a_iLevel)
    {
        CPlayerData l_master = Singleton<CMasterTables>.Instance.GetPlayerDataById(a_iPlayerId);
        return l_master == null ? null : new CPlayerData(l_master, a_iLevel);
    }

    /// <summary>
    /// Loads the user's inventory: online the server is asked (its answer comes to
    /// UserInventoryLoadedCallback); offline the local data file is read at once.
    /// </summary>
    public void LoadUpdatedInventory(string a_strUserName)
    {
        if (Singleton<NetworkManager>.Instance.IsOnline)
        {
            Singleton<StorageManager>.Instance.LoadData(LoadUpdateNetworkCall.LoadInventory);
            return;
        }
        UserInventoryLoadedCallback(Singleton<StorageManager>.Instance.ReadFromUserData());
    }

    /// <summary>
    /// The user's data arrived: it is applied, or, when there is none, a new inventory is made;
    /// then the start-up goes on.
    /// </summary>
    public void UserInventoryLoadedCallback(string a_strUserData)
    {
        if (string.IsNullOrEmpty(a_strUserData))
        {
            InitializeNewInventory();
        }
        else
        {
            SetUserInventoryPC(new JSON(a_strUserData));
        }
        CGameFSM.Instance.PostLoadUpdatedInventoryComplete();
    }

    /// <summary>Takes the inventory, purse, gift cards and sales from the user's data record.</summary>
    public void SetUserInventoryPC(JSON a_objUserData)
    {
        Inventory = CInventory.FromString(a_objUserData[StorageManager.m_userInventoryKey]);
        UserProfile = CInventoryUserProfile.FromString(a_objUserData[StorageManager.m_userProfileKey]);
        PendingGiftCards = CPendingGiftCards.FromString(a_objUserData[StorageManager.m_userMailKey]);
        OfferDataSales = COfferDataSales.FromString(a_objUserData[StorageManager.m_userSalesKey]);
    }

    private void SaveLocally()
    {
        Dictionary<string, string> l_dicRecord = new Dictionary<string, string>();
        l_dicRecord.Add(StorageManager.m_userInventoryKey, GetString());
        l_dicRecord.Add(StorageManager.m_userProfileKey, UserProfile.GetString());
        l_dicRecord.Add(StorageManager.m_userMailKey, PendingGiftCards.GetString());
        l_dicRecord.Add(StorageManager.m_userSalesKey, OfferDataSales.GetString());
        StorageManager l_storage = Singleton<StorageManager>.Instance;
        l_storage.SaveOrUpdateDocumentByKeyValueInLocal(l_storage.DbName, StorageManager.m_userInventoryCollection, StorageManager.m_userIdKey, CGameFSM.Instance.LastLoggedInUser, CUtilities.DictionaryToJson(l_dicRecord));
    }
}
