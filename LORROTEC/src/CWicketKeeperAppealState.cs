/// <summary>
/// Wicket-keeper state tagged with the appeal event; each entry plays the appeal animation on the
/// module handler's keeper, and exit only defers to the base state.
/// </summary>
public class CWicketKeeperAppealState : CWicketKeeperState
{
    public CWicketKeeperAppealState()
    {

    }

    #region CBaseState

    public override void Initialize()
    {
        StateEvent = CWicketKeeperState.EStateEvents.WicketKeeperAppealState;

        base.Initialize();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_appeal);
    }

    public override void OnExit()
    {
        base.OnExit();
    }
    #endregion
}
