/*
 * Base for every striker state. Awake runs the subclass's Initialize, which sets m_stateEvent, and
 * then registers the state with CStrikerFSM, so the event is in place before registration. States
 * reach the batsman through the FSM singleton's Striker, issue transitions through their own FSM
 * reference, and can return to an optional parent state.
 */
using UnityEngine;

public class CStrikerState : CState
{
    protected CStrikerFSM m_StrikerFSM;
    private CStrikerState m_parentState;

    /// <summary>
    /// Hidden in the Inspector because each subclass assigns it in Initialize; RevertBackToParent
    /// transitions to a parent by this value.
    /// </summary>
    [HideInInspector]
    public StateEvents m_stateEvent;

    public enum StateEvents
    {
        None,
        Alert,
        ShotHit,
        Run,
        CompleteRun,
        ConsecutiveRun,
        CancelRun,
        Entry,
        Exit,
        GameEntry,
        Runout,
        OtherGotRunOut,
		MissedOrDeadBallState
    }

	public CStrikerState(ref CStrikerFSM a_fsm, CState a_ParentState)
	{
		SetFSM(a_fsm);
	}

	public CStrikerState(ref CStrikerFSM a_fsm)
	{
		SetFSM(a_fsm);
	}

	public CStrikerState()
	{
	}
	

	private void Awake()
	{
		Initialize();
		CStrikerFSM.AddState(this);
	}

	/// <summary>
	/// Reads CStrikerFSM.Instance rather than m_StrikerFSM, so it does not depend on SetFSM having
	/// been called.
	/// </summary>
	protected CBatsman Striker
	{
		get { return CStrikerFSM.Instance.Striker; }
	}

    public void SetFSM(CStrikerFSM a_fsm)
	{
		// Asserts a non-null FSM before storing it.
		LORROTEC.CUtility.NullAssert(a_fsm,"Null FSM");
		m_StrikerFSM = a_fsm;
	}
    public CStrikerFSM GetFSM()
	{
		return m_StrikerFSM;
	}

    /// <summary>
    /// Method for OnEnter.
    /// </summary>
    public override void OnEnter ()
    {
        base.OnEnter();
    }

    /// <summary>
    /// Method for OnExit.
    /// </summary>
    public override void OnExit ()
    {
        base.OnExit();
    }

    public void TransitionTo(CStrikerState.StateEvents a_stateEvent)
	{
		LORROTEC.CUtility.NullAssert(m_StrikerFSM,"null base fsm");
		m_StrikerFSM.TransitionTo(a_stateEvent);
	}

    public bool HasParent()
    {
        return (m_parentState != null);
    }

    //------------------ Public
    /// <summary>
    /// Method for Initialize.
    /// </summary>
    public virtual void Initialize ()
    {
    }

    public void Init(CStrikerFSM a_fsm)
    {
        SetFSM(a_fsm);
        Init();
    }

    /// <summary>
    /// Sets the FSM, runs Init(), then registers this state under a_event with AddTransition.
    /// </summary>
    public void Init(CStrikerFSM a_fsm, CStrikerState.StateEvents a_event)
    {
        Init(a_fsm);
        a_fsm.AddTransition(this, a_event);
    }

    /// <summary>
    /// Asserts that a parent exists, transitions to the parent's m_stateEvent when there is one,
    /// and returns the parent, which is null when none is set.
    /// </summary>
    public CStrikerState RevertBackToParent()
    {
        LORROTEC.CUtility.NullAssert(m_parentState, "null parent to revert for state: " + name);

        if (m_parentState != null)
        {
            m_StrikerFSM.TransitionTo(m_parentState.m_stateEvent);
        }
        return m_parentState;
    }

    public CStrikerState ParentState
    { 
        get{ return m_parentState; } 
        set { m_parentState = value; }
    }

    public StateEvents TransitionEvent
    { 
        get { return m_stateEvent; }
        protected set { m_stateEvent = value; }
    }
}
