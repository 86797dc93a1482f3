/*
 * Puts the striker into the alert stance. On entry it resets the animator speed to 1, marks the
 * internal state as transitioning, picks which clip to play and applies the batsman's basic
 * values.
 */
using UnityEngine;

public class CStrikerAlert : CStrikerState 
{
	#region Public Members		
	
	public enum eInternalState
	{
		None,
		TransitionAlert,
		Alert
	}
	
	[HideInInspector]
	public eInternalState m_state;
	#endregion
	
	#region Private Members	
	#endregion	
	#region Base Class Functions
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.Alert;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();

		m_state = eInternalState.TransitionAlert;

		Striker.SetAnimatorSpeed(1.0f);

		// Without a played tutorial, the Alert clip starts directly. Replays use the idle-to-alert
		// transition by name, and otherwise the transition is played through PlayAnimation.
		if (!CGameSettings.m_userPlayedTutorial)
		{
			Striker.GetComponent<Animator>().Play("Alert");		
		}
		else if (CGameSettings.ReplayMode)
		{
			Striker.GetComponent<Animator>().Play("Transition_Idle_To_Alert");		
		}
		else
		{
			Striker.PlayAnimation( CAnimationEnums.BatsmanAnimation.batsman_alert_transition_1_to_2 , 0.0f , true);
		}
		Striker.SetBasicValues();
	}
	
	public override void OnExit()
		
	{
		base.OnExit();
	}
	
	#endregion
}
