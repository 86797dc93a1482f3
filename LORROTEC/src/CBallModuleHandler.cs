using UnityEngine;

/// <summary>
/// Module handler of the ball: owns the ball and its state machine, moves the ball between states,
/// and holds the ball's rules that other modules ask for: whether the bat met it, throw speed,
/// bounce, leg before wicket, and the colour of its timing circle.
/// </summary>
public class CBallModuleHandler : CBaseModuleHandler
{
    public enum eLBWStates
    {
        ContinueAsItIs,
        NotEvenClose,
        Close,
        Out,
    }

    public CBall Ball;
    public CBallFSM BallFSM;
    public GameObject m_BallShadow;

    /// <summary>Rebound of a batted ball's bounce against its normalised vertical speed.</summary>
    public AnimationCurve m_BounceFactorThirdProjectile = new AnimationCurve(new Keyframe(0f, 0.45f), new Keyframe(1f, 0.3f));
    /// <summary>Share of speed a batted ball keeps along the ground on a bounce, against its normalised speed.</summary>
    public AnimationCurve m_SpeedFactorThirdProjectile = new AnimationCurve(new Keyframe(0f, 0.7f), new Keyframe(1f, 0.85f));

    /// <summary>Throw speeds (km/h) from a fielder next to the pitch to one at the boundary.</summary>
    public float m_MinThrowSpeed = 60f;
    public float m_MaxThrowSpeed = 110f;
    /// <summary>How much faster a fielder throws when going for a run-out.</summary>
    public float m_RunOutThrowFactor = 1.2f;

    /// <summary>Half the width of the stumps (9 inches) and their height (28 inches), in metres.</summary>
    public float m_StumpsHalfWidth = 0.1143f;
    public float m_StumpsHeight = 0.711f;
    /// <summary>How far outside the stumps a ball still makes a close call.</summary>
    public float m_LBWCloseMargin = 0.1f;

    protected override void OnStart()
    {
        base.OnStart();
        if (BallFSM != null)
        {
            BallFSM.DoStart();
        }
    }

    protected override void OnStop()
    {
        base.OnStop();
        Reparent();
        if (BallFSM != null)
        {
            BallFSM.DoStop();
        }
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        if (BallFSM != null)
        {
            BallFSM.GameUpdate(a_fDeltaTime);
        }
    }

    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);
        if (BallFSM != null)
        {
            BallFSM.FixGameUpdate(a_fDeltaTime);
        }
    }

    public void ChangeStateTo(CBallState.StateEvents a_event)
    {
        BallFSM.TransitionTo(a_event);
    }

    /// <summary>Moves the ball to the state, handing it to a_parent (a fielder's hand).</summary>
    public void ChangeStateTo(CBallState.StateEvents a_event, Transform a_parent)
    {
        BallFSM.m_ParentTransform = a_parent;
        BallFSM.TransitionTo(a_event);
    }

    public bool IsBallInBowlingState()
    {
        return BallFSM != null && BallFSM.CurrentState != null && BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.BowlingProjectile;
    }

    /// <summary>True while the ball waits with the bowler, before it is released.</summary>
    public bool CheckIfBallInBowlersHand()
    {
        if (BallFSM == null || BallFSM.CurrentState == null)
        {
            return false;
        }
        CBallState.StateEvents l_event = BallFSM.CurrentState.m_stateEvent;
        return l_event == CBallState.StateEvents.Idle || l_event == CBallState.StateEvents.InHand;
    }

    /// <summary>The bat has reached the ball: a bowled ball is hit and flies off the bat.</summary>
    public void BallInBatZone()
    {
        if (!IsBallInBowlingState())
        {
            return;
        }
        CGameSettings.m_bBallHit = true;
        ChangeStateTo(CBallState.StateEvents.BatHit);
    }

    /// <summary>A shot has been chosen: the ball stops showing timing regions.</summary>
    public void ShotSelected()
    {
        Ball.AllowColorChange = false;
        Ball.DisableCircle();
    }

    public void CheckIfWideBall()
    {
        GameModuleHandler.CheckIfWideBall();
    }

    public void BallTrailWhileBowling(bool a_bEnable)
    {
        Ball.SetTrailRenderer(a_bEnable);
    }

    /// <summary>Puts the ball back under the module handlers, so it outlives whoever held it.</summary>
    public void Reparent()
    {
        if (Ball == null)
        {
            return;
        }
        Ball.m_transform.parent = GameModuleHandler != null ? GameModuleHandler.transform : transform;
    }

    public void EnableShadow()
    {
        if (m_BallShadow != null) m_BallShadow.SetActive(true);
    }

    public void DisableShadow()
    {
        if (m_BallShadow != null) m_BallShadow.SetActive(false);
    }

    /// <summary>Colour of the timing circle for a region: green perfect, yellow early or late, orange too early or too late, red a miss.</summary>
    public Color GetColorFor(CGameSettings.EBallHitRegion a_eRegion)
    {
        switch (a_eRegion)
        {
            case CGameSettings.EBallHitRegion.Perfect: return Color.green;
            case CGameSettings.EBallHitRegion.Early:
            case CGameSettings.EBallHitRegion.Late: return Color.yellow;
            case CGameSettings.EBallHitRegion.TooEarly:
            case CGameSettings.EBallHitRegion.TooLate: return new Color(1f, 0.5f, 0f, 1f);
        }
        return Color.red;
    }

    /// <summary>
    /// A throw's speed (km/h) grows with its distance from the middle, from the slowest at the pitch
    /// to the fastest at the boundary, and is quicker for a run-out; it flies under the game's gravity.
    /// </summary>
    public void GetProjectileSpeedAndGravity(float a_fDistance, bool a_bIsRunOutThrow, out float a_fThrowSpeed, out float a_fGravity)
    {
        a_fThrowSpeed = Mathf.Lerp(m_MinThrowSpeed, m_MaxThrowSpeed, a_fDistance / CGameSettings.m_BoundaryCheck);
        if (a_bIsRunOutThrow)
        {
            a_fThrowSpeed *= m_RunOutThrowFactor;
        }
        a_fGravity = Mathf.Abs(CGameSettings.m_GravityVector.y);
    }

    /// <summary>
    /// The velocity a ball launched from a_startPos at a_initialVeclocity has after bouncing at
    /// a_endPos: it reaches the bounce under gravity, loses a_friction of its speed along the ground,
    /// and comes up with a_restitution of the speed it came down with.
    /// </summary>
    public Vector3 GetVelocityAfterBounce(Vector3 a_startPos, Vector3 a_endPos, Vector3 a_initialVeclocity, float a_friction, float a_restitution)
    {
        Vector3 l_flat = a_endPos - a_startPos;
        l_flat.y = 0f;
        Vector3 l_flatVelocity = a_initialVeclocity;
        l_flatVelocity.y = 0f;
        float l_fTime = l_flatVelocity.magnitude > 0f ? l_flat.magnitude / l_flatVelocity.magnitude : 0f;
        float l_fDown = a_initialVeclocity.y + CGameSettings.m_GravityVector.y * l_fTime;
        Vector3 l_after = l_flatVelocity * (1f - a_friction);
        l_after.y = -l_fDown * a_restitution;
        return l_after;
    }

    /// <summary>
    /// Judges a ball that hit the striker's body. One the bat touched, or one pitched outside leg
    /// stump, goes on as it is. Otherwise the bowled path is followed to the stumps: hitting them is
    /// out, missing them by less than m_LBWCloseMargin is close, and anything else is not close.
    /// </summary>
    public eLBWStates CheckForLBW()
    {
        if (CGameSettings.m_bBallHit)
        {
            return eLBWStates.ContinueAsItIs;
        }
        Vector3 l_stumps = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position;
        bool l_bRightHanded = GameModuleHandler.BatsmanModuleHandler.Striker.IGPlayer.PlayerModelDetail.BattingHand == CPlayerModel.EPlayerHandness.Right;
        // A right-hander takes guard at +x facing -z: his leg side is +x, his off side -x.
        float l_fLegSide = l_bRightHanded ? 1f : -1f;
        float l_fPitchedOff = (GameModuleHandler.BowlingData.BouncePosition.x - l_stumps.x) * l_fLegSide;
        if (l_fPitchedOff > m_StumpsHalfWidth + CGameSettings.m_ballRadius)
        {
            return eLBWStates.ContinueAsItIs;
        }
        Vector3 l_atStumps = GameModuleHandler.BowlingModuleHandler.GetBallPointInTrajectoryForZ(l_stumps.z).m_position;
        float l_fMissWide = Mathf.Abs(l_atStumps.x - l_stumps.x) - (m_StumpsHalfWidth + CGameSettings.m_ballRadius);
        float l_fMissHigh = l_atStumps.y - (m_StumpsHeight + CGameSettings.m_ballRadius);
        float l_fMiss = Mathf.Max(l_fMissWide, l_fMissHigh);
        if (l_fMiss <= 0f)
        {
            return eLBWStates.Out;
        }
        return l_fMiss <= m_LBWCloseMargin ? eLBWStates.Close : eLBWStates.NotEvenClose;
    }
}
