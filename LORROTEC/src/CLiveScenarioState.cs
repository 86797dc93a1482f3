/*
 * Menu state keyed LIVESCENARIO_MAIN_MENU_STATE. It adds QUICK_MATCH_PAGE through CUIManager when
 * entered and removes the same page when left, passing no page-loaded callback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CLiveScenarioState : CGameState
{
    public CLiveScenarioState()
        : base()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.LIVESCENARIO_MAIN_MENU_STATE;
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
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.QUICK_MATCH_PAGE, null);
    }

    void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.QUICK_MATCH_PAGE);
    }
}
