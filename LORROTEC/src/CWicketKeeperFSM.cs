using System;

/// <summary>
/// The wicketkeeper's state machine. Init makes the states on this object once (the alert and
/// appeal states as their own classes) and leaves the keeper idle.
/// </summary>
public class CWicketKeeperFSM : CFSM
{
    public CWicketKeeperState CurrentState
    {
        get { return CurrentBaseState as CWicketKeeperState; }
    }

    public void Init()
    {
        foreach (CWicketKeeperState.EStateEvents l_event in Enum.GetValues(typeof(CWicketKeeperState.EStateEvents)))
        {
            if (FindState(l_event) != null)
            {
                continue;
            }
            CWicketKeeperState l_state;
            if (l_event == CWicketKeeperState.EStateEvents.WicketKeeperAlertState)
            {
                l_state = gameObject.AddComponent<CWicketKeeperAlertState>();
            }
            else if (l_event == CWicketKeeperState.EStateEvents.WicketKeeperAppealState)
            {
                l_state = gameObject.AddComponent<CWicketKeeperAppealState>();
            }
            else
            {
                l_state = gameObject.AddComponent<CWicketKeeperState>();
                l_state.StateEvent = l_event;
            }
            l_state.Initialize();
            RegisterState(l_state.StateEvent, l_state);
        }
        DoStart();
        ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperIdleState);
    }

    public void ChangeStateTo(CWicketKeeperState.EStateEvents a_stateEvent)
    {
        ChangeState(a_stateEvent);
    }
}
