/*
 * Places the non-striker for the entry walk. On entry the animator is switched to its start state,
 * and a coroutine waits two end-of-frames before resetting the transform with root motion off. It
 * then moves the batsman to (-50, 0, 90) facing -170° and starts the Entry clip 10% of the way in.
 * Leaving the state zeroes position and rotation.
 */
using UnityEngine;
using System.Collections;

public class CNonStrikerEntry : CNonStrikerState 
{
	#region Public Members		
	
	#endregion
	#region Private Members	

	#endregion	
	#region Base Class Functions
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.Entry;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		
		NonStriker.PlayAnimationInAnimator( GameFSM.AnimationHashIDs.BT_NSStateStart);
		StartCoroutine(PlayAnimation());
	}
	
	private void ResetPositionAndRotation()
	{
		NonStriker.SetRootMotionInAnimator(false);
		NonStriker.transform.position = Vector3.zero;
		NonStriker.transform.rotation = Quaternion.identity;
		// This overwrites the identity rotation just set, so the reset ends facing 180° about y.
		// Root motion is switched off around these writes and back on afterwards.
		NonStriker.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, 0));
		NonStriker.SetRootMotionInAnimator(true);
	}
	
	private IEnumerator PlayAnimation()
	{		
		// The reset runs only after two frames have ended, so it comes after the animator change
		// made in OnEnter.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		ResetPositionAndRotation();
		NonStriker.transform.position = new Vector3(-50.0f, 0.0f, 90.0f);
		NonStriker.transform.rotation = Quaternion.Euler(0, -170, 0);
		NonStriker.GetComponent<Animator>().Play("Entry", 0, 0.1f);
	}
	
	public override void OnExit()
		
	{
		NonStriker.transform.position = Vector3.zero;
		NonStriker.transform.rotation = Quaternion.identity;
		base.OnExit();
	}
	
	#endregion
}
