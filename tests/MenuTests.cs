using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus around the match: the way screens open and go back, the coin refill of a fatigued
/// player, and the daily objectives counting a match's events.
/// </summary>
public class MenuTests
{
    /// <summary>A menu screen as the scene holds it: a game state under its event.</summary>
    public class CMenuState : CGameState
    {
        public StateEvents m_eEvent;
        public override void Initialize() { base.Initialize(); m_stateEvent = m_eEvent; }
    }

    /// <summary>A game state machine with the page manager and a menu state under each event.</summary>
    internal static CGameFSM NewMenus(params CGameState.StateEvents[] a_arrEvents)
    {
        EngineLoop.Reset();
        CGameFSM l_fsm = new GameObject("GameFSM").AddComponent<CGameFSM>();
        CGameFSM.Instance = l_fsm;
        new GameObject("RI_UIManager").AddComponent<RI_UIManager>();
        foreach (CGameState.StateEvents l_event in a_arrEvents)
        {
            GameObject l_go = new GameObject(l_event.ToString());
            l_go.SetActive(false);
            l_go.AddComponent<CMenuState>().m_eEvent = l_event;
            l_go.SetActive(true);
        }
        return l_fsm;
    }

    [Fact]
    public void BackReturnsToTheScreenThatOpenedOneWithoutLooping()
    {
        CGameFSM l_fsm = NewMenus(CGameState.StateEvents.MAINMENU_STATE, CGameState.StateEvents.TEAM_MANAGEMENT_STATE, CGameState.StateEvents.STORE_PAGE);
        l_fsm.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);

        l_fsm.ChangeToTeamManagement();
        l_fsm.ChangeToStore();
        l_fsm.OnStoreBackClick();
        Assert.Equal(CGameState.StateEvents.TEAM_MANAGEMENT_STATE, l_fsm.CurrentState.m_stateEvent);
        l_fsm.OnTeamManagementBackClick();
        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
    }

    [Theory]
    [InlineData(false, 60, 500)]
    [InlineData(true, 0, 0)]
    public void AMatchsBallsCountWhenItEndsAndNotWhenItIsQuit(bool a_bQuit, int a_iProgress, int a_iReward)
    {
        NewMenus();
        CUserProfileRC.Instance.UserObjectivesData = new CObjectiveAndAchievementSaveData();
        CAchievementAndObjectiveManager.Instance = null;
        int l_iCoins = CGameSettings.GetUserCurrency();

        for (int i = 0; i < 70; i++)
        {
            CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.PerBall, null);
        }
        if (a_bQuit)
        {
            CAchievementAndObjectiveManager.Instance.InterruptMatchAndObjectives();
        }
        CGameFSM.Instance.SetObjectiveAfterMatch();

        Assert.Equal(a_iProgress, CAchievementAndObjectiveManager.Instance.GetProgress(0));
        Assert.Equal(l_iCoins + a_iReward, CGameSettings.GetUserCurrency());
    }

    // ---- Team management, the store and the starter pack (menus2)

    /// <summary>The masters the roster and the economy come from, read from Resources.</summary>
    private static void LoadMasters(CGameFSM a_fsm)
    {
        a_fsm.FTUEManager = new CFTUEManager();
        MasterTableData.Instance = new MasterTableData(new JSON(((TextAsset)Resources.Load("JSONResources/MasterTableData", typeof(TextAsset))).text));
        EconomyValues.m_objEconomyValues = new EconomyValues(new JSON(((TextAsset)Resources.Load("JSONResources/EconomyMaster", typeof(TextAsset))).text));
    }

    /// <summary>The squad: the ids given own and in the eleven, the owned substitutes, the rest neither.</summary>
    private static void SetSquad(CGameFSM a_fsm, int[] a_arrEleven, params int[] a_arrSubstitutes)
    {
        foreach (int l_iID in a_fsm.PlayerIds)
        {
            CGameSettings.SetPlayerOwn(l_iID, System.Array.IndexOf(a_arrEleven, l_iID) >= 0 || System.Array.IndexOf(a_arrSubstitutes, l_iID) >= 0);
            CGameSettings.SetPlayerPartofEleven(l_iID, System.Array.IndexOf(a_arrEleven, l_iID) >= 0);
        }
    }

    private static readonly int[] s_arrFirstEleven = { 40106, 40110, 40112, 40115, 40116, 40104, 40107, 40109, 40111, 40114, 40105 };

    private static T NewPage<T>(RI_UIPage.EUIPageId a_eId, System.Action<T> a_setUp) where T : RI_UIPage
    {
        GameObject l_go = new GameObject(a_eId.ToString());
        l_go.SetActive(false);
        T l_page = l_go.AddComponent<T>();
        l_page.m_PageId = a_eId;
        a_setUp(l_page);
        l_go.SetActive(true);
        l_go.SetActive(false);
        return l_page;
    }

    private static GameObject Child(GameObject a_parent, string a_strName)
    {
        GameObject l_go = new GameObject(a_strName);
        l_go.transform.SetParent(a_parent.transform);
        return l_go;
    }

    /// <summary>A started NGUI page manager under the state machine's UI root.</summary>
    private static void NewUIManager(CGameFSM a_fsm)
    {
        a_fsm.UIRoot = new GameObject("UI Root").AddComponent<UIRoot>();
        new GameObject("UIManager").AddComponent<CUIManager>().DoStart();
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ACoinPackBoughtInTheStoreIsRefusedUnpaidAndCreditedWhenPaid(bool a_bPaid)
    {
        CGameFSM l_fsm = NewMenus(CGameState.StateEvents.MAINMENU_STATE);
        new GameObject("StoreState").AddComponent<StoreState>();
        LoadMasters(l_fsm);
        NewUIManager(l_fsm);
        CPurchaseCommonFlowPage l_flow = new GameObject("PurchaseFlow").AddComponent<CPurchaseCommonFlowPage>();
        l_flow.m_MessageLabel = new GameObject("Message").AddComponent<UILabel>();
        l_flow.m_arrPopups = new GameObject[System.Enum.GetValues(typeof(CDynamicPopupPurchaseHandler.EShowPopupType)).Length];
        l_flow.m_arrPopups[(int)CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup] = new GameObject("Error");
        l_flow.m_arrPopups[(int)CDynamicPopupPurchaseHandler.EShowPopupType.PurchaseSuccessful] = new GameObject("Success");
        GameObject l_tile = new GameObject("CoinTile");
        l_tile.AddComponent<CStoreCoinsTile>().coinsText1 = Child(l_tile, "Coins").AddComponent<UnityEngine.UI.Text>();
        CStorePanel l_store = NewPage<CStorePanel>(RI_UIPage.EUIPageId.STORE_PAGE, a_page =>
        {
            a_page.m_CoinTilePrefab = l_tile;
            a_page.m_CoinTileContainer = Child(a_page.gameObject, "Tiles").transform;
        });
        l_fsm.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        l_fsm.ChangeToStore();
        Assert.Equal(CNetworkManager.iapProducts.Length, l_store.m_lstCoinTiles.Count);
        int l_iCoins = CGameSettings.GetUserCurrency();
        if (a_bPaid)
        {
            CNetworkManager.Instance.ApprovePurchase(CNetworkManager.iapProducts[1]);
        }

        l_store.m_lstCoinTiles[1].onClickBuy();

        int l_iPack = Singleton<CMasterTables>.Instance.EconomyValuesInstance.InAppGold[1];
        Assert.Equal(l_iCoins + (a_bPaid ? l_iPack : 0), CGameSettings.GetUserCurrency());
        Assert.Equal(a_bPaid ? CDynamicPopupPurchaseHandler.EShowPopupType.PurchaseSuccessful : CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup, l_flow.m_CurrentPopup);
        Assert.Equal(!a_bPaid, l_flow.m_arrPopups[(int)CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup].activeSelf);
    }

    [Fact]
    public void TheStarterPackTappedGrantsTheFirstElevenThenGoesOnToNamingTheTeam()
    {
        CGameFSM l_fsm = NewMenus(CGameState.StateEvents.NAME_YOUR_TEAM_STATE);
        new GameObject("StarterPack").AddComponent<CFTUEStarterPackState>();
        LoadMasters(l_fsm);
        NewUIManager(l_fsm);
        CFTUEStarterPackTap l_tap = new GameObject("Tap").AddComponent<CFTUEStarterPackTap>();
        CFTUEStarterPackOpen l_open = new GameObject("Open").AddComponent<CFTUEStarterPackOpen>();
        l_open.m_lstCardNames.Add(new GameObject("Card0").AddComponent<UILabel>());
        SetSquad(l_fsm, new int[0]);
        CUserProfileRC.Instance.RCProfileData = new CUserProfileData();
        int l_iCards = l_fsm.UserInventory.GetInventoryItemCount();

        l_fsm.TakeGameToCurrentGameMode();
        Assert.True(l_tap.gameObject.activeSelf);
        l_tap.OnTapToOpenClicked();

        Assert.True(CUserProfileRC.Instance.RCProfileData.FTUECardsGranted);
        Assert.Equal(l_iCards + 11, l_fsm.UserInventory.GetInventoryItemCount());
        Assert.All(s_arrFirstEleven, a_iID => Assert.True(CGameSettings.GetPlayerOwn(a_iID) && CGameSettings.GetPlayerPartofEleven(a_iID)));
        Assert.False(l_tap.gameObject.activeSelf);
        Assert.Equal(l_fsm.PlayerData.GetPlayerData(40106).m_strPlayerName, l_open.m_lstCardNames[0].text);
        l_open.OnOpenClicked();
        Assert.Equal(CGameState.StateEvents.NAME_YOUR_TEAM_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_open.gameObject.activeSelf);
    }
}
