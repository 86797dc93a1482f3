/*
 * Snaps the non-striker to the origin facing 180° on entry and, one frame later, switches the
 * animator to the game-entry state. Leaving the state resets position to the origin and rotation
 * to identity.
 */
using UnityEngine;
using System.Collections;

public class CNonStrikerGameEntry : CNonStrikerState 
{
	#region Public Members		
	
	#endregion
	#region Private Members	
	
	#endregion	
	#region Base Class Functions
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.GameEntry;
	}
	
	public override void OnEnter()
	{
		base.OnEnter();
		NonStriker.transform.position = Vector3.zero;
		NonStriker.transform.rotation = Quaternion.Euler (new Vector3 (0, 180, 0));

		StartCoroutine(PlayAnimation());
	}

	private IEnumerator PlayAnimation()
	{		
		// Waiting a single frame makes the animator switch follow the transform reset done in
		// OnEnter.
		yield return null;
		NonStriker.PlayAnimationInAnimator( GameFSM.AnimationHashIDs.BT_StateGameEntry);
	}

	
	public override void OnExit()
		
	{
		NonStriker.transform.position = Vector3.zero;
		NonStriker.transform.rotation = Quaternion.identity;
		base.OnExit();
	}
	
	#endregion
}
