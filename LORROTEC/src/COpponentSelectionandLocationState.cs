/*
 * Shows the opponent selection and location page for as long as the state is active. Entering adds
 * the page through the CUIManager singleton and exiting removes it, each step logging a console
 * message.
 */
using UnityEngine;

public class COpponentSelectionandLocationState : CInGameState 
{
    public COpponentSelectionandLocationState() { }
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.OpponentSelectionAndLocationState;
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
        print("os page loaded");
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.OPPONENT_SELECTION_AND_LOCATION_PAGE , OnPageLoaded);
    }
    void destroyUI()
    {
        print("os page destrpy");
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.OPPONENT_SELECTION_AND_LOCATION_PAGE);
    }
    /// <summary>
    /// Load callback passed to AddPage; it does nothing once the page is loaded.
    /// </summary>
    public void OnPageLoaded(CUIPage aPage)
    {
    }
}
