/*
 * Shared header bar for the menu screens. Start picks the heading from the FSM's current state.
 * Update keeps the currency label current and maps Escape or W to the back action. The store and
 * settings buttons send an analytics click event named after the current state, with coins and
 * team strength, before switching state. OnClickBack first closes the first open one of five
 * popups, checked in a fixed order. Otherwise it acts by state, most branches sending an event and
 * calling the FSM's back handler for that state. Everything reads CGameFSM.Instance.CurrentState,
 * so the FSM must exist before this object starts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HeaderPanelScript : MonoBehaviour {

    /// <summary>
    /// Shows the user's currency as formatted by CGameSettings.GetUserCurrencyInString; written in
    /// Start and again every frame.
    /// </summary>
    public Text currencyText;
    /// <summary>
    /// Set only in Start; in a state with no heading below, it keeps whatever text it already had.
    /// </summary>
    public Text headingText;
    // Use this for initialization
    void Start()
    {
        // These are separate ifs rather than else-if, but each tests a different state, so at most
        // one heading is written. Example: in STORE_PAGE only that check matches and the heading
        // becomes STORE.
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.LIVE_SCENARIO_STATE)
        {
            headingText.text = "MATCH SCENARIO";
        }

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAMSELECTION_STATE)
        {
            headingText.text = "TEAM SELECTION";
        }

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.SWAP_PLAYER_STATE)
        {
            headingText.text = "SWAP PLAYER";
        }

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.STORE_PAGE)
        {
            headingText.text = "STORE";
        }

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.PLAYER_UPGRADE_STATE)
        {
            headingText.text = "PLAYER UPGRADE";
        }

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_MANAGEMENT_STATE)
        {
            headingText.text = "MANAGE TEAM";
        }

        // UPGRADE_BEFORE_MATCH is shown as QUICK MATCH, not with an upgrade heading.
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.UPGRADE_BEFORE_MATCH)
        {
            headingText.text = "QUICK MATCH";
        }
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_UPGRADE_STATE)
        {
            headingText.text = "TEAM UPGRADE";
        }
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.START_PLAYER_SELECTION_STATE)
        {
            headingText.text = "SELECT PLAYERS";
        }
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.IPL_TOURNAMENT_STATE)
        {
            headingText.text = "TOURNAMENT";
        }
        // Also written in Start so the label is filled before the first Update runs.
        currencyText.text = CGameSettings.GetUserCurrencyInString(CGameSettings.GetUserCurrency());

    }

	// Update is called once per frame
	void Update () {
        // Polled every frame, so a currency change made anywhere else shows without this script
        // being told.
        currencyText.text = CGameSettings.GetUserCurrencyInString(CGameSettings.GetUserCurrency());
        // Unity reports the Android back button as Escape; W gives the same back action from a
        // keyboard. GetKeyDown fires once per press, so holding a key does not repeat the action.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.W))
        {
            OnClickBack();
        }
    }

    public void OnClickStore()
    {

        // The payload is built before the state check, so it is built even in states where no
        // event is sent.
        Dictionary<string, string> customEventPayload = new Dictionary<string, string>();
        customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
        customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());

        // Each listed state has its own event name. For any other state, such as the tournament
        // state, no event is sent, but the sound and store switch below still happen.
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.mainmenu_store_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.LIVE_SCENARIO_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.livescenario_store_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAMSELECTION_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teamselection_store_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.SWAP_PLAYER_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.swapplayer_store_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.STORE_PAGE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.store_store_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.PLAYER_UPGRADE_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade_store_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_MANAGEMENT_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teammanagement_store_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.UPGRADE_BEFORE_MATCH)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.beforematch_store_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_UPGRADE_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teamupgrade_store_click", customEventPayload);
        }

        // Runs in every state, including STORE_PAGE itself, and only after any event has been
        // sent.
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CGameFSM.Instance.ChangeToStore();
    }

    /// <summary>
    /// Same pattern as OnClickStore: one event name per listed state, none for the rest, then the
    /// click sound and the settings page.
    /// </summary>
    public void OnClickSettings()
    {
        Dictionary<string, string> customEventPayload = new Dictionary<string, string>();
        customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
        customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());

        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.mainmenu_settings_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.LIVE_SCENARIO_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.livescenario_settings_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAMSELECTION_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teamselection_settings_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.SWAP_PLAYER_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.swapplayer_settings_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.STORE_PAGE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.store_settings_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.PLAYER_UPGRADE_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade_settings_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_MANAGEMENT_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teammanagement_settings_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.UPGRADE_BEFORE_MATCH)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.beforematch_settings_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_UPGRADE_STATE)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teamupgrade_settings_click", customEventPayload);
        }
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CGameFSM.Instance.ChangeToMenuSettingsPage();
    }

    
    /// <summary>
    /// An open popup is closed and the press ends there. Leaving the screen takes another press.
    /// </summary>
    public void OnClickBack()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Popups are checked in this order and only the first open one is hidden. Example: with
        // the fatigue and quit popups both open, one press hides fatigue and the next hides quit.
        // GetPagebyID must return a page for each of these ids, since Active is read directly.
        if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.FATIGUE_POPUP).Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.FATIGUE_POPUP);
            return;
        }
        if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.PLAYER_UPGRADE_POPUP).Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PLAYER_UPGRADE_POPUP);
            return;
        }
        if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.TEAM_UPGRADE_POPUP).Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.TEAM_UPGRADE_POPUP);
            return;
        }
        if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.QUIT_GAME_POPUP).Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
            return;
        }
        if (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INSUFFICIENT_COINS).Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INSUFFICIENT_COINS);
            return;
        }
        // With no popup open, the action depends on the state. A state not listed here gets only
        // the click sound.
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE)
        {
            // On the main menu, back does not leave the state. It opens the quit popup, which the
            // next back press closes through the check above.
            CNetworkManager.Instance.sendSwrveEvent("action.mainmenu_deviceback");
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.LIVE_SCENARIO_STATE)
        {
            // The live scenario and tournament states go straight to the main menu and send no
            // event.
            CGameFSM.Instance.ChangeStateToMainMenu();
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAMSELECTION_STATE)
        {
            
			// Here the event is sent before the FSM back handler. In the swap, store, upgrade and
			// team management branches the handler runs first, so their coins and team strength
			// are read after it returns.
			CNetworkManager.Instance.sendSwrveEvent("action.teamselection_back_click");
            CGameFSM.Instance.onQuickMatchBackClick();
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.SWAP_PLAYER_STATE)
        {
            CGameFSM.Instance.OnSwapBackClick();
            Dictionary<string, string> customEventPayload = new Dictionary<string, string>();
            customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
            customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.swapplayer_back_click",customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.STORE_PAGE)
        {
            CGameFSM.Instance.OnStoreBackClick();
            Dictionary<string, string> customEventPayload = new Dictionary<string, string>();
            customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
            customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teamupgrade_back_click",customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.PLAYER_UPGRADE_STATE)
        {
            CGameFSM.Instance.onPlayerUpgradeBackClick();
            Dictionary<string, string> customEventPayload = new Dictionary<string, string>();
            customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
            customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade_back_click",customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_MANAGEMENT_STATE)
        {
            // Up to two events go out here: the plain back event always, and a team-change event
            // when the FSM's teamChanged flag is set.
            CGameFSM.Instance.OnTeamManagementBackClick();
            Dictionary<string, string> customEventPayload = new Dictionary<string, string>();
            // The user id is read from ObscuredPrefs under the key UserID, with the given default
            // when nothing is stored.
            customEventPayload.Add("user_id", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("UserID", string.Empty));
            customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
            customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teammanagement.back", customEventPayload);
            if (CGameFSM.Instance.teamChanged)
            {
                // Cleared before sending, so one change gives one change event, not one on every
                // later back press.
                CGameFSM.Instance.teamChanged = false;
                // The same dictionary is reused, and Add would throw on the three keys already in
                // it.
                customEventPayload.Clear();
                customEventPayload.Add("user_id", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("UserID", string.Empty));
                customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
                customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());
                // Counts only the players added, so the player keys are numbered without gaps.
                int playerCount = 0;
                // Scans the first 19 entries of PlayerIds, so that list must hold at least 19 ids.
                // Ids that GetPlayerPartofEleven accepts are added in index order. Example: if
                // entries 2 and 5 pass, player_id_0 gets the id at index 2 and player_id_1 gets
                // the id at index 5.
                for (int i = 0; i < 19; i++)
                {
                    if (CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]))
                    {
                        customEventPayload.Add("player_id_" + playerCount.ToString(), CGameFSM.Instance.PlayerIds[i].ToString());
                        playerCount++;
                    }
                }
                // Goes out beside the current team_strength, so one event carries the strength
                // both before and after the change.
                customEventPayload.Add("previous_team_strength",CGameFSM.Instance.previousTeamStrength.ToString());
                CNetworkManager.Instance.sendSwrveEventWithParams("action.teammanagement.change_team", customEventPayload);
            }
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.UPGRADE_BEFORE_MATCH)
        {
            // This branch sends a plain event with no coins or strength payload, after the FSM
            // handler has run.
            CGameFSM.Instance.OnUpgradeBeoreMatchBackClick();
			CNetworkManager.Instance.sendSwrveEvent("action.beforematch_back");
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.TEAM_UPGRADE_STATE)
        {
            // The handler runs first, so the coins and strength sent are the values after it
            // returns.
            CGameFSM.Instance.OnTeamUpgradeBackClick();
            Dictionary<string, string> customEventPayload = new Dictionary<string, string>();
            customEventPayload.Add("coins", CGameSettings.GetUserCurrency().ToString());
            customEventPayload.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.teamupgrade_back_click", customEventPayload);
        }
        else if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.IPL_TOURNAMENT_STATE)
        {
            CGameFSM.Instance.ChangeStateToMainMenu();
        }
    }
}
