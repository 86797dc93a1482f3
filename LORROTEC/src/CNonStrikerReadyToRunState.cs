/*
 * Registered under ReadyToRun; entering only forwards to the game machine's non-striker
 * ready-to-run setup, and exit defers to the base.
 */
using UnityEngine;

public class CNonStrikerReadyToRunState : CNonStrikerState 
{
	#region Public Members		

	#endregion

	#region Private Members	

		
	#endregion	
	
	#region Base Class Functions

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.ReadyToRun;
	}


	public override void OnEnter()
	{
		base.OnEnter();
		GameFSM.OnNonStrikerRunReadyToRunStateInitialization();

	}
	
	public override void OnExit()
		
	{
		base.OnExit();
	}
	
	#endregion
}
