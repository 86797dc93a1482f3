/*
 * Plays the non-striker's run-out animation on entry; the state registers under the Runout event,
 * and exit only defers to the base.
 */
using UnityEngine;

public class CNonStrikerRunout : CNonStrikerState 
{
	#region Base Class Functions

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.Runout;
	}

	public override void OnEnter()
	{
		base.OnEnter();
        NonStriker.PlayAnimation( CAnimationEnums.BatsmanAnimation.Runout , 0.0f , false);
	}
	
	public override void OnExit()
	{
		base.OnExit();
	}
	#endregion
}
