/*
 * Parks the ball in the bowler's hand with physics and collider off, and clears its elevation
 * angle and magnitude so no earlier launch values carry over.
 */
using UnityEngine;
using LORROTEC;

public class CBallIdle : CBallState 
{
	public Vector3 m_vecIdlePosition;
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.Idle;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		GetBall.m_rigidBody.isKinematic = true;
		GetBall.m_rigidBody.useGravity = false;
		GetBall.m_collider.enabled = false;

		// If the bowler has no hand transform, the parent is left unchanged, and the ball still
		// snaps to zero local position inside whatever parent it has.
		if(GameModuleHandler.BowlingModuleHandler.Bowler.GetBowlersHandTransform())
			GetBall.m_transform.parent = GameModuleHandler.BowlingModuleHandler.Bowler.GetBowlersHandTransform();

		GetBall.m_transform.localPosition = Vector3.zero;
		GetBall.m_transform.localRotation = Quaternion.identity;
		GetBall.m_ElevationAngle = 0f;
		GetBall.m_Magnitude = 0f;
	}
	
	public override void OnExit()
	{
		base.OnExit();
	}
	
	void OnBowlClick()
	{
		GetFSM().ChangeStateTo(StateEvents.InHand);
	}
}
