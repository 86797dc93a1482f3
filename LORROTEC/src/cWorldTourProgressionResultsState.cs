/// <summary>
/// World tour and cup results state. On entry it stops the in-game crowd loop, resumes background
/// music, optionally updates objectives, and adds the results page; once loaded, the page gets its
/// next and animation callbacks and the match result. Popup OK handling restarts world cup data or
/// removes the reward panel, and exit removes the results and cross-promotion pages.
/// </summary>
public class CWorldTourProgressionResultsState : CGameState
{
    /// <summary>
    /// Set by SetUpdateProfileAtWorldTour before entry; OnEnter reads it but never clears it, so it
    /// stays in effect for later entries until set again.
    /// </summary>
    private bool m_UpdateProfile = false;

    public CWorldTourProgressionResultsState()
    {
    }

    public void SetUpdateProfileAtWorldTour(bool aBool)
    {
        m_UpdateProfile = aBool;
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GameFSM.p_SoundManagerInstance.StopSound(SoundType.sfx_cricket_inGame_crowd_01_lp);
        GameFSM.p_SoundManagerInstance.PlayBackgroundMusic();

        var match_score_manager = CGameFSM.Instance.MatchScoreManager;

        if (m_UpdateProfile)
        {
            GameFSM.SetObjectiveAfterMatch();
        }

        SetUpUI();
        CGameSettings.ComingFromResultPage = false;
    }

    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.CROSS_PROMOTION_PAGE);
        GameFSM.ResetIsUserInGameBool();
    }

    public void SetUpUI()
    {
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.WORLD_TOUR_CUP_RESULTS_PAGE, OnWorldTourResultPageLoaded);
    }

    private void destroyUI()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.WORLD_TOUR_CUP_RESULTS_PAGE);
    }

    private void OnWorldTourResultPageLoaded(CUIPage aPage)
    {
        // Removes the loading scene once the results page exists; the page must be a
        // CWorldTourAndCupResultsPage, since a failed as-cast gives null and the next call throws.
        MBSingleton<CSceneLoadingHandler>.Instance.DeletionOfLoadingScene();
        var worldTour = aPage as CWorldTourAndCupResultsPage;
        worldTour.SetNextCallBack(OnNextPressed);
        worldTour.SetAnimationCompleteCallBack(OnAnimationComplete);
        worldTour.SetUpWorldTourResults(GameFSM.MatchScoreManager.MatchResult, GameFSM.MatchScoreManager.MatchResult.ToString());
    }

    public void OnNextPressed()
    {
        // Resets the innings so the next match begins from the first innings.
        CGameSettings.ECurrentInning = CGameSettings.EMatchInnings.FirstInning;

    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
    }

    public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupCancelClicked(a_PopUpId);
    }

    public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupOkClicked(a_PopUpId);

        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.WorldCup)
        {
            // In world cup mode these two popups end handling here after starting the user data
            // reset behind a network wait page.
            if (a_PopUpId == CGenericPopupPage.EPopupId.Popup2 ||
                a_PopUpId == CGenericPopupPage.EPopupId.Popup3)
            {
                CUIManager.Instance.AddPage(CUIPage.EUIPageId.NETWORK_CALLBACK_WAIT, null);
                GameFSM.ResetWorldCupUserData(true);
                return;
            }
        }

        if (a_PopUpId == CGenericPopupPage.EPopupId.PopUp4)
        {
            CRewardSelectionPage.Instance.RemoveRewardPanel();
        }


    }

    public void OnAnimationComplete()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.BG_Filler);

    }

}
