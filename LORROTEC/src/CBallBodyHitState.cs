/*
 * Ball state for when the ball strikes a body: on entry it clears fielding AI data, makes the ball
 * fully physical again and disables batting controls.
 */
using UnityEngine;
using LORROTEC;

public class CBallBodyHitState : CBallState {
    public override void Initialize() {
        base.Initialize();
        m_stateEvent = StateEvents.BallBodyHit;
    }
    public override void OnEnter() {
        base.OnEnter();
        CGameSettings.m_FieldingAIData = new CFieldingAIData {
            BoundaryRunType = BOUNDARY_RUN_TYPE.NONE
        };
        // Turning kinematic off, enabling the collider and turning on gravity lets physics take
        // over the ball's motion.
        GetBall.GetComponent<Rigidbody>().isKinematic = false;
        GetBall.GetComponent<Collider>().enabled = true;
        GetBall.GetComponent<Rigidbody>().useGravity = true;
        if(GameModuleHandler != null) {
            GameModuleHandler.DisableBattingControls();
        }
    }

    public override void OnExit() {
        base.OnExit();
    }
}
