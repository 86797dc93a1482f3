/*
 * Moves the ball when a fielder throws it in. On entry, five phases run in order. They set up the
 * ball and choose a target from the shared throw-at setting. They launch the projectile, with a
 * bounce part way along if the throw is long. A coroutine restarts the projectile from the bounce
 * point, and a simulated arrival time is passed to the module for the chosen end. The phases share
 * the projectile data object and the target fields, so each phase relies on the ones before it. A
 * delayed call to SetGameReadyForReset(false) is always scheduled, and OnExit cancels that call
 * and the bounce coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CBallThrowState : CBallState
{
    Transform m_WicketKeeperHandRef;
    float m_Force = 6f;
    public float m_Time = 3.2f;
    Vector3 a_TargetPos = Vector3.zero;
    Vector3 a_CatchPos = Vector3.zero;
    Vector3 a_Dir = Vector3.zero;

    /// <summary>
    /// Delay in seconds for the reset call when entry fails part way.
    /// </summary>
    private float thresholdValueToResetGame = 3.0f;

    private float m_Distance;

    /// <summary>
    /// Cleared at the start of each throw and set in phase three when the throw is long enough to
    /// bounce.
    /// </summary>
    public bool useBounceForThrowing = false;
    private CProjectileDataWithDirectionForce m_ProjectileData;
    private CFielder newFielder;
    private float m_Time2;
    private Vector3 endPosForbounce;
    private int a_FielderId;
    /// <summary>
    /// Kept so that OnExit can stop the bounce restart if the state is left before the bounce.
    /// </summary>
    private Coroutine m_BounceRoutine;
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.Throw;
    }
    public override void OnEnter()
    {       
        // If any phase throws, the later phases are skipped. Effects of earlier phases stay,
        // including a ball that is already launched, and the catch still schedules the reset call.
        try
        {
            OnEnterPassed_PhaseOne();
            OnEnterPassed_PhaseTwo();
            OnEnterPassed_PhaseThree();
            OnEnterPassed_PhaseFour();
            OnEnterPassed_PhaseFive();
        }
        catch (System.Exception)
        {
            OnEnterPassed_Finally();
        }

    }

    private void OnEnterPassed_PhaseOne()
    {      
        // Detaches the ball from any parent and makes its rigidbody non-kinematic before the throw
        // starts.
        SetBallAttributes();
        useBounceForThrowing = false;
        m_Time2 = 0;
        int FielderID = CGameFSM.ModuleHandler.GetFieldingAIData().FielderID;
        if (CFieldingFSM.Instance != null)
        {
            // FielderID from the fielding AI data is used as an index into the fielding FSM's
            // fielder list.
            newFielder = CFieldingFSM.Instance.ListOfFielder[FielderID];
        }

        m_ProjectileData = new CProjectileDataWithDirectionForce();
        m_ProjectileData.m_vecStartPos = GetBall.m_transform.position;
        // This default target at the keeper is kept only if the throw-at value matches none of the
        // cases in phase two.
        a_TargetPos = GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.transform.position;
        a_TargetPos.y = 0.7468914f;
        a_CatchPos = Vector3.zero;
        a_Dir = Vector3.zero;

        // When the keeper is fielding and no fielder is going to the striker's stumps, the throw
        // becomes a direct hit at the striker's end. The change is written to the shared setting,
        // so it stays until other code changes it.
        if (CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand && CGameModuleHandler.Instance.FieldingModuleHandler.IsWicketKeeperFielding() && (CGameModuleHandler.Instance.FieldingModuleHandler.m_FielderGoingToStrikerStumpsForStumping == null))
        {
            CGameSettings.m_eThrowAt = CGameSettings.EFielderThrowAtEnd.StrikerEndDirectHit;
        }

    }

    private void OnEnterPassed_PhaseTwo()
    {
        switch (CGameSettings.m_eThrowAt)
        {
            case CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand:
                {
                    if (CGameModuleHandler.Instance.FieldingModuleHandler.IsWicketKeeperFielding())
                    {
                        // The target lies on the flat line from the stumping fielder toward the
                        // collision point, at the length of the catch-frame offset. For example,
                        // fielder (0,0,0), collision (10,0,0) and an offset of length 1.5 give the
                        // target (1.5,1,0).
                        a_CatchPos = CGameFSM.ModuleHandler.GetCatchFramePosition(CAnimationEnums.FielderAnimation.fielder_stumping_front);               //Get the wk catch frame 
                        // This fielder is non-null here because phase one turns the null case into
                        // a direct hit.
                        Transform a_FielderTransform = CGameModuleHandler.Instance.FieldingModuleHandler.m_FielderGoingToStrikerStumpsForStumping.transform;
                        a_Dir = CGameFSM.ModuleHandler.GetFieldingAIData().CollisionPoint - a_FielderTransform.transform.position;
                        a_Dir.y = 0;
                        a_Dir.Normalize();
                        a_TargetPos = (a_FielderTransform.transform.position) + (a_Dir * a_CatchPos.magnitude);
                        a_TargetPos.y = 1.0f;

                    }
                    else
                    {
                        a_TargetPos = GameModuleHandler.WicketKeeperModuleHandler.GetWicketKeeperThrowCatchPosition();
                        
                    }


                    break;
                }
            case CGameSettings.EFielderThrowAtEnd.StrikerEndDirectHit:
                {
                    // Direct hits aim at the stumps at a height of 0.2.
                    a_TargetPos = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position;
                    a_TargetPos.y = 0.2f;
                    break;
                }
            case CGameSettings.EFielderThrowAtEnd.BowlerEndInHand:
                {
                    // Uses the same catch-frame offset method as the keeper case, measured from
                    // the bowler toward the collision point.
                    a_CatchPos = CGameFSM.ModuleHandler.GetCatchFramePosition(CAnimationEnums.FielderAnimation.fielder_stumping_front);
                    Transform a_Bowler = GameModuleHandler.BowlingModuleHandler.Bowler.m_Transform;
                    a_Dir = CGameFSM.ModuleHandler.GetFieldingAIData().CollisionPoint - a_Bowler.transform.position;
                    a_Dir.y = 0;
                    a_Dir.Normalize();
                    a_TargetPos = (a_Bowler.transform.position) + (a_Dir * a_CatchPos.magnitude);
                    a_TargetPos.y = 1.0f;
                    break;
                }
            case CGameSettings.EFielderThrowAtEnd.NonStrikerEndDirectHit:
                {
                    a_TargetPos = GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform.position;
                    a_TargetPos.y = 0.2f;
                    break;
                }
        }
    }

    private void OnEnterPassed_PhaseThree()
    {
        m_ProjectileData.m_vecEndPos = a_TargetPos;
        // The distance is the length of the start position vector, which is the ball's distance
        // from the world origin. It decides whether the throw bounces and is used for the speed
        // lookup.
        m_ProjectileData.m_DistanceOfBall = m_ProjectileData.m_vecStartPos.magnitude;
        m_ProjectileData.m_Time = m_Time;
        if (m_ProjectileData.m_DistanceOfBall > CFieldingSetting.m_BallMagnitudeForBounce)
        {
            useBounceForThrowing = true;
        }

        if (useBounceForThrowing)
        {
            Vector3 displacement = m_ProjectileData.m_vecEndPos - m_ProjectileData.m_vecStartPos;
            Vector3 displacementWithoutHeight = displacement;
            displacementWithoutHeight.y = 0;

            float distance = displacementWithoutHeight.magnitude;
            // The bounce point lies m_BounceAt percent of the way along the flat path, at
            // ball-radius height. For example, a start at (0,1,0), an end at (20,0.2,0) and
            // m_BounceAt 60 give a bounce at (12, radius, 0).
            distance *= CGameSettings.m_BounceAt / 100.0f;
            endPosForbounce = m_ProjectileData.m_vecStartPos + (distance * displacementWithoutHeight.normalized);
            endPosForbounce.y = CGameSettings.m_ballRadius;
            m_ProjectileData.useBounceForThrowing = true;
            m_ProjectileData.m_vecBouncePos = endPosForbounce;
        }

        // Launch speed and gravity come from the module handler, based on that distance.
        CGameFSM.ModuleHandler.GetProjectileSpeedAndGravity(m_ProjectileData.m_DistanceOfBall, false, out m_ProjectileData.m_forceMagnitude, out m_ProjectileData.m_Gravity);

        if (GetBall != null)
        {
            GetBall.StartProjectileToReachWicketKeeper(m_ProjectileData);
        }
    }

    private void OnEnterPassed_PhaseFour()
    {
        if (m_ProjectileData.useBounceForThrowing)
        {
            // The time to the bounce point is worked out from a launch velocity built from the
            // same speed and gravity. The coroutine waits that long before starting the second
            // leg.
            Vector3 initialVelocity = CalculateVelocityBySpeedAndGravity(m_ProjectileData.m_vecStartPos, m_ProjectileData.m_vecBouncePos, m_ProjectileData.m_forceMagnitude, m_ProjectileData.m_Gravity);            
            float timeToBounce = CalculateTimeToReachPosition(m_ProjectileData.m_vecStartPos, m_ProjectileData.m_vecBouncePos, initialVelocity, m_ProjectileData.m_Gravity);
            m_BounceRoutine = StartCoroutine(InvokeChangeVelocityAfterBounce(timeToBounce));
        }
        else
        {           
        }
    }

    private void OnEnterPassed_PhaseFive()
    {
        // Records the level time at which the throw began.
        m_Time2 = Time.timeSinceLevelLoad;
        CFielderThrowProjectileSimulation throwSimulation = new CFielderThrowProjectileSimulation();
        throwSimulation.InitProjectileValues(m_ProjectileData);
        // The arrival time comes from a separate simulation of the same projectile data.
        float time = throwSimulation.CalculateTimeAndEndPosition();
        switch (CGameSettings.m_eThrowAt)
        {
            case CGameSettings.EFielderThrowAtEnd.StrikerEndDirectHit:
                if(CGameFSM.ModuleHandler!=null)
                CGameFSM.ModuleHandler.SetBallStrikerEndStumpsReachTime(time);
                break;
            case CGameSettings.EFielderThrowAtEnd.NonStrikerEndDirectHit:
                if (CGameFSM.ModuleHandler != null)
                CGameFSM.ModuleHandler.SetBallNonStrikerEndStumpsReachTime(time);
                break;
            case CGameSettings.EFielderThrowAtEnd.BowlerEndInHand:
                if (CGameFSM.ModuleHandler != null)
                CGameFSM.ModuleHandler.SetBallNonStrikerEndFielderReachTime(time);
                break;
            case CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand:
            // Any throw-at value not listed above is treated as a throw to the keeper's hand.
            default:
                {
                    if (GameModuleHandler.FieldingModuleHandler.IsWicketKeeperFielding())
                    {
                       if (CGameFSM.ModuleHandler!=null)
                        CGameFSM.ModuleHandler.SetBallStrikerEndFielderReachTime(time);
                    }
                    else
                    {
                        GameModuleHandler.WicketKeeperModuleHandler.SetBallThrowTime(time);
                    }
                    break;
                }
        }

        m_Distance = 0;
        // The reset call fires one second after the predicted arrival.
        Invoke("InvokeResetGameAfterBallReachesToStumpsOnOverThrow", time + 1);
    }

    private void OnEnterPassed_Finally()
    {
        m_Distance = 0;
        
        // Fallback after a failed entry: the same reset call runs after the fixed threshold
        // instead of a predicted time.
        Invoke("InvokeResetGameAfterBallReachesToStumpsOnOverThrow", thresholdValueToResetGame);
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
    }
    /// <summary>
    /// After the wait, the bounce point becomes the new start. The force is scaled by the friction
    /// factor, the rigidbody velocity at the bounce is recorded, and the bounce flag is swapped for
    /// isBounced, so the restart happens only once.
    /// </summary>
    IEnumerator InvokeChangeVelocityAfterBounce(float a_Time)
    {
        yield return new WaitForSeconds(a_Time);
        if (m_ProjectileData.useBounceForThrowing)
        {
            m_ProjectileData.m_vecStartPos = m_ProjectileData.m_vecBouncePos;
            m_ProjectileData.m_forceMagnitude = m_ProjectileData.m_forceMagnitude * CGameSettings.m_FrictionFactor;
            m_ProjectileData.m_RigidBodyVelocityAtBouce = GetBall.GetComponent<Rigidbody>().velocity;
            m_ProjectileData.m_Time = m_Time;

            m_ProjectileData.useBounceForThrowing = false;
            m_ProjectileData.isBounced = true;
            GetBall.GetComponent<Rigidbody>().isKinematic = false;
            // The rigidbody velocity is zeroed and gravity is switched off while the projectile
            // restarts, and gravity is switched on again afterwards.
            GetBall.GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetBall.GetComponent<Rigidbody>().useGravity = false;
            GetBall.StartProjectileToReachWicketKeeper(m_ProjectileData);
            GetBall.GetComponent<Rigidbody>().useGravity = true;
        }
    }

    Vector3 CalculateVelocityBySpeedAndGravity(Vector3 origin, Vector3 target,float speed, float gravity)
    {
        // The 5/18 factor converts km/h to m/s, so 72 becomes 20. The time to the target is the
        // flat distance divided by that speed.
        float velocityMagnitude = speed * 5.0f / 18;
        Vector3 distanceBetweenPoints = target - origin;
        distanceBetweenPoints.y = 0;
        float timeToTarget = distanceBetweenPoints.magnitude / velocityMagnitude;
        return calculateBestThrowSpeedByGravity(origin, target, timeToTarget,gravity);
    }


    /*
     * Finds a Vector3 velocity value for an object if you want it to reach a specified target location
     * in the given time, taking into account gravity.  It is assumed that air friction is negligible.
     * This is accomplished by:
     * 
     * 		1) calculating the required initial y velocity that is required to reach it in that time
     * 		2) calculating the required horizontal velocity to reach the target in that same amount of time
     * 		3) combining the horizontal and vertical vectors
     */
    static Vector3 calculateBestThrowSpeedByGravity(Vector3 origin, Vector3 target, float timeToTarget,float gravity)
    {
        Vector3 toTarget = target - origin;
        Vector3 toTargetXZ = toTarget;
        toTargetXZ.y = 0;

        float y = toTarget.y;
        float xz = toTargetXZ.magnitude;

        float t = timeToTarget;
        Vector3 C = new Vector3(0, gravity, 0);
        // Uses the size of the gravity value, so either sign works. For example, a drop of y = -1
        // over t = 2 with g = 9.81 gives v0y = -0.5 + 9.81 = 9.31.
        float v0y = y / t + 0.5f * C.magnitude * t;
        float v0xz = xz / t;

        Vector3 result = toTargetXZ.normalized;
        result *= v0xz;
        result.y = v0y;

        return result;
    }

    float CalculateTimeToReachPosition(Vector3 origin,Vector3 expectedPos,Vector3 velocity,float gravity)
    {
        // Uses only the x axis. For example, an x gap of 12 at velocity.x 6 gives 2 seconds. A
        // zero velocity.x gives an infinite or NaN time.
        float dist = expectedPos.x - origin.x;
        float t = dist / velocity.x;
        return t;
    }
   
    void SetBallAttributes()
    {
        GetBall.SetTrailRenderer(false);
        GetBall.transform.parent = null;
        GetBall.GetComponent<Rigidbody>().isKinematic = false;
    }

    void InvokeResetGameAfterBallReachesToStumpsOnOverThrow()
    {
        DebugUtils.Log("----------------8", 8, DebugCategory.ALL);
        CGameModuleHandler.Instance.SetGameReadyForReset(false);
    }

    public override void OnExit()
    {
        // Cancels the pending reset call so that it cannot fire after the state has been left.
        base.CancelInvoke();
        if (m_BounceRoutine != null)
        {
            StopCoroutine(m_BounceRoutine);
            m_BounceRoutine = null;
        }
    }

    public override void TriggerEnter(Collider aCollider)
    {
        base.TriggerEnter(aCollider);           
    }
}
