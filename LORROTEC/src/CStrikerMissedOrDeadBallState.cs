/*
 * On entry, plays the MissedBall animation; this state adds no per-tick logic of its own.
 */
using UnityEngine;

public class CStrikerMissedOrDeadBallState : CStrikerState
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent=CStrikerState.StateEvents.MissedOrDeadBallState;
	}
	public override void OnEnter()
	{
		base.OnEnter();

		Striker.PlayAnimation(CAnimationEnums.BatsmanAnimation.MissedBall,0.0f,true);
	}
	public override void OnExit()
	{
		base.OnExit();
	}
}
