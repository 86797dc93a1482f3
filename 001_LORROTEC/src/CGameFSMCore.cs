using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The other half of CGameFSM, the game's central state machine and service locator: the game
/// states register with it when they wake, it moves between them by their events (directly or
/// through the loading state), and it hands out the managers that states and pages use.
/// </summary>
public partial class CGameFSM
{
    #region State machine

    private static CGameFSM m_Instance;
    private static readonly List<CGameState> m_lstWaitingStates = new List<CGameState>();

    /// <summary>The one game state machine; set when it wakes.</summary>
    public static CGameFSM Instance
    {
        get { return m_Instance; }
        set { m_Instance = value; }
    }

    /// <summary>The state the machine was in before the current one.</summary>
    public static CGameState PreviousState;

    /// <summary>The game manager, which registers itself when it wakes.</summary>
    public static CGameManager GameManager;

    public enum EGameMode
    {
        Nets,
        QuickMatch,
        OnlyBatting,
        Multiplayer,
        WorldTour,
        LiveScenario,
        IPLTournament,
        ManageTeam,
        Store,
        WorldCup,
        NetworkLoading,
        HowToPlay,
    }

    public enum ErrorPopupType
    {
        InvalidData,
        LostInternetConnectivity,
    }

    /// <summary>The mode the player chose last; the game goes there once its data is loaded.</summary>
    public EGameMode CurrentGameMode;

    /// <summary>The current game state.</summary>
    public CGameState CurrentState
    {
        get { return (CGameState)CurrentBaseState; }
    }

    /// <summary>The in-match module handler, once the match scene has woken it.</summary>
    public static CGameModuleHandler ModuleHandler
    {
        get { return CGameModuleHandler.Instance; }
    }

    /// <summary>The NGUI page manager.</summary>
    public CUIManager GameUIManager
    {
        get { return CUIManager.Instance; }
    }

    private void Awake()
    {
        m_Instance = this;
        // States that woke before the machine are registered now.
        foreach (CGameState l_state in m_lstWaitingStates)
        {
            AddTransition(l_state, l_state.m_stateEvent);
        }
        m_lstWaitingStates.Clear();
    }

    /// <summary>
    /// Registers a state that has woken under its event and gives it this machine. A state that
    /// wakes before the machine is registered when the machine wakes.
    /// </summary>
    public static void AddState(CGameState a_state)
    {
        if (m_Instance == null)
        {
            m_lstWaitingStates.Add(a_state);
            return;
        }
        m_Instance.AddTransition(a_state, a_state.m_stateEvent);
    }

    /// <summary>Registers the state under the event.</summary>
    public void AddTransition(CGameState a_state, CGameState.StateEvents a_event)
    {
        a_state.SetFSM(this);
        RegisterState(a_event, a_state);
    }

    /// <summary>The state registered under the event, as T, or null.</summary>
    public T GetStateByTransitionEvent<T>(CGameState.StateEvents a_event) where T : CGameState
    {
        return FindState(a_event) as T;
    }

    /// <summary>Moves to the state registered under the event.</summary>
    public void TransitionTo(CGameState.StateEvents a_event)
    {
        TransitionTo(a_event, false);
    }

    /// <summary>
    /// Moves to the state registered under the event. With a_bUseLoading the machine enters the
    /// loading state first, set to go on to that state once its loading is done; the scene
    /// loading handler drives that.
    /// </summary>
    public void TransitionTo(CGameState.StateEvents a_event, bool a_bUseLoading)
    {
        CGameState l_previous = CurrentState;
        if (a_bUseLoading)
        {
            CLoadingState l_loading = GetStateByTransitionEvent<CLoadingState>(CGameState.StateEvents.LOADING_STATE);
            if (l_loading != null)
            {
                l_loading.SetLoadingParameters(l_previous != null ? l_previous.m_stateEvent : CGameState.StateEvents.NONE_STATE, a_event);
                a_event = CGameState.StateEvents.LOADING_STATE;
            }
        }
        if (ChangeState(a_event))
        {
            PreviousState = l_previous;
        }
    }

    /// <summary>Moves to the given state, as when going back to the previous one.</summary>
    public void TransitionTo(CGameState a_state)
    {
        if (a_state == null)
        {
            DebugUtils.Error("CGameFSM: no state to move to");
            return;
        }
        CGameState l_previous = CurrentState;
        ChangeState(a_state);
        PreviousState = l_previous;
    }

    #endregion

    #region Start-up (issue 4)
    #endregion

    #region Match (issues 5 and 6)
    #endregion

    #region Menus (issue 7)
    #endregion
}
