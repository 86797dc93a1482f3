/*
 * Game state for the cross promotion login screen, which shows CROSS_PROMOTION_LOGIN_PAGE between
 * enter and exit. It also handles the generic popup. Cancel acts on the GameFSM error type and
 * clears any loading page. OK clears the loading page and hands control to the GameFSM login
 * check.
 */
using UnityEngine;
using UnityEngine.UI;
public class CCrossPromotionLoginState : CGameState {


    public CCrossPromotionLoginState(){

    }

	public override void Initialize() {
		base.Initialize();
        m_stateEvent = StateEvents.CROSS_PROMOTION_LOGIN_STATE;

    }

   /// <Summary>
    /// On Enter call backs..
    /// </Summary>
   public override void OnEnter() {
		base.OnEnter();
		setUpUI();

	}

    public void setUpUI() {
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.CROSS_PROMOTION_LOGIN_PAGE, null);

  }

   	private void destroyUI()
	{
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.CROSS_PROMOTION_LOGIN_PAGE);
    }

    public override void OnExit()
    {
        base.OnExit();
		destroyUI();
    }

	public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
	{
		base.OnGenericPopupCancelClicked(a_PopUpId);
		DebugUtils.Log("Before FTUE TEST CONDITION", 5, DebugCategory.ALL);
		// For InvalidData the state moves to MAINMENU_STATE. For LostInternetConnectivity it
		// re-enters the state recorded as CGameFSM.PreviousState. Any other error type causes no
		// transition.
		switch (GameFSM.ErrorType)
		{
			case CGameFSM.ErrorPopupType.InvalidData:
				DebugUtils.Log("ErrorPopupType.InvalidData", 5, DebugCategory.ALL);
				CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
				TransitionTo(StateEvents.MAINMENU_STATE, false);
				break;
			case CGameFSM.ErrorPopupType.LostInternetConnectivity:
				CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
				DebugUtils.Log("else m_stateEvent == StateEvents.LOGIN_STATE", 5, DebugCategory.ALL);
				TransitionTo(CGameFSM.PreviousState.m_stateEvent, false);
				break;
			default:
				break;
		}
		// Removes GameLoading only if a page with that id is still found. This also covers the
		// default case, where the switch removed nothing.
		if (GameFSM.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.GameLoading))
		{
			CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
		}

    }

	public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
	{
		base.OnGenericPopupOkClicked(a_PopUpId);
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
        // No fixed transition follows, because the next state is left to the GameFSM login check.
        GameFSM.CheckIfLoggedInOrNot();
	}
}
