using UnityEngine;

/// <summary>
/// A state of the bowler's machine (CBowlingFSM), one per event: idle at the top of the mark, the
/// run-up and delivery stride, the cancelled run-up and none (the bowler is left to fielding).
/// </summary>
public class CBowlingState : CState
{
    /// <summary>The bowler's states.</summary>
    public enum EStateEvents
    {
        BowlingCancelState,
        BowlingIdleState,
        BowlingRunupState,
        BowlingNone,
    }

    /// <summary>The event this state is registered under.</summary>
    public EStateEvents m_StateEvent = EStateEvents.BowlingNone;

    private CBowlingModuleHandler BowlingModuleHandler
    {
        get { return GameModuleHandler != null ? GameModuleHandler.BowlingModuleHandler : null; }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        CBowlingModuleHandler l_handler = BowlingModuleHandler;
        CBowler l_bowler = l_handler != null ? l_handler.Bowler : null;
        switch (m_StateEvent)
        {
            case EStateEvents.BowlingIdleState:
                CGameFSM.Instance.isBowlerbowlling = false;
                if (l_bowler != null)
                {
                    if (l_handler.CurrentBowlingAnimData != null)
                    {
                        l_handler.SetBowlerPosition();
                    }
                    l_bowler.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
                }
                break;
            case EStateEvents.BowlingRunupState:
                CGameFSM.Instance.isBowlerbowlling = true;
                if (l_bowler != null && l_bowler.Animator != null && l_handler.CurrentBowlingAnimData != null)
                {
                    l_bowler.SetAnimatorSpeed(1f);
                    l_bowler.Animator.Play(l_handler.CurrentBowlingAnimData.m_Animation.ToString());
                }
                break;
            case EStateEvents.BowlingCancelState:
                // The run-up is stopped where it is and the delivery never comes.
                CGameFSM.Instance.isBowlerbowlling = false;
                if (l_bowler != null)
                {
                    l_bowler.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
                }
                break;
        }
    }
}
