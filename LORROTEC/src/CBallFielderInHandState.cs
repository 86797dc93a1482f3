/*
 * Holds the ball still at the FSM's parent transform while a fielder has it, with the ball marked
 * as fielded and its projectile, trail, collider and physics movement turned off.
 */
using UnityEngine;

public class CBallFielderInHandState : CBallState 
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.FielderInHand;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();

		GetBall.SetTrailRenderer(false);
		CGameSettings.IsBallFielded = true;
		GetBall.m_projectile.enabled = false;
		GetBall.m_transform.parent = CBallFSM.Instance.m_ParentTransform;
		GetBall.m_transform.localPosition = Vector3.zero;
		GetBall.m_transform.localRotation = Quaternion.identity;
		
		GetBall.m_rigidBody.isKinematic = true;
		GetBall.m_collider.enabled = false;
	}
	
	public override void OnExit()
	{
		base.OnExit();
	}
}
