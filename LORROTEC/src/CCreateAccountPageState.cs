/*
 * Game state for account creation. Entering it swaps the cross promotion login page for the create
 * account page and keeps a typed reference to that page once the UI manager reports it created.
 * Exiting removes the page. While the state is active, OK or Cancel on the generic popup closes
 * that popup.
 */
using UnityEngine;
using UnityEngine.UI;
public class CCreateAccountPageState : CGameState
{
	/// <summary>
	/// Null until OnPageCreated runs, and it stays null if the created page is not a
	/// CCreateAccountPage, because the cast uses as.
	/// </summary>
	private CCreateAccountPage m_Page = null;
	public CCreateAccountPageState()
	{

	}

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.CREATE_ACCOUNT_STATE;
	}

	public override void OnEnter()
	{
		base.OnEnter();
		setUpUI();

	}


	/// <summary>
	/// On Exit call backs..
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
		destroyUI();
	}

	public void setUpUI()
	{
		
		// The login page is removed before the account page is requested, so of the two only the
		// account page is left.
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.CROSS_PROMOTION_LOGIN_PAGE);

		CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.CREATE_ACCOUNT_PAGE, OnPageCreated);
		
	}

	private void OnPageCreated(CUIPage page)
	{
		this.m_Page = page as CCreateAccountPage;
		
	}


	private void destroyUI()
	{
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.CREATE_ACCOUNT_PAGE);
		
	}

	public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
	{
		base.OnGenericPopupOkClicked(a_PopUpId);
		// Every case, including default, removes GENERIC_POPUP, so the popup closes whatever the
		// error type is; the base handler always runs first.
		switch (GameFSM.ErrorType)
		{
			case CGameFSM.ErrorPopupType.InvalidData:
				CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);
				
				break;
			case CGameFSM.ErrorPopupType.LostInternetConnectivity:
				CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);
				

				break;
			default:
				CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);
				break;
		}


	}
	public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
	{
		base.OnGenericPopupCancelClicked(a_PopUpId);
		// As with OK, both branches remove GENERIC_POPUP after the base cancel handler.
		switch (GameFSM.ErrorType)
		{
			case CGameFSM.ErrorPopupType.InvalidData:

				CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);

				break;
			default:
				CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);
				break;
		}
	}
}
