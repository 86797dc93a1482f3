/// <summary>
/// A fall of the non-striker's-end stumps by a direct hit; on entry the stumps at that end play it
/// and a run-out is judged at this end.
/// </summary>
public class CStumpsNonStrikerState : CState
{
    public enum StateEvents
    {
        NonStrikerDirectHitState,
    }

    /// <summary>What this state plays (set with the stumps).</summary>
    public StateEvents m_stateEvent;

    public override void OnEnter()
    {
        base.OnEnter();
        GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.PlayAnimation(CAnimationEnums.StumpsAnimation.DirectHit, false);
        GameModuleHandler.CheckIfBatsmanRunOutOrNot(false);
    }
}
