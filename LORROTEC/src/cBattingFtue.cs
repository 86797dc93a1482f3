using UnityEngine;

/// <summary>
/// Batting tutorial page whose buttons play a click sound and swap it for the bowling or
/// team-management tutorial page, or leave the tutorial. Leaving returns to the results scorecard
/// from the world tour results state; otherwise gameplay starts unless the mode is HowToPlay.
/// </summary>
public class cBattingFtue : CUIPage
{
    public cBattingFtue()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = CUIPage.EUIPageId.FTUE_BATTING;
    }

    public void onClickLearnBowl()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        // Removes this page before adding the next, swapping one tutorial page for another.
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BATTING);
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_BOWLING, null);
    }

    public void onClickLearnTeamManagement()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BATTING);
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT, null);
    }

    public void onClickButtonSkip_Back()
    {
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        // From the results state all three tutorial page ids are removed, whichever one is open,
        // and the scorecard panel is shown again.
        if (CGameFSM.Instance.CurrentState.TransitionEvent == CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE)
        {
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_TEAMMANAGEMENT);
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BATTING);
            CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BOWLING);
            CWorldTourAndCupResultsPage.instance.showPanelScoreCard();
        }
        else
        {
            // In HowToPlay mode the button does nothing and the page stays open.
            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.HowToPlay)
            {
                CUIManager.Instance.RemovePage(CUIPage.EUIPageId.FTUE_BATTING);
                CGameFSM.Instance.GamePlayStartHandler();
            }
        }
    }
}
