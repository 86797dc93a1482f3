using UnityEngine;

/// <summary>
/// How-to-play menu page that opens one tutorial page at a time or returns to the main menu. Each
/// button removes this page and the other tutorial pages before adding the chosen one; unlike the
/// tutorial pages, it plays no click sound.
/// </summary>
public class cFtueHowToPlay : CUIPage
{
    public cFtueHowToPlay()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = CUIPage.EUIPageId.HOW_TO_PLAY;
    }

    public void onClickLearnBowl()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.HOW_TO_PLAY);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BATTING);
        // The batting page is removed first so it does not stay open beside the bowling page.
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_BOWLING, null);
    }

    public void onClickLearnBat()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.HOW_TO_PLAY);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BOWLING);
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_BATTING, null);
    }

    public void onClickLearnTeamManagement()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.HOW_TO_PLAY);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BOWLING);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BATTING);
        // Both other tutorial pages are removed so neither stays open beside team management.
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT, null);
    }


    public void onClickButtonSkip_Back()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.HOW_TO_PLAY);
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.MAIN_MENU_PAGE, null);
    }
}
