/*
 * Runs the bowler selection screen. Entering shows the bowling order selection page, hides the
 * pause button, and fills the page with the user's match data, passing NextPressed as the
 * callback. A second creation path, through CUIPage, fills a CBowlingSelectionPage the same way
 * and may show a tutorial hint. The chosen bowler index goes through NextPressed to GameFSM.
 */
using UnityEngine;

public class CBowlingSelectionState : CInGameState 
{
    public CBowlingSelectionPage m_page;
    public CBowlingSelectionState()
    {
        
    }
    public override void Initialize()
    {
        base.Initialize ();
        m_stateEvent = StateEvents.BowlingSelectionState;
    }

    public override void OnEnter()
    {
        base.OnEnter();

		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);

		CNewBowlingSelectionPage lNewSelectionPage = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE) as CNewBowlingSelectionPage;
		// Instantiations is called before FillData, so the page has its entries ready when the
		// data is applied.
		lNewSelectionPage.Instantiations();
		lNewSelectionPage.FillData( GameModuleHandler.MatchScoreManager.m_UserMatchData, NextPressed);
    }

    public void OnBowlingSelectionPageCreated(CUIPage aPage)
    {
        m_page = aPage as CBowlingSelectionPage;
        m_page.FillData(CGameModuleHandler.Instance.MatchScoreManager.m_UserMatchData,NextPressed);

		// The hint appears only once the team-selection tutorial step is marked complete.
		if( GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch , CFTUEManager.eFTUEState.WorldTourSelectTeamForMatch , CFTUEManager.eFTUEStateStatus.Complete ))
		{
			GameFSM.FTUEManager.EventRaiseForShow();
		}
    }
    
    public override void OnExit()
    {
        base.OnExit();
        m_page = null;
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
    }
    public void NextPressed(int aSelection)
    {
		// An active select-bowler tutorial hint is removed before the selection is forwarded.
		if( GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch , CFTUEManager.eFTUEState.WorldTourSelectBowler , CFTUEManager.eFTUEStateStatus.Executing ))
		{
			GameFSM.FTUEManager.EventRaiseForRemoval();
		}

		GameFSM.OnBowlerSelectionByUser(aSelection);
    }
}
