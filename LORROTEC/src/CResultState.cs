/*
 * Settles and records the match result, then shows the result page. Entering hides the bowling
 * marker, sets the result and frees game assets, which are kept for WorldCup and OnlyBatting. It
 * then stops the crowd loop and stores a mode-specific result for LiveScenario, QuickMatch,
 * IPLTournament or OnlyBatting; other modes record nothing extra. While the state is active the
 * HUD, bowling and batting control pages are hidden on every frame they appear, and exiting
 * completes the quick match result tutorial step if it is running.
 */
using UnityEngine;

public class CResultState : CInGameState 
{

    bool m_UpdateProfile;     

    public CResultState() { }
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.ResultState;
    }

    public void SetUpdateProfileAtWorldTour(bool aBool)
    {
        m_UpdateProfile   = aBool;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        CGameFSM.Instance.m_BowlingMarkerObject.SetActive(false);

        CMatchScoreManager matchScoreManager = CGameFSM.Instance.MatchScoreManager;
        matchScoreManager.SetMatchResult();

        if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.WorldCup && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.OnlyBatting)
        {
            CGameFSM.Instance.DestroyGameRelatedAssets();
        }
		
        CUtilities.ReleaseMemory();
        CGameFSM.Instance.p_SoundManagerInstance.StopSound(SoundType.sfx_cricket_inGame_crowd_01_lp);
        switch (CGameFSM.Instance.CurrentGameMode)
        {
            case CGameFSM.EGameMode.LiveScenario:
                matchScoreManager.SetLiveScenarioResult();
                break;
            case CGameFSM.EGameMode.QuickMatch:
                // Stored quick match data is deleted only once the tutorial has been played; the
                // result is set in either case.
                if (CGameSettings.m_userPlayedTutorial)
                {
                    CGameModuleHandler.Instance.DeleteQuickMatchData();
                }
                matchScoreManager.SetQuikMatchResult();

                break;
            case CGameFSM.EGameMode.IPLTournament:
                matchScoreManager.SetIPLTournamentResult();

                GameModuleHandler.DeleteTournamentMatchData();

                break;
            case CGameFSM.EGameMode.OnlyBatting:
                CGameFSM.Instance.RecordOnlyBattingResult(matchScoreManager.MatchResult);
                break;
        }

        setUpUI();
        // Before the tutorial has been played, the page's skip callback is invoked straight after
        // its data is set.
        if (CGameSettings.m_userPlayedTutorial == false)
        {
            CNewWinLosePage resultpage = (CNewWinLosePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE);
            resultpage.ResultClickSkipCallback();
        }
    }

	public override void GameUpdate(float a_fDeltaTime){
		base.GameUpdate (a_fDeltaTime);

		RI_UIPage inGamePage = RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
		RI_UIPage bowlPage = RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
		RI_UIPage batPage = RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE);

		if (inGamePage.Active) {
			RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
		}
		if (bowlPage.Active) {
			RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
		}
		if (batPage.Active) {
			RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE);
		}
	}

    public override void OnExit()
    {
        // Completes the quick match result tutorial step and saves the ftueFirstPartComplete
        // preference as 1.
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.QuickMatchResult, CFTUEManager.eFTUEState.QuickMatchResult, CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
            GameFSM.FTUEManager.CompleteFTUE();
            PlayerPrefs.SetInt("ftueFirstPartComplete", 1);
        }
        destroyUI();

        // here check game mode quickMatch as well because it has been reset in first then exit it gets set as no gamemode
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.QuickMatch || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.OnlyBatting)
            CGameFSM.Instance.ResetIsUserInGameBool();

        // The base exit runs last, after the page is hidden and the in-game flag is reset.
        base.OnExit();

    }
    public void setUpUI()
    {

        // The page is shown before it is fetched and cast, so SetData runs on the shown page. The
        // cast throws if the page is another type.
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.RESULT_PAGE);
		CNewWinLosePage resultpage = (CNewWinLosePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE);
        resultpage.SetData();

    }
    void destroyUI()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RESULT_PAGE);
    }
}
