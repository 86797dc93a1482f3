/*
 * Plays the OtherGotRunout animation on entry; the run state enters it when the non-striker is the
 * one out.
 */
using UnityEngine;

public class CStrikerOtherGotRunout : CStrikerState 
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = CStrikerState.StateEvents.OtherGotRunOut;
	}
	public override void OnEnter()
	{
		base.OnEnter();
		Striker.PlayAnimation(CAnimationEnums.BatsmanAnimation.OtherGotRunout,0.0f,true);
	}
	public override void OnExit()
	{
		base.OnExit();
	}
}
