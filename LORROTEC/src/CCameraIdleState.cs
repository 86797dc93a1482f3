using UnityEngine;

//This class represents both the state and actions for the CCameraIdleState Menu
public class CCameraIdleState : CCameraState
{
	/// <summary>
	/// Never assigned here, so SetCameraAnimation would fail unless it is set elsewhere.
	/// </summary>
	private Animation camAnim;

	//########################################
	//Public Methods
	//########################################
	public override void Initialize()
	{
		base.Initialize();
		//state event based on page from CCameraState
		m_stateEvent = StateEvents.CameraIdleState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
		base.OnEnter();

		// With no FSM or camera, entering leaves the view unchanged.
		if( m_fsm != null && m_fsm.m_CameraRef != null )
		{
			// Puts the camera at the ball-release view, the same one the bowler follow state moves
			// toward.
			m_fsm.m_CameraRef.transform.position = CCameraSetting.m_BowlingCamPosOnBallDetached;
			m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler( CCameraSetting.m_BowlingCamRotOnBallDetached );
			m_fsm.m_CameraRef.fieldOfView = CCameraSetting.m_BowlingCamFOVOnBallDetached;
		}
	}

	private void SetCameraAnimation()
	{
		camAnim["gameplay_camera_bowler_run_up_third_person_position"].time = 0;
			camAnim["gameplay_camera_bowler_run_up_third_person_position"].wrapMode = WrapMode.Loop;
			camAnim.Play("gameplay_camera_bowler_run_up_third_person_position");
	}

	//OnExit
	public override void OnExit()
	{
		base.OnExit();
	}
}
