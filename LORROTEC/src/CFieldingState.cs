using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A state of the fielding side's machine (CFieldingFSM), one per event. The whole field idles,
/// walks in with the bowler, watches the shot, appeals or celebrates; in the states the fielding
/// AI picks, the chosen fielder goes for the ball (catch, jump catch, running catch, run, skid,
/// pick-up, chase to the rope, or recovery of a dropped catch). The ball is taken, caught or
/// dropped by the fielder's animation events.
/// </summary>
public class CFieldingState : CState
{
    /// <summary>The fielding side's states.</summary>
    public enum StateEvents
    {
        FielderCelebrationState,
        FielderCatchingState,
        FielderJumpCatchState,
        FielderMissCatchState,
        FielderFieldingState,
        FielderAlertState,
        FielderIdleState,
        FielderEntryState,
        FielderAppealState,
        FielderRunCatchState,
        FielderRunningState,
        FielderFourSixState,
        FielderSkidRunState,
        FielderNormalFieldingState,
    }

    /// <summary>The event this state is registered under.</summary>
    public StateEvents TransitionEvent;

    /// <summary>The fielding AI's decision the state was entered with, if any.</summary>
    public LORROTEC.CFieldingAIData FieldingAIData;

    private List<CFielder> Fielders
    {
        get { return GameModuleHandler.FieldingModuleHandler.ListOfFielder; }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        switch (TransitionEvent)
        {
            case StateEvents.FielderIdleState:
                foreach (CFielder l_fielder in Fielders)
                {
                    l_fielder.m_amIFieldingTheBall = false;
                    l_fielder.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
                }
                break;
            case StateEvents.FielderAlertState:
                PlayForAll(CAnimationEnums.FielderAnimation.fielder_alert);
                break;
            case StateEvents.FielderEntryState:
                PlayForAll(CAnimationEnums.FielderAnimation.fielder_forward_walk);
                break;
            case StateEvents.FielderAppealState:
                PlayForAll(CAnimationEnums.FielderAnimation.fielder_appeal_op_1);
                break;
            case StateEvents.FielderCelebrationState:
                PlayForAll(CAnimationEnums.FielderAnimation.fielder_celebration);
                break;
            case StateEvents.FielderFieldingState:
                Transform l_ball = GameModuleHandler.BallModuleHandler.Ball.m_transform;
                foreach (CFielder l_fielder in Fielders)
                {
                    l_fielder.LookSmoothlyAtBall(l_ball);
                }
                break;
            case StateEvents.FielderMissCatchState:
                // The dropped ball is played again off the ground by the fielder who dropped it.
                CFielder l_dropper = ChosenFielder();
                if (l_dropper != null)
                {
                    l_dropper.m_amIFieldingTheBall = true;
                    l_dropper.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_pick_front_throw);
                }
                break;
            default:
                GoForTheBall();
                break;
        }
    }

    /// <summary>The fielder the AI chose, or null without a decision.</summary>
    private CFielder ChosenFielder()
    {
        LORROTEC.CFieldingAIData l_data = FieldingAIData ?? GameModuleHandler.FieldingModuleHandler.FieldingAIData;
        if (l_data == null || l_data.FielderID < 0 || l_data.FielderID >= Fielders.Count)
        {
            return null;
        }
        return Fielders[l_data.FielderID];
    }

    /// <summary>Sends the chosen fielder at the collision point with the clip of this state.</summary>
    private void GoForTheBall()
    {
        CFielder l_fielder = ChosenFielder();
        if (l_fielder == null)
        {
            return;
        }
        l_fielder.m_amIFieldingTheBall = true;
        l_fielder.m_IsGonnaCatchAfterProbability = FieldingAIData.IsGonnaCatchAfterProbability;
        l_fielder.m_CollisionPoint = FieldingAIData.CollisionPoint;
        l_fielder.LootAtCollisionPoint(FieldingAIData.CollisionPoint);
        l_fielder.ActivateHeadIK();
        switch (TransitionEvent)
        {
            case StateEvents.FielderCatchingState:
                l_fielder.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_catch_1);
                break;
            case StateEvents.FielderJumpCatchState:
                l_fielder.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_jump_catch);
                break;
            case StateEvents.FielderSkidRunState:
                l_fielder.PlayAnimation(Vector3.Dot(l_fielder.m_Transform.right, FieldingAIData.CollisionPoint - l_fielder.m_Transform.position) < 0
                    ? CAnimationEnums.FielderAnimation.fielder_skidding_throw_back_pick_left
                    : CAnimationEnums.FielderAnimation.fielder_skidding_throw_back_pick_right);
                break;
            case StateEvents.FielderNormalFieldingState:
                l_fielder.PlayAnimation(FieldingAIData.CollisionPoint.magnitude <= 30.0f
                    ? CAnimationEnums.FielderAnimation.fielder_underarm_throw_pick
                    : CAnimationEnums.FielderAnimation.fielder_pick_3);
                break;
            default:
                // Running catch, chase and the chase to the rope all start with the run.
                l_fielder.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_run);
                break;
        }
    }

    /// <summary>
    /// While the field chases a ball to the rope, the ball's crossing it (its rope bounce) is the
    /// boundary: four or six is scored, and the score HUD and umpire follow a moment later, as
    /// after a catch over the rope.
    /// </summary>
    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
        if (TransitionEvent == StateEvents.FielderFourSixState && !m_bBoundaryScored
            && GameModuleHandler.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.RopeBounceState)
        {
            m_bBoundaryScored = true;
            GameModuleHandler.CalculateRunScored(true);
            Invoke("InvokeCheckScoreHUDAndShowUmpire", 0.3f);
        }
    }

    public override void OnExit()
    {
        m_bBoundaryScored = false;
        base.OnExit();
    }

    private bool m_bBoundaryScored;

    private void InvokeCheckScoreHUDAndShowUmpire()
    {
        GameModuleHandler.CheckScoreHUDAndShowUmpire();
    }

    private void PlayForAll(CAnimationEnums.FielderAnimation a_anim)
    {
        foreach (CFielder l_fielder in Fielders)
        {
            l_fielder.PlayAnimation(a_anim);
        }
    }
}
