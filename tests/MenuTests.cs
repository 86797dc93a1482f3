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

    private static CGameFSM NewMenus(params CGameState.StateEvents[] a_arrEvents)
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
}
