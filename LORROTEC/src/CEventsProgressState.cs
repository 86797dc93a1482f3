/*
 * Game state for events progress. It adds no page itself and only reacts to popups and to the
 * request to proceed. OK rechecks connectivity when GameFSM reports being offline. Cancel returns
 * to the main menu with a connection lost popup. Proceeding chooses between team selection and
 * fixtures.
 */
using UnityEngine;
using UnityEngine.UI;
public class CEventsProgressState : CGameState {


    public CEventsProgressState() {

    }

	public override void Initialize() {
		base.Initialize();
        m_stateEvent = StateEvents.EVENTS_PROGRESS_STATE;

    }

   /// <Summary>
    /// On Enter call backs..
    /// </Summary>
   public override void OnEnter() {
		base.OnEnter();
    }

	public void onPageLoaded(CUIPage page)
	{
		 
    }


    public override void OnExit()
    {
        base.OnExit();
		
    }

	public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
		base.OnGenericPopupOkClicked(a_PopUpId);
        if (GameFSM.IsNotOnline())
        {
            GameFSM.IsOnlineIfNotShowMessage();
        }
	}

    /// <summary>
    /// After the tournament sanity check, a playing country id of -1 leads to
    /// EVENTS_WDS_TEAM_SELECT_STATE and any other id leads to EVENTS_WDS_FIXTURES_STATE. For
    /// example, -1 gives team select and 3 gives fixtures.
    /// </summary>
    public override void ProceedToNextScreen()
    {
		base.ProceedToNextScreen();
		CEventsManager.Instance.TournamentOverSanityCheck();
		if (CEventsManager.Instance.GetPlayingCountryId() == -1)
			GameFSM.TransitionTo(StateEvents.EVENTS_WDS_TEAM_SELECT_STATE, false);
		else
			GameFSM.TransitionTo(StateEvents.EVENTS_WDS_FIXTURES_STATE, false);
    }

    public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
	{
		base.OnGenericPopupCancelClicked(a_PopUpId);
        GameFSM.TransitionTo(StateEvents.MAINMENU_STATE, false);
        // The popup is requested after the transition call, and OfflineErrorMessage fills in its
        // text once the page is created.
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OfflineErrorMessage);
    }
    /// <summary>
    /// Expects the created page to be a CGenericPopupPage and shows it as an ErrorInfo popup with
    /// id Popup1.
    /// </summary>
    private void OfflineErrorMessage(CUIPage a_Page)
    {
        (a_Page as CGenericPopupPage).ShowPopUp("Online connection lost.", CGenericPopupPage.eMessageType.ErrorInfo, "Internet Connectivity Lost", CGenericPopupPage.EPopupId.Popup1, CGenericPopupPage.EPopupType.Other);
    }
}
