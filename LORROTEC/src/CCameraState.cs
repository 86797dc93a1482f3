/*
 * Base camera state for a camera finite-state machine. Each subclass picks its own StateEvents
 * value in Initialize, and Awake runs Initialize before registering the state with
 * CCameraFSM.AddState, so the event is already set when the machine receives the state. A state
 * keeps a reference to its CCameraFSM and asks it to change state by event rather than by object.
 * An optional parent state lets a child return to it by firing the parent's event.
 */
using UnityEngine;
using LORROTEC;



public class CCameraState : CState
{
    // Events
    public enum StateEvents
    {        
        CameraIdleState,
        CameraResetState,
        CameraBattingState,
        CameraBowlingState,
        CameraFieldingState,
        CameraBowlerFollowState,
        CameraUserBattingState,
        CameraBallBatHitState,
        CameraStaticBallBatHitState,
        CameraAIBallBatHitState,
        CameraUmpireState,
        CameraBatsmanEntryState,
        CameraBatsmanExitState,
        CameraFielderEntryState,
        CameraCupCeremonyState,        
        CameraHawkeyeState,
        CameraCheerLeaderState,
        CameraDRSState

    }

	// Data
    public bool m_SetEndPosition = false;
    public bool m_ShouldAnimate = true;

	/// <summary>
	/// Set through SetFSM or either Init overload. TransitionTo and RevertBackToParent both
	/// dereference it, so one of those must run before any transition is requested.
	/// </summary>
	protected CCameraFSM m_fsm;
    private CCameraState m_parentState;

    // Event to check
    [HideInInspector]
    public CCameraState.StateEvents m_stateEvent;

	public CCameraState(ref CCameraFSM a_fsm, CState a_ParentState)
	{
		SetFSM(a_fsm);
	}

	public CCameraState(ref CCameraFSM a_fsm)
	{
		SetFSM(a_fsm);
	}


    public CCameraState()
	{}

	/// <summary>
	/// Initialize must come first, because a subclass sets m_stateEvent there and the state is
	/// registered right after.
	/// </summary>
	private void Awake()
	{
        Initialize();

		CCameraFSM.AddState(this);
	}

	public void SetFSM(CCameraFSM a_fsm)
	{
		CUtility.NullAssert(a_fsm, "Null FSM");
		m_fsm = a_fsm;
	}

    public CCameraFSM GetFSM()
    {
        return m_fsm;
    }

    // Methods
    public override void OnEnter()
	{
        base.OnEnter();
    }

    public override void FixGameUpdate(float a_fDeltaTime)
    {
        base.FixGameUpdate(a_fDeltaTime);       
    }

    public override void OnExit()
	{
        base.OnExit();

    }

    /// <summary>
    /// Transitions are requested by event value, and the FSM resolves which state object that event
    /// maps to.
    /// </summary>
    public void TransitionTo(CCameraState.StateEvents a_stateEvent)
    {
        CUtility.NullAssert(m_fsm, "null base fsm");

        m_fsm.TransitionTo(a_stateEvent);
    }

    public bool HasParent()
    {
        return m_parentState != null;
    }

    // Virtual Intialize
    public virtual void Initialize()
    {

    }

    public void Init(CCameraFSM a_fsm)
    {
        SetFSM(a_fsm);
        Init();
    }

    /// <summary>
    /// Binds the FSM, runs the shared Init, then maps a_event to this state so the FSM can later
    /// transition to it by that event.
    /// </summary>
    public void Init(CCameraFSM a_fsm, CCameraState.StateEvents a_event)
    {
        Init(a_fsm);
        a_fsm.AddTransition(this, a_event);
    }

    /// <summary>
    /// Fires the parent's own event, so the FSM enters the parent exactly as if that event had been
    /// requested directly.
    /// </summary>
    public CCameraState RevertBackToParent()
    {
        CUtility.NullAssert(m_parentState, "null parent to revert for state: " + name);
        if (m_parentState != null)
        {
            //--- Send High Level Event to revert back to parent                       
            m_fsm.TransitionTo(m_parentState.m_stateEvent);
        }
        // Returns the parent, or null when none was assigned; in that case no transition is made.
        return m_parentState;
    }

    public CCameraState ParentState
    {
        get { return m_parentState; }
        set { m_parentState = value; }
    }

    public CCameraState.StateEvents TransitionEvent
	{
        get { return m_stateEvent; }
        protected set { m_stateEvent = value; }
    }
}
