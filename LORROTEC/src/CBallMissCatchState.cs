/*
 * After a dropped catch, puts the ball at the fielding AI's chosen fielder's hand and lets it fall
 * under gravity with its collider on.
 */
using UnityEngine;
using LORROTEC;

public class CBallMissCatchState : CBallState 
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.BallMissCatch;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		setBallPositionAsPerFielderPOsition();
		GetBall.m_rigidBody.isKinematic = false;
		GetBall.m_rigidBody.useGravity = true;
		GetBall.m_collider.enabled = true;
	}

	void setBallPositionAsPerFielderPOsition()
	{
		CFieldingAIData lfar = CGameFSM.ModuleHandler.GetFieldingAIData();
		// The FielderID from the fielding AI data indexes the fielders list. A null entry leaves
		// the ball where it is.
		CFielder lfielder = CGameFSM.ModuleHandler.GetFieldersList()[lfar.FielderID];
		if(lfielder != null)
		{
			GetBall.transform.position = lfielder.m_FielderHandTransform.position;
		}
	}
	
	public override void OnExit()
	{
		base.OnExit();
	}
}
