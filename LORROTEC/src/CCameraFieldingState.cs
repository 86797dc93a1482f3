using UnityEngine;

//This class represents both the state and actions for the CCameraFieldingState Menu
public class CCameraFieldingState : CCameraState
{
	//########################################
	//Public Methods
	//########################################
	public override void Initialize()
	{
		base.Initialize();
		//state event based on page from CCameraState
		m_stateEvent = StateEvents.CameraFieldingState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
		// The camera is not moved by this state.
		base.OnEnter();
	}
	
	//OnExit
	public override void OnExit()
	{
		base.OnExit();
	}
}
