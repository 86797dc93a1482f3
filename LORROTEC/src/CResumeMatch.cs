/*
 * Handles the resume-match prompt. Resuming continues the IPL tournament, or otherwise the quick
 * match. Cancelling either opens the tournament reset popup, marked as opened from this page, or
 * deletes the saved quick-match data (live-scenario or normal) and starts a fresh quick match of
 * the same kind.
 */
using UnityEngine;

public class CResumeMatch : RI_UIPage {

	public void ResumeMatch()
	{
		// Any mode other than IPLTournament resumes as a quick match.
		if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
		{
			CGameFSM.Instance.ResumeMatch_IPLTournament();
		}
		else
		{
			CGameFSM.Instance.ResumeMatch_QuickMatchODIButonPressed();
		}
	}

	public void CancelResumeMatch()
	{
		// Modes other than IPLTournament and QuickMatch take no action here.
		switch (CGameFSM.Instance.CurrentGameMode)
		{
			case CGameFSM.EGameMode.IPLTournament:
				RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.RESET_TOUNAMENT_POPUP);
			// The popup is looked up after ShowPage, and its FromResumePage flag is set.
			CRestTournament page = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RESET_TOUNAMENT_POPUP) as CRestTournament;
			page.FromResumePage = true;
			break;
		case CGameFSM.EGameMode.QuickMatch:
			if(CGameSettings.m_PlayingLiveScenarioQuickMatch)
			{
				SerializedSave.DeleteFile ("LS_CurrentQuickMatchData");
					CGameModuleHandler.Instance.m_LSmatchdata=null;
					CGameFSM.Instance.OnLiveScenarioQuickMatch();
			}
			else
			{
				SerializedSave.DeleteFile ("CurrentQuickMatchData");
					CGameModuleHandler.Instance.m_matchdata=null;
					CGameFSM.Instance.QuickMatchODIButonPressed();
			}
			break;

		}
	}
}
