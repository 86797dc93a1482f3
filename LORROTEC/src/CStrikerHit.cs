/*
 * On entry, plays the striker's shot animation, reached through GameFSM rather than the Striker
 * property.
 */
using UnityEngine;

public class CStrikerHit : CStrikerState 
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = CStrikerState.StateEvents.ShotHit;
	}

	public override void OnEnter()
	{
		base.OnEnter();
		GameFSM.GetStriker().PlayShotAnimation();
	}

	public override void OnExit()
	{
		base.OnExit();
	}
}
