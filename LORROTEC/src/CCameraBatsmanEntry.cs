using UnityEngine;

/// <summary>
/// The camera while the batsmen walk in: it takes its start view (or its target view) and follows
/// the striker on his way to the crease.
/// </summary>
public class CCameraBatsmanEntry : CCameraState
{
    public Vector3 m_StartPosition;
    public Vector3 m_StartRotation;
    public float m_StartFOV;
    public Vector3 m_TargetPosition;
    public Vector3 m_TargetRotation;

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.CameraBatsmanEntryState;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_fsm.m_CameraRef.transform.position = m_SetEndPosition ? m_TargetPosition : m_StartPosition;
        m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler(m_SetEndPosition ? m_TargetRotation : m_StartRotation);
        m_fsm.m_CameraRef.fieldOfView = m_StartFOV;
    }

    public override void FixGameUpdate(float a_fDeltaTime)
    {
        base.FixGameUpdate(a_fDeltaTime);
        Vector3 l_vStriker = CGameFSM.Instance.GetStriker().transform.position;
        m_fsm.m_CameraRef.transform.LookAt(new Vector3(l_vStriker.x, l_vStriker.y + 1, l_vStriker.z));
    }
}
