using UnityEngine;

/// <summary>
/// The ball: its transform, body and collider, the shot it carries (swipe direction, elevation,
/// magnitude), its trail and the timing circle shown around it while it is bowled. A tap while it
/// is being bowled is judged here against the shot's timing regions; throws and deflections launch
/// its body; what it touches is told to its state.
/// </summary>
public class CBall : CObjectBehaviour
{
    public Behaviour m_projectile;
    public Transform m_transform;
    public Rigidbody m_rigidBody;
    public Collider m_collider;
    public TrailRenderer TrailRenderer;
    /// <summary>The circle around the ball that shows the timing region it is passing through.</summary>
    public GameObject m_Circle;

    public float m_ElevationAngle;
    public float m_Magnitude;
    public Vector3 m_SwipeDirection;
    public bool m_bBallHitAIDirection;
    public bool m_bBallHitAI;
    /// <summary>True while the shot in hand shows its timing regions on the circle.</summary>
    public bool AllowColorChange;

    private void Awake()
    {
        if (m_transform == null) m_transform = transform;
        if (m_rigidBody == null) m_rigidBody = GetComponent<Rigidbody>();
        if (m_collider == null) m_collider = GetComponent<Collider>();
        if (TrailRenderer == null) TrailRenderer = GetComponent<TrailRenderer>();
    }

    /// <summary>Shows or hides the trail; a hidden trail is cleared.</summary>
    public void SetTrailRenderer(bool a_bEnable)
    {
        if (TrailRenderer == null)
        {
            return;
        }
        TrailRenderer.enabled = a_bEnable;
        if (!a_bEnable)
        {
            TrailRenderer.Clear();
        }
    }

    /// <summary>Keeps the direction the shot will send the ball.</summary>
    public void SetShotDirection(Vector3 a_vDirection)
    {
        m_SwipeDirection = a_vDirection;
    }

    public void EnableCircle()
    {
        if (m_Circle != null) m_Circle.SetActive(true);
    }

    public void DisableCircle()
    {
        if (m_Circle != null) m_Circle.SetActive(false);
    }

    /// <summary>Colours the timing circle.</summary>
    public void SetCircleColor(Color a_color)
    {
        Renderer l_renderer = m_Circle != null ? m_Circle.GetComponent<Renderer>() : null;
        if (l_renderer != null)
        {
            l_renderer.material.color = a_color;
        }
    }

    /// <summary>
    /// Judges the tap made now against the shot's timing regions: sets the hit region and timing
    /// feedback, makes a miss unhittable, and otherwise scales the striker's shot by its timing.
    /// </summary>
    public void PlayShot()
    {
        CHitRegionInUse l_regions = CHitRegionInUse.Instance;
        float l_fDifference = l_regions.GetTimingDifference(m_transform.position.z);
        CGameSettings.EBallHitRegion l_eRegion = l_regions.GetRegion(l_fDifference);
        CGameSettings.BallHitRegion = l_eRegion;
        CGameSettings.TimingFeedback = CHitRegionInUse.GetFeedbackFor(l_eRegion);
        if (l_eRegion == CGameSettings.EBallHitRegion.EarlyMiss || l_eRegion == CGameSettings.EBallHitRegion.LateMiss)
        {
            CGameSettings.BallCanBeHit = false;
        }
        else
        {
            CGameModuleHandler.Instance.ChangeBatsmanAttributesOnTiming(l_fDifference);
        }
    }

    /// <summary>The computer batsman starts his shot, as a tap would.</summary>
    public void PlayShotInitiated()
    {
        m_bBallHitAI = true;
        CGameFSM.Instance.OnShotTappedForBatting(Vector3.zero);
    }

    /// <summary>
    /// Launches the ball from the start point along the direction, lifted by the elevation angle, at
    /// the force magnitude, under gravity.
    /// </summary>
    public void StartProjectileToReachWicketKeeper(CProjectileDataWithDirectionElevation a_data)
    {
        Vector3 l_flat = a_data.vecDirection;
        l_flat.y = 0f;
        l_flat.Normalize();
        float l_fAngle = a_data.elevationAngle * Mathf.Deg2Rad;
        Vector3 l_velocity = (l_flat * Mathf.Cos(l_fAngle) + Vector3.up * Mathf.Sin(l_fAngle)) * a_data.forceMagnitude;
        Launch(a_data.vecStartPos, l_velocity);
    }

    /// <summary>
    /// Throws the ball at the throw's speed (km/h) so that, under its gravity, it lands on the bounce
    /// point when it bounces on the way, or else on the end point.
    /// </summary>
    public void StartProjectileToReachWicketKeeper(CProjectileDataWithDirectionForce a_data)
    {
        Vector3 l_target = a_data.useBounceForThrowing ? a_data.m_vecBouncePos : a_data.m_vecEndPos;
        Vector3 l_toTarget = l_target - a_data.m_vecStartPos;
        Vector3 l_flat = l_toTarget;
        l_flat.y = 0f;
        float l_fSpeed = Mathf.Max(a_data.m_forceMagnitude * 5f / 18f, 0.01f);
        float l_fTime = Mathf.Max(l_flat.magnitude / l_fSpeed, 0.01f);
        Vector3 l_velocity = l_flat / l_fTime;
        l_velocity.y = l_toTarget.y / l_fTime + 0.5f * Mathf.Abs(a_data.m_Gravity) * l_fTime;
        Launch(a_data.m_vecStartPos, l_velocity);
    }

    /// <summary>
    /// Something the ball touched (the striker's pads, a throw's target) is told to the ball's
    /// state; nothing is told before the ball's state machine has a state.
    /// </summary>
    private void OnTriggerEnter(Collider a_collider)
    {
        if (State != null) State.TriggerEnter(a_collider);
    }

    private void OnTriggerExit(Collider a_collider)
    {
        if (State != null) State.TriggerExit(a_collider);
    }

    private CBallState State
    {
        get { return CGameModuleHandler.Instance.BallModuleHandler.BallFSM.CurrentState; }
    }

    private void Launch(Vector3 a_start, Vector3 a_velocity)
    {
        m_transform.position = a_start;
        m_rigidBody.isKinematic = false;
        m_rigidBody.angularVelocity = Vector3.zero;
        m_rigidBody.velocity = a_velocity;
    }
}
