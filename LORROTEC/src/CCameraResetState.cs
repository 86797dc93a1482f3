using UnityEngine;

//This class represents both the state and actions for the CCameraResetState Menu
public class CCameraResetState : CCameraState
{
	//########################################
	//Public Methods
	//########################################
	public override void Initialize()
	{
		base.Initialize();
		//state event based on page from CCameraState
		m_stateEvent = StateEvents.CameraResetState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
		// Entering this state does not change the camera.
		base.OnEnter();
	}
	
	//OnExit
	public override void OnExit()
	{
		base.OnExit();
	}
}
