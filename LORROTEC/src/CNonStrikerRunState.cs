/*
 * Moves the non-striker along the pitch for one run. OnEnter picks a target from the parity of the
 * provisional runs, or the far crease when a cancel is pending. If the feet are already past z =
 * ±5.004, it hands over at once to CompleteRun; otherwise it computes a straight-line direction
 * and travel time. Each fixed update steps the transform at constant speed until that time runs
 * out, detects the crossing with the striker to update the consecutive-run HUD, and applies a
 * cancel made before the crossing. It then asks the game machine for a consecutive or complete
 * run, and a run-out of either batsman switches both machines.
 */
using UnityEngine;
using System.Collections;

public class CNonStrikerRunState : CNonStrikerState 
{
	#region Public Members		

	#endregion

	#region Private Members	

	/// <summary>
	/// Unit ground-plane direction and travel time are set in OnEnter; m_RemainingTime counts down
	/// by each fixed delta.
	/// </summary>
	private Vector3 m_vecDirection = new Vector3();
	private float m_RunningTime = 0f;
	private float m_RunningSpeed = 0f;
	private float m_RemainingTime = 0f;
	private Vector3 m_EndPosition = new Vector3();
	private Vector3 m_FootStepPos = new Vector3();
	/// <summary>
	/// Becomes false once this state has handed over to CompleteRun, which stops all movement and
	/// the end-of-run call in FixGameUpdate.
	/// </summary>
	private bool m_RunOrCompleteRun = true;

    /// <summary>
    /// Run targets at z = ±5.004, part way down the pitch. When a cancel reverses the target, its z
    /// is pushed out to the crease at ±10.06.
    /// </summary>
    private Vector3 m_StrikerEndPosition = new Vector3( 1.50f , 0f , 5.004f );
    private Vector3 m_NonStrikerEndPosition = new Vector3( 1.50f , 0f , -5.004f );	
	
	#endregion	
	
	#region Base Class Functions

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.Run;
	}

	public override void OnEnter()
	{
		base.OnEnter();
		// Resets the shared run-completed flag and marks running as started, for other code that
		// reads CGameSettings.
		CGameSettings.m_bNonStrikerARunCompleted = false;
		m_RunningSpeed = NonStriker.Speed;
		m_EndPosition = Vector3.zero;
		// The feet position, not the root transform, is the start point for distance and for the
		// cancel checks.
		m_FootStepPos = GameFSM.GetNonStriker().m_FootSteps.position;
		CGameSettings.m_bBatsmanRunningStarted = true;
		m_RunOrCompleteRun = true;

		// For example, with 0 provisional runs the target is z = 5.004; with a cancel pending it
		// becomes z = -10.06 instead.
		if ((NonStriker.BatsmanModuleHandler.m_ProvisionalRuns % 2) == 0)
		{
			m_EndPosition = m_StrikerEndPosition;
			NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
			if( CGameSettings.m_bCancelTheRunNow )
			{
				m_EndPosition = m_NonStrikerEndPosition;
				NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
				m_EndPosition.z = -10.06f;
				// If the feet are already at or behind -5.004, no run is set up: the batsman is
				// turned toward that crease and the machine switches to CompleteRun.
				if( m_FootStepPos.z <= -5.004f )
				{
					m_RunOrCompleteRun = false;
					NonStriker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, NonStriker.transform);
					m_NonStrikerFSM.TransitionTo( StateEvents.CompleteRun );
				}
			}
		}
		else
		{
			m_EndPosition = m_NonStrikerEndPosition;
			NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
			if( CGameSettings.m_bCancelTheRunNow )
			{
				m_EndPosition = m_StrikerEndPosition;
				NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
				m_EndPosition.z = 10.06f;
				// In this branch the running status follows the flipped target to the striker
				// end.
				if( m_FootStepPos.z >= 5.004f )
				{
					m_RunOrCompleteRun = false;
					NonStriker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, NonStriker.transform);
					m_NonStrikerFSM.TransitionTo( StateEvents.CompleteRun );
				}
			}
		}

		if( m_RunOrCompleteRun )
		{
			m_vecDirection = m_EndPosition - m_FootStepPos;
			m_vecDirection.y = 0f;
			float fDistance = m_vecDirection.magnitude;
			m_vecDirection.Normalize();
			// Worked case: feet at z = -10 running to z = 5.004 along the same x at speed 6 give a
			// distance of about 15.0 and a time of about 2.5 s. With a speed of 0, float division
			// gives infinity.
			m_RunningTime = fDistance / m_RunningSpeed;
			m_RemainingTime = m_RunningTime;
			NonStriker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, NonStriker.transform);

			NonStriker.PlayAnimation( CAnimationEnums.BatsmanAnimation.Run , 0.0f, false);
		}

        // The out check also runs on entry, so an out batsman goes straight to Runout.
        if (!CGameSettings.ReplayMode && NonStriker.m_IsBatsmanOut)
        {
            m_NonStrikerFSM.TransitionTo(StateEvents.Runout);
        }
	}

	
	public override void OnExit()
	{
		base.OnExit();
	}

	public override void FixGameUpdate(float a_fDeltaTime)
	{
		base.FixGameUpdate(a_fDeltaTime);
		
		if (NonStriker != null)
		{			
			Vector3 vecPosition = NonStriker.transform.position;
			
			if( m_RunOrCompleteRun )
			{
				// Position advances by speed × delta along the fixed direction; for example, speed
				// 6 with a 0.02 s step moves 0.12 units.
				if( m_RemainingTime > 0f )
				{
					vecPosition = vecPosition + (( m_vecDirection * m_RunningSpeed) * a_fDeltaTime);
					NonStriker.transform.position = vecPosition;
					
					m_RemainingTime = m_RemainingTime - a_fDeltaTime;
					
					// Once the shared crossover flag is true, the crossing and cancel checks below
					// stop running.
					if( CGameSettings.m_bBatsmanCrossOverDone == false )
					{
						if( (NonStriker.BatsmanModuleHandler.m_ProvisionalRuns % 2) == 0 )
						{
							// With an even count the non-striker runs toward positive z, so the
							// striker's feet having a lower z means the two batsmen have passed
							// each other.
							if( GameFSM.GetStriker().m_FootSteps.position.z < NonStriker.m_FootSteps.position.z )
							{
								GameFSM.ConsecutiveRunHUD( true );
								CGameSettings.m_bBatsmanCrossOverDone =  true;
                                // During the batting tutorial, once the first-run step is
                                // complete, the second-run prompt is enabled a moment later.
                                if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingFirstRun, CFTUEManager.eFTUEStateStatus.Complete))
                                {
                                    StartCoroutine(FTUESecondRunEnabler());
                                }
							}
							else
							{
								// Before the crossing, a cancel points the target back to the
								// non-striker crease. It hands over to CompleteRun only if the
								// feet are already at or behind -5.004.
								if( CGameSettings.m_bCancelTheRunNow )
								{
									m_EndPosition = m_NonStrikerEndPosition;
									NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
									m_EndPosition.z = -10.06f;
									m_FootStepPos = GameFSM.GetNonStriker().m_FootSteps.position;
									if( m_FootStepPos.z <= -5.004f )
									{
										m_RunOrCompleteRun = false;
										NonStriker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, NonStriker.transform);
										m_NonStrikerFSM.TransitionTo( StateEvents.CompleteRun );
									}
								}
							}
						}
						else
						{
							// With an odd count the non-striker runs toward negative z, so the
							// crossing test is reversed and the HUD call passes false.
							if( GameFSM.GetStriker().m_FootSteps.position.z > NonStriker.m_FootSteps.position.z )
							{
								GameFSM.ConsecutiveRunHUD( false );
								CGameSettings.m_bBatsmanCrossOverDone =  true;
							}
							else
							{
								if( CGameSettings.m_bCancelTheRunNow )
								{
									m_EndPosition = m_StrikerEndPosition;
									NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
									m_EndPosition.z = 10.06f;
									m_FootStepPos = GameFSM.GetNonStriker().m_FootSteps.position;
									if( m_FootStepPos.z >= 5.004f )
									{
										m_RunOrCompleteRun = false;
										NonStriker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, NonStriker.transform);
										m_NonStrikerFSM.TransitionTo( StateEvents.CompleteRun );
									}
								}
							}
						}
					}
				}
				else if( m_RemainingTime < 0f  )
				{
					// The game machine decides whether another run follows. This call repeats on
					// each update while the time stays negative, until the state changes.
					GameFSM.CheckForConsecutiveOrCompleteRun( false );
				}
			}
            // At most one run-out is handled per update, the non-striker's first, and both
            // machines are switched to matching states.
            if (!CGameSettings.ReplayMode)
            {
                if (NonStriker.m_IsBatsmanOut)
                {
                    m_NonStrikerFSM.TransitionTo(StateEvents.Runout);
                    GameFSM.StrikerChangeStateTo(CStrikerState.StateEvents.OtherGotRunOut);
                }
                else if (GameFSM.GetStriker().m_IsBatsmanOut)
                {
                    m_NonStrikerFSM.TransitionTo(StateEvents.OtherGotRunOut);
                    GameFSM.StrikerChangeStateTo(CStrikerState.StateEvents.Runout);
                }
            }
		}
	}

    /// <summary>
    /// Waits 0.1 s, then raises the tutorial show event and re-enables input on the running-control
    /// page.
    /// </summary>
    private IEnumerator FTUESecondRunEnabler()
    {
        yield return new WaitForSeconds(0.1f);
        GameFSM.FTUEManager.EventRaiseForShow();
        (GameFSM.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.RUNNING_CONTROL_PAGE) as CRunningControlPage).EnableCollider();
    }

	#endregion
}
