/*
 * Game state shown when a new batsman walks in. Entering notifies the game FSM, clears all UI
 * pages, shows the batsman-entry page and sets its callback. Leaving applies the post-entry
 * attributes and hides that page.
 */
using UnityEngine;

public class CBatsmanEntry : CInGameState {

	// Use this for initialization
    public CBatsmanEntry()
    {

    }


    #region CInGameState Implementation

    public override void Initialize()
    {
        base.Initialize();
        // This is assigned after base.Initialize, so this event id is the one the state keeps.
        m_stateEvent = StateEvents.BatsmanEntry;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GameFSM.OnBatsmanEntry();
        RI_UIManager.Instance.HideAllpages();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BATSMAN_ENTRY_PAGE);
        // The page is fetched after ShowPage and cast with as, so a page of another type would
        // give null here.
        CNewBatsmanEntryPage lPage = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BATSMAN_ENTRY_PAGE) as CNewBatsmanEntryPage;
        lPage.SetCallBack();
    }
    private void OnPageCreated(CUIPage page)
    {
        (page as CBatsmanEntryPage).SetCallBack(new CBatsmanEntryPage.ClickCallBack(OnSkipCalled));
    }

    void OnSkipCalled()
    {
        CGameModuleHandler.Instance.CheckBattingOrBowling();
    }

    public override void OnExit()
    {
        base.OnExit();
        GameModuleHandler.setAttriubuteAfterBatsmanEntry();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BATSMAN_ENTRY_PAGE);

        if (CGameSettings.IsPlayerBatting)
        {
            DebugUtils.Log("@NextBatsman Exit", 4, DebugCategory.USER5);
        }
    }
    #endregion
}
