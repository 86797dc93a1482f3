/*
 * After a direct hit on the stumps, hands the ball to physics with its linear and angular velocity
 * cut to a fifth; for example, 20 units per second becomes 4.
 */
using UnityEngine;

public class CBallStumpsDirectHitState : CBallState 
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.BallStumpsDirectHitState;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		GetBall.m_rigidBody.isKinematic = false;
		
		GetBall.m_rigidBody.velocity = GetBall.m_rigidBody.velocity/5f;
		GetBall.m_rigidBody.angularVelocity = GetBall.m_rigidBody.angularVelocity/5f;
	}
	
	public override void OnExit()
	{
		base.OnExit();
	}
}
