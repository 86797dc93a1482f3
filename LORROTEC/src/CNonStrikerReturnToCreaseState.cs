/*
 * Registered under ReturnToCrease; entering only forwards to the game machine's non-striker
 * return-to-crease setup, and exit defers to the base.
 */
using UnityEngine;

public class CNonStrikerReturnToCreaseState : CNonStrikerState 
{
	#region Public Members		

	#endregion

	#region Private Members	
	
	#endregion	
	
	#region Base Class Functions

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.ReturnToCrease;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		GameFSM.OnNonStrikerRunReturnToCreaseStateInitialization();
		
	}
	
	public override void OnExit()
		
	{
		base.OnExit();
	}
	
	#endregion
}
