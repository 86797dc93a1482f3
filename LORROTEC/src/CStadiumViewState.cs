/*
 * Shows the stadium view page while the state is active. Entering adds it through the CUIManager
 * singleton and exiting removes it.
 */
using UnityEngine;

public class CStadiumViewState : CInGameState 
{

    public CStadiumViewState() { }
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.StadiumViewState;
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
        // No callback is passed, so nothing runs when the page finishes loading.
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.STADIUM_VIEW_PAGE ,null);
    }
    void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.STADIUM_VIEW_PAGE);
    }
}
