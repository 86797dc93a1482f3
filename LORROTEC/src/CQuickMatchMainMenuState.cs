/*
 * Game state for the quick match menu: entering adds the quick match page through the UI manager
 * with a null callback, so nothing runs when the page loads, and leaving removes that page.
 */
using UnityEngine;

public class CQuickMatchMainMenuState : CGameState
{
    #region Public Functions

    public CQuickMatchMainMenuState() { }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.QUICKMATCH_MAIN_MENU_STATE;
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

    #endregion

    #region Private Functions

    public void setUpUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(
            CUIPage.EUIPageId.QUICK_MATCH_PAGE,null);
    }

    private void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.QUICK_MATCH_PAGE);
    }

    #endregion
}
