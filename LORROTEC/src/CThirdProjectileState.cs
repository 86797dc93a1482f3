/*
 * Computes the flight of a hit ball in closed form instead of with physics. Each fixed step sets
 * the position from elapsed time, using one projectile arc per segment between bounces. Each
 * bounce damps the vertical and horizontal speed with curves from the ball module. The ball stops
 * when the speed at the start of a segment falls below a threshold. Near the boundary, the ball is
 * handed to the rope-bounce state, and one commentary or crowd sound plays once the ball is more
 * than 30 units out. In replay mode, the saved start position and first flight time are used
 * again.
 */
using UnityEngine;


public class CThirdProjectileState : CBallState
{
    Transform m_BallTransformRef;
    float m_CumTime = 0.0f;

    Vector3 m_Velocity = Vector3.zero;
    Vector3 m_InitialVelocity;
    Vector3 m_IntialSavedVelocity;

    float m_FirstProjectileTime;

    float m_CumulativeTrajectoriesTime;
    float m_previousTrajectoryTime;
    float m_CurrentProjectileTime;
    Vector3 m_CurrentPos;
    Vector3 m_direction;
    float m_magnitude;
    float m_elevationAngle;
    Vector3 m_StartPos;
    int bounceCount;
    Vector3 finalPosition;
    Vector3 m_CurrentVelocity;
    public bool ResetAll = false;
    public static float m_MinHeightToRollBall;
    /// <summary>
    /// Static, so all instances share it; each ground-time calculation overwrites it.
    /// </summary>
    static float m_MaxHeightOfBallDuringProjectile = 0;
    public bool StartRollingTheBall = false;
    public bool startFixUpdate = false;
    AnimationCurve m_BounceFactor;
    AnimationCurve m_SpeedFactor;
    CBowlingSimulation BowlingSimulationRef;
    private bool m_IsOutFieldSoundPlayed;

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CBallState.StateEvents.ThirdProjectile;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_BallTransformRef = GameModuleHandler.BallModuleHandler.Ball.m_transform;
        // The transform reference must be set before this call, because the call reads the ball's
        // current position as the start.
        SetThirdProjectileParameters(GameFSM.GetBallBatHitData());
        m_IsOutFieldSoundPlayed = false;
        base.Invoke("InvokeTriggerTimingPopup", 1.0f);
    }

    private void InvokeTriggerTimingPopup()
    {
        CGameModuleHandler.Instance.TriggerTimingPopup();
    }
    public override void FixGameUpdate(float a_fDeltaTime)
    {
        base.FixGameUpdate(a_fDeltaTime);
        if (startFixUpdate)
        {
            m_CumTime += a_fDeltaTime;

            // m_CumTime is time since the hit and is cleared in OnExit.
            m_BallTransformRef.position = GetBallPositionByHeight(m_CumTime);

            // In Nets mode the ball still moves, but boundary and sound checks are skipped.
            if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.Nets)
                return;

            if (m_BallTransformRef.position.magnitude > CGameSettings.m_BoundaryCheck)
                GetBall.SetTrailRenderer(false);

            // Hands over to the rope bounce when the ball is rolling past the boundary radius, or
            // when it is within 0.5 of that radius and low. For a radius of 70, that band is 69.5
            // to 70.5.
            if ((m_BallTransformRef.position.magnitude > CGameSettings.m_BoundaryCheck && StartRollingTheBall) ||
            (m_BallTransformRef.position.magnitude > (CGameSettings.m_BoundaryCheck - 0.5f) && 
            m_BallTransformRef.position.magnitude < (CGameSettings.m_BoundaryCheck + 0.5f) &&
            m_BallTransformRef.position.y < CGameSettings.m_MinBounceRoll))
            {
                CRopeBounceState aRopeBounceState = GetFSM().GetStateByTransitionEvent<CRopeBounceState>(CBallState.StateEvents.RopeBounceState);
                // Passes the velocity from the most recent position calculation.
                aRopeBounceState.SetValues(m_CurrentVelocity);
                TransitionTo(CBallState.StateEvents.RopeBounceState);
            }
            if (!m_IsOutFieldSoundPlayed)
            {
                // A six takes priority over a four, which takes priority over the crowd cheer for
                // an uncaught ball. The flag is set even when none of these applies, so the check
                // runs only once.
                if (m_BallTransformRef.position.magnitude > 30f && CFieldingSetting.m_IsFieldingAiCalculationDone)
                {
                    LORROTEC.CFieldingAIData aFCalculationOutputData = CGameFSM.ModuleHandler.FieldingModuleHandler.FieldingAIData;
                    if (aFCalculationOutputData.IsSix)
                    {
                        GameFSM.PlayCommentary(CGameSoundManager.CommentaryType.six);
                    }
                    else if (aFCalculationOutputData.IsFour)
                    {
                        GameFSM.PlayCommentary(CGameSoundManager.CommentaryType.four);
                    }
                    else if (aFCalculationOutputData.ISBallCatched == false)
                    {
                        GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_crowd_cheer_outfield_01);
                    }
                    m_IsOutFieldSoundPlayed = true;
                }
            }
        }
    }

    public Vector3 GetBallPositionByHeight(float aTime)
    {
        // Piecewise lookup. For example, with a first flight of 2 s and a second arc of 1.2 s,
        // time 2.5 starts segment two at local time 0.5, and time 2.6 then gives local time 0.6.
        // Each call advances at most one segment.
        if (aTime <= m_FirstProjectileTime)
        {
            return GetBallPositionByVelocity(m_StartPos, m_InitialVelocity, aTime);
        }
        else
        {
            CGameSettings.IsFirstBounce = true;
            if (aTime > m_CumulativeTrajectoriesTime)
            {
                if (ShouldStopBall())
                {
                    // finalPosition holds the last computed position, so the ball stays where it
                    // was.
                    return finalPosition;
                }

                m_previousTrajectoryTime = m_CumulativeTrajectoriesTime;
                aTime = aTime - m_CumulativeTrajectoriesTime;

                UpdateVelocityAndStartPosAfterBounceNew();

                return GetBallPositionByVelocity(m_StartPos, m_IntialSavedVelocity, aTime);
            }
            else
            {
                if (ShouldStopBall())
                {
                    return finalPosition;
                }

                aTime = aTime - m_previousTrajectoryTime;
                return GetBallPositionByVelocity(m_StartPos, m_IntialSavedVelocity, aTime);
            }
        }
    }

    public void SetThirdProjectileParameters(CProjectileDataWithDirectionElevation a_shot)
    {
        m_direction = a_shot.vecDirection;
        m_magnitude = a_shot.forceMagnitude;
        m_elevationAngle = a_shot.elevationAngle;

        m_CumulativeTrajectoriesTime = 0;
        m_StartPos = m_BallTransformRef.position;
        // Replays reuse the start position saved by the last live hit.
        if (CGameSettings.ReplayMode)
        {
            m_StartPos = _tempStartPos;
        }
        else
        {
            _tempStartPos = m_StartPos;
        }

        StartRollingTheBall = false;
        CalculateInitialVelocity();
        // The ball is kinematic because its position is set directly each step.
        GetBall.m_rigidBody.isKinematic = true;
        GetBall.m_collider.enabled = true;
        bounceCount = 0;
        ResetAll = false;
        startFixUpdate = true;
    }
    void ResetProjectileParameters()
    {
        m_CumTime = 0;
        m_Velocity = Vector3.zero;

    }
    private Vector3 _tempStartPos;
    public void CalculateInitialVelocity()
    {
        // The horizontal part keeps unit length and y is the absolute sine of the angle, so the
        // launch is always upward. For example, (1,0,0) at 30 degrees with magnitude 20 gives
        // (20,10,0).
        Vector3 initialVelocity = m_direction.normalized;
        float thirdProjectileAngle = m_elevationAngle * Mathf.Deg2Rad;
        initialVelocity.y = Mathf.Sin(thirdProjectileAngle);
        initialVelocity.y = initialVelocity.y < 0.0f ? -1.0f * initialVelocity.y : initialVelocity.y;
        initialVelocity = initialVelocity * m_magnitude;
        m_InitialVelocity = initialVelocity;

        m_IntialSavedVelocity = m_InitialVelocity;
        m_FirstProjectileTime = GetProjectileTimeToReachGround(m_InitialVelocity, m_StartPos);

        if (CGameSettings.ReplayMode)
        {
            m_FirstProjectileTime = _tempTime;
        }
        else
        {
            _tempTime = m_FirstProjectileTime;
        }

        // All three times start at the first landing, so the first bounce happens there.
        m_CumulativeTrajectoriesTime = m_FirstProjectileTime;
        m_previousTrajectoryTime = m_FirstProjectileTime;
        m_CurrentProjectileTime = m_FirstProjectileTime;
    }

    private float _tempTime;

    public void UpdateVelocityAndStartPosAfterBounceNew()
    {
        // The end of the current arc is the bounce point and becomes the next start.
        m_CurrentPos = GetBallPositionByVelocity(m_StartPos, m_IntialSavedVelocity, m_CurrentProjectileTime);

        m_StartPos = m_CurrentPos;

        // Velocity at impact is the start velocity plus gravity times the arc time.
        m_IntialSavedVelocity = m_IntialSavedVelocity + (CGameSettings.m_GravityVector * m_CurrentProjectileTime);
        float speed = m_IntialSavedVelocity.magnitude;
        Vector3 direction = m_IntialSavedVelocity / speed;
        float verticalSpeed = m_IntialSavedVelocity.y;
        float friction = 0;

        // The vertical damping comes from a curve evaluated at the impact vertical speed, mapped
        // from the range 0 to the configured maximum onto 0 to 1.
        friction = GameModuleHandler.BallModuleHandler.m_BounceFactorThirdProjectile.Evaluate(CUtilities.NormaliseInRange(verticalSpeed, 0, CGameSettings.m_MaxSpeedUPDirectionParameterForThirdProjectile, 0, 1));

        // Grounded shots get extra friction on their first seven bounces, while bounceCount is 0
        // to 6.
        if (CGameSettings.ShotType == CGameSettings.EShotType.Grounded && bounceCount < 7)
            friction *= CGameSettings.m_FrictionForGroundedShot;

        // Flips the vertical speed upward, scaled by the damping.
        verticalSpeed = verticalSpeed * -1 * friction;
        m_IntialSavedVelocity.y = verticalSpeed;

        // The new horizontal speed is the speed curve value times the total impact speed, along
        // the impact direction.
        Vector3 horizontalVelocity = GameModuleHandler.BallModuleHandler.m_SpeedFactorThirdProjectile.Evaluate(CUtilities.NormaliseInRange(speed, 0, CGameSettings.m_MaxSpeedParameterForThirdProjectile, 0, 1)) * speed * direction;

        m_IntialSavedVelocity.x = horizontalVelocity.x;
        m_IntialSavedVelocity.z = horizontalVelocity.z;

        m_CurrentProjectileTime = GetProjectileTimeToReachGround(m_IntialSavedVelocity, m_StartPos);
        m_CumulativeTrajectoriesTime = m_CumulativeTrajectoriesTime + m_CurrentProjectileTime;
        bounceCount++;
    }

    float CalculateAngleOfImpact(Vector3 velocity)
    {
        // Angle in degrees from atan(y/x). Only x is used as the horizontal part, and x = 0 gives
        // ±90.
        float angle = Mathf.Atan(velocity.y / velocity.x);
        angle *= Mathf.Rad2Deg;
        return angle;
    }


    public float GetProjectileTimeToReachGround(Vector3 a_Velocity, Vector3 a_InitialPosition)
    {
        float vY = a_Velocity.y;
        // Time to the apex, then the rise, then the apex height, then the fall time from that
        // height. For example, vy 9.81, gravity -9.81 and start height 0.1 give 1 s up plus about
        // 1.01 s down.
        float ti = vY / Mathf.Abs(CGameSettings.m_GravityVector.y);
        float hi = (vY * ti) + 0.5f * (CGameSettings.m_GravityVector.y) * ti * ti;
        float height = a_InitialPosition.y + hi;
        m_MaxHeightOfBallDuringProjectile = height;

        // An apex at or below the roll height switches to rolling for the rest of the flight.
        if (m_MaxHeightOfBallDuringProjectile <= CGameSettings.m_MinBounceRoll)
            StartRollingTheBall = true;
        float tf = Mathf.Sqrt((2.0f * height) / Mathf.Abs(CGameSettings.m_GravityVector.y));
        tf = ti + tf;
        return tf;
    }

    public Vector3 GetBallPositionByVelocity(Vector3 a_StartPos, Vector3 a_vecVelocity, float time)
    {
        // Standard kinematics. The velocity at that time is stored for the rope-bounce handover.
        finalPosition = a_StartPos + a_vecVelocity * time + CGameSettings.m_GravityVector * time * time * 0.5f;

        Vector3 gravityVector = CGameSettings.m_GravityVector;
        m_CurrentVelocity = a_vecVelocity + gravityVector * time;

        // Keeps the ball at least one radius above the ground, and holds it at that height while
        // it is rolling.
        if (finalPosition.y <= CGameSettings.m_ballRadius || StartRollingTheBall)
        {
            finalPosition.y = CGameSettings.m_ballRadius;
        }
        return finalPosition;
    }

    private bool ShouldStopBall()
    {
        // Compares the velocity at the start of the current segment against the stopping
        // threshold, and sets ResetAll when it falls below.
        if (m_IntialSavedVelocity.magnitude < CGameSettings.m_StoppingMagnitude)
        {
            ResetAll = true;
            return true;
        }

        return false;
    }

    public override void OnExit()
    {        
        base.OnExit();        
        // Clears the flight time and velocity for the next entry.
        ResetProjectileParameters();
    }
}
