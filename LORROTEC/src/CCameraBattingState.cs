/*
 * Keeps the batting camera trained on the ball. Entry fetches the ball transform, the camera and
 * the bat-ball hit data from shared singletons, then picks a stored camera position from the sign
 * of the hit's x direction. Each update first waits out m_waitTime, then eases the field of view
 * and turns the camera to the ball.
 */
using UnityEngine;

//This class represents both the state and actions for the CCameraBattingState Menu
public class CCameraBattingState : CCameraState
{
	//########################################
	//Private Variables
	//########################################
	private Transform m_BallRef = null;
	private Camera m_CameraRef = null;
	private CCameraBallHitData m_BatBallHitData = null;
	float smoothForFOV = 0.5f;
	float m_startTime;
	public float m_waitTime = 0.4f;
	private CCamera m_CameraDetails = null;
	
	//########################################
	//Public Methods
	//########################################
	public override void Initialize()
	{
		base.Initialize();
		//state event based on page from CCameraState
		m_stateEvent = StateEvents.CameraBattingState;
	}
	
	//OnEnter
	public override void OnEnter()
	{
		base.OnEnter();
		m_BallRef = GameModuleHandler.BallModuleHandler.Ball.transform;
		m_CameraRef = CCameraFSM.Instance.m_CameraRef;
		m_BatBallHitData = CCameraFSM.Instance.m_BatBallHitData;

		GetCameraDetails();
		
		// Resetting the timer gives each entry the full wait (0.4 s by default) before tracking
		// begins.
		m_startTime = 0.0f;
	}
	
	//OnExit
	public override void OnExit()
	{
		base.OnExit();
	}

	public override void GameUpdate( float a_fDeltaTime )
	{
		base.GameUpdate(a_fDeltaTime);

		if( m_startTime <= m_waitTime)
		{
			m_startTime+=Time.deltaTime;
		}
		else
		{
			SmoothLookAtBall();
		}
	}

	//########################################
	//Private Methods
	//########################################
	private void GetCameraDetails()
	{
		// A positive x direction selects the ON_SIDE entry, and zero or negative selects OFF_SIDE.
		// The load happens only while m_CameraDetails is null, so the entry chosen on first use is
		// kept on later entries.
		if( m_BatBallHitData.m_vDirection.x > 0 )
		{
			string Id = "CameraPositions";
			CCameraPositionsData l_LocationData = null; 

			if( m_CameraDetails == null )
			{
				l_LocationData = CCameraPositionsData.Load( Id );
				m_CameraDetails = l_LocationData.GetCameraPositionByID( CCameraPositionData.ID.ON_SIDE );
				
			}
		}
		else
		{
			string Id = "CameraPositions";
			CCameraPositionsData l_LocationData = null; 
			
			if( m_CameraDetails == null )
			{
				l_LocationData = CCameraPositionsData.Load( Id );
				m_CameraDetails = l_LocationData.GetCameraPositionByID( CCameraPositionData.ID.OFF_SIDE );
				
			}			
		}
	}

	private void SmoothLookAtBall()
	{
		// Each call closes a fraction deltaTime*0.5 of the gap to the target FOV. The target is
		// the stored FOV text parsed as a float, or 5 once the ball is fielded. At 60 fps that is
		// about 0.8% per update, so the zoom is gradual.
		if(!CGameSettings.IsBallFielded)
			m_CameraRef.fieldOfView = Mathf.Lerp(m_CameraRef.fieldOfView, float.Parse( m_CameraDetails.m_CameraFOV.m_FOV ), Time.deltaTime * smoothForFOV);
		else
			m_CameraRef.fieldOfView = Mathf.Lerp(m_CameraRef.fieldOfView,5,Time.deltaTime * smoothForFOV);

		m_CameraRef.transform.LookAt( m_BallRef.transform );
	}
}
