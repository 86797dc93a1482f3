using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The camera's state machine: the camera states register with it under their event when they
/// wake; it holds the game camera they move and the bat-ball hit the batting views follow.
/// </summary>
public class CCameraFSM : CFSM
{
    private static readonly List<CCameraState> m_lstWaitingStates = new List<CCameraState>();

    /// <summary>The camera machine; set when it wakes.</summary>
    public static CCameraFSM Instance;

    /// <summary>The game camera the states move (set in the scene).</summary>
    public Camera m_CameraRef;

    /// <summary>The last bat-ball hit, which the batting camera reads on entry.</summary>
    public CCameraBallHitData m_BatBallHitData;

    /// <summary>The current camera state.</summary>
    public CCameraState CurrentState
    {
        get { return (CCameraState)CurrentBaseState; }
    }

    private void Awake()
    {
        Instance = this;
        foreach (CCameraState l_state in m_lstWaitingStates)
        {
            if (l_state != null)
            {
                AddTransition(l_state, l_state.m_stateEvent);
            }
        }
        m_lstWaitingStates.Clear();
    }

    /// <summary>Registers a woken state under its event; one that wakes before the machine waits for it.</summary>
    public static void AddState(CCameraState a_state)
    {
        if (Instance == null)
        {
            m_lstWaitingStates.Add(a_state);
            return;
        }
        Instance.AddTransition(a_state, a_state.m_stateEvent);
    }

    /// <summary>Registers the state under the event and gives it this machine.</summary>
    public void AddTransition(CCameraState a_state, CCameraState.StateEvents a_event)
    {
        a_state.SetFSM(this);
        RegisterState(a_event, a_state);
    }

    /// <summary>Leaves the current view and enters the one registered under the event.</summary>
    public void TransitionTo(CCameraState.StateEvents a_event)
    {
        ChangeState(a_event);
    }
}
