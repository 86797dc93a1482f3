/*
 * Drives the camera while a dismissed batsman leaves. On entry it places the camera at a
 * configured start pose, can jump straight to the target pose, and can slide the position from
 * start to target in a coroutine. Each fixed update then turns the camera toward whichever batsman
 * is flagged out. Leaving removes the skip page and stops any running slide.
 */
using UnityEngine;
using System.Collections;

//This class represents both the state and actions for the CCameraBatsmanExit Menu
public class CCameraBatsmanExit : CCameraState
{
	//########################################
	//Public Variables
	//########################################
	public Vector3 m_StartPosition;
	public Vector3 m_StartRotation;
	public float   m_StartFOV;
	public Vector3 m_TargetPosition;
	public Vector3 m_TargetRotation;
	public float   m_LerpTime;
	//########################################
	//Public Methods
	//########################################
	public override void Initialize()
	{
		base.Initialize();
		//state event based on page from CCameraState
		m_stateEvent = StateEvents.CameraBatsmanExitState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
		base.OnEnter();	
		m_fsm.m_CameraRef.transform.position = m_StartPosition;
		m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler( m_StartRotation );
		m_fsm.m_CameraRef.fieldOfView = m_StartFOV;
		// When set, position and rotation jump to the target while FOV keeps the start value. If
		// animation is also on, the slide's first step runs inside StartCoroutine and puts the
		// position back at the start.
		if( m_SetEndPosition )
		{
			m_fsm.m_CameraRef.transform.position = m_TargetPosition;
			m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler( m_TargetRotation );
		}
		if( m_ShouldAnimate )
		{
			// Only position is animated here, so rotation stays at whichever pose was set above.
			StartCoroutine( LerpTransformPositionInTime( m_fsm.m_CameraRef.transform, m_StartPosition, m_TargetPosition, m_LerpTime ) );
		}
	}
	
	//FixGameUpdate
	public override void FixGameUpdate( float a_fDeltaTime )
	{
		base.FixGameUpdate(a_fDeltaTime);


		if( CGameFSM.Instance.GetStriker().m_IsBatsmanOut )
		{
			// Aims one unit above the batsman's root position.
			m_fsm.m_CameraRef.transform.LookAt( new Vector3( CGameFSM.Instance.GetStriker().transform.position.x,
			                                                CGameFSM.Instance.GetStriker().transform.position.y + 1,
			                                                CGameFSM.Instance.GetStriker().transform.position.z ) );
		}
		// This is checked after the striker, so if both batsmen are flagged out, the non-striker's
		// look-at is the one that holds for this update.
		if( CGameFSM.Instance.GetNonStriker().m_IsBatsmanOut )
		{
			m_fsm.m_CameraRef.transform.LookAt( new Vector3( CGameFSM.Instance.GetNonStriker().transform.position.x,
			                                                 CGameFSM.Instance.GetNonStriker().transform.position.y + 1,
			                                                 CGameFSM.Instance.GetNonStriker().transform.position.z ) );
		}
	
	}

	//OnExit
	public override void OnExit()
	{
		base.OnExit();

		GameFSM.RemoveSkipPage();
		// Stops the slide so it cannot keep moving the camera after another state takes over.
		StopAllCoroutines();
	}

	//########################################
	//Private Methods
	//########################################
	IEnumerator LerpTransformPositionInTime( Transform a_Transform, Vector3 a_StartPos, Vector3 a_TargetPos, float a_Time )
	{
		float a_Timer = 0;
		// The timer grows by Time.deltaTime after each end-of-frame wait. For example, a_Time 2
		// with 0.5 s frames gives fractions 0, 0.25, 0.5 and 0.75 before the loop exits. An a_Time
		// of zero or less skips the loop.
		while( a_Timer < a_Time )
		{
			a_Transform.position = Vector3.Lerp( a_StartPos, a_TargetPos, ( a_Timer / a_Time ) );
			yield return new WaitForEndOfFrame();
			a_Timer += Time.deltaTime;
		}
		
		// Snaps to the exact target, because the last lerp fraction stays below 1.
		a_Transform.position = a_TargetPos;
	}
	
	//########################################
	//Private Methods
	//########################################
	IEnumerator LerpTransformRotationInTime( Transform a_Transform, Quaternion a_StartRot, Quaternion a_TargetRot, float a_Time )
	{
		float a_Timer = 0;
		while( a_Timer < a_Time )
		{
			a_Transform.rotation = Quaternion.Lerp( a_StartRot, a_TargetRot, ( a_Timer / a_Time ) );
			yield return new WaitForEndOfFrame();
			a_Timer += Time.deltaTime;
		}
		
		a_Transform.rotation = a_TargetRot;
	}	
}
