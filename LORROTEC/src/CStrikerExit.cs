/*
 * Mirrors the entry state for the walk-off. A coroutine waits two end-of-frame points, resets the
 * transform, places the striker at (-45, 0, 80) at yaw 178 and plays the Exit animator state from
 * normalized time 0.1.
 */
using UnityEngine;
using System.Collections;

public class CStrikerExit : CStrikerState {
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = CStrikerState.StateEvents.Exit;
	}
	public override void OnEnter()
	{
		base.OnEnter();
		StartCoroutine(PlayAnimation());
	}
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
		Striker.transform.position = new Vector3(-45f, 0.0f, 80.0f);
		Striker.transform.rotation = Quaternion.Euler(0f, 178f, 0f);
		Striker.GetComponent<Animator>().Play("Exit",0, 0.1f);
	}
	/// <summary>
	/// Unlike the entry state, leaving does not reset the transform, so the striker keeps the pose
	/// the Exit animation left.
	/// </summary>
	public override void OnExit()
	{
		base.OnExit();
	}
}
