/*
 * Tracks the bowler's run-up against depth bands along z and drives the no-ball control pointer.
 * On entry the bowler's foot depth becomes the start of the cancel zone. The dead zone boundary is
 * placed a percentage of the way back from the fixed green start, and that percentage comes from
 * the bowling animation data. Once the page exists, each frame advances the internal state as the
 * foot crosses each boundary and sends the page a region number with a 0–100 progress value. A
 * button press freezes updates and, only in the cancel zone, turns the delivery into a dead ball.
 */
using UnityEngine;

public class CBowlingNoBallControlState : CInGameState
{
	/// <summary>
	/// Only PageCreated sets the state to CancelZone, so the GameUpdate switch matches no case
	/// until the page has been created.
	/// </summary>
	public InternalState m_state = InternalState.Idle;
	public enum InternalState
	{
		DeActive=0,
		Green = 1,
		Red = 2,
		DeadZone = 3,
		CancelZone = 4,
		Idle,
	}
	public CBowlingNoBallControlPage m_page;
	public float m_startDepth;
	public float m_deadZoneStartDepth;
	bool 		m_bStopUpdate;

	public int m_percentDeadZone;
	private Vector3 m_BowlerPosition;

    /// <summary>
    /// These fixed z depths bound the later regions: green runs from -12.3 to -10.5, then region 4
    /// runs up to -7.5.
    /// </summary>
    public float m_greenStartDepth = -12.3f;
    public float m_greenEndDepth = -10.5f;
    public float m_endDepth = -7.5f;
	
	public CBowlingNoBallControlState () {}

	public override void Initialize ()
	{
		base.Initialize ();
		m_stateEvent = StateEvents.BowlingNoBallControlState;
	}

	public override void OnEnter ()
	{
		base.OnEnter ();
		m_state = InternalState.Idle;
		m_bStopUpdate = false;

		m_startDepth = CGameModuleHandler.Instance.GetBowlerFootPosition().z;

		// Here is a worked example: with a start foot z of -20, the range is -12.3 - (-20) = 7.7.
		// A 20% dead zone then gives m_deadZoneStartDepth = -12.3 - 7.7*0.2 = -13.84, so the
		// cancel zone spans -20..-13.84 and the dead zone spans -13.84..-12.3.
		float range = m_greenStartDepth - m_startDepth;
		if(GameModuleHandler.BowlingModuleHandler.CurrentBowlingAnimData != null )
        	m_percentDeadZone = GameModuleHandler.BowlingModuleHandler.CurrentBowlingAnimData.m_PercentRegionDeadZone;
		else
			m_percentDeadZone = 20;

		m_deadZoneStartDepth = m_greenStartDepth - range * m_percentDeadZone / 100.0f;

		if ( m_page != null )
		{
			m_page.SetNewCancelTop(m_percentDeadZone);

			// The dead zone sprite height is scaled with integer arithmetic, so a 200-high cancel
			// sprite at 20% gives 200*20/100 = 40.
			int newHeight = m_page.m_CancelZoneSprite.height * m_percentDeadZone / 100;
			m_page.m_DeadZoneSprite.height = newHeight;
		}
		else
		{
			DebugUtils.Log("-----------m_page is null !!! stop ");
		}
		//----Update :Set speed and angle in Score hud
        CInGameScoreHudPage lIGscoreHudPage = GameFSM.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CInGameScoreHudPage ;
        if(lIGscoreHudPage != null )
        {
            lIGscoreHudPage.SetSpeedAndAngle(CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed , CGameModuleHandler.Instance.BowlingData.SpinAngle) ;
        }
	}
	void PageCreated(CUIPage page)
	{
		m_page = page as CBowlingNoBallControlPage;
		m_page.m_State  = this;

		// Creating the page starts the tracking by putting the state into the cancel zone.
		m_state = InternalState.CancelZone;
		if( GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Bowling , CFTUEManager.eFTUEState.BowlingTrajectory , CFTUEManager.eFTUEStateStatus.Complete))
		{
			m_page.DisableCollider();
		}
	}

	public override void OnExit ()
	{
		// The page reference is dropped and the page removed before base.OnExit runs. The state
		// goes back to Idle, so a later entry waits for PageCreated again.
		m_page = null;
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.BOWLING_NO_BALL_CONTROL);

		m_state = InternalState.Idle;

		base.OnExit ();
	}

	public override void GameUpdate (float a_fDeltaTime)
	{
		base.GameUpdate (a_fDeltaTime);

		if (m_bStopUpdate)
			return;

		switch ( m_state )
		{
		// Each zone check reads the foot z again. When a boundary has been crossed, it switches
		// state and uses goto to fall into the next case within the same frame. This lets the
		// pointer land in the correct region even if the bowler passes through two boundaries in
		// one frame.
		case InternalState.CancelZone:
			m_BowlerPosition = CGameModuleHandler.Instance.GetBowlerFootPosition();

			if ( m_BowlerPosition.z > m_deadZoneStartDepth )
			{
				m_state = InternalState.DeadZone;
			}
			else
			{
				if ( m_page != null )
					m_page.UpdatePointer(1 , GetPercentage(1 , m_BowlerPosition.z));
				break;
			}
			goto case InternalState.DeadZone;

		case InternalState.DeadZone:
			m_BowlerPosition = CGameModuleHandler.Instance.GetBowlerFootPosition();

			if ( m_BowlerPosition.z > m_greenStartDepth)
			{
				m_state = InternalState.Green;
				// When the bowler reaches green and the trajectory tutorial step is complete, the
				// tutorial hint is raised and the page collider re-enabled. This collider was
				// disabled in PageCreated under the same condition.
				if(GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Bowling , CFTUEManager.eFTUEState.BowlingTrajectory , CFTUEManager.eFTUEStateStatus.Complete))
				{
					GameFSM.FTUEManager.EventRaiseForShow();
					m_page.EnableCollider() ;
				}
			}
			else
			{
				if ( m_page != null )
					m_page.UpdatePointer(2 , GetPercentage(2 , m_BowlerPosition.z));
				break;
			}
			goto case InternalState.Green;
			
		case InternalState.Green:
			m_BowlerPosition = CGameModuleHandler.Instance.GetBowlerFootPosition();

			if ( m_page != null )
				m_page.UpdatePointer(3 , GetPercentage(3 , m_BowlerPosition.z));
			break;

		case InternalState.Red:
			m_BowlerPosition = CGameModuleHandler.Instance.GetBowlerFootPosition();

			if ( m_page != null )
				m_page.UpdatePointer(4 , GetPercentage(4 , m_BowlerPosition.z));
			break;
		}
	}

	/// <summary>
	/// Each region is mapped onto 0..100 using that region's start and end depths, passed to
	/// CUtilities.NormaliseInRange. Any region number outside 1–4 returns 0.
	/// </summary>
	float GetPercentage(int region , float bowlerDepth)
	{
		switch ( region )
		{
		case 1:
			return CUtilities.NormaliseInRange(bowlerDepth,m_startDepth,m_deadZoneStartDepth,0.0f,100.0f);
		case 2:
			return CUtilities.NormaliseInRange(bowlerDepth,m_deadZoneStartDepth,m_greenStartDepth,0.0f,100.0f);
		case 3:
			return CUtilities.NormaliseInRange(bowlerDepth,m_greenStartDepth,m_greenEndDepth,0.0f,100.0f);
		case 4:
			return CUtilities.NormaliseInRange(bowlerDepth,m_greenEndDepth,m_endDepth,0.0f,100.0f);
		}

		return 0.0f;
	}

	internal void NoBallControlPressed()
	{
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Bowling, CFTUEManager.eFTUEState.BowlingNoBallControl, CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }
		// Updates stop on every press, which freezes the pointer, whichever state is current.
		m_bStopUpdate = true;

		switch ( m_state )
		{
        // A press in green has no effect here beyond stopping updates. DeadZone, Red and Idle
        // match no case and are treated the same way.
        case InternalState.Green:
			break;

		case InternalState.CancelZone:
			// The ball type is set to a dead ball before the bowling FSM switches to its cancel
			// state.
			CGameSettings.m_EBallType = CGameSettings.EBallType.DEAD_BALL;
			GameModuleHandler.BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingCancelState);
			break;
		}
	}
}
