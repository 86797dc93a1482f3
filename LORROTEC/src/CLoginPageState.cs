/*
 * Login screen state. On entry it does one of three things: logs in automatically with credentials
 * saved in PlayerPrefs, moves a player at a set FTUE step to the cross-promotion login, or shows
 * the login page. PC builds skip all of this and go straight to the current game mode. On the
 * generic popup, cancel acts on the FSM's recorded ErrorType, while OK clears the loading page and
 * calls CheckIfLoggedInOrNot.
 */
using UnityEngine;
using System;
using LORROTEC;

public class CLoginPageState : CGameState
{
    public bool m_doOnce;

    public CLoginPageState()
        : base()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.LOGIN_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        setUpUI();

    }

    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }

    public void setUpUI()
    {
        // The loading scene and the BG_Filler page are cleared first, so they are gone on every
        // path below, including the PC-build early return.
        MBSingleton< CSceneLoadingHandler>.Instance.DeletionOfLoadingScene();
  CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.BG_Filler);
        
        if (CDebugSettings.Instance.RunningForPCBuild)
        {
            GameFSM.TakeGameToCurrentGameMode();
            return;
        }
        CGameFSM.Instance.IsComingFromLoginForWorldCup = false;
        String id = PlayerPrefs.GetString("loginId");
        String password = PlayerPrefs.GetString("loginPassword");
        string issueString = PlayerPrefs.GetString("issueOnLastLogin", string.Empty);
        // Auto-login needs a non-empty saved id and password and no issue recorded from the last
        // login. PlayerPrefs.GetString returns an empty string for a missing key, so a first run
        // falls through to the other branches.
        if (id != string.Empty && id != null && string.IsNullOrEmpty(issueString) && password != string.Empty && password != null)
        {
            CGameSettings.LoadingText = "Connecting To Server";
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GameLoading, null);
            GameFSM.OnLoginOkClicked(id, password, true);
        }
        else if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.MainMenuWorldTourHighlight, CFTUEManager.eFTUEStateStatus.Complete))
        {
            m_doOnce = true;
            TransitionTo(StateEvents.CROSS_PROMOTION_LOGIN_STATE);
            GameFSM.FTUEManager.EventRaiseForShow();
        }
        else
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.LOGIN_PAGE, null);
        }
    }

    void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.LOGIN_PAGE);
    }

    public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupCancelClicked(a_PopUpId);
        DebugUtils.Log("Before FTUE TEST CONDITION", 5, DebugCategory.ALL);
        // ErrorType values other than InvalidData and LostInternetConnectivity cause no
        // transition; only the GameLoading cleanup below runs for them.
        switch (GameFSM.ErrorType)
        {
            case CGameFSM.ErrorPopupType.InvalidData:
                DebugUtils.Log("ErrorPopupType.InvalidData", 5, DebugCategory.ALL);
                CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
                {
                    TransitionTo(StateEvents.MAINMENU_STATE);
                }
                break;
            case CGameFSM.ErrorPopupType.LostInternetConnectivity:
                CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
                DebugUtils.Log("else m_stateEvent == StateEvents.LOGIN_STATE", 5, DebugCategory.ALL);
                // Returns to the state that the FSM recorded as previous.
                TransitionTo(CGameFSM.PreviousState.m_stateEvent);
                break;
        }
        // Removes GameLoading if it is still present, whichever case ran above.
        if (GameFSM.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.GameLoading))
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
        }

    }

    public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupOkClicked(a_PopUpId);
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
        GameFSM.CheckIfLoggedInOrNot();
    }
}
