/*
 * Game state tagged with the fielding team stadium entry event; entering and leaving do nothing
 * beyond the base state's behaviour.
 */
using UnityEngine;

public class CStadiumEntryBowlingTeamState : CGameState
{
    #region Public Functions
    public CStadiumEntryBowlingTeamState()
    {

    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.FIELDINGTEAMSTADIUMENTRY_STATE;

    }

    public override void OnEnter()
    {
        base.OnEnter();

    }

    public override void OnExit()
    {
        base.OnExit();

    }

    #endregion
}
