/*
 * Registers under the Idle event; on entry it hands control to the game machine's non-striker idle
 * setup, and exit only defers to the base.
 */
using UnityEngine;

public class CNonStrikerIdle : CNonStrikerState 
{
	#region Public Members
	
	#endregion
	#region Private Members
	
	#endregion	
	#region Base Class Functions
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.Idle;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();

		GameFSM.OnNonStrikerIdleStateInitialization();
	}
	
	public override void OnExit()
	{
		base.OnExit();
	}
	
	#endregion
}
