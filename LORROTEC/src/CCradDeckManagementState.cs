/*
 * Game state for the CardDeckManagementMenu event. While it is active it shows a page, added on
 * enter and removed on exit through the CUIManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class CCradDeckManagementState : CGameState {

    public CCradDeckManagementState() {

    }

    public override void Initialize() {
        base.Initialize();
        m_stateEvent = StateEvents.CardDeckManagementMenu;
    }

    public override void OnEnter() {
        base.OnEnter();
        setUpUI();

    }


    /// <summary>
    /// On Exit call backs..
    /// </summary>
    public override void OnExit() {
        base.OnExit();
        destroyUI();
    }

    public void setUpUI() {
        // The page used is STORE_PAGE, and destroyUI removes the same id, so the two calls must
        // change together.
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.STORE_PAGE, null);
    }
    private void destroyUI() {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.STORE_PAGE);
    }

}
