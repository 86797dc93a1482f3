/*
 * Base for every in-game screen or phase state, keyed by a StateEvents value that each subclass
 * sets in Initialize. On Awake the state initialises itself and registers with CInGameFSM. A state
 * can also be bound to an FSM directly and given a transition entry through Init. Transitions are
 * requested by event through the bound FSM, and a state with a parent can return to it by that
 * parent's event.
 */
using UnityEngine;

public class CInGameState : CState
{
    public enum StateEvents
    {
        None,
        StadiumViewState,
        WeatherReportState,
        TossState,
        LineUpState,
        ResultState,
        ScoreState,
        Idle,
        InGameHud,
        BattingEntryState,
        BowlingEntryState,
        BowlingSideSelectionControlState,
        BowlingMarkerSelectionControlState,
        BowlingGestureSelectionControlState,
        BattingControlState,
        PauseState,
        BowlingControlState,
        BowlingNoBallControlState,
        BowlingSelectionState,
        BattingSelectionState,
        OpponentSelectionAndLocationState,
        BeforeResetForNextBall,
        BatsmanEntry,
        BatsmanExit,
        GameEntry,
        OverCompleteIndicator,
        CupceremonyState,
        HawkEyeState,
        ReplayState,
        CheerleadersState,
        DRSState
    };

    /// <summary>
    /// Set through SetFSM; TransitionTo and RevertBackToParent dereference it, so both need an FSM
    /// bound first.
    /// </summary>
    private CInGameFSM m_fsm;

    [HideInInspector]
    public CInGameState m_parentState;

    [HideInInspector]
    public StateEvents m_stateEvent;

    public CInGameState(ref CInGameFSM a_fsm , CState a_ParentState) 
    {
        this.SetFSM(a_fsm);
    }

    public CInGameState(ref CInGameFSM a_fsm)
    {
        this.SetFSM(a_fsm);    
    }

    public CInGameState()
    {
       
    }

    /// <summary>
    /// Initialize runs before AddState so a subclass's m_stateEvent is already set when the state
    /// is registered.
    /// </summary>
    private void Awake()
    {
        Initialize();
        CInGameFSM.AddState(this);
    }

    public void SetFSM(CInGameFSM a_fsm)
    {
        LORROTEC.CUtility.NullAssert(a_fsm, "Null FSM");
        m_fsm = a_fsm;
    }

    public CInGameFSM GetFSM()
    {
        return m_fsm;
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }
    public override void OnExit()
    {
        base.OnExit();
    }
    public void TransitionTo(StateEvents a_stateEvent)
    {
        m_fsm.TransitionTo(a_stateEvent);
    }
    public bool HasParent()
    {
        return m_parentState != null;
    }

    public virtual void Initialize()
    {

    }

    public void Init(CInGameFSM a_fsm)
    {
        SetFSM(a_fsm);
        Init();
    }

    /// <summary>
    /// Binds and initialises the state, then passes it with a_event to the FSM's AddTransition.
    /// </summary>
    public void Init(CInGameFSM a_fsm , StateEvents a_event)
    {
        Init(a_fsm);
        a_fsm.AddTransition(this, a_event);
    }

   

    /// <summary>
    /// Asserts that a parent exists but still guards. With no parent it makes no transition and
    /// returns null; otherwise it transitions by the parent's own event and returns the parent.
    /// </summary>
    public CInGameState RevertBackToParent()
    {
        LORROTEC.CUtility.NullAssert(m_parentState, "null parent to revert for state: " + name);
        if (m_parentState != null)
        {
            m_fsm.TransitionTo(m_parentState.m_stateEvent);
        }
        return m_parentState;
    }    

    public CInGameState ParentState
    {
        get { return m_parentState; }
        set { m_parentState = value; }
    }

    public StateEvents TransitionEvent
    {
        get { return m_stateEvent; }
        protected set { m_stateEvent = value; }
    }
  
};
