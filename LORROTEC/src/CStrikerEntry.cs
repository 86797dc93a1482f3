/*
 * Stages the striker's Entry animation. OnEnter starts a coroutine that waits for two end-of-frame
 * points, resets the transform, moves him to (-50, 0, 90) at yaw -170 and plays the Entry animator
 * state from normalized time 0.1. OnExit returns him to the origin with no rotation.
 */
using UnityEngine;
using System.Collections;

public class CStrikerEntry : CStrikerState
{
	private CBatsman m_Striker;
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = CStrikerState.StateEvents.Entry;
	}
	public override void OnEnter()
	{
		base.OnEnter();
		StartCoroutine(PlayAnimation());
	}
    /// <summary>
    /// Root motion is off while the transform is written and switched back on after; PlayAnimation
    /// replaces this pose straight away.
    /// </summary>
    private void ResetPositionAndRotation()
    {
        Striker.SetRootMotionInAnimator(false);
        Striker.transform.position = Vector3.zero;
        Striker.transform.rotation = Quaternion.identity;
        Striker.transform.rotation = Quaternion.Euler(new Vector3(0,180,0));
        Striker.SetRootMotionInAnimator(true);
    }
	private IEnumerator PlayAnimation()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		ResetPositionAndRotation();
		Striker.transform.position = new Vector3(-50f, 0.0f, 90.0f);
		Striker.transform.rotation = Quaternion.Euler(0f, -170f, 0f);
		Striker.GetComponent<Animator>().Play("Entry",0, 0.1f);

	}
	public override void OnExit()
	{
		Striker.transform.position = Vector3.zero;
		Striker.transform.rotation = Quaternion.identity;
		base.OnExit();
	}
}
