/*
 * Plays a fixed camera move. Entry sets the configured start position, rotation and FOV. Two
 * coroutines then blend position and rotation to their targets over the same m_LerpTime, leaving
 * FOV unchanged. Leaving the state stops both.
 */
using UnityEngine;
using System.Collections;

//This class represents both the state and actions for the CCameraCheerLeaderState Menu
public class CCameraCheerLeaderState : CCameraState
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
		m_stateEvent = StateEvents.CameraCheerLeaderState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
		base.OnEnter();	
		m_fsm.m_CameraRef.transform.position = m_StartPosition;
		m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler( m_StartRotation );
		m_fsm.m_CameraRef.fieldOfView = m_StartFOV;
		// Both coroutines run side by side with the same duration and timer steps, so position and
		// rotation reach the target together.
		StartCoroutine( LerpTransformPositionInTime( m_fsm.m_CameraRef.transform, m_StartPosition, m_TargetPosition, m_LerpTime ) );
		StartCoroutine( LerpTransformRotationInTime( m_fsm.m_CameraRef.transform, Quaternion.Euler( m_StartRotation ), Quaternion.Euler( m_TargetRotation ), m_LerpTime ) );
	}
	
	//FixGameUpdate
	public override void FixGameUpdate( float a_fDeltaTime )
	{
		base.FixGameUpdate(a_fDeltaTime);
	}

	//OnExit
	public override void OnExit()
	{
		base.OnExit();
		// Stops the blends so they cannot keep moving the camera once another state owns it.
		StopAllCoroutines();
	}

	//########################################
	//Private Methods
	//########################################
	IEnumerator LerpTransformPositionInTime( Transform a_Transform, Vector3 a_StartPos, Vector3 a_TargetPos, float a_Time )
	{
		float a_Timer = 0;
		// The timer grows by Time.deltaTime after each end-of-frame wait. For example, m_LerpTime
		// 1 with 0.25 s frames gives fractions 0, 0.25, 0.5 and 0.75, then the loop ends. A
		// duration of zero or less goes straight to the target.
		while( a_Timer < a_Time )
		{
			a_Transform.position = Vector3.Lerp( a_StartPos, a_TargetPos, ( a_Timer / a_Time ) );
			yield return new WaitForEndOfFrame();
			a_Timer += Time.deltaTime;
		}
		
		// Snaps to the exact target, which the loop never reaches because its fraction stays below
		// 1.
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
		
		// Snaps to the exact target rotation, mirroring the position blend above.
		a_Transform.rotation = a_TargetRot;
	}	}
