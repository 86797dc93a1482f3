/*
 * Main menu state. On entry it resets the after-scorecard flag, optionally reloads daily
 * objectives, shows MAIN_MENU_PAGE through RI_UIManager, may add the cross-promotion page,
 * recomputes the team overall value and sends a one-time timing event. Network connection handlers
 * are registered in Initialize, which Awake runs, and removed in OnExit. OnMainMenuPageCreated
 * holds the setup for a created CMainMenuPage, and ResetWorldTourFTUEIfNotCompleted moves the FTUE
 * status on to complete.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LORROTEC;
using CodeStage.AntiCheat.ObscuredTypes;

public class CMainMenuState : CGameState
{

    /// <summary>
    /// Makes the timing event in OnEnter go out once per instance; it is set false after the first
    /// send.
    /// </summary>
    private bool doonce = true;
    public CMainMenuState()
        : base()
	{

	}

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.MAINMENU_STATE;
        Singleton<EventManager>.Instance.RegisterEvent(EventManager.eGameEvents.NetworkConnectionGained, OnNeworkConnectionGained);
        Singleton<EventManager>.Instance.RegisterEvent(EventManager.eGameEvents.NetworkConnectionLost, OnNeworkConnectionLost);
	}

	public override void OnEnter()
	{
		base.OnEnter();
        CGameSettings.m_AfterScoreCard = false;
        if (GameFSM.m_FetchUpdatedDailyObjectives)
        {
            Singleton<StorageManager>.Instance.LoadLatestDailyObjectives();
        }
        setUpUI();
        // The cross-promotion page is shown only to a player who lacks the card battle inventory
        // and has finished the FTUE.
        if (!Singleton<CUserInventory>.Instance.UserProfile.IsCardBattleInventoryGiven)
        {
            if (GameFSM.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Complete)
            {
                CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.CROSS_PROMOTION_PAGE, null);
            }
        }
        CGameSettings.SetTeamOverallValue();

        DateTime utcTime = System.DateTime.UtcNow;
        // Seconds since CGameFSM.startDtTime, measured in UTC. For example, 42.5 seconds after
        // startDtTime, both elasped_time and context become "42.5".
        TimeSpan Time_taken = utcTime - CGameFSM.Instance.startDtTime;
        if (doonce)
        {
            Dictionary<string, string> _params = CGameFSM.Instance.swerveDictionary;
            // swerveDictionary is shared on CGameFSM, so it is cleared before these four keys are
            // added; Dictionary.Add throws on a key left over from an earlier use.
            _params.Clear();
            _params.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            _params.Add("elasped_time", Time_taken.TotalSeconds.ToString());
            _params.Add("context", Time_taken.TotalSeconds.ToString());
            _params.Add("coins", CGameSettings.GetUserCurrency().ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("timing_time_taken_to_main_menu", _params);
            doonce = false;
        }
	}



	public override void OnExit()
	{
		base.OnExit();
		destroyUI();
		Singleton<EventManager>.Instance.DeRegisterEvent(EventManager.eGameEvents.NetworkConnectionGained, OnNeworkConnectionGained);
		Singleton<EventManager>.Instance.DeRegisterEvent(EventManager.eGameEvents.NetworkConnectionLost, OnNeworkConnectionLost);
	}

    public void setUpUI()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.Loading_PAGE);
        // Every page is hidden before MAIN_MENU_PAGE is shown, so the hide-all step cannot hide
        // the main menu.
        RI_UIManager.Instance.HideAllpages();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
    }

    private void OnNeworkConnectionGained(System.Object[] args)
    {
        DebugUtils.Log("CMainMenuState::OnNeworkConnectionGained", 0, DebugCategory.ALL);
    }

    private void OnNeworkConnectionLost(System.Object[] args)
    {
        DebugUtils.Log("CMainMenuState::OnNeworkConnectionLost", 0, DebugCategory.ALL);
    }

    private void OnMainMenuPageCreated(CUIPage page)
    {
        float result;
        // The launch time is logged only when startTimimg parses as a float. It is taken as
        // realtimeSinceStartup minus that value, and the string is then cleared so the time is
        // logged once.
        if (float.TryParse(CGameSettings.startTimimg, out result))
        {
            DebugUtils.Log("<color=red>*******<game_launch_loading_time_spent>*********</color>" + (Time.realtimeSinceStartup - result), 0, DebugCategory.ALL);
            CGameSettings.startTimimg = string.Empty;
        }
        MBSingleton<CSceneLoadingHandler>.Instance.DeletionOfLoadingScene();
        CMainMenuPage mainMenuPage = page as CMainMenuPage;
        mainMenuPage.SetUpMainMenu(CUserProfileRC.Instance.UserObjectivesData, CAchievementAndObjectiveManager.Instance.GetListOfDailyObjectives());
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.BG_Filler);

        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.QuickMatchResult, CFTUEManager.eFTUEState.QuickMatchResultEnd, CFTUEManager.eFTUEStateStatus.Complete))
        {
            GameFSM.FTUEManager.CheckFTUEStatus();
        }
        // DataSync is added only when all of these hold: CompareResult exists and reports a
        // change, the menu is reached from network loading, and the FTUE is complete. A set
        // InMainMenuAfterCompletingFTUE flag is consumed instead, so it suppresses the page once.
        if (CGameFSM.Instance.CompareResult != null && CGameFSM.Instance.CompareResult.IsChanged)
        {
            if (CGameFSM.Instance.IsComingFromNetworkLoading)
            {
                if (CGameSettings.InMainMenuAfterCompletingFTUE)
                {
                    CGameSettings.InMainMenuAfterCompletingFTUE = false;
                }
                else
                {
                    if (CGameFSM.Instance.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Complete)
                    {
                        DebugUtils.Log("Data Sync Page Called....", 5, DebugCategory.ALL);
                        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.DataSync, null);
                    }
                }
            }
        }
        // This flag is cleared on every call, so a later visit does not count as coming from
        // network loading.
        CGameFSM.Instance.IsComingFromNetworkLoading = false;
    }

	void destroyUI()
	{
        // If the world-tour highlight FTUE step is still executing, its removal event is raised
        // before the page is hidden.
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.MainMenuWorldTourHighlight, CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
	}

	void ResetWorldTourFTUEIfNotCompleted()
	{
		// Assuming that FTUE is only executed for StarteTeam
		// Also since MainMenu can only be visited after teamselection
		// FTUE is skipped and marked complete here.
		if (GameFSM.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch)
		{
			GameFSM.FTUEManager.SetStatus(CFTUEManager.eFTUEStatus.QuickMatchResult);
		}
		if (GameFSM.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.QuickMatchResult)
		{
			GameFSM.FTUEManager.CompleteFTUE();
		}
	}

	public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
	{
		base.OnGenericPopupOkClicked(a_PopUpId);
		if (a_PopUpId == CGenericPopupPage.EPopupId.Popup3)
        {
        }
	}

	public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
	{
		base.OnGenericPopupCancelClicked(a_PopUpId);
		if (a_PopUpId == CGenericPopupPage.EPopupId.Popup3)
		{
		}
	}
}
