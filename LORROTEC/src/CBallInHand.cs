/*
 * On entry, snaps the ball to the bowler's hand at zero local offset, with the trail and
 * projectile disabled.
 */
using UnityEngine;

public class CBallInHand : CBallState 
{
	public Vector3 m_handPos;
	public float m_timeInHand;
	private float m_time;
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.InHand;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		GetBall.SetTrailRenderer(false);
		SnapBallToBowlerHand();
	}
	
	/// <summary>
	/// Public so it can be called outside OnEnter. Unlike CBallIdle, it sets the parent without
	/// checking the hand transform.
	/// </summary>
	public void SnapBallToBowlerHand()
	{
		GetBall.m_projectile.enabled = false;
		GetBall.m_transform.parent = GameModuleHandler.BowlingModuleHandler.Bowler.GetBowlersHandTransform();
		GetBall.m_transform.localPosition = Vector3.zero;
		GetBall.m_transform.localRotation = Quaternion.identity;
	}
	
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate(a_fDeltaTime);
	}
}
