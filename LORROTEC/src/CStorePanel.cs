using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The store page (uGUI): a coin tile (CStoreCoinsTile) for each of the store's coin packs, which
/// buys it from the store, and the restore button. A pack the store was paid for credits its coins
/// (the economy's in-app amount) to the user.
/// </summary>
public class CStorePanel : RI_UIPage
{
    public GameObject m_CoinTilePrefab;
    public Transform m_CoinTileContainer;
    public List<CStoreCoinsTile> m_lstCoinTiles = new List<CStoreCoinsTile>();
    private bool m_bListening;

    /// <summary>Builds the coin tiles and listens for a paid purchase.</summary>
    public override void Init()
    {
        base.Init();
        foreach (CStoreCoinsTile l_old in m_lstCoinTiles)
        {
            Destroy(l_old.gameObject);
        }
        m_lstCoinTiles.Clear();
        int[] l_arrCoins = Singleton<CMasterTables>.Instance.EconomyValuesInstance.InAppGold;
        for (int i = 0; i < CNetworkManager.iapProducts.Length && i < l_arrCoins.Length; i++)
        {
            CStoreCoinsTile l_tile = ((GameObject)Instantiate(m_CoinTilePrefab, m_CoinTileContainer)).GetComponent<CStoreCoinsTile>();
            l_tile.m_id = i;
            l_tile._cStorepanelRef = this;
            l_tile.coinsText1.text = CGameSettings.GetUserCurrencyInString(l_arrCoins[i]);
            m_lstCoinTiles.Add(l_tile);
        }
        ListenForPurchase();
    }

    /// <summary>Stops listening for purchases.</summary>
    public override void DeInit()
    {
        base.DeInit();
        MBSingleton<CDynamicPopupPurchaseHandler>.Instance.OnPurchaseSucccess -= OnCoinsPurchased;
        m_bListening = false;
    }

    /// <summary>The restore button: the store's earlier purchases are asked back.</summary>
    public void onClickRestore()
    {
        GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CNetworkManager.Instance.RestorePurchases();
    }

    /// <summary>Listens again after a purchase the handler told of (it forgets its listeners once told).</summary>
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        if (!m_bListening)
        {
            ListenForPurchase();
        }
    }

    private void ListenForPurchase()
    {
        m_bListening = true;
        CDynamicPopupPurchaseHandler l_handler = MBSingleton<CDynamicPopupPurchaseHandler>.Instance;
        l_handler.OnPurchaseSucccess -= OnCoinsPurchased;
        l_handler.OnPurchaseSucccess += OnCoinsPurchased;
    }

    /// <summary>A paid pack: its coins go to the user.</summary>
    private void OnCoinsPurchased()
    {
        m_bListening = false;
        int l_iPack = MBSingleton<CDynamicPopupPurchaseHandler>.Instance.m_PurchaseItemId;
        CGameSettings.SetUserCurrency(Singleton<CMasterTables>.Instance.EconomyValuesInstance.InAppGold[l_iPack]);
    }
}
