/*
 * On a bowled dismissal, releases the ball from kinematic and launches it from its current
 * position with its stored elevation and swipe direction at a fixed force magnitude of 5.
 */
using UnityEngine;

public class CBallStumpsBowledState : CBallState 
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.BallStumpsBowledState;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		
		GetBall.m_rigidBody.isKinematic = false;
		
		CProjectileDataWithDirectionElevation lProjectileData = new CProjectileDataWithDirectionElevation();
		lProjectileData.vecStartPos = GetBall.transform.position;
		lProjectileData.elevationAngle = GetBall.m_ElevationAngle;
		lProjectileData.vecDirection =  GetBall.m_SwipeDirection;
		lProjectileData.forceMagnitude = 5;
		
		GetBall.StartProjectileToReachWicketKeeper(lProjectileData) ;
	}
	
	public override void OnExit()
	{
		base.OnExit();
	}
}
