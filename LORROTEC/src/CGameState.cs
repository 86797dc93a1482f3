/*
 * Base for the screen and game-phase states run by CGameFSM. Each subclass sets m_stateEvent in
 * Initialize, and Awake runs Initialize and then registers the component with CGameFSM.AddState.
 * States move the FSM by StateEvents value through TransitionTo, which forwards to the FSM held in
 * m_fsm, so SetFSM or Init must have run first. A state may have a parent to return to. It also
 * offers virtual hooks for asynchronous loading, loading completion, generic popup buttons, moving
 * to the next screen and network data callbacks, which subclasses override.
 */
using UnityEngine;
using System.Collections;
using LORROTEC;

public class CGameState : CState
{
    /// <summary>
    /// Set only through SetFSM or Init, and null until one of them runs; TransitionTo and
    /// RevertBackToParent both dereference it.
    /// </summary>
    private CGameFSM m_fsm = null;

    [HideInInspector]
    public CGameState m_parentState = null;
    [HideInInspector]
    public StateEvents m_stateEvent = StateEvents.NONE_STATE;

    public CGameState m_lastState = null;

    /// <summary>
    /// One value per state or screen. TransitionTo, RevertBackToParent and CLoadingState's lookup
    /// of its target all identify states by these values.
    /// </summary>
    public enum StateEvents
    {
        NONE_STATE,
        SPLASH_STATE,
        MAINMENU_STATE,
        INGAMEHUD_STATE,
        RESULT_STATE,
        LOADING_STATE,
        FIELDINGTEAMSTADIUMENTRY_STATE,
        BATTINGTEAMSTADIUMENTRY_STATE,
        TEAMSELECTION_STATE,
        TOURNAMENTSELECTION_STATE,
        TEAMMANAGEMENT_STATE,
        FIXTURE_STATE,
        GAMEPLAY_STATE,
        STORE_STATE,
        REMOVE_ADS,
        CAMERA_STATE,
        ELEVEN_PLAYER_STATE,
        ELEVEN_PLAYER_TWO_STATE,
        DAILY_OBJECTIVE_STATE,
        QUICKMATCH_MAIN_MENU_STATE,
        PRACTICE_NETS_SETTINGS_PAGE_STATE,
        FIRST_INNING_ENTRY_STATE,
        WEATHER_REPORT_STATE,
        TOSS_STATE,
        SECOND_INNING_ENTRY_STATE,
        WORLD_TOUR_STATE,
        SETTINGS_STATE,
        PROFILE_STATE,
        LEADERBOARD_STATE,
        LOGIN_STATE,
        CREATE_ACCOUNT_STATE,
        PROMOTION_POPUP_STATE,
        CardDeckManagementMenu,
        DeckSpecification,
        NAME_YOUR_TEAM_STATE,
        WORLD_TOUR_MAIN_MAP_STATE,
        WORLD_TOUR_TROPHY_SELECT_STATE,
        WORLD_TOUR_TROPHY_FIXTURE_STATE,
        WORLD_TOUR_TEAM_SELECT_STATE,
        WORLD_TOUR_RESULTS_STATE,
        NETS_GAMEPLEY_STATE,
        ACHIEVEMENTS_STATE,
        MAILBOX_STATE,
        NETWORK_LOADING,
        FAV_TEAM_SELECTION_STATE,
        FTUE_STARTER_PACK,
        CREDITS_AND_INFO_STATE,
        EVENTS_PROGRESS_STATE,
        EVENTS_WDS_TEAM_SELECT_STATE,
        EVENTS_WDS_FIXTURES_STATE,
        EVENTS_WDS_MATCH_WIN_STATE,
        EVENTS_WDS_MATCH_LOSE_STATE,
        EVENTS_WDS_TOURNAMENT_WIN_STATE,
        EVENTS_WDS_TOURNAMENT_LOSE_STATE,
        EVENTS_WDS_MEGA_WIN_STATE,
        WORLD_CUP_TEAM_SELECT_STATE,
        WORLD_CUP_FIXTURE_SELECT_STATE,
        WORLD_CUP_RANK_TABLE_STATE,
        WORLD_CUP_TRY_AND_BUY_STATE,
        CROSS_PROMOTION_LOGIN_STATE,
        TEAM_STRENGTH_VERSUS_STATE,
        ONLY_BATTING_TOURNAMENT_MAP_STATE,
        MULTI_PLAYER_MAIN_MENU_STATE,
        MULTIPAYER_TEAM_SELECT_STATE,
        REGISTRATION_STATE,
        MATCH_RESUME_STATE,
        LIVESCENARIO_MAIN_MENU_STATE,
        PLAYER_UPGRADE_STATE,
        TEAM_MANAGEMENT_STATE,
        SWAP_PLAYER_STATE,
        TEAM_UPGRADE_STATE,
        UPGRADE_BEFORE_MATCH,
        STORE_PAGE,
        START_PLAYER_SELECTION_STATE,
        QUICK_MATCH_STATE,
        LIVE_SCENARIO_STATE,
        TUTORIAL_STATE,
        SCORECARD_STATE,
        IPL_TOURNAMENT_STATE,
        MULTI_PLAYER_LOADING_TO_GAME,
    }

    /// <summary>
    /// Only the FSM is taken here; the parent has to be set through ParentState.
    /// </summary>
    public CGameState(ref CGameFSM a_fsm, CState a_ParentState)
    {
        SetFSM(a_fsm);
    }

    public CGameState(ref CGameFSM a_fsm)
    {
        SetFSM(a_fsm);
    }

    public CGameState()
    {
    }

    /// <summary>
    /// Initialize runs before AddState so the state is registered with its final m_stateEvent.
    /// </summary>
    void Awake()
    {
        Initialize();
        CGameFSM.AddState(this);
    }

    public void SetFSM(CGameFSM a_fsm)
    {
        CUtility.NullAssert(a_fsm, "Null FSM");
        m_fsm = a_fsm;
    }

    public CGameFSM GetFSM()
    {
        return m_fsm;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        DebugUtils.Log("State OnEnter : " + m_stateEvent + " For FSM : " + m_fsm, 0, DebugCategory.ALL);
    }

    public override void OnExit()
    {
        base.OnExit();
    }

    /// <summary>
    /// Requires m_fsm to be set; both arguments are passed unchanged to CGameFSM.TransitionTo.
    /// </summary>
    public void TransitionTo(StateEvents a_stateEvent, bool aUseLoading = false)
    {
        m_fsm.TransitionTo(a_stateEvent, aUseLoading);
    }

    public bool HasParent()
    {
        return (m_parentState) != null;
    }
    public virtual void Initialize()
    {

    }

    /// <summary>
    /// Stores the FSM first, then runs the parameterless Init inherited from CState.
    /// </summary>
    public void Init(CGameFSM a_fsm)
    {
        SetFSM(a_fsm);
        Init();
    }

    /// <summary>
    /// After Init has stored the FSM, this also registers a transition into this state for a_event.
    /// </summary>
    public void Init(CGameFSM a_fsm, StateEvents a_event)
    {
        Init(a_fsm);
        a_fsm.AddTransition(this, a_event);
    }

    /// <summary>
    /// Transitions to the parent's state event and returns the parent. With no parent, no
    /// transition happens and null is returned.
    /// </summary>
    public CGameState RevertBackToParent()
    {
        CUtility.NullAssert(m_parentState, "null parent to revert for state: " + name);
        if (m_parentState != null)
        {
            m_fsm.TransitionTo(m_parentState.m_stateEvent);
        }
        return m_parentState;
    }

    public CGameState ParentState
    {
        get { return m_parentState; }
        set { m_parentState = value; }
    }

    public StateEvents TransitionEvent
    {
        get { return m_stateEvent; }
        // The setter is protected, so only the state itself or a subclass can change its key.
        protected set { m_stateEvent = value; }
    }

    /// <summary>
    /// The default has no loading work and returns null; states that need loading work override
    /// this with a coroutine, which CLoadingState.LoadGameScene runs.
    /// </summary>
    public virtual IEnumerator ExecuteLoading()
    {
        return null;
    }

    public virtual void LoadingComplete()
    {

    }

    public virtual void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
    }

    public virtual void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
    }

    public virtual void ProceedToNextScreen()
    {
        DebugUtils.Log("Proceed to next :" + m_stateEvent, 12, DebugCategory.EVENTS);
    }

    public virtual void ProceedToNextScreen(params string[] values)
    {
    }

    /// <summary>
    /// Default reaction to a network data callback: it removes the NETWORK_CALLBACK_WAIT page and
    /// logs. Overrides can call this to keep that removal.
    /// </summary>
    public virtual void ShephertzDataCallBackRecived()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.NETWORK_CALLBACK_WAIT);
        DebugUtils.Log("ShephertzCallBackRecived for data Callback", 0, DebugCategory.ALL);
    }

}
