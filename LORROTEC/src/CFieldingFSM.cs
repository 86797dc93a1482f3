using System;
using UnityEngine;

/// <summary>
/// The fielding side's state machine: one CFieldingState per event, made on this object by Init.
/// A state the fielding AI picks is entered with the AI's decision. The fielding module handler
/// updates it.
/// </summary>
public class CFieldingFSM : CFSM
{
    /// <summary>The machine of the match in play, set by Init.</summary>
    public static CFieldingFSM Instance;

    public CFieldingState CurrentState
    {
        get { return CurrentBaseState as CFieldingState; }
    }

    public CFieldingState PreviousState
    {
        get { return PreviousBaseState as CFieldingState; }
    }

    /// <summary>The fielders in the fielding AI's order (the fielding module handler's list).</summary>
    public CFielder[] ListOfFielder
    {
        get { return CGameModuleHandler.Instance.FieldingModuleHandler.ListOfFielder.ToArray(); }
    }

    /// <summary>Makes the states once, starts the machine and puts the field at idle.</summary>
    public void Init()
    {
        Instance = this;
        foreach (CFieldingState.StateEvents l_event in Enum.GetValues(typeof(CFieldingState.StateEvents)))
        {
            if (FindState(l_event) == null)
            {
                CFieldingState l_state = gameObject.AddComponent<CFieldingState>();
                l_state.TransitionEvent = l_event;
                l_state.Init();
                RegisterState(l_event, l_state);
            }
        }
        DoStart();
        ChangeStateTo(CFieldingState.StateEvents.FielderIdleState);
    }

    public void ChangeStateTo(CFieldingState.StateEvents a_StateEvents)
    {
        ChangeStateTo(a_StateEvents, null);
    }

    /// <summary>Moves to the state of the event, handing it the fielding AI's decision.</summary>
    public void ChangeStateTo(CFieldingState.StateEvents a_StateEvents, LORROTEC.CFieldingAIData a_AIData)
    {
        CFieldingState l_state = FindState(a_StateEvents) as CFieldingState;
        if (l_state == null)
        {
            ChangeState(a_StateEvents);
            return;
        }
        l_state.FieldingAIData = a_AIData;
        ChangeState(l_state);
    }
}
