/*
 * Game state for the credits and info screen. CREDITS_INFO_PAGE is added when the state is entered
 * and removed when it is left.
 */
using UnityEngine;
using UnityEngine.UI;

public class CCreditsAndInfoState : CGameState {
	
	public CCreditsAndInfoState() {

	}

	public override void Initialize() {
		base.Initialize();
        m_stateEvent = StateEvents.CREDITS_AND_INFO_STATE;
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
		CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.CREDITS_INFO_PAGE, null);
	}
	private void destroyUI() {
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.CREDITS_INFO_PAGE);
	}
		
}
