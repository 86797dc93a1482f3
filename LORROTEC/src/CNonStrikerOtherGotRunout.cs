/*
 * Plays the non-striker's reaction animation when its partner is run out, skipping it when no
 * non-striker batsman is present.
 */
using UnityEngine;

public class CNonStrikerOtherGotRunout : CNonStrikerState 
{
	#region Base Class Functions

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.OtherGotRunOut;
	}

	public override void OnEnter()
	{
		base.OnEnter();
		if (NonStriker != null)
		{
			NonStriker.PlayAnimation( CAnimationEnums.BatsmanAnimation.OtherGotRunout , 0.0f , false);
		}
	}
	
	public override void OnExit()
	{
		base.OnExit();
	}
	#endregion
}
