/*
 * Drives the camera after the bat hits the ball on a static-camera delivery. On entry it resets
 * its per-delivery flags and schedules a follow-camera switch half a second later. Each fixed
 * update then waits until the fielding AI has finished its calculation and reads its collision
 * point. From that point it decides between a slip camera, a follow camera aimed at the fielding
 * point, or a looping camera when the ball is thrown back near the stumps. While following, it
 * widens the field of view as the ball rises and turns the main camera toward the ball. Once the
 * ball passes the boundary distance, it eases the camera to a stop. OnExit cancels the delayed
 * switch and any easing coroutine.
 */
using System.Collections;
using UnityEngine;
using LORROTEC;
public class CCameraStaticBallBatHitState : CCameraState
{
    #region PRIVATE VARIABLES

    /// <summary>
    /// Multiplier for the per-frame Slerp rate. At a 0.02 s step the camera moves 0.2 of the
    /// remaining angle each frame.
    /// </summary>
    private float m_Smooth = 10.0f;
    private Transform m_BallRef;
    private Vector3 m_vecFieldingCollisionPoint;
    private CCamera m_CameraDetails;
    private Camera m_CameraRef;
    private bool m_ISSwitchedToFollowCamera = false;
    private bool m_ISStumpingCameraActivated = false;
    private bool m_ISCameraRotationDirectionCalculated = false;
    private bool m_ISCameraRotatedRight = false;
    private float m_BallHeightBeyondCameraView;
    private float m_InitialCameraFov;
    private float m_TargetCameraFov;
    private bool m_StopChangingCameraFov = false;
    private bool m_IsBallGoneBeyondBoundary = false;
    private bool m_WillFielderFieldBeforeSwitchingToFollowCamera = false;
    private bool m_IsFielderFieldBeforeSwitchingFollowCameraCalculated = false;
    private CFieldingAIData m_FieldingAiData;

    #endregion

    public override void Initialize()
    {
        
        base.Initialize();
        m_stateEvent = CCameraState.StateEvents.CameraStaticBallBatHitState;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        // Every flag below is cleared on each entry, so each delivery starts with no camera
        // decision made.
        GameModuleHandler.CameraModuleHandler.ReParent();
        m_stateEvent = CCameraState.StateEvents.CameraStaticBallBatHitState;
        m_BallRef = GameModuleHandler.BallModuleHandler.Ball.transform;
        m_CameraRef = CCameraFSM.Instance.m_CameraRef;
        m_ISSwitchedToFollowCamera = false;
        m_ISCameraRotationDirectionCalculated = false;
        m_ISStumpingCameraActivated = false;
        m_ISCameraRotatedRight = false;
        m_StopChangingCameraFov = false;
        m_IsBallGoneBeyondBoundary = false;
        // Initial and target FOV both start from the camera's current value. They are replaced
        // with the configured FOV once the follow camera is chosen.
        m_InitialCameraFov = m_CameraRef.fieldOfView;
        m_TargetCameraFov = m_CameraRef.fieldOfView;
        m_WillFielderFieldBeforeSwitchingToFollowCamera = false;
        m_IsFielderFieldBeforeSwitchingFollowCameraCalculated = false;
        // If the fielding AI data is ready by this point and no fielder is expected to field
        // nearby, the follow camera is used even if the ball is still within 30 units.
        Invoke("InvokeSwitchToFollowCameraAfterTime", 0.5f);

       
        
    }

    public override void FixGameUpdate(float a_fDeltaTime)
    {
        
        base.FixGameUpdate(a_fDeltaTime);
        

        // Bowled dismissals leave the camera untouched for the whole state.
        if(CGameSettings.WicketType == CGameSettings.EWicketType.BOWLED)
        {
            return;
        }

        if (!m_ISStumpingCameraActivated)
        {

            // This runs once, on the first update after the fielding AI finishes, and it decides
            // whether a close fielder or slip camera takes over.
            if (!m_IsFielderFieldBeforeSwitchingFollowCameraCalculated)
            {
                if (CFieldingSetting.m_IsFieldingAiCalculationDone)
                {
                    m_FieldingAiData = CGameFSM.ModuleHandler.GetFieldingAIData();
                    CheckIfFielderWillFieldBeforeSwitchingToFollowCamera();
                    m_IsFielderFieldBeforeSwitchingFollowCameraCalculated = true;
                }
            }
            if (!m_StopChangingCameraFov && m_ISSwitchedToFollowCamera && m_FieldingAiData != null)
            {
                
                if (!GameModuleHandler.BallModuleHandler.Ball.TrailRenderer.enabled)
                {
                    if(m_FieldingAiData.IsFour || m_FieldingAiData.IsSix || m_FieldingAiData.ISBallCatched)
                    {
                        if(m_BallRef.position.y > 5f)
                        {
                            GameModuleHandler.BallModuleHandler.Ball.SetTrailRenderer(true);
                        }
                    }
                }
                // FOV grows 2 degrees per unit of ball height above 3. Initial 40 with the ball at
                // y 8 gives 40 + 5 * 2 = 50. When the ball is at or below 3 the FOV snaps back to
                // the initial value and stops changing for the rest of the state.
                m_BallHeightBeyondCameraView = m_BallRef.position.y - 3.0f;
                m_TargetCameraFov = m_InitialCameraFov + (m_BallHeightBeyondCameraView * 2.0f);
                if (m_TargetCameraFov <= m_InitialCameraFov)
                {
                    m_TargetCameraFov = m_InitialCameraFov;
                    m_StopChangingCameraFov = true;
                }

                m_CameraRef.fieldOfView = m_TargetCameraFov;
                
            }

            if (m_BallRef != null && m_BallRef.transform != null)
            {
                
                // Distance is measured from the world origin. The first time the ball exceeds
                // m_BoundaryCheck, a 0.5 s easing coroutine starts, and per-frame tracking stops
                // because this branch is skipped from then on.
                if (m_BallRef.transform.position.magnitude > CGameSettings.m_BoundaryCheck)
                {
                    if (!m_IsBallGoneBeyondBoundary)
                    {
                        StartCoroutine("StopCameraSmoothlyAfterBallWentOutsideBoundary", 0.5f);
                        m_IsBallGoneBeyondBoundary = true;
                    }
                    
                }
                else
                {
                    // Tracking also runs before the follow switch when a fielder is expected to
                    // field within 30 units, which keeps the ball in view from the current camera.
                    if (m_ISSwitchedToFollowCamera || m_WillFielderFieldBeforeSwitchingToFollowCamera)
                    {
                        var lookPos = m_BallRef.transform.position - m_CameraRef.transform.position;
                        var rotation = Quaternion.LookRotation(lookPos);
                        Camera.main.transform.rotation = Quaternion.Slerp(m_CameraRef.transform.rotation, rotation, a_fDeltaTime * m_Smooth);
                    }
                }

                
            } 
            
        }
        
        if (m_BallRef != null && m_BallRef.transform != null)
        {
            // Past 30 units from the origin, with the AI done, the follow camera is chosen once.
            // If the AI data is missing, SwitchToFollowCamera clears the flag so a later frame
            // retries.
            if (m_BallRef.transform.position.magnitude > 30f && CFieldingSetting.m_IsFieldingAiCalculationDone)
            {
                if (!m_ISSwitchedToFollowCamera)
                {
                    m_ISSwitchedToFollowCamera = true;
                    SwitchToFollowCamera();
                }
            }
            else
            {


                // The left or right side is fixed once from the collision point, and both the
                // follow camera and the looping camera use it.
                if (!m_ISCameraRotationDirectionCalculated)
                {

                    if (CFieldingSetting.m_IsFieldingAiCalculationDone)
                    {
                        m_ISCameraRotationDirectionCalculated = true;
                        m_FieldingAiData = CGameFSM.ModuleHandler.GetFieldingAIData();
                        CalculateCameraRotationDirection();
                    }
                }

                if (GameModuleHandler.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.Throw)
                {

                    if (!m_ISStumpingCameraActivated)
                    {
                        // The looping camera takes over only for a throw that is already within 20
                        // units of the origin. Setting the stumping flag before SetCameraPosition
                        // keeps the configured rotation instead of aiming at the ball, and it also
                        // ends the FOV and tracking logic above.
                        if (m_BallRef.transform.position.magnitude < 20f)
                        {

                            m_CameraDetails = GameModuleHandler.CameraModuleHandler.GetLoopingCamera(m_ISCameraRotatedRight);
                            m_ISStumpingCameraActivated = true;
                            if (!m_ISSwitchedToFollowCamera)
                            {
                                m_ISSwitchedToFollowCamera = true;
                            }
                            SetCameraPosition(m_CameraDetails);

                        }
                    }
                }
                

            }
        }
        
    }


    /// <summary>
    /// The camera pose is chosen from the fielding collision point and the side computed earlier.
    /// The FOV parsed from that camera's config becomes the new baseline for the height-based
    /// widening.
    /// </summary>
    void SwitchToFollowCamera()
    {
        m_FieldingAiData = CGameFSM.ModuleHandler.GetFieldingAIData();
        if (CGameFSM.ModuleHandler.GetFieldingAIData() != null)
        {
            m_vecFieldingCollisionPoint = CGameFSM.ModuleHandler.GetFieldingAIData().CollisionPoint;
            
            m_CameraDetails = GameModuleHandler.CameraModuleHandler.GetFieldingCameraAsPerBallPositionAndDirectionNew(m_vecFieldingCollisionPoint, m_ISCameraRotatedRight);
            SetCameraPosition(m_CameraDetails);
            m_InitialCameraFov = float.Parse(m_CameraDetails.m_CameraFOV.m_FOV);
            m_TargetCameraFov = m_InitialCameraFov;
        }
        else
        {
            // Clearing the flag lets the distance check in FixGameUpdate try the switch again on a
            // later frame.
            m_ISSwitchedToFollowCamera = false;
                        
        }
    }

    void InvokeSwitchToFollowCameraAfterTime()
    {
        // This acts only if the fielding AI data was already fetched, no near fielder is expected,
        // and the follow camera has not yet been chosen.
        if(m_FieldingAiData != null && 
           !m_WillFielderFieldBeforeSwitchingToFollowCamera && 
           !m_ISSwitchedToFollowCamera)
        {
            m_ISSwitchedToFollowCamera = true;
            SwitchToFollowCamera();
        }
    }


    void CalculateCameraRotationDirection()
    {
        m_ISCameraRotatedRight = GetIsCameraRotatedRight(m_FieldingAiData.CollisionPoint);
    }

    /// <summary>
    /// The function compares yaw angles measured from +z toward +x. Forward (0,0,1) gives 0 and a
    /// target direction of (1,0,0) gives 90, so the delta of 90 returns true. A direction of
    /// (-1,0,0) gives -90 and returns false. DeltaAngle keeps the difference within -180..180, and
    /// a delta of exactly 0 returns true.
    /// </summary>
    public bool GiveMeRotationDirection(Vector3 a_ForwardVector, Vector3 a_Position, Transform target)
    {
        // the vector that we want to measure an angle from
        Vector3 referenceForward = a_ForwardVector;

        // the vector of interest, in this case, calculate the angle from
        // referenceForward to targetDirection
        Vector3 newDirection = target.transform.position - a_Position;

        float angle = Mathf.Atan2(referenceForward.x, referenceForward.z) * Mathf.Rad2Deg;
        float newAngle = Mathf.Atan2(newDirection.x, newDirection.z) * Mathf.Rad2Deg;

        float dAngle = Mathf.DeltaAngle(angle, newAngle);
        
        if(dAngle < 0.0f)
        {
            return false;
        }
        else
        {
            return true;
        }

        
        
    }


    /// <summary>
    /// True only for a strictly negative x. A collision point with x equal to 0 counts as not
    /// rotated right.
    /// </summary>
    bool GetIsCameraRotatedRight(Vector3 a_CollisionPoint)
    {
        bool ISCameraRotatedRight = false;

        if (a_CollisionPoint.x < 0)
        {
            ISCameraRotatedRight = true;
        }
        else
        {
            ISCameraRotatedRight = false;
        }

        return ISCameraRotatedRight;
    }

    /// <summary>
    /// The value returned depends on the sign of the ball's x position at call time: true when x is
    /// negative, false otherwise.
    /// </summary>
    public bool CheckCameraRotation(Quaternion a_OriginalRotation, Quaternion a_NewRotation)
    {
        float angleFirst = 0.0f;
        float angleSecond = 0.0f;
        if (CGameSettings.IsPlayerBatting)
        {
            angleFirst = a_OriginalRotation.eulerAngles.y;
            angleSecond = a_NewRotation.eulerAngles.y;
        }
        else
        {
            angleFirst = a_OriginalRotation.y;
            angleSecond = a_NewRotation.y;
        }

        float angle = (angleSecond) - (angleFirst);

        bool rotated;
        if (angle >= 0)
        {
            rotated = true;
        }
        else
        {
            rotated = false;
        }

        if (m_BallRef.transform.position.x < 0)
        {
            rotated = true;
        }
        else
        {
            rotated = false;
        }
        

        return rotated;
    }

    public void SetCameraPosition(CCamera a_CameraDetails)
    {
        
                
        
        // The position and Euler angles come from the camera config. For any camera other than the
        // stumping one, LookAt then overrides that rotation so the ball is centred.
        m_CameraRef.transform.position = a_CameraDetails.m_CameraPosition.Position;
        m_CameraRef.transform.eulerAngles = a_CameraDetails.m_CameraRotation.Rotation;
        if (!m_ISStumpingCameraActivated)
        {
            m_CameraRef.transform.LookAt(m_BallRef.transform.position);
        }
        // The FOV is stored as a string in the camera config and is parsed here on every call.
        m_CameraRef.fieldOfView = float.Parse(a_CameraDetails.m_CameraFOV.m_FOV);
        
    }

    IEnumerator StopCameraSmoothlyAfterBallWentOutsideBoundary(float a_Time)
    {
        // Freezing the FOV first prevents the per-frame widening from fighting the easing.
        m_StopChangingCameraFov = true;
        float l_fTimer = 0.0f;

        while (l_fTimer <= a_Time)
        {

            var lookPos = m_BallRef.transform.position - m_CameraRef.transform.position;
            var rotation = Quaternion.LookRotation(lookPos);
            // The blend factor shrinks to zero as the timer nears a_Time. With a 0.5 s duration
            // and a 0.02 s frame, it is 0.02 * 10 * 0.5 = 0.1 at the start and 0.05 halfway
            // through, so the turn slows to a stop.
            Camera.main.transform.rotation = Quaternion.Slerp(m_CameraRef.transform.rotation, rotation, Time.deltaTime * m_Smooth * (a_Time - l_fTimer));
            yield return new WaitForEndOfFrame();
            l_fTimer += Time.deltaTime;
        }
        
    }

    private void CheckIfFielderWillFieldBeforeSwitchingToFollowCamera()
    {
        // The flag is reset first, so a collision point beyond 30 units always leaves it false.
        m_WillFielderFieldBeforeSwitchingToFollowCamera = false;
        if (CGameFSM.ModuleHandler.GetFieldingAIData() != null)
        {
            if(m_FieldingAiData.CollisionPoint.magnitude < 30f)
            {                
                if(!CCameraSetting.m_SwitchInGameCamera)
                {
                    // With the in-game camera switch off, a close fielding point more than 10
                    // units along +z gets the slip camera. The flag stays false in that case, so
                    // the delayed follow switch can still take over.
                    if (m_FieldingAiData.CollisionPoint.z > 10f)
                    {
                        m_CameraDetails = GameModuleHandler.CameraModuleHandler.GetSlipCamera();
                        SetCameraPosition(m_CameraDetails);
                        return;
                    }
                }
                
                m_WillFielderFieldBeforeSwitchingToFollowCamera = true;
                return;
            }
            
        }
    }

    public override void OnExit()
    {
        // This stops the boundary easing coroutine and the pending follow switch, so neither moves
        // the camera after another state has taken control.
        StopAllCoroutines();
        CancelInvoke("InvokeSwitchToFollowCameraAfterTime");
        base.OnExit();
    }

    
}
