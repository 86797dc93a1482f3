/*
 * Game state for the achievements screen. Initialize tags it with ACHIEVEMENTS_STATE, and the page
 * is added on enter and removed on exit, each time after the base handler runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CAchievementsState : CGameState {

    public CAchievementsState() {

    }

    public override void Initialize() {
        base.Initialize();
        m_stateEvent = StateEvents.ACHIEVEMENTS_STATE;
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
        // No creation callback is passed, so the state keeps no reference to the page, and
        // destroyUI removes it by the same id.
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.ACHIEVEMENTS_PAGE, null);
    }
    private void destroyUI() {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.ACHIEVEMENTS_PAGE);
    }

    private void OnPageLoaded(CUIPage aPage) {

    }
}
