using UnityEngine;

//This class represents both the state and actions for the CCameraBowlingState Menu
public class CCameraBowlingState : CCameraState
{
	//########################################
	//Public Methods
	//########################################
	public override void Initialize()
	{
		base.Initialize();
		//state event based on page from CCameraState
		m_stateEvent = StateEvents.CameraBowlingState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
        // This state leaves the camera where it already is.
        base.OnEnter();
	}

	//OnExit
	public override void OnExit()
	{
		base.OnExit();
	}

	/// <summary>
	/// Does nothing at present.
	/// </summary>
	public void RotateCamera()
	{
	}
}
