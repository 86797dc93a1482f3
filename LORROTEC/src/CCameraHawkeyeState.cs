using UnityEngine;

//This class represents both the state and actions for the CCameraHawkeyeState Menu
public class CCameraHawkeyeState : CCameraState
{
	//########################################
	//Public Variables
	//########################################
	public Vector3 m_Position;
	public Vector3 m_Rotation;
	public float   m_FOV;

	//########################################
	//Public Methods
	//########################################
	public override void Initialize()
	{
		base.Initialize();
		//state event based on page from CCameraState
		m_stateEvent = StateEvents.CameraHawkeyeState;
	}

	//OnEnter
	public override void OnEnter()
	{
		base.OnEnter();
		// The Animator is enabled for this shot and turned off again in OnExit.
		m_fsm.m_CameraRef.GetComponent<Animator>().enabled = true;
		m_fsm.m_CameraRef.GetComponent<Animator>().Play( "HawkEye", 0, 0.0f );
		// Plays at 1.3 times normal speed.
		m_fsm.m_CameraRef.GetComponent<Animator>().speed = 1.3f;

		m_fsm.m_CameraRef.GetComponent<Animator>().Play( "HawkEye", 0, 0.0f );
		// Also set each frame in GameUpdate, so a FOV change from the animation or other code
		// never lasts.
		m_fsm.m_CameraRef.fieldOfView = 30f;
	}
	//OnExit
	public override void OnExit()
	{
		base.OnExit();
		m_fsm.m_CameraRef.GetComponent<Animator>().enabled = false;
	}

	//GameUpdate
	public override void GameUpdate( float a_fDeltaTime )
	{
		base.GameUpdate(a_fDeltaTime);
	
		m_fsm.m_CameraRef.fieldOfView = 30f;
	}
}
