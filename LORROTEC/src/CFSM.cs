using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the game's state machines. States register under their event; the machine moves to a
/// state by its event, exiting the current state and entering the new one, and keeps the current
/// and previous state. Each machine (CGameFSM, CInGameFSM, CBallFSM, ...) exposes them typed
/// with its own state class, and updates its current state.
/// </summary>
public class CFSM : CObjectBehaviour
{
    private readonly Dictionary<object, CState> m_dicStates = new Dictionary<object, CState>();
    private CState m_CurrentBaseState;
    private CState m_PreviousBaseState;

    /// <summary>Registers a state under its event; a later registration for the same event replaces it.</summary>
    public void RegisterState(object a_event, CState a_state)
    {
        m_dicStates[a_event] = a_state;
    }

    /// <summary>The state registered under the event, or null.</summary>
    public CState FindState(object a_event)
    {
        CState l_state;
        m_dicStates.TryGetValue(a_event, out l_state);
        return l_state;
    }

    public CState CurrentBaseState
    {
        get { return m_CurrentBaseState; }
    }

    public CState PreviousBaseState
    {
        get { return m_PreviousBaseState; }
    }

    /// <summary>
    /// Moves to the state registered under the event. With no such state the machine stays where
    /// it is, logs an error and returns false.
    /// </summary>
    public bool ChangeState(object a_event)
    {
        CState l_state = FindState(a_event);
        if (l_state == null)
        {
            DebugUtils.Error(GetType().Name + ": no state for " + a_event);
            return false;
        }
        ChangeState(l_state);
        return true;
    }

    /// <summary>Exits the current state and enters the given one.</summary>
    public void ChangeState(CState a_state)
    {
        if (m_CurrentBaseState != null)
        {
            m_CurrentBaseState.OnExit();
        }
        m_PreviousBaseState = m_CurrentBaseState;
        m_CurrentBaseState = a_state;
        a_state.OnEnter();
    }

    /// <summary>Forgets the current and previous state without exiting, as when a machine is reset.</summary>
    public void ClearStates()
    {
        m_CurrentBaseState = null;
        m_PreviousBaseState = null;
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        if (m_CurrentBaseState != null)
        {
            m_CurrentBaseState.GameUpdate(a_fDeltaTime);
        }
    }

    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);
        if (m_CurrentBaseState != null)
        {
            m_CurrentBaseState.FixGameUpdate(a_fDeltaTime);
        }
    }
}
