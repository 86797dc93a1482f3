using UnityEngine;

/// <summary>
/// Bowling tutorial page whose buttons play a click sound and swap it for the batting or
/// team-management tutorial page, or leave the tutorial: back to the results scorecard from the
/// world tour results state, otherwise gameplay starts unless the mode is HowToPlay.
/// </summary>
public class cBowlingFtue : CUIPage
{
    public cBowlingFtue()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = CUIPage.EUIPageId.FTUE_BOWLING;
    }

    public void onClickLearnBat()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        // Removes this page before adding the batting one, so the two are swapped.
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BOWLING);
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_BATTING, null);
    }

    public void onClickLearnTeamManagement()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BOWLING);
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT, null);
    }

    public void onClickButtonSkip_Back()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        // All three tutorial page ids are removed here, not just this one, before the results page
        // shows its scorecard panel.
        if (CGameFSM.Instance.CurrentState.TransitionEvent == CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE)
        {
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT);
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BATTING);
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BOWLING);
            CWorldTourAndCupResultsPage.instance.showPanelScoreCard();
        }
        else
        {
            // In HowToPlay mode nothing happens and the page stays open.
            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.HowToPlay)
            {
                CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BOWLING);
                CGameFSM.Instance.GamePlayStartHandler();
            }
        }
    }
}
