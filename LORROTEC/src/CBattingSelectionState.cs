/*
 * Game state where the user picks the next batsmen after a wicket. Entering shows the
 * batting-order page, hides the pause button, builds the player grid and records the selection as
 * a fall-of-wicket one. The grid's Next callback hands the chosen indices to the game FSM.
 */
using UnityEngine;

public class CBattingSelectionState : CInGameState
{


    public CBattingSelectionState()
    {

    }

    #region CInGameState implementation
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.BattingSelectionState;
    }
   
    public override void OnEnter()
    {
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BATTING_ORDER_SELECTION_PAGE);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
        // This is a direct cast, so a page of another type here throws InvalidCastException
        // instead of giving null.
        CNewBattingSelectionPage m_BattingOrderPage = (CNewBattingSelectionPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BATTING_ORDER_SELECTION_PAGE);
        m_BattingOrderPage.CreateBattingSelectionPlayersGrid(new CNewBattingSelectionPage.NextCallBackReceiver(NextCallBackReciver));
        // Records that this order selection comes from a fall of wicket.
        CGameSettings.m_BattingOrderSelection = CGameSettings.EOrderSelectionLocation.FALL_OF_WICKET;

    }

    private void OnPageCreated(CUIPage page)
    {
        CBattingSelectionPage lPage = page as CBattingSelectionPage;
        lPage.CreateBattingSelectionPlayersGrid( new CBattingSelectionPage.NextCallBackReceiver(NextCallBackReciver ) );

        if ( GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectBowler, CFTUEManager.eFTUEStateStatus.Complete))
        {
            GameFSM.FTUEManager.EventRaiseForShow();
        }
    }

    /// <summary>
    /// Receives two positions in the grid's list and forwards them unchanged to the game FSM.
    /// </summary>
    private void NextCallBackReciver(int aFirstIndexInList, int aSecondIndexInList)
    {
        GameFSM.BattingSelectionNextButtonClicked(aFirstIndexInList, aSecondIndexInList);
    }
    public override void OnExit()
    {        
        base.OnExit();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BATTING_ORDER_SELECTION_PAGE);
    }
    #endregion
}
