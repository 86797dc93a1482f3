/*
 * Game state for a dismissed batsman leaving the field. Entering notifies the game FSM, replaces
 * all pages with the batsman-exit page and passes the exit on to CDataWDS. Its next step sends a
 * batting user to choose the next batsman, and otherwise goes straight to the batsman entry state.
 */
using UnityEngine;

public class CBatsmanExit : CInGameState {

	// Use this for initialization
    public CBatsmanExit()
    {

    }

    #region CInGameState Implementation

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.BatsmanExit;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GameFSM.OnBatsmanExit();
        RI_UIManager.Instance.HideAllpages();
        RI_UIManager.Instance.ShowPage( RI_UIPage.EUIPageId.BATSMAN_EXIT_PAGE);
        CNewBatsmanExitPage lPage = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BATSMAN_EXIT_PAGE) as CNewBatsmanExitPage;
        lPage.SetCallBack();
        if (CGameSettings.IsPlayerBatting)
        {
            DebugUtils.Log("@CurrentBatsman Out going to pavilion Session Start", 4, DebugCategory.USER6);
        }

        // This runs after the page is set up, on every entry, whether or not the player is
        // batting.
        CDataWDS.OnBatsmanExit();

    }


    private void OnPageCreated(CUIPage page)
    {
        (page as CBatsmanExitPage).SetCallBack(new CBatsmanExitPage.ClickCallBack(NextPressed));
    }

    private void NextPressed()
    {
        // Only a batting user picks the next batsman, through the batting selection state; when
        // the opponent bats, the flow skips straight to BatsmanEntry.
        if (CGameSettings.IsPlayerBatting)
        {
            GetFSM().TransitionTo(StateEvents.BattingSelectionState);
            
        }
        else
        {
            GetFSM().TransitionTo( StateEvents.BatsmanEntry );
        }
    }
    public override void OnExit()
    {
        base.OnExit();
        RI_UIManager.Instance.HidePage( RI_UIPage.EUIPageId.BATSMAN_EXIT_PAGE );
        if (CGameSettings.IsPlayerBatting)
        {
            DebugUtils.Log("@batsman Out Session Exit", 4, DebugCategory.USER5);
        }
    }
    #endregion
}
