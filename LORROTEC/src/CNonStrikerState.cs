/*
 * Base for the non-striker states. Each subclass sets m_stateEvent in Initialize, and on Awake the
 * state initializes itself and adds itself to CNonStrikerFSM, whose TransitionTo selects states by
 * that event. The batsman is reached through the FSM singleton rather than a stored reference. An
 * optional parent state lets a child hand control back by transitioning to the parent's event.
 */
using UnityEngine;
using LORROTEC;

public class CNonStrikerState : CState 
{

	#region Public Members	
	
	[HideInInspector]
	public StateEvents m_stateEvent = StateEvents.None;
	
	
	public enum StateEvents
	{
		None,
		Idle,
		RunAlert,
		Run,
		CompleteRun,
		ConsecutiveRun,
		CancelRun,
		Entry,
		Exit,
		GameEntry,
		ReadyToRun,
		ReturnToCrease,
		Runout,
		OtherGotRunOut ,
	};
	#endregion
		
	#region Private Members
	
	/// <summary>
	/// Set through SetFSM, which asserts it is non-null; subclasses call TransitionTo on it
	/// directly.
	/// </summary>
	protected CNonStrikerFSM m_NonStrikerFSM;
	private CNonStrikerState m_parentState;
	
	#endregion
		
	#region Constructors
	
	/// <summary>
	/// The ref parameter is only read and passed on to SetFSM.
	/// </summary>
	public CNonStrikerState( ref CNonStrikerFSM a_fsm, CState a_ParentState) : base(a_ParentState)
	{
		SetFSM(a_fsm);
	}
	
	public CNonStrikerState( ref CNonStrikerFSM a_fsm) : base()
	{
		SetFSM(a_fsm);
	}
	public CNonStrikerState() : base()
	{
		
	}
	
	#endregion
		
	#region Properties
	
	/// <summary>
	/// Reads the batsman from the FSM singleton on each access, not through m_NonStrikerFSM.
	/// </summary>
	protected CBatsman NonStriker
	{
		get {return CNonStrikerFSM.Instance.NonStriker;}
	}
	
	#endregion
	
	#region Base Class Functions

    /// <summary>
    /// Initialize runs first, so m_stateEvent is already set when the state is added.
    /// </summary>
    private void Awake()
    {
        Initialize();
        CNonStrikerFSM.AddState(this);
    }

	public void SetFSM(CNonStrikerFSM a_fsm)
	{
		CUtility.NullAssert(a_fsm, "Null FSM");
		m_NonStrikerFSM = a_fsm;
	}
	public CNonStrikerFSM GetFSM()
	{
		return m_NonStrikerFSM;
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
		CUtility.NullAssert( m_NonStrikerFSM , "null base fsm");
		m_NonStrikerFSM.TransitionTo(a_stateEvent);
	}

	public bool HasParent()
	{
		return (m_parentState != null);
	}

	public virtual void Initialize()
	{
	}
	
	public void Init(CNonStrikerFSM a_fsm) 
	{
		SetFSM(a_fsm);
		Init();
	}
	
	/// <summary>
	/// Sets the FSM, runs the base Init, then registers this state as the target of a_event.
	/// </summary>
	public void Init(CNonStrikerFSM a_fsm,StateEvents a_event) 
	{
		Init(a_fsm);
		a_fsm.AddTransition(this, a_event);
	}
	
	
	#endregion	
	
	/// <summary>
	/// Asserts that a parent exists, then transitions to the parent's event. It returns the parent,
	/// or null when none is set, in which case no transition happens.
	/// </summary>
	public CNonStrikerState RevertBackToParent()
	{
		CUtility.NullAssert(m_parentState, "null parent to revert for state: "+ name);
		if( m_parentState != null)
		{
			m_NonStrikerFSM.TransitionTo( m_parentState.m_stateEvent );
		}
		return m_parentState;
		
	}

	public CNonStrikerState ParentState 
	{
		get { return m_parentState;}
		set {m_parentState = value;}
	}
	
	public StateEvents TransitionEvent 
	{
		get { return m_stateEvent;}
		protected set {m_stateEvent = value;}
	}	
}
