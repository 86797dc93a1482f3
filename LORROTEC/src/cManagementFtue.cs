using UnityEngine;

/// <summary>
/// Team-management tutorial page with two panels shown in turn; Next hides the first and shows the
/// second. Other buttons play a click sound and swap this page for the bowling or batting tutorial,
/// or leave the tutorial by the same rules as those pages: back to the results scorecard from the
/// world tour results state, otherwise gameplay starts unless the mode is HowToPlay.
/// </summary>
public class cManagementFtue : CUIPage
{
    /// <summary>
    /// First panel, deactivated when Next is clicked.
    /// </summary>
    public GameObject ftueManagement1;
    /// <summary>
    /// Second panel, activated when Next is clicked; nothing here switches back to the first.
    /// </summary>
    public GameObject ftueManagement2;

    public cManagementFtue()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT;
    }

    public void onNextClicked()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        ftueManagement1.SetActive(false);
        ftueManagement2.SetActive(true);
    }

    public void onClickLearnBowl()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT);
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_BOWLING, null);
    }

    public void onClickLearnBat()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT);
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_BATTING, null);
    }

    public void onClickButtonSkip_Back()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        if (CGameFSM.Instance.CurrentState.TransitionEvent == CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE)
        {
            // All three tutorial page ids are removed whichever is open, then the results page
            // shows its scorecard panel.
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT);
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BATTING);
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BOWLING);
            CWorldTourAndCupResultsPage.instance.showPanelScoreCard();
        }
        else
        {
            // In HowToPlay mode the button does nothing.
            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.HowToPlay)
            {
                CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT);
                CGameFSM.Instance.GamePlayStartHandler();
            }
        }
    }
}
