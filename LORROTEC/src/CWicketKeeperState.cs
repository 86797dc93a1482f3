/// <summary>
/// A state of the wicketkeeper's machine (CWicketKeeperFSM). The alert and appeal states have
/// their own classes; the others are this class, acting by their event: idle or relaxed stance,
/// waiting for a throw, taking a fielder's throw or a ball the batsman missed, celebrating, none.
/// </summary>
public class CWicketKeeperState : CState
{
    /// <summary>The wicketkeeper's states.</summary>
    public enum EStateEvents
    {
        WicketKeeperCelebrationState,
        WicketKeeperIdleState,
        WicketKeeperWaitForThrowState,
        WicketKeeperAlertState,
        None,
        WicketKeeperAppealState,
        WicketKeeperCollectFromFielderState,
        WicketKeeperRelaxIdleState,
        WicketKeeperCollectMissBallState,
    }

    /// <summary>The event this state is registered under; a subclass sets it before base.Initialize.</summary>
    public EStateEvents StateEvent = EStateEvents.None;

    /// <summary>Sets the state up when its machine makes it.</summary>
    public virtual void Initialize()
    {
        Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        CWicketKeeperModuleHandler l_handler = GameModuleHandler.WicketKeeperModuleHandler;
        CWicketKeeper l_keeper = l_handler.WicketKeeper;
        if (l_keeper == null)
        {
            return;
        }
        switch (StateEvent)
        {
            case EStateEvents.WicketKeeperIdleState:
            case EStateEvents.WicketKeeperRelaxIdleState:
                l_keeper.m_AnimationTargetSpeed = 1f;
                l_keeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicket_keeper_idle);
                break;
            case EStateEvents.WicketKeeperWaitForThrowState:
                l_handler.OnWicketKeeperWaitForThrowState();
                break;
            case EStateEvents.WicketKeeperCollectFromFielderState:
                if (l_keeper.m_RunoutCatchAnimation != null)
                {
                    l_keeper.m_AnimationTargetSpeed = CGameSettings.m_WicketkeeperAnimationTargetSpeed;
                    l_keeper.PlayAnimation(l_keeper.m_RunoutCatchAnimation.m_Animation);
                }
                break;
            case EStateEvents.WicketKeeperCollectMissBallState:
                if (l_handler.m_CatchAnimation != null)
                {
                    l_keeper.PlayAnimation(l_handler.m_CatchAnimation.m_Animation);
                }
                break;
            case EStateEvents.WicketKeeperCelebrationState:
                l_keeper.m_AnimationTargetSpeed = 1f;
                l_keeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_appeal);
                break;
        }
    }
}
