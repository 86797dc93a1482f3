/*
 * Shows a summary page at the end of an over, built from values captured beforehand.
 * SetOldBowlerData records the outgoing bowler and pulls the over's statistics from the match
 * score manager, and SetNewBowlerData records the incoming bowler. OnEnter copies all of these
 * into the page, so both calls need to come before the transition or the page shows whatever the
 * fields last held. While the state is active the in-game score HUD is kept hidden, and the page's
 * close callback sends the FSM to batting control.
 */
using UnityEngine;
public class COverCompleteIndicatorState : CInGameState
{
    private int m_OverNumber;
    private string m_OldBowlerName;
    private string m_OldBowlerType;
    private int m_RunsThisOver;
    private int m_TotalRunsInThisOver;
    private int m_WicketsThisOver;
    private int m_NoBallsThisOver;
    private int m_WideBallsThisOver;
    private int m_ByesThisOver;
    private string m_NewBowlerName;
    private string m_NewBowlerType;

    public COverCompleteIndicatorState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.OverCompleteIndicator;
    }

    public override void OnEnter()
    {
        base.OnEnter();
		// The page is shown first so that OnPageCreated can fetch it by ID and fill it.
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.OVER_COMPLETE_INDICATOR_PAGE);
        OnPageCreated();
        CDataWDS.OnOverComplete();
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        
    }
    public override void OnExit()
    {
        base.OnExit();
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.OVER_COMPLETE_INDICATOR_PAGE);
    }

	/// <summary>
	/// Hides the HUD again on any frame where it has become active, since entering only hides it
	/// once.
	/// </summary>
	public override void GameUpdate(float a_fDeltaTime){
		base.GameUpdate (a_fDeltaTime);
		if (RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE).Active) {
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
		}
	}

    void OnPageCreated(CUIPage page)
    {
        COverCompleteIndicator page1 = page as COverCompleteIndicator;
        page1.SetValues(OnCloseClicked, m_OverNumber, m_OldBowlerName, m_OldBowlerType, m_RunsThisOver, m_WicketsThisOver, m_NoBallsThisOver, m_WideBallsThisOver, m_NewBowlerName, m_NewBowlerType, m_TotalRunsInThisOver, m_ByesThisOver);
    }
    void OnPageCreated()
    {
        CNewOverCompleteIndicator page1 = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.OVER_COMPLETE_INDICATOR_PAGE) as CNewOverCompleteIndicator;
        page1.SetValues(OnCloseClicked, m_OverNumber, m_OldBowlerName, m_OldBowlerType, m_RunsThisOver, m_WicketsThisOver, m_NoBallsThisOver, m_WideBallsThisOver, m_NewBowlerName, m_NewBowlerType, m_TotalRunsInThisOver, m_ByesThisOver);
    }

    /// <summary>
    /// Close callback handed to the page; it always moves to batting control.
    /// </summary>
    public void OnCloseClicked()
    {
        GetFSM().TransitionTo(COverCompleteIndicatorState.StateEvents.BattingControlState);
    }

    internal void SetOldBowlerData(CBowler Bowler)
    {
        m_OldBowlerName = Bowler.IGPlayer.m_strPlayerName;
        m_OldBowlerType = GetType(Bowler.IGPlayer.PlayerBowlerType, Bowler.IGPlayer.PlayerModelDetail.BowlingHand);
        SetOverData();
    }
    /// <summary>
    /// Builds a label from the handedness enum's name, " Arm " and the bowling style, treating the
    /// _RH, _LH and plain variants of a style as one. An unlisted type gives the fixed text "Medium
    /// Arm Medium" without the handedness.
    /// </summary>
    string GetType(CIGModelPlayer.EBowlerType eBowlerType ,  CPlayerModel.EPlayerHandness ePlayerHandness)
    {
        switch (eBowlerType)
        {
            case CIGModelPlayer.EBowlerType.Fast_RH:
            case CIGModelPlayer.EBowlerType.Fast_LH:
            case CIGModelPlayer.EBowlerType.Fast:
                return ePlayerHandness.ToString() + " Arm " + "Fast";
            case CIGModelPlayer.EBowlerType.LegSpin_RH:
            case CIGModelPlayer.EBowlerType.LegSpin_LH:
            case CIGModelPlayer.EBowlerType.LegSpin:
                return ePlayerHandness.ToString() + " Arm " + "Leg Spin";

            case CIGModelPlayer.EBowlerType.OffSpin_RH:
            case CIGModelPlayer.EBowlerType.OffSpin_LH:
            case CIGModelPlayer.EBowlerType.OffSpin:
                return ePlayerHandness.ToString() + " Arm " + "Off Spin";
            
            case CIGModelPlayer.EBowlerType.Medium_RH:
            case CIGModelPlayer.EBowlerType.Medium_LH:
            case CIGModelPlayer.EBowlerType.Medium:
                return ePlayerHandness.ToString() + " Arm " + "Medium";
            
            default:
                return "Medium Arm Medium";
        }
    }
    void SetOverData()
    {
        // The over number is the count of completed overs from the opponent data's balls bowled:
        // 14 balls gives Floor(2.33) = 2, and 12 balls also gives 2.
        m_OverNumber = (int)Mathf.Floor(GameFSM.MatchScoreManager.m_OpponentMatchData.m_BallsBowled / 6f);
        m_RunsThisOver = GameFSM.MatchScoreManager.GetRunsThisOver();
        m_WicketsThisOver = GameFSM.MatchScoreManager.GetWicketsThisOver();
        m_NoBallsThisOver = GameFSM.MatchScoreManager.GetNoBallsThisOver();
        m_WideBallsThisOver = GameFSM.MatchScoreManager.GetWideThisOver();
        m_ByesThisOver = GameFSM.MatchScoreManager.GetByesThisOver();
        // The total adds the extras to the runs: 7 runs, 1 no ball, 2 wides and 0 byes give 10.
        m_TotalRunsInThisOver = m_RunsThisOver + m_NoBallsThisOver + m_WideBallsThisOver + m_ByesThisOver;

    }
    internal void SetNewBowlerData(CBowler Bowler)
    {
        m_NewBowlerName = Bowler.IGPlayer.m_strPlayerName;
        m_NewBowlerType = GetType(Bowler.IGPlayer.PlayerBowlerType, Bowler.IGPlayer.PlayerModelDetail.BowlingHand);
    }

}
