/*
 * Registers under the None event and on entry calls the game machine's non-striker none-state
 * setup; it has no exit override.
 */
using UnityEngine;

public class CNonStrikerNone : CNonStrikerState 
{
	#region Public Members
	
	#endregion
	#region Private Members
	
	#endregion	
	#region Base Class Functions
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.None;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		GameFSM.OnNonStrikerNoneStateInitialization();
	}

	#endregion
}
