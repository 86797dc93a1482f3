/*
 * Shows the score card page while the state is active and keeps its isShowing flag in step with
 * its visibility.
 */
using UnityEngine;

public class CScoreState : CInGameState 
{

    public CScoreState() { }
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.ScoreState;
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
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SCORE_CARD_PAGE);
        CNewScorePage resultpage = (CNewScorePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE);
        resultpage.isShowing = true;
    }
    void destroyUI()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SCORE_CARD_PAGE);

        CNewScorePage resultpage = (CNewScorePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE);
        resultpage.isShowing = false;

        // An interstitial is shown on leaving only when the tutorial has been played, the
        // DisplayAd preference is 1 (a missing key counts as 1) and the network manager reports
        // one ready for its placement.
        if (CGameSettings.m_userPlayedTutorial)
        {
            if(PlayerPrefs.GetInt("DisplayAd" , 1)==1)
            if (CNetworkManager.Instance.checkForInterstitial(CNetworkManager.placementName))
                CNetworkManager.Instance.displayInterstitial(CNetworkManager.placementName);
        }
    }
    /// <summary>
    /// Hides the bowling control page held by the CUIManager singleton, if it exists.
    /// </summary>
    public void OnPageLoaded(CUIPage aPage)
    {
		CUIPage bowlUIPage = CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.BOWLING_CONTROL_PAGE);
		if(bowlUIPage != null)
		{
			bowlUIPage.gameObject.SetActive(false);
		}
    }
}
