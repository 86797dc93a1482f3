/*
 * Game state for favourite team selection. WHATS_YOUR_FAV_TEAM_PAGE is shown while the state is
 * active.
 */
using UnityEngine;
using UnityEngine.UI;

public class CFavTeamSelectionState : CGameState {
	public CFavTeamSelectionState() {

	}

	public override void Initialize() {
		base.Initialize();
        m_stateEvent = StateEvents.FAV_TEAM_SELECTION_STATE;
	}

	public override void OnEnter() {
		base.OnEnter();
		setUpUI();

    }

   public override void OnExit() {
		base.OnExit();
		destroyUI();
	}

    public void setUpUI() {
        // OnPageCreated is passed as the creation callback but has an empty body, so creation
        // triggers nothing here.
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.WHATS_YOUR_FAV_TEAM_PAGE, OnPageCreated);
	}

    void OnPageCreated(CUIPage page) {
    }

	private void destroyUI() {
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.WHATS_YOUR_FAV_TEAM_PAGE);
	}
}
