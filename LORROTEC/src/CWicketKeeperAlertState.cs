/*
 * Wicket-keeper state tagged with the alert event; each entry plays the standing-alert animation
 * on the module handler's keeper, while exit and fixed updates just pass through to the base
 * state.
 */
using UnityEngine;

public class CWicketKeeperAlertState : CWicketKeeperState
{
    public CWicketKeeperAlertState()
    {

    }

    #region CBaseState

    public override void Initialize()
    {
        StateEvent = CWicketKeeperState.EStateEvents.WicketKeeperAlertState;

        base.Initialize();
    }

    public override void OnEnter()
    {
        base.OnEnter();

        GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicket_keeper_stand_alert);
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    public override void FixGameUpdate(float a_fDeltaTime)
    {
        base.FixGameUpdate(a_fDeltaTime);
    }

    #endregion
}
