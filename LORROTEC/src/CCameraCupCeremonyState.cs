using UnityEngine;

//This class represents both the state and actions for the CCameraCupCeremonyState Menu
public class CCameraCupCeremonyState : CCameraState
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
		m_stateEvent = StateEvents.CameraCupCeremonyState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
        base.OnEnter();

		// Adds the skip page for the length of the ceremony; the matching removal is in OnExit.
		GameFSM.AddSkippage();

        // A fixed view: position, rotation and FOV are set once and never changed afterwards.
        m_fsm.m_CameraRef.transform.position = m_Position;
		m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler( m_Rotation );
		m_fsm.m_CameraRef.fieldOfView = m_FOV;
	}

	//OnExit
	public override void OnExit()
	{
		base.OnExit();

		// Paired with the add on entry, so the skip page is shown only during this state.
		GameFSM.RemoveSkipPage();
	}

}
