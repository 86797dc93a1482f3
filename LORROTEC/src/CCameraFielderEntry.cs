/*
 * Runs the camera move for fielders coming on. Entry registers a skip page, hides the loading page
 * and sets the start pose and FOV. It can then snap to the target pose, and can blend position and
 * rotation together to the target over m_LerpTime. Exit removes the skip page and stops the
 * blends.
 */
using UnityEngine;
using System.Collections;

//This class represents both the state and actions for the CCameraFielderEntryState Menu
public class CCameraFielderEntry : CCameraState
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
		m_stateEvent = StateEvents.CameraFielderEntryState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
		base.OnEnter();	

		// Paired with RemoveSkipPage in OnExit.
		GameFSM.AddSkippage();
		RI_UIManager.Instance.HidePage( RI_UIPage.EUIPageId.Loading_PAGE );
		m_fsm.m_CameraRef.transform.position = m_StartPosition;
		m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler( m_StartRotation );
		m_fsm.m_CameraRef.fieldOfView = m_StartFOV;
		
		// If animation is also on, the coroutines' first step runs inside StartCoroutine and puts
		// the camera back at the start pose. So this snap only holds while animation is off.
		if( m_SetEndPosition )
		{
			m_fsm.m_CameraRef.transform.position = m_TargetPosition;
			m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler( m_TargetRotation );
		}
		
		if( m_ShouldAnimate )
		{
			StartCoroutine( LerpTransformPositionInTime( m_fsm.m_CameraRef.transform, m_StartPosition, m_TargetPosition, m_LerpTime ) );
			// Both blends share m_LerpTime and the same timer steps, so position and rotation
			// arrive together.
			StartCoroutine( LerpTransformRotationInTime( m_fsm.m_CameraRef.transform, Quaternion.Euler( m_StartRotation ), Quaternion.Euler( m_TargetRotation ), m_LerpTime ) );
		}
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

		GameFSM.RemoveSkipPage();
		// Stopping here keeps the blends from moving the camera after the next state has placed
		// it.
		StopAllCoroutines();
	}

	//########################################
	//Private Methods
	//########################################
	IEnumerator LerpTransformPositionInTime( Transform a_Transform, Vector3 a_StartPos, Vector3 a_TargetPos, float a_Time )
	{
		float a_Timer = 0;
		// The fraction grows by Time.deltaTime per end-of-frame wait and stays below 1, and the
		// line after the loop sets the exact target. An m_LerpTime of zero or less goes straight
		// there.
		while( a_Timer < a_Time )
		{
			a_Transform.position = Vector3.Lerp( a_StartPos, a_TargetPos, ( a_Timer / a_Time ) );
			yield return new WaitForEndOfFrame();
			a_Timer += Time.deltaTime;
		}
		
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
