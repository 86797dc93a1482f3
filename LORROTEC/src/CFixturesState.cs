/*
 * Game state for tournament fixtures. TOURNAMENT_FIXTURE_PAGE is added when the state is entered
 * and removed when it is left, both through the CUIManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;
public class CFixturesState : CGameState {
	public CFixturesState() {

	}

	public override void Initialize() {
		base.Initialize();
		m_stateEvent = StateEvents.FIXTURE_STATE;
	}

	public override void OnEnter() {
		setUpUI();
    }

    public override void OnExit() {
		base.OnExit();
		destroyUI();
	}


    public void setUpUI() {
		// No creation callback is passed, and destroyUI removes the page by the same id.
		CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.TOURNAMENT_FIXTURE_PAGE, null);
	}
	private void destroyUI() {
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.TOURNAMENT_FIXTURE_PAGE);
	}
}
