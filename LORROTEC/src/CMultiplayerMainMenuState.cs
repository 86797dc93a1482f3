/*
 * Multiplayer menu state that adds the MULTIPLAYER page when entered, with OnPageLoaded as its
 * callback, and removes the page when left. OnPageLoaded clears the loading scene and the
 * BG_Filler page once the page has loaded, so both stay up while it loads.
 */
using UnityEngine;
using LORROTEC;

public class CMultiplayerMainMenuState : CGameState
{
    public CMultiplayerMainMenuState()
        : base()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.MULTI_PLAYER_MAIN_MENU_STATE;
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
        // OnPageLoaded is wrapped in CUIPage.OnDownloadCompleteCallBack so that CUIManager can
        // call it once the MULTIPLAYER page has loaded.
        CUIPage.OnDownloadCompleteCallBack onPageLoadedCallBack = new CUIPage.OnDownloadCompleteCallBack(OnPageLoaded);
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.MULTIPLAYER, onPageLoadedCallBack);
    }

    void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.MULTIPLAYER);
    }

    public void OnPageLoaded(CUIPage aPage)
    {
        MBSingleton<CSceneLoadingHandler>.Instance.DeletionOfLoadingScene();
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.BG_Filler);
    }
}
