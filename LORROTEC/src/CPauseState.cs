/*
 * Shows the pause page through RI_UIManager while the state is active. The bowling control page is
 * held by the CUIManager singleton instead: OnPageLoaded deactivates it if it exists, and leaving
 * the pause reactivates it before the pause page is hidden.
 */
using UnityEngine;

public class CPauseState : CInGameState 
{
    public CPauseState() { }
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.PauseState;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        setUpUI();
    }
    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }
    public void setUpUI()
    {
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PAUSE_PAGE);
    }
    void destroyUI()
    {

		// The page is reactivated whenever it exists, whether or not OnPageLoaded hid it.
		CUIPage bowlUIPage = CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.BOWLING_CONTROL_PAGE);
		if(bowlUIPage != null)
		{
			bowlUIPage.gameObject.SetActive(true);
		}
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
    }
    public void OnPageLoaded(CUIPage aPage)
    {
		CUIPage bowlUIPage = CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.BOWLING_CONTROL_PAGE);
		if(bowlUIPage != null)
		{
			bowlUIPage.gameObject.SetActive(false);
		}
    }
}
