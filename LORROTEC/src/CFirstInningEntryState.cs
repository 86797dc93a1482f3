/*
 * Game state at the start of the first innings. It settles the opening batsmen or the bowler and
 * then switches the scene to gameplay. A resumed match skips selection and resumes gameplay
 * directly. Otherwise the state records the innings start time, then makes the picks itself during
 * the Splash tutorial stage or shows the selection page for the user's side. The selection pages
 * call back into the public methods, which write the chosen ids into the user match data, prepare
 * the opponent side and load gameplay. On exit the order selection page for the user's side is
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class CFirstInningEntryState : CGameState {
    
    public CFirstInningEntryState() {

    }
    public override void Initialize() {
        base.Initialize();
        m_stateEvent = StateEvents.FIRST_INNING_ENTRY_STATE;
    }

    public override void OnEnter() {
        base.OnEnter();
        // Reset on every entry, whether the match is resumed or new.
        CGameSettings.m_AfterScoreCard = false;
        // A resumed match bypasses the start timing, the selection step, the camera call and
        // OnFirstIningStart below.
        if (CGameSettings.ResumeMatch)
        {
            // Both resume paths make the same ResumeMatch_SwitchToGamePlay call; only the method
            // chosen differs.
            if (CGameSettings.IsPlayerBatting)
            {
                ResumeMatch_BatsmanSelected();
            }
            else
            {
                ResumeMatch_BowlerSelected();
            }
        }
        else
        {
            // The start time is stored as the string form of Time.realtimeSinceStartup, in the
            // batting or bowling field depending on the user's side.
            if(CGameSettings.IsPlayerBatting)
                CGameSettings.playerinningTimimgBatting = Time.realtimeSinceStartup.ToString();
            else
                CGameSettings.playerinningTimimgBowling = Time.realtimeSinceStartup.ToString();
            // In the Splash tutorial stage the first two listed players open the batting with no
            // selection page; a user bowling first bowls his first listed player.
            if (CGameFSM.Instance.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Splash)
            {
                if (CGameSettings.IsPlayerBatting)
                    BatsmanSelected(0, 1);
                else
                    BowlerSelected(GameModuleHandler.MatchScoreManager.m_UserMatchData.m_TeamData[0].ModelPlayer.m_iID);
            }
            else
            {
                // Both order-selection locations are set to INNING_START before the page is shown.
                CGameSettings.m_BattingOrderSelection = CGameSettings.EOrderSelectionLocation.INNING_START;
                CGameSettings.m_BowlingOrderSelection = CGameSettings.EOrderSelectionLocation.INNING_START;
                SetUI();
            }
            // These two calls run on both the Splash path and the page path, but only for a new
            // match. On the Splash path they run after gameplay has already been requested.
            GameFSM.SetIsInGameCameraSwitched();
            CDataWDS.OnFirstIningStart();
        }
    }

    public override void OnExit() {
        base.OnExit();
        destroyUI();
    }

	void SetUI()
	{
		// Shows the selection page for the user's side; the pause button is hidden in both cases.
		if (CGameSettings.IsPlayerBatting)
		{

			RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BattingSelection_PAGE);
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
		}
		else
		{
			RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BowlingSelection_PAGE);
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
		}
	}
#region From new editor
	public void OnBattingSelectionPageCreated()
	{
		// Takes the striker and non-striker list indices held by the new batting selection page
		// and passes them to BatsmanSelected.
		CNewBattingSelection page = (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BattingSelection_PAGE) as CNewBattingSelection);
		BatsmanSelected(page.strikerIndex, page.NonstrikerIndex);
	} 
	public void OnBowlingSelectionPageCreated()
	{
		// currentTeam is looked up either way. Its first player becomes the bowler only when no
		// CNewBowlingSelection page is found.
		CIGTeam currentTeam = CGameFSM.Instance.TeamData.GetTeamByID(CGameFSM.Instance.UserTeamID);
		CNewBowlingSelection page = (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BowlingSelection_PAGE) as CNewBowlingSelection);
		if (page != null)
			BowlerSelected(page.bowlerID);
		else
			BowlerSelected(currentTeam.m_lstOfIDPlayer[0].m_iID);
	} 
#endregion
#region Old from obfuscated
	void OnBattingSelectionPageCreated(CUIPage page)
	{
		// Gives the page BatsmanSelected as its selection callback, then raises the tutorial show
		// event if the WorldTourSelectBowler step is complete.
		CBattingSelectionPage sPage = page as CBattingSelectionPage;

		sPage.CreateBattingSelectionPlayersGrid(BatsmanSelected);
		if(GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch,CFTUEManager.eFTUEState.WorldTourSelectBowler,CFTUEManager.eFTUEStateStatus.Complete))
			GameFSM.FTUEManager.EventRaiseForShow();
    }
    /// <summary>
    /// Takes indices into m_UserMatchData.m_TeamData, not player ids, and stores the matching
    /// player ids as striker and non-striker. For example, (0, 1) from the Splash path makes the
    /// first two listed players the openers.
    /// </summary>
    void BatsmanSelected(int aStrikerIndexInList,int aNonStrikerIndexInList)
    {
		if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourBattingOrder, CFTUEManager.eFTUEStateStatus.Executing))
			GameFSM.FTUEManager.EventRaiseForRemoval();

		GameModuleHandler.MatchScoreManager.m_UserMatchData.CurrentStrikerId = GameModuleHandler.MatchScoreManager.m_UserMatchData.m_TeamData[aStrikerIndexInList].ModelPlayer.m_iID;
		GameModuleHandler.MatchScoreManager.m_UserMatchData.CurrentNonStrikerId = GameModuleHandler.MatchScoreManager.m_UserMatchData.m_TeamData[aNonStrikerIndexInList].ModelPlayer.m_iID;

		var tempTeamData = GameModuleHandler.MatchScoreManager.m_UserMatchData.GetPlayerByID(GameModuleHandler.MatchScoreManager.m_UserMatchData.CurrentStrikerId);

		// SetBattingIndex is called only for a player whose m_BattingIndex is still 12, so a
		// batsman with any other index keeps it.
		if (tempTeamData.m_BattingIndex == 12)
			GameModuleHandler.MatchScoreManager.m_UserMatchData.SetBattingIndex(GameModuleHandler.MatchScoreManager.m_UserMatchData.m_TeamData[aStrikerIndexInList].ModelPlayer.m_iID);

		var team = GameModuleHandler.MatchScoreManager.m_UserMatchData.GetPlayerByID(GameModuleHandler.MatchScoreManager.m_UserMatchData.CurrentNonStrikerId);

		if (team.m_BattingIndex == 12)
			GameModuleHandler.MatchScoreManager.m_UserMatchData.SetBattingIndex(GameModuleHandler.MatchScoreManager.m_UserMatchData.m_TeamData[aNonStrikerIndexInList].ModelPlayer.m_iID);

        // The opponent team is sorted by bowling data before the AI picks its bowler from it. Both
        // steps finish before gameplay is requested.
        GameModuleHandler.BowlingModuleHandler.SortTeamByBowlingData(GameModuleHandler.MatchScoreManager.m_OpponentMatchData);
        
        GameModuleHandler.BowlingModuleHandler.BowlingAI.GetAIBowlerSelection(GameModuleHandler.MatchScoreManager.m_OpponentMatchData);
        MBSingleton<CSceneLoadingHandler>.Instance.SwitchToGamePlay();
	}
   
	void ResumeMatch_BatsmanSelected()
	{
		MBSingleton<CSceneLoadingHandler>.Instance.ResumeMatch_SwitchToGamePlay();
	}

    public void ResumeMatch_BowlerSelected()
    {
		MBSingleton<CSceneLoadingHandler>.Instance.ResumeMatch_SwitchToGamePlay();
    }
	/// <summary>
	/// Oncreate runs before FillData, which receives the user match data and BowlerSelected as the
	/// selection callback.
	/// </summary>
	public void OnBowlingSelectionPageCreated(CUIPage aPage)
	{

		CBowlingSelectionPage bwlPage = aPage as CBowlingSelectionPage;
		bwlPage.Oncreate();
		bwlPage.FillData(CGameModuleHandler.Instance.MatchScoreManager.m_UserMatchData, BowlerSelected);
		if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectTeamForMatch, CFTUEManager.eFTUEStateStatus.Complete))
			GameFSM.FTUEManager.EventRaiseForShow();
	}
    /// <summary>
    /// Takes a player id, unlike BatsmanSelected, which takes list indices.
    /// </summary>
    public void BowlerSelected(int aId)
    {
		if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectBowler, CFTUEManager.eFTUEStateStatus.Executing))
			GameFSM.FTUEManager.EventRaiseForRemoval();

		// The id is stored first because SetBowlingIndex is given m_CurrentBowlerId.
		GameModuleHandler.MatchScoreManager.m_UserMatchData.m_CurrentBowlerId = aId;
		GameModuleHandler.MatchScoreManager.m_UserMatchData.SetBowlingIndex(GameModuleHandler.MatchScoreManager.m_UserMatchData.m_CurrentBowlerId);

		// The opponent is sorted by batting data first, so indices 0 and 1 below take the first
		// two players of that sorted order as striker and non-striker.
		GameModuleHandler.BatsmanModuleHandler.SortTeamByBattingData(GameModuleHandler.MatchScoreManager.m_OpponentMatchData);

		GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentStrikerId = GameModuleHandler.MatchScoreManager.m_OpponentMatchData.m_TeamData[0].ModelPlayer.m_iID;
		var team = GameModuleHandler.MatchScoreManager.m_OpponentMatchData.GetPlayerByID(GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentStrikerId);

		// As on the user side, a batting index is set only for a player whose index is still 12.
		if (team.m_BattingIndex == 12)
			GameModuleHandler.MatchScoreManager.m_OpponentMatchData.SetBattingIndex(GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentStrikerId);

		GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentNonStrikerId = GameModuleHandler.MatchScoreManager.m_OpponentMatchData.m_TeamData[1].ModelPlayer.m_iID;
		var team1 = GameModuleHandler.MatchScoreManager.m_OpponentMatchData.GetPlayerByID(GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentNonStrikerId);

		if (team1.m_BattingIndex == 12)
			GameModuleHandler.MatchScoreManager.m_OpponentMatchData.SetBattingIndex(GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentNonStrikerId);

		MBSingleton<CSceneLoadingHandler>.Instance.SwitchToGamePlay();
	}
#endregion
    void destroyUI() {
        // The page to hide is chosen from IsPlayerBatting as it stands at exit.
        if (CGameSettings.IsPlayerBatting) {
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BATTING_ORDER_SELECTION_PAGE);
		}
		else {
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
		}
    }

}
