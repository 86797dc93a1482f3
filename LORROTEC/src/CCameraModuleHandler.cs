using UnityEngine;

/// <summary>
/// Module handler of the match camera: it owns the camera state machine, moves it between views
/// (bowler follow, batting, fielding, umpire, replay cut scenes, DRS, Hawk-Eye) and hands the
/// static hit camera its presets from the ground's camera positions data.
/// </summary>
public class CCameraModuleHandler : CBaseModuleHandler
{
    /// <summary>Resources path of the ground's camera presets.</summary>
    public const string CAMERA_POSITIONS_PATH = "CameraPositions";

    /// <summary>The camera state machine (set in the scene).</summary>
    public CCameraFSM m_CameraFSM;

    private CCameraPositionsData m_CameraPositions;
    private Transform m_CameraHolder;

    public override void Initialize()
    {
        ModuleHandlerType = EModuleHandler.CameraModule;
        base.Initialize();
    }

    protected override void OnStart()
    {
        base.OnStart();
        if (m_CameraFSM == null)
        {
            m_CameraFSM = CCameraFSM.Instance;
        }
        if (m_CameraFSM.m_CameraRef != null && m_CameraHolder == null)
        {
            m_CameraHolder = m_CameraFSM.m_CameraRef.transform.parent;
        }
        m_CameraPositions = CCameraPositionsData.Load(CAMERA_POSITIONS_PATH);
        m_CameraFSM.DoStart();
    }

    protected override void OnStop()
    {
        base.OnStop();
        if (m_CameraFSM != null)
        {
            m_CameraFSM.DoStop();
        }
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        m_CameraFSM.GameUpdate(a_fDeltaTime);
    }

    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);
        m_CameraFSM.FixGameUpdate(a_fDeltaTime);
    }

    /// <summary>Moves the camera to the view registered under the event.</summary>
    public void ChangeStateTo(CCameraState.StateEvents a_event)
    {
        m_CameraFSM.TransitionTo(a_event);
    }

    /// <summary>
    /// Follows a hit: the view behind the batsman turns to follow the ball to the side it went;
    /// the broadcast (switched) view and the user's bowling go to the static fielding cameras.
    /// </summary>
    public void CameraBallBatHit(CCameraBallHitData a_oBallHitData)
    {
        m_CameraFSM.m_BatBallHitData = a_oBallHitData;
        if (CCameraSetting.m_SwitchInGameCamera || !CGameSettings.IsPlayerBatting)
        {
            ChangeStateTo(CCameraState.StateEvents.CameraStaticBallBatHitState);
        }
        else
        {
            ChangeStateTo(CCameraState.StateEvents.CameraBattingState);
        }
    }

    /// <summary>Puts the camera back under its holder, last, so it draws in front of the wickets.</summary>
    public void ReParent()
    {
        if (m_CameraFSM == null || m_CameraFSM.m_CameraRef == null)
        {
            return;
        }
        Transform l_camera = m_CameraFSM.m_CameraRef.transform;
        l_camera.SetParent(m_CameraHolder);
        l_camera.SetAsLastSibling();
    }

    /// <summary>Applies the player's camera choice: the switched camera is the idle broadcast view; otherwise the batting user sees from behind the batsman.</summary>
    public void SetCamera()
    {
        if (!CCameraSetting.m_SwitchInGameCamera && CGameSettings.IsPlayerBatting)
        {
            ChangeStateTo(CCameraState.StateEvents.CameraUserBattingState);
        }
        else
        {
            ChangeStateTo(CCameraState.StateEvents.CameraIdleState);
        }
    }

    public void SetCameraForUmpire()
    {
        ChangeStateTo(CCameraState.StateEvents.CameraUmpireState);
    }

    public void SetCameraForCheerLeader()
    {
        ChangeStateTo(CCameraState.StateEvents.CameraCheerLeaderState);
    }

    public void SetCameraForDRS()
    {
        ChangeStateTo(CCameraState.StateEvents.CameraDRSState);
    }

    public void SetCameraForHawkeye()
    {
        ChangeStateTo(CCameraState.StateEvents.CameraHawkeyeState);
    }

    /// <summary>The camera that follows a ball thrown in near the pitch, from the side the view has turned to.</summary>
    public CCamera GetLoopingCamera(bool a_bRotatedRight)
    {
        return GetPreset(a_bRotatedRight ? CCameraPositionData.ID.LOOPING_RIGHT : CCameraPositionData.ID.LOOPING_LEFT);
    }

    /// <summary>The camera watching the slips.</summary>
    public CCamera GetSlipCamera()
    {
        return GetPreset(CCameraPositionData.ID.SLIP);
    }

    /// <summary>
    /// The fielding camera nearest, on the ground, to where the fielder meets the ball; among
    /// equally near ones, the one on the side the view has turned to.
    /// </summary>
    public CCamera GetFieldingCameraAsPerBallPositionAndDirectionNew(Vector3 a_vCollisionPoint, bool a_bRotatedRight)
    {
        CCamera l_best = null;
        float l_fBest = float.MaxValue;
        if (m_CameraPositions == null)
        {
            return null;
        }
        foreach (CCamera l_camera in m_CameraPositions.GetCamerasByID(CCameraPositionData.ID.FIELDING))
        {
            Vector3 l_pos = l_camera.m_CameraPosition.Position;
            float l_fDist = new Vector2(l_pos.x - a_vCollisionPoint.x, l_pos.z - a_vCollisionPoint.z).sqrMagnitude;
            bool l_bSameSide = (l_pos.x >= 0f) == a_bRotatedRight;
            if (l_fDist < l_fBest || (l_fDist == l_fBest && l_bSameSide))
            {
                l_best = l_camera;
                l_fBest = l_fDist;
            }
        }
        return l_best;
    }

    private CCamera GetPreset(CCameraPositionData.ID a_ID)
    {
        return m_CameraPositions != null ? m_CameraPositions.GetCameraPositionByID(a_ID) : null;
    }
}
