using UnityEngine;

//This class represents both the state and actions for the CCameraDRSState Menu
public class CCameraDRSState : CCameraState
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
		m_stateEvent = StateEvents.CameraDRSState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
		base.OnEnter();
		// If there is no camera the view is left unchanged and nothing else happens.
		if(m_fsm.m_CameraRef!=null)
		{
			// A single fixed view is used for the whole review.
			m_fsm.m_CameraRef.transform.position = m_Position;
			m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler( m_Rotation );
			m_fsm.m_CameraRef.fieldOfView = m_FOV;
		}
	}

	//OnExit
	public override void OnExit()
	{
		base.OnExit();
	}
}
