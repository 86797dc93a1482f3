/*
 * Follows the bowler's run-up and then the delivery. Entry places the camera at a preset that
 * depends on who is batting, with its own preset for spinners. It also estimates a run-up duration
 * from the bowler type and starts a coroutine that switches following on after a delay. With the
 * new camera on, fixed updates blend position, rotation and FOV toward the ball-detached preset
 * over the run-up, then slide the position to a fixed bat-hit point after release. Movement stops
 * once z reaches a threshold. Otherwise the camera eases along the bowler's z at a set offset.
 */
using UnityEngine;
using System.Collections;

//This class represents both the state and actions for the CCameraBowlerFollowState Menu
public class CCameraBowlerFollowState : CCameraState
{
    //########################################
    //Private Variables
    //########################################
    private Vector3 offset;
    /// <summary>
    /// This is the position the camera slides toward after the ball is released.
    /// </summary>
    private Vector3 m_ExpectedPosOnBallBatHit = new Vector3(0f,13.94f,-68f);
    private Quaternion m_ExpectedRotOnBallBatHit = Quaternion.Euler(8.5f,0f,0f);
    private Transform m_BowlerTransform;
    private Transform m_CameraRef;
    private bool m_StopFollowingCamera;
    private float m_Timer;
    /// <summary>
    /// This is the duration of the post-release slide. It is replaced on the first fixed update
    /// after release, so this default only stands before then.
    /// </summary>
    public float m_ZoomTime = 0.3f;
    private Vector3 m_PosOnBallDetech;
    private Quaternion m_RotOnBallDetech;
    private float m_FovOnBallDetech;
    private bool m_ISBallTravellingTimeCalculated;
    float smooth = 15;
    private Vector3 m_CameraStartPos = Vector3.zero;
    private float m_BowlerRunUpTime;
    private Vector3 m_CameraTargetPosOnBallDetech;
    private Quaternion m_CameraStartRot;
    private Quaternion m_CameraTargetRotOnBallDetech;
    private float m_CameraStartFOV;
    /// <summary>
    /// This is the FOV reached at the end of the run-up blend.
    /// </summary>
    private float m_CameraTargetFovOnBallDetech = 4.5f;
    private float m_FollowTimer = 0;
    private bool m_StartCameraFollow;
    //########################################
    //Public Methods
    //########################################
    public override void Initialize()
    {
        base.Initialize();
        //state event based on page from CCameraState
        m_stateEvent = StateEvents.CameraBowlerFollowState;
    }

    //OnEnter
    public override void OnEnter()
    {
        base.OnEnter();
        m_StopFollowingCamera = false;
        m_ISBallTravellingTimeCalculated = false;
        m_BowlerTransform = GameModuleHandler.BowlingModuleHandler.Bowler.GetBowlersBodyTransform();
        GameModuleHandler.CameraModuleHandler.ReParent();
        m_CameraRef = CCameraFSM.Instance.m_CameraRef.transform;
        // Must run before the offset and start pose below are captured, because it moves the
        // camera to its preset.
        SetCameraToFollowBowler();
        offset = m_BowlerTransform.position - m_CameraRef.transform.position;
        m_Timer = 0;
        m_CameraStartPos = m_CameraRef.position;
        m_CameraTargetPosOnBallDetech = CCameraSetting.m_BowlingCamPosOnBallDetached;
        m_CameraStartRot = m_CameraRef.rotation;
        m_CameraTargetRotOnBallDetech = Quaternion.Euler( CCameraSetting.m_BowlingCamRotOnBallDetached );
        m_CameraStartFOV = CCameraFSM.Instance.m_CameraRef.fieldOfView;
        m_FollowTimer = 0;

        //Calculate timing for this
        float FPS = 30;
        // The run-up duration is a frame count over an assumed 30 fps. The 130-frame default
        // (about 4.33 s) stays for any bowler type the switches below don't list.
        m_BowlerRunUpTime = 130f / FPS;

        if (CGameFSM.Instance.m_isUserBatting)
        {
        	switch( GameModuleHandler.BowlingModuleHandler.Bowler.IGPlayer.m_PlayerBowlerType )
        	{
        	case CIGModelPlayer.EBowlerType.Fast_RH:
        	case CIGModelPlayer.EBowlerType.Fast_LH:
        	case CIGModelPlayer.EBowlerType.Fast:
        		// For example, a fast bowler with the user batting gives 137/30 ≈ 4.57 s. The
        		// coroutine later cuts this by its 1.5 s delay, leaving about 3.07 s of blending.
        		m_BowlerRunUpTime = ( 137f ) / FPS;
        		break;
        		
        	case CIGModelPlayer.EBowlerType.Medium_RH:
        	case CIGModelPlayer.EBowlerType.Medium_LH:
        	case CIGModelPlayer.EBowlerType.Medium:
        		m_BowlerRunUpTime = ( 209f ) / FPS;
        		break;
        		
        	case CIGModelPlayer.EBowlerType.LegSpin_RH:
        	case CIGModelPlayer.EBowlerType.LegSpin_LH:
        	case CIGModelPlayer.EBowlerType.LegSpin:
        		m_BowlerRunUpTime = ( 159f ) / FPS;
        		break;
        		
        	case CIGModelPlayer.EBowlerType.OffSpin_RH:
        	case CIGModelPlayer.EBowlerType.OffSpin_LH:
        	case CIGModelPlayer.EBowlerType.OffSpin:
        		m_BowlerRunUpTime = ( 130f ) / FPS;
        		break;
        	}

            m_StartCameraFollow = false;
            // Following stays off until the coroutine fires. The wait is 1.5 s when the user is
            // batting and 0.5 s otherwise.
            StartCoroutine(StartCameraFollowAfterWait(1.5f));
        }
        else
        {
        	switch( GameModuleHandler.BowlingModuleHandler.Bowler.IGPlayer.m_PlayerBowlerType )
        	{
        	case CIGModelPlayer.EBowlerType.Fast_RH:
        	case CIGModelPlayer.EBowlerType.Fast_LH:
        	case CIGModelPlayer.EBowlerType.Fast:
        		m_BowlerRunUpTime = ( 90f ) / FPS;
        		break;
        		
        	case CIGModelPlayer.EBowlerType.Medium_RH:
        	case CIGModelPlayer.EBowlerType.Medium_LH:
        	case CIGModelPlayer.EBowlerType.Medium:
        		m_BowlerRunUpTime = ( 120f ) / FPS;
        		break;
        		
        	case CIGModelPlayer.EBowlerType.LegSpin_RH:
        	case CIGModelPlayer.EBowlerType.LegSpin_LH:
        	case CIGModelPlayer.EBowlerType.LegSpin:
        		m_BowlerRunUpTime = ( 110f ) / FPS;
        		break;
        		
        	case CIGModelPlayer.EBowlerType.OffSpin_RH:
        	case CIGModelPlayer.EBowlerType.OffSpin_LH:
        	case CIGModelPlayer.EBowlerType.OffSpin:
        		m_BowlerRunUpTime = 100f / FPS;
        		break;
        	}

            m_StartCameraFollow = false;
            StartCoroutine(StartCameraFollowAfterWait(0.5f));
        }
    }

    private void SetCameraToFollowBowler()
    {
        if (CGameFSM.Instance.m_isUserBatting)
        {
            // These presets are written to shared static settings, so other readers of
            // CCameraSetting see the values for the current batting side.
            CCameraSetting.m_newBowlingCamPos = new Vector3(0f, 21.60f, -125.7f);
            CCameraSetting.m_newBowlingCamPosSpinner = new Vector3(0f, 17.5f, -101.95f);
        }
        else
        {
            CCameraSetting.m_newBowlingCamPos = new Vector3(0f, 18f, -100.90f);
            CCameraSetting.m_newBowlingCamPosSpinner = new Vector3(0, 16.10f, -95.95f);
        }
        
        m_CameraRef.transform.position = CCameraSetting.m_newBowlingCamPos;
        m_CameraRef.transform.rotation = Quaternion.Euler( CCameraSetting.m_newBowlingCamRotation );
        m_fsm.m_CameraRef.fieldOfView = CCameraSetting.m_newBowlingCamFOV;

        // Spin types replace position and rotation with the spinner preset, while FOV keeps the
        // common value.
        switch( GameModuleHandler.BowlingModuleHandler.Bowler.IGPlayer.m_PlayerBowlerType )
        {
        	case CIGModelPlayer.EBowlerType.LegSpin_RH:
        	case CIGModelPlayer.EBowlerType.LegSpin_LH:
        	case CIGModelPlayer.EBowlerType.OffSpin_RH:
        	case CIGModelPlayer.EBowlerType.OffSpin_LH:
        	case CIGModelPlayer.EBowlerType.LegSpin:
        	case CIGModelPlayer.EBowlerType.OffSpin:
				m_CameraRef.transform.position = CCameraSetting.m_newBowlingCamPosSpinner;
				m_CameraRef.transform.rotation = Quaternion.Euler( CCameraSetting.m_newBowlingCamRotationSpinner );
        		break;
        }
    }

    private IEnumerator StartCameraFollowAfterWait(float a_Delay)
    {
        yield return new WaitForSeconds(a_Delay);
        // The wait is counted against the run-up so the blend still ends near the original time.
        // The result is clamped at zero for short run-ups.
        m_BowlerRunUpTime -= a_Delay;

        if (m_BowlerRunUpTime < 0)
        m_BowlerRunUpTime = 0;

        // The start pose is recaptured at the moment following begins, so the blend starts from
        // where the camera actually is.
        m_CameraStartPos = m_CameraRef.position;
        m_CameraStartRot = m_CameraRef.rotation;
        m_CameraStartFOV = CCameraFSM.Instance.m_CameraRef.fieldOfView;
        m_FollowTimer = 0;
        m_StartCameraFollow = true;
    }

    //FixGameUpdate
    public override void FixGameUpdate( float a_fDeltaTime )
    {
        base.FixGameUpdate(a_fDeltaTime);

        if (CCameraSetting.m_UseNewBowlingCam)
        {
            // Once stopped, the camera is left where it is for the rest of the state; only the z
            // check below still runs.
            if (!m_StopFollowingCamera)
            {
                if (!CGameSettings.m_IsBallDetached)
                {
                    Vector3 l_NewCameraPos = m_CameraRef.transform.position;

                    if (m_BowlerTransform != null) l_NewCameraPos.z = m_BowlerTransform.position.z - offset.z;

                    // The blend fraction is m_FollowTimer over the run-up time. For example, 1.5 s
                    // into a 3.07 s blend is about 0.49 of the way from the start pose to the
                    // detached preset.
                    if (m_FollowTimer <= m_BowlerRunUpTime && m_StartCameraFollow)
                    {
                        m_CameraRef.transform.position = Vector3.Lerp(m_CameraStartPos, m_CameraTargetPosOnBallDetech, m_FollowTimer / m_BowlerRunUpTime);
                        m_CameraRef.transform.rotation = Quaternion.Lerp(m_CameraStartRot, m_CameraTargetRotOnBallDetech, m_FollowTimer / m_BowlerRunUpTime);
                        CCameraFSM.Instance.m_CameraRef.fieldOfView = Mathf.Lerp(m_CameraStartFOV, m_CameraTargetFovOnBallDetech, m_FollowTimer / m_BowlerRunUpTime);
                        m_FollowTimer += a_fDeltaTime;
                        // Pins the pose exactly on the target, because the last lerp fraction is
                        // below 1.
                        if (m_FollowTimer >= m_BowlerRunUpTime)
                        {
                            m_CameraRef.transform.position = m_CameraTargetPosOnBallDetech;
                            m_CameraRef.transform.rotation = m_CameraTargetRotOnBallDetech;
                            CCameraFSM.Instance.m_CameraRef.fieldOfView = m_CameraTargetFovOnBallDetech;
                        }
                    }

                    // Recorded on every pre-release update, so the post-release slide starts from
                    // the last pose before the ball left the hand.
                    m_PosOnBallDetech = m_CameraRef.transform.position;
                    m_RotOnBallDetech = m_CameraRef.transform.rotation;
                    m_FovOnBallDetech = CCameraFSM.Instance.m_CameraRef.fieldOfView;
                }
                else
                {
                    // Computed once per entry as the ball's trajectory time to the striker's z,
                    // cut to 80%. For example, 0.6 s of flight gives a 0.48 s slide.
                    if (!m_ISBallTravellingTimeCalculated)
                    {
                        float l_ZPosOfStriker = GameFSM.GetStriker().transform.position.z;
                        m_ZoomTime = GameModuleHandler.BowlingModuleHandler.GetBallPointInTrajectoryForZ(l_ZPosOfStriker).m_time;
                        m_ZoomTime = m_ZoomTime * .8f;
                        m_ISBallTravellingTimeCalculated = true;
                    }

                    // No snap follows this blend, so the camera stops at the last lerp fraction,
                    // just short of the bat-hit position.
                    if (m_Timer <= m_ZoomTime)
                    {
                        m_CameraRef.transform.position = Vector3.Lerp(m_PosOnBallDetech, m_ExpectedPosOnBallBatHit, m_Timer / m_ZoomTime);
                        m_Timer += a_fDeltaTime;
                    }
                }


            }

            // This runs whether or not following has stopped. Once the camera's z reaches the
            // configured threshold, the flag stays true.
            if (m_CameraRef.transform.position.z >= CCameraSetting.m_ZToCompare)
            {
                m_StopFollowingCamera = true;
            }
        }
        else
        {
            // In the older follow mode, x and y come straight from the offset setting, and z
            // trails the bowler by the offset's z.
            Vector3 l_ReqPos = new Vector3(CCameraSetting.m_UserBowlingOffSet.x, CCameraSetting.m_UserBowlingOffSet.y, m_BowlerTransform.position.z - CCameraSetting.m_UserBowlingOffSet.z);
            // Each call closes 15*deltaTime of the remaining gap. At 60 fps that is 25%, so the
            // camera catches up within a few frames.
            m_CameraRef.transform.position = Vector3.Lerp(m_CameraRef.transform.position, l_ReqPos, smooth*Time.deltaTime);
        } 
    }

    //OnExit
    public override void OnExit()
    {
        // Set before the base exit so that no further follow movement applies.
        m_StopFollowingCamera = true;
        base.OnExit();
    }
}
