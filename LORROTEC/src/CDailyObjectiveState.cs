/*
 * Game state for daily objectives. DAILY_OBJECTIVE_PAGE is added on enter and removed on exit,
 * each time after the base handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class CDailyObjectiveState : CGameState {

    public CDailyObjectiveState() {

    }

    public override void Initialize() {
        base.Initialize();
        m_stateEvent = StateEvents.DAILY_OBJECTIVE_STATE;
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
        // No creation callback is passed, and destroyUI removes the page by the same id.
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.DAILY_OBJECTIVE_PAGE, null);
    }
    private void destroyUI() {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.DAILY_OBJECTIVE_PAGE);
    }

}
