/*
 * Places the non-striker for the walk off. After two end-of-frame waits, a coroutine resets the
 * transform with root motion toggled, puts the batsman at (-45, 0, 80) facing 178° and plays the
 * Exit clip from 10% in. Unlike the entry state, OnExit here leaves the transform as it is.
 */
using UnityEngine;
using System.Collections;

public class CNonStrikerExit : CNonStrikerState 
{
	#region Public Members		
	
	#endregion
	#region Private Members	
	
	#endregion	
	#region Base Class Functions
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.Exit;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		StartCoroutine(PlayAnimation());
	}
	
	private void ResetPositionAndRotation()
	{
		NonStriker.SetRootMotionInAnimator(false);
		NonStriker.transform.position = Vector3.zero;
		NonStriker.transform.rotation = Quaternion.identity;
		NonStriker.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, 0));
		NonStriker.SetRootMotionInAnimator(true);
	}
	
	private IEnumerator PlayAnimation()
	{		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		ResetPositionAndRotation();
		// This overrides the 180° facing applied by the reset just before it.
		NonStriker.transform.position = new Vector3(-45.0f, 0.0f, 80.0f);
		NonStriker.transform.rotation = Quaternion.Euler(0, 178, 0);
		NonStriker.GetComponent<Animator>().Play("Exit", 0, 0.1f);
	}
	
	public override void OnExit()
		
	{
		base.OnExit();
	}
	
	#endregion
}
