/*
 * Registered under the RunAlert event; on entry it calls the game machine's non-striker run-alert
 * setup, and its exit only defers to the base.
 */
using UnityEngine;

public class CNonStrikerRunAlert : CNonStrikerState 
{
	#region Public Members		
	
	public enum eInternalState
	{
		None,
		W8ing,
		Playing,
		Shot,
		AfterShot
	}
	
	/// <summary>
	/// Hidden from the Inspector while staying public for other code.
	/// </summary>
	[HideInInspector]
	public eInternalState m_state;
	#endregion
	
	#region Private Members	
	
	private float m_time;
	private float m_timeToWait;
	
	#endregion	
	#region Base Class Functions
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.RunAlert;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();		
		GameFSM.OnNonStrikerRunAlertStateInitialization();
	}
	
	public override void OnExit()
		
	{
		base.OnExit();
	}	
	
	#endregion
}
