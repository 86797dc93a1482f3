using System.Collections.Generic;

/// <summary>
/// The in-match state machine: the in-game states (batsman entry, batting and bowling controls,
/// the reset before the next ball, replay, DRS, Hawk-Eye, ...) register with it under their event
/// when they wake, and it moves between them and updates the current one.
/// </summary>
public class CInGameFSM : CFSM
{
    private static CInGameFSM m_Instance;
    private static readonly List<CInGameState> m_lstWaitingStates = new List<CInGameState>();

    /// <summary>The in-match machine; set when it wakes.</summary>
    public static CInGameFSM Instance
    {
        get { return m_Instance; }
    }

    /// <summary>The current in-game state.</summary>
    public CInGameState CurrentState
    {
        get { return (CInGameState)CurrentBaseState; }
    }

    /// <summary>The in-game state the machine was in before the current one.</summary>
    public CInGameState PreviousState
    {
        get { return (CInGameState)PreviousBaseState; }
    }

    private void Awake()
    {
        m_Instance = this;
        foreach (CInGameState l_state in m_lstWaitingStates)
        {
            if (l_state != null)
            {
                AddTransition(l_state, l_state.m_stateEvent);
            }
        }
        m_lstWaitingStates.Clear();
    }

    /// <summary>Registers a woken state under its event; one that wakes before the machine waits for it.</summary>
    public static void AddState(CInGameState a_state)
    {
        if (m_Instance == null)
        {
            m_lstWaitingStates.Add(a_state);
            return;
        }
        m_Instance.AddTransition(a_state, a_state.m_stateEvent);
    }

    /// <summary>Registers the state under the event and gives it this machine.</summary>
    public void AddTransition(CInGameState a_state, CInGameState.StateEvents a_event)
    {
        a_state.SetFSM(this);
        RegisterState(a_event, a_state);
    }

    /// <summary>Leaves the current state and enters the one registered under the event.</summary>
    public void TransitionTo(CInGameState.StateEvents a_event)
    {
        ChangeState(a_event);
    }

    /// <summary>The current state (null before the first transition).</summary>
    public CInGameState GetCurrentState()
    {
        return CurrentState;
    }

    /// <summary>The state registered under the event, as T, or null.</summary>
    public T GetStateByTransitionEvent<T>(CInGameState.StateEvents a_event) where T : CInGameState
    {
        return FindState(a_event) as T;
    }
}
