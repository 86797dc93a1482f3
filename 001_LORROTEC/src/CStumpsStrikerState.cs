/// <summary>
/// A fall of the striker's-end stumps: a direct hit (run out or stumping) or bowled. On entry the
/// stumps at that end play it. The stumps hold one such state per event, each set to its event.
/// </summary>
public class CStumpsStrikerState : CState
{
    public enum StateEvents
    {
        StrikerDirectHitState,
        StrikerBowledState,
    }

    /// <summary>What this state plays (set with the stumps).</summary>
    public StateEvents m_stateEvent;

    public override void OnEnter()
    {
        base.OnEnter();
        CAnimationEnums.StumpsAnimation l_anim = m_stateEvent == StateEvents.StrikerBowledState ? CAnimationEnums.StumpsAnimation.Bowled : CAnimationEnums.StumpsAnimation.DirectHit;
        GameModuleHandler.StumpsModuleHandler.StrikerStumps.PlayAnimation(l_anim, true);
    }
}
