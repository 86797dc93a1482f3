/*
 * Cut-away shot of the umpire. On entry it sets the camera to a fixed pose, position, rotation and
 * FOV configured on the component, and moves the umpire into the cut-scene spot. It also registers
 * a skip with GameFSM. OnExit undoes both the skip and the umpire move.
 */
using UnityEngine;
using LORROTEC;
public class CCameraUmpireState : CCameraState {

    public Vector3 m_Position;
    public Vector3 m_Rotation;
    public float m_FOV;
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CCameraState.StateEvents.CameraUmpireState;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        // This is paired with RemoveSkipPage in OnExit, so every entry is matched by exactly one
        // removal.
        GameFSM.AddSkippage();        
        // Without a camera reference the pose is skipped, but the umpire is still moved.
        if(m_fsm.m_CameraRef != null)
        {
            m_fsm.m_CameraRef.transform.position = m_Position;
            m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler(m_Rotation);
            m_fsm.m_CameraRef.fieldOfView = m_FOV;
        }
        GameModuleHandler.UmpireModuleHandler.SetUmpireToCutSceneCamera();
    }

    public override void OnExit()
    {
        GameFSM.RemoveSkipPage();
        GameModuleHandler.UmpireModuleHandler.ResetUmpirePosition();
        base.OnExit();
    }

}
