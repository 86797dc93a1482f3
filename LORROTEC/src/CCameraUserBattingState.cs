/*
 * Places the camera behind the batsman while the user is batting. The position depends on the
 * striker's batting hand, while the rotation and FOV come from settings shared by both hands.
 */
using UnityEngine;
public class CCameraUserBattingState : CCameraState {

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CCameraState.StateEvents.CameraUserBattingState;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        SetCameraPosition();

    }

    private void SetCameraPosition()
    {
        // If no FSM or camera is bound, the camera stays where it was.
        if (m_fsm != null && m_fsm.m_CameraRef != null)
        {
            Vector3 vecCameraPosion = CCameraSetting.m_CameraUserBattingPositionRightHandBatsman;
            // A left-handed striker switches to the left-hand position. Every other handedness
            // value keeps the right-hand default.
            if (GameFSM.GetStriker().IGPlayer.m_PlayerModelDetail.BattingHand == CPlayerModel.EPlayerHandness.Left)
            {
                vecCameraPosion = CCameraSetting.m_CameraUserBattingPositionLeftHandBatsman;
            }
            m_fsm.m_CameraRef.transform.position = vecCameraPosion;
            m_fsm.m_CameraRef.transform.rotation = Quaternion.Euler(CCameraSetting.m_CameraUserBattingRotation);
            m_fsm.m_CameraRef.fieldOfView = CGameSettings.m_StaticCameraBehindBatsmanFOV;
        }
    }

    public override void OnExit()
    {
        base.OnExit();
    }
}
