/*
 * Game state shown while server data is fetched. Entering sets the loading text, shows the loading
 * page and hides the pause button. It also logs the walkthrough's status, state and state status,
 * and schedules a splash tutorial step five seconds later. An OK or Cancel on a login-related
 * popup sends the game to the login state; either button then turns the loading text back on.
 * Leaving hides the loading page.
 */
using UnityEngine;

public class CNetworkLoadingState : CGameState
{
    #region Public Functions
    public CNetworkLoadingState() { }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.NETWORK_LOADING;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        setUpUI();
        DebugUtils.Log("GameFSM.FTUEManager.GetStatus() = " + GameFSM.FTUEManager.GetStatus() +
            " : GameFSM.FTUEManager.GetState() = " + GameFSM.FTUEManager.GetState() +
            " : GameFSM.FTUEManager.GetStateStatus() = " + GameFSM.FTUEManager.GetStateStatus(), 0, DebugCategory.ALL);
        // Invoke finds the method by its string name, so renaming
        // InvokeShowNextTutorialSplashScreen breaks this call silently, with no compile error.
        Invoke("InvokeShowNextTutorialSplashScreen", 5.0f);
    }

    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }

    #endregion

    #region Private Functions
    public void setUpUI()
    {
        CGameSettings.LoadingText = "Fetching Server data";
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.Loading_PAGE);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
    }

    void OnPageLoaded(CUIPage page)
    {
        MBSingleton<CSceneLoadingHandler>.Instance.DeletionOfLoadingScene();
    }

    /// <summary>
    /// While the first splash is executing, its hint is removed, the next hint is shown and this
    /// check is scheduled again in five seconds. While the second splash is executing, the tutorial
    /// advances once and nothing more is scheduled.
    /// </summary>
    void InvokeShowNextTutorialSplashScreen()
    {
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Splash,
            CFTUEManager.eFTUEState.Splash1, CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
            GameFSM.FTUEManager.EventRaiseForShow();
            Invoke("InvokeShowNextTutorialSplashScreen", 5.0f);
        }
        else if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Splash,
            CFTUEManager.eFTUEState.Splash2, CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
            GameFSM.FTUEManager.EventRaiseForShow();
        }
    }

    private void destroyUI()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.Loading_PAGE);
    }

    public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupOkClicked(a_PopUpId);

        if (a_PopUpId == CGenericPopupPage.EPopupId.PopUpLoginRelated)
            GameFSM.TransitionTo(StateEvents.LOGIN_STATE, false);
        ShowHintText();
    }

    public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupCancelClicked(a_PopUpId);
        if (a_PopUpId == CGenericPopupPage.EPopupId.PopUpLoginRelated)
            GameFSM.TransitionTo(StateEvents.LOGIN_STATE, false);
        ShowHintText();
    }

    void ShowHintText()
    {
        // The page is fetched from CUIManager by the GameLoading id, not through RI_UIManager. If
        // nothing is registered under that id, the text is left unchanged.
        CUIPage loadingPageObj = CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum
                                            (CUIPage.EUIPageId.GameLoading);

        if (loadingPageObj != null)
        {
            (loadingPageObj as CLoadingPage).m_LoadingText.gameObject.SetActive(true);
        }
    }
    #endregion
}
