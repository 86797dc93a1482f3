/*
 * On entry, puts the striker at the origin facing yaw 180, then waits one frame and plays the
 * game-entry animator state by its hash. Leaving resets him to the origin with no rotation.
 */
using UnityEngine;
using System.Collections;
using LORROTEC;

public class CStrikerGameEntry : CStrikerState 
{
	private CBatsman m_Striker;
	public override void Initialize()
	{
		base.Initialize();
        m_stateEvent = CStrikerState.StateEvents.GameEntry;
    }
	public override void OnEnter()
	{
		base.OnEnter();
        Striker.transform.position = Vector3.zero;
		Striker.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
		StartCoroutine(PlayAnimation());
	}
	private IEnumerator PlayAnimation()
	{
		yield return null;

		Striker.PlayAnimationInAnimator(GameFSM.AnimationHashIDs.BT_StateGameEntry);
	}
	public override void OnExit()
	{
		Striker.transform.position = Vector3.zero;
		Striker.transform.rotation = Quaternion.identity;
		base.OnExit();
	}
}
