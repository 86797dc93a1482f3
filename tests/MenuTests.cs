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

    [Theory]
    [InlineData(5000, 0, true, 3000)]
    [InlineData(1000, 0, false, 1000)]
    [InlineData(5000, 4500, true, 500)]
    public void ACoinRefillPaysItsCostOrAsksForCoins(int a_iCoins, int a_iStoredCost, bool a_bRefilled, int a_iCoinsAfter)
    {
        CGameFSM l_fsm = NewMenus();
        CGameSettings.SetUserCurrency(a_iCoins - CGameSettings.GetUserCurrency());
        CGameSettings.SetPlayerID_ObscuredPrefs(7, 7);
        CGameSettings.SetIsPlayerFatigue(7, true);
        CGameSettings.SetPlayerCurrentFatigue(7, 80f);
        CGameSettings.SetPlayerFTMoney(7, a_iStoredCost);

        l_fsm.ShowReplenishPopup(7);

        Assert.Equal(!a_bRefilled, CGameSettings.GetIsPlayerFatigue(7));
        Assert.Equal(a_bRefilled ? 0f : 80f, CGameSettings.GetPlayerCurrentFatigue(7));
        Assert.Equal(a_iCoinsAfter, CGameSettings.GetUserCurrency());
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

    /// <summary>The team management page as its prefab holds it, with its tile prefabs.</summary>
    private static CTeamManagement NewTeamManagementPage()
    {
        GameObject l_tile = new GameObject("Tile");
        CPlayerTileTeamManagement l_tileRef = l_tile.AddComponent<CPlayerTileTeamManagement>();
        l_tileRef.m_playerOverall = Child(l_tile, "Overall").AddComponent<UnityEngine.UI.Text>();
        l_tileRef.m_playerFirstName = Child(l_tile, "First").AddComponent<UnityEngine.UI.Text>();
        l_tileRef.m_playerLastName = Child(l_tile, "Last").AddComponent<UnityEngine.UI.Text>();
        l_tileRef.m_Image = Child(l_tile, "Image").AddComponent<UnityEngine.UI.Image>();
        l_tileRef.m_playerType = Child(l_tile, "Type").AddComponent<UnityEngine.UI.Image>();
        l_tileRef.airplaneImage = Child(l_tile, "Airplane");
        l_tileRef.buttonHolder = Child(l_tile, "Buttons");
        l_tileRef.swapButton = Child(l_tileRef.buttonHolder, "Swap");
        return NewPage<CTeamManagement>(RI_UIPage.EUIPageId.TEAM_MANAGEMENT, a_page =>
        {
            a_page._playingEleven = new List<CPlayerTileTeamManagement>();
            a_page._substitutes = new List<CPlayerTileTeamManagement>();
            a_page._mainTileButtonRef = new List<GameObject>();
            a_page._subTileButtonRef = new List<GameObject>();
            a_page.sixTileHolder = Child(a_page.gameObject, "Six").transform;
            a_page.fiveTileHolder = Child(a_page.gameObject, "Five").transform;
            a_page.substituteContainer = Child(a_page.gameObject, "Subs").transform;
            a_page.tilePrefab = l_tile;
            a_page.AddtilePrefab = new GameObject("AddTile");
            a_page.playingToggle = Child(a_page.gameObject, "PlayingToggle").AddComponent<UnityEngine.UI.Toggle>();
            a_page.substitutesToggle = Child(a_page.gameObject, "SubsToggle").AddComponent<UnityEngine.UI.Toggle>();
            a_page.playing = Child(a_page.gameObject, "Playing").AddComponent<UnityEngine.UI.Text>();
            a_page.substitutes = Child(a_page.gameObject, "Substitutes").AddComponent<UnityEngine.UI.Text>();
            a_page.teamOverall = Child(a_page.gameObject, "Overall").AddComponent<UnityEngine.UI.Text>();
            a_page.startingElevenPanel = Child(a_page.gameObject, "ElevenPanel");
            a_page.substitutesPanel = Child(a_page.gameObject, "SubsPanel");
        });
    }

    private static CGameFSM NewTeamScreens()
    {
        CGameFSM l_fsm = NewMenus(CGameState.StateEvents.MAINMENU_STATE);
        foreach (System.Type l_type in new[] { typeof(CTeamManagementState), typeof(CSwapPlayerState), typeof(CTeamUpgradeState) })
        {
            new GameObject(l_type.Name).AddComponent(l_type);
        }
        LoadMasters(l_fsm);
        l_fsm.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        return l_fsm;
    }

    [Fact]
    public void ASubstituteIsSwappedIntoTheElevenFromTeamManagement()
    {
        CGameFSM l_fsm = NewTeamScreens();
        SetSquad(l_fsm, s_arrFirstEleven, 40099);
        CTeamManagement l_page = NewTeamManagementPage();

        l_fsm.ChangeToTeamManagement();
        Assert.Equal(11, l_page._playingEleven.Count);
        CPlayerTileTeamManagement l_out = l_page._playingEleven.Find(a_tile => a_tile.m_id == 40112);
        l_out.onClickSwap();
        Assert.Equal(CGameState.StateEvents.SWAP_PLAYER_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.True(l_page.substitutesToggle.isOn);
        l_page._substitutes.Find(a_tile => a_tile.m_id == 40099).OnClickTile();

        Assert.Equal(CGameState.StateEvents.TEAM_MANAGEMENT_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.True(CGameSettings.GetPlayerPartofEleven(40099));
        Assert.False(CGameSettings.GetPlayerPartofEleven(40112));
        Assert.True(l_fsm.teamChanged);
        Assert.Contains(l_page._playingEleven, a_tile => a_tile.m_id == 40099);
    }

    [Theory]
    [InlineData(40112, 40099, true)]    // an owned substitute for a player of the eleven
    [InlineData(40112, 40102, false)]   // a player not owned
    [InlineData(40112, 40110, false)]   // a player already in the eleven
    [InlineData(40099, 40102, false)]   // the player swapped out is not in the eleven
    [InlineData(40112, 40113, false)]   // a fifth overseas player
    [InlineData(40110, 40113, true)]    // an overseas player for an overseas player
    public void ASwapKeepsTheElevenWithinTheSquadsLimits(int a_iOut, int a_iIn, bool a_bSwapped)
    {
        CGameFSM l_fsm = NewTeamScreens();
        int[] l_arrEleven = (int[])s_arrFirstEleven.Clone();
        l_arrEleven[System.Array.IndexOf(l_arrEleven, 40116)] = 40098;   // four overseas: 40098 40105 40110 40115
        SetSquad(l_fsm, l_arrEleven, 40099, 40113);
        l_fsm.TransitionTo(CGameState.StateEvents.TEAM_MANAGEMENT_STATE);
        l_fsm.ChangeToSwapPlayerState(a_iOut);

        bool l_bSwapped = l_fsm.GetStateByTransitionEvent<CSwapPlayerState>(CGameState.StateEvents.SWAP_PLAYER_STATE).SwapIn(a_iIn);

        Assert.Equal(a_bSwapped, l_bSwapped);
        Assert.Equal(a_bSwapped, CGameSettings.GetPlayerPartofEleven(a_iIn) && !CGameSettings.GetPlayerPartofEleven(a_iOut));
        int l_iEleven = System.Array.FindAll(l_fsm.PlayerIds, CGameSettings.GetPlayerPartofEleven).Length;
        Assert.Equal(11, l_iEleven);
        Assert.Equal(a_bSwapped ? CGameState.StateEvents.TEAM_MANAGEMENT_STATE : CGameState.StateEvents.SWAP_PLAYER_STATE, l_fsm.CurrentState.m_stateEvent);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheTeamUpgradeBuysAPlayersSkillsToTheFullOrAsksForCoins(bool a_bEnoughCoins)
    {
        CGameFSM l_fsm = NewTeamScreens();
        SetSquad(l_fsm, s_arrFirstEleven);
        RI_UIPage l_coinsPopup = NewPage<CInsufficientCoins>(RI_UIPage.EUIPageId.INSUFFICIENT_COINS, a_page => { });
        GameObject l_row = new GameObject("Row");
        CTeamUpgrade l_rowRef = l_row.AddComponent<CTeamUpgrade>();
        l_rowRef.playerName = Child(l_row, "Name").AddComponent<UnityEngine.UI.Text>();
        CTeamUpgradeManagement l_page = NewPage<CTeamUpgradeManagement>(RI_UIPage.EUIPageId.TEAM_UPGRADE_PAGE, a_page =>
        {
            a_page.m_RowPrefab = l_row;
            a_page.m_RowContainer = Child(a_page.gameObject, "Rows").transform;
            a_page.m_TeamOverall = Child(a_page.gameObject, "Overall").AddComponent<UnityEngine.UI.Text>();
        });
        // Each skill's last upgrade is 100; a batting point costs 50, a fielding point 25.
        CGameSettings.SetPlayerID_ObscuredPrefs(40106, 40106);
        CGameSettings.SetPlayerCurrentBTUpgrade(40106, 90);
        CGameSettings.SetPlayerCurrentBOUpgrade(40106, 100);
        CGameSettings.SetPlayerCurrentFDUpgrade(40106, 96);
        l_fsm.ChangeToTeamUpgradeState();
        Assert.Equal(11, l_page.m_lstRows.Count);
        CTeamUpgrade l_target = l_page.m_lstRows.Find(a_row => a_row.m_Id == 40106);
        int l_iCost = 10 * 50 + 4 * 25;
        Assert.Equal(l_iCost, l_page.GetUpgradeCost(40106));
        CGameSettings.SetUserCurrency((a_bEnoughCoins ? l_iCost : l_iCost - 1) - CGameSettings.GetUserCurrency());

        l_page.onClickUpgradeTeam(l_target);

        Assert.Equal(a_bEnoughCoins ? 0 : l_iCost - 1, CGameSettings.GetUserCurrency());
        Assert.Equal(a_bEnoughCoins ? 100 : 90, CGameSettings.GetPlayerCurrentBTUpgrade(40106));
        Assert.Equal(a_bEnoughCoins, l_target.isBattingUpgraded && l_target.isFieldingUpgraded);
        Assert.True(l_target.isBowlingUpgraded);
        Assert.Equal(!a_bEnoughCoins, l_coinsPopup.Active);
    }

    /// <summary>A started NGUI page manager under the state machine's UI root.</summary>
    private static void NewUIManager(CGameFSM a_fsm)
    {
        a_fsm.UIRoot = new GameObject("UI Root").AddComponent<UIRoot>();
        new GameObject("UIManager").AddComponent<CUIManager>().DoStart();
    }
}
