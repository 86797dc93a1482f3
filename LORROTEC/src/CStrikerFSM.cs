using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The striker's state machine. Striker states register with it when they wake (those that wake first
/// wait for it); it moves the striker between them by their events and updates the current one.
/// </summary>
public class CStrikerFSM : CFSM
{
    private static readonly List<CStrikerState> m_lstWaitingStates = new List<CStrikerState>();

    /// <summary>The striker's machine in the scene; set when it wakes.</summary>
    public static CStrikerFSM Instance;

    /// <summary>The batsman on strike, whom the striker states move and animate.</summary>
    public CBatsman Striker;

    /// <summary>The striker's current state.</summary>
    public CStrikerState CurrentState
    {
        get { return (CStrikerState)CurrentBaseState; }
    }

    private void Awake()
    {
        Instance = this;
        foreach (CStrikerState l_state in m_lstWaitingStates)
        {
            if (l_state != null)
            {
                AddTransition(l_state, l_state.m_stateEvent);
            }
        }
        m_lstWaitingStates.Clear();
    }

    /// <summary>Registers a woken state under its event; before the machine wakes it waits.</summary>
    public static void AddState(CStrikerState a_state)
    {
        if (Instance == null)
        {
            m_lstWaitingStates.Add(a_state);
            return;
        }
        Instance.AddTransition(a_state, a_state.m_stateEvent);
    }

    /// <summary>Registers the state under the event and gives it this machine.</summary>
    public void AddTransition(CStrikerState a_state, CStrikerState.StateEvents a_event)
    {
        a_state.SetFSM(this);
        RegisterState(a_event, a_state);
    }

    /// <summary>The state registered under the event, as T, or null.</summary>
    public T GetStateByTransitionEvent<T>(CStrikerState.StateEvents a_event) where T : CStrikerState
    {
        return FindState(a_event) as T;
    }

    /// <summary>Moves the striker to the state registered under the event.</summary>
    public void TransitionTo(CStrikerState.StateEvents a_stateEvent)
    {
        ChangeState(a_stateEvent);
    }
}
