/*
 * Idle striker state that calls GameFSM.OnStrikerNoneStateInitialization every time it is entered;
 * exit runs only the base behaviour.
 */
using UnityEngine;

public class CStrikerNone : CStrikerState 
{
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = CStrikerState.StateEvents.None;
	}
	public override void OnEnter()
	{
		base.OnEnter();
		GameFSM.OnStrikerNoneStateInitialization();
		if (CGameSettings.IsPlayerBatting) {
		}
	}
	public override void OnExit()
	{
		base.OnExit();
		if (CGameSettings.IsPlayerBatting) {
		}
	}
}
