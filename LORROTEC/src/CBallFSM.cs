using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ball's state machine. Ball states register with it when they wake (those that wake first
/// wait for it); it moves the ball between them by their events and updates the current one.
/// </summary>
public class CBallFSM : CFSM
{
    private static readonly List<CBallState> m_lstWaitingStates = new List<CBallState>();

    /// <summary>The ball's machine in the scene; set when it wakes.</summary>
    public static CBallFSM Instance;

    /// <summary>Where a state that hands the ball to someone parents it (a fielder's hand).</summary>
    public Transform m_ParentTransform;

    /// <summary>The ball's current state.</summary>
    public CBallState CurrentState
    {
        get { return (CBallState)CurrentBaseState; }
    }

    private void Awake()
    {
        Instance = this;
        foreach (CBallState l_state in m_lstWaitingStates)
        {
            if (l_state != null)
            {
                AddTransition(l_state, l_state.m_stateEvent);
            }
        }
        m_lstWaitingStates.Clear();
    }

    /// <summary>Registers a woken state under its event; before the machine wakes it waits.</summary>
    public static void AddState(CBallState a_state)
    {
        if (Instance == null)
        {
            m_lstWaitingStates.Add(a_state);
            return;
        }
        Instance.AddTransition(a_state, a_state.m_stateEvent);
    }

    /// <summary>Registers the state under the event and gives it this machine.</summary>
    public void AddTransition(CBallState a_state, CBallState.StateEvents a_event)
    {
        a_state.SetFSM(this);
        RegisterState(a_event, a_state);
    }

    /// <summary>The state registered under the event, as T, or null.</summary>
    public T GetStateByTransitionEvent<T>(CBallState.StateEvents a_event) where T : CBallState
    {
        return FindState(a_event) as T;
    }

    /// <summary>Moves the ball to the state registered under the event.</summary>
    public void TransitionTo(CBallState.StateEvents a_stateEvent)
    {
        ChangeState(a_stateEvent);
    }

    /// <summary>Moves the ball to the state registered under the event.</summary>
    public void ChangeStateTo(CBallState.StateEvents a_stateEvent)
    {
        TransitionTo(a_stateEvent);
    }
}
