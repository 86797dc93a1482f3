using System;
using UnityEngine;

/// <summary>
/// The bowler's state machine: one CBowlingState per event, made on this object by Init, which
/// leaves the machine in BowlingNone. The bowling module handler updates it.
/// </summary>
public class CBowlingFSM : CFSM
{
    /// <summary>The bowler's current state.</summary>
    public CBowlingState CurrentState
    {
        get { return CurrentBaseState as CBowlingState; }
    }

    /// <summary>Makes the states once, starts the machine and puts it in BowlingNone.</summary>
    public void Init()
    {
        foreach (CBowlingState.EStateEvents l_event in Enum.GetValues(typeof(CBowlingState.EStateEvents)))
        {
            if (FindState(l_event) == null)
            {
                CBowlingState l_state = gameObject.AddComponent<CBowlingState>();
                l_state.m_StateEvent = l_event;
                l_state.Init();
                RegisterState(l_event, l_state);
            }
        }
        DoStart();
        ChangeStateTo(CBowlingState.EStateEvents.BowlingNone);
    }

    /// <summary>Moves the bowler to the state of the event.</summary>
    public void ChangeStateTo(CBowlingState.EStateEvents a_stateEvent)
    {
        ChangeState(a_stateEvent);
    }
}
