/*
 * Plays the Runout animation on entry; the run states enter it when the striker is out outside
 * replay mode.
 */
using UnityEngine;

public class CStrikerRunout : CStrikerState 
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = CStrikerState.StateEvents.Runout;
	}
	public override void OnEnter()
	{
		base.OnEnter();
		Striker.PlayAnimation(CAnimationEnums.BatsmanAnimation.Runout,0.0f,true);
	}
	public override void OnExit()
	{
		base.OnExit();
	}
}
