/*
 * Base class for every ball state. It keeps the owning CBallFSM and an optional parent state, and
 * each subclass is identified by the StateEvents value it assigns in Initialize. Awake calls
 * Initialize before CBallFSM.AddState, so m_stateEvent is already set when the state is
 * registered. Trigger and collision hooks are empty virtuals that subclasses override as needed.
 */
using UnityEngine;
using LORROTEC;

public class CBallState : CState 
{
	protected CBallFSM m_fsm;
	
	private CBallState m_parentState;
	
	[HideInInspector]
	public CBallState.StateEvents m_stateEvent;
	
	public CBallState(ref CBallFSM a_fsm, CState a_ParentState)
	{
		SetFSM(a_fsm);
	}
	
	public CBallState(ref CBallFSM a_fsm)
	{
		SetFSM(a_fsm);
	}
	
	public CBallState()
	{
	}
	
	/// <summary>
	/// Always returns the ball from the module handler rather than from the FSM, so all states act
	/// on that same ball.
	/// </summary>
	public CBall GetBall
	{
		get{return GameModuleHandler.BallModuleHandler.Ball;}
	}

	void Awake()
	{
		Initialize();
		CBallFSM.AddState(this);
	}
	
	public void SetFSM(CBallFSM a_fsm)
	{
		CUtility.NullAssert(a_fsm,"Null FSM");
		m_fsm = a_fsm;
	}
	
	public CBallFSM GetFSM()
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
	
	public override void FixGameUpdate(float a_fDeltaTime)
	{
		base.FixGameUpdate(a_fDeltaTime);
	}
	
	public void TransitionTo(CBallState.StateEvents a_stateEvent)
	{
		CUtility.NullAssert(m_fsm, "null base fsm");
		m_fsm.TransitionTo(a_stateEvent);
	}
	
	public bool HasParent()
	{
		return m_parentState != null;
	}
	
	/// <summary>
	/// These values are what subclasses assign in Initialize and what TransitionTo takes. Idle is 0
	/// and the rest count up in order, so inserting an entry shifts every later value.
	/// </summary>
	public enum StateEvents
	{
		Idle = 0,
		InHand,
		BatHit,
		FielderInHand,
		Throw,
		WicketKeeperInHandState,
		BowlingProjectile,			
		ThirdProjectile,
		BallMissCatch,
		BallBodyHit,
		BallStumpsDirectHitState,
		BallStumpsBowledState,
		RopeBounceState,

	};
	
	public virtual void Initialize()
	{}
	
	public void Init(CBallFSM a_fsm)
	{
		SetFSM(a_fsm);
		Init();
	}

	public void Init(CBallFSM a_fsm, StateEvents a_event)
	{
		Init (a_fsm);
		a_fsm.AddTransition(this, a_event);
	}
	
	/// <summary>
	/// With no parent, the assert reports it, no transition happens and null is returned. Otherwise
	/// the FSM moves to the parent's event.
	/// </summary>
	public CBallState RevertBackToParent()
	{
		CUtility.NullAssert(m_parentState, "null parent to revert for state: " + name);
		if(m_parentState != null)
		{
			m_fsm.TransitionTo(m_parentState.m_stateEvent);
		}
		return m_parentState;
	}
	
	public CBallState ParentState
	{
		get { return m_parentState;}
		set {m_parentState = value;}
	}

	public CBallState.StateEvents TransitionEvent
	{
		get	{return m_stateEvent;}
		protected set {m_stateEvent = value;}
	}

	public virtual void TriggerEnter(Collider aCollider)
	{}
	
	public virtual void TriggerExit(Collider aCollider)
	{}
	
	public virtual void CollisionEnter(Collision a_Collision)
	{}
	
	public virtual void CollisionExit(Collision a_collision)
	{}
}
