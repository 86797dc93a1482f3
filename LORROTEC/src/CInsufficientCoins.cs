/*
 * Buttons for the not-enough-coins popup. Both hide the popup and send an analytics event with
 * coins and team strength, but only when opened from team upgrade. Buy coins also turns the Coins
 * toggle on and opens the store.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CInsufficientCoins : RI_UIPage {

    public Toggle Player;
    public Toggle Coins;

	public void onClickBuyCoins()
    {
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_UPGRADE_STATE)
        {
            Dictionary<string, string> customEventPayload = new Dictionary<string, string>();
            customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
            customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());

            CNetworkManager.Instance.sendSwrveEventWithParams("action.teamupgrade.insufficient_coins_popup_buycoins_click", customEventPayload);
        }
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INSUFFICIENT_COINS);
        Player.isOn = false;
        Coins.isOn = true;

        // From the store page the store is not entered again; the toggles set above are enough.
        if (CGameFSM.Instance.CurrentState.m_stateEvent != CGameState.StateEvents.STORE_PAGE)
        {
            CGameFSM.Instance.ChangeToStore();
            // Set again after ChangeToStore, so Coins is on when this returns whatever that call
            // does to these toggles.
            Player.isOn = false;
            Coins.isOn = true;
        }
    }

    public void onClickCancel()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INSUFFICIENT_COINS);
        Dictionary<string, string> customEventPayload = CGameFSM.Instance.swerveDictionary;
        // The FSM's shared dictionary may still hold keys from an earlier event, and Add throws on
        // a duplicate key, so it is emptied first.
        customEventPayload.Clear();

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_UPGRADE_STATE)
        {
            customEventPayload.Clear();
            customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
            customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teamupgrade.insufficient_coins_popup_cancel_click", customEventPayload);
        }
    }
}
