using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The non-striker's state machine. Non-striker states register with it when they wake (those that wake first
/// wait for it); it moves the non-striker between them by their events and updates the current one.
/// </summary>
public class CNonStrikerFSM : CFSM
{
    private static readonly List<CNonStrikerState> m_lstWaitingStates = new List<CNonStrikerState>();

    /// <summary>The non-striker's machine in the scene; set when it wakes.</summary>
    public static CNonStrikerFSM Instance;

    /// <summary>The batsman at the bowler's end, whom the non-striker states move and animate.</summary>
    public CBatsman NonStriker;

    /// <summary>The non-striker's current state.</summary>
    public CNonStrikerState CurrentState
    {
        get { return (CNonStrikerState)CurrentBaseState; }
    }

    private void Awake()
    {
        Instance = this;
        foreach (CNonStrikerState l_state in m_lstWaitingStates)
        {
            if (l_state != null)
            {
                AddTransition(l_state, l_state.m_stateEvent);
            }
        }
        m_lstWaitingStates.Clear();
    }

    /// <summary>Registers a woken state under its event; before the machine wakes it waits.</summary>
    public static void AddState(CNonStrikerState a_state)
    {
        if (Instance == null)
        {
            m_lstWaitingStates.Add(a_state);
            return;
        }
        Instance.AddTransition(a_state, a_state.m_stateEvent);
    }

    /// <summary>Registers the state under the event and gives it this machine.</summary>
    public void AddTransition(CNonStrikerState a_state, CNonStrikerState.StateEvents a_event)
    {
        a_state.SetFSM(this);
        RegisterState(a_event, a_state);
    }

    /// <summary>The state registered under the event, as T, or null.</summary>
    public T GetStateByTransitionEvent<T>(CNonStrikerState.StateEvents a_event) where T : CNonStrikerState
    {
        return FindState(a_event) as T;
    }

    /// <summary>Moves the non-striker to the state registered under the event.</summary>
    public void TransitionTo(CNonStrikerState.StateEvents a_stateEvent)
    {
        ChangeState(a_stateEvent);
    }
}
