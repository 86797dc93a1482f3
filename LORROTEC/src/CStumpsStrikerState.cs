/// <summary>
/// A fall of the striker's-end stumps: a direct hit (run out or stumping) or bowled. On entry the
/// stumps at that end play it; a direct hit judges a run-out at this end, bowled gives the striker
/// out. The stumps hold one such state per event, each set to its event.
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
        if (m_stateEvent == StateEvents.StrikerDirectHitState)
        {
            GameModuleHandler.CheckIfBatsmanRunOutOrNot(true);
        }
        else
        {
            // Bowled: out, unless a no-ball or free hit keeps it as the ball's provisional wicket; the ball glances off the stumps.
            if (GameFSM.CheckNoBallOrFreeBall())
            {
                GameModuleHandler.GetStriker().m_IsBatsmanOut = true;
                CGameSettings.WicketType = CGameSettings.EWicketType.BOWLED;
            }
            else
            {
                CGameSettings.TempWicketType = CGameSettings.EWicketType.BOWLED;
            }
            GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.BallStumpsBowledState);
            if (CGameSettings.m_bBallHit)
            {
                // Played on: no keeper takes an edged ball, so play stops after a moment.
                GameModuleHandler.SetGameReadyForReset(true);
            }
        }
    }
}
