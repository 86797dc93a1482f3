/*
 * Plays the non-striker's cancel-run animation on entry and, after half a second, sends its
 * machine back to the Run state. Leaving the state before then cancels that pending switch.
 */
using UnityEngine;

public class CNonStrikerCancelRunState : CNonStrikerState 
{
	#region Public Members		

	#endregion

	#region Private Members	

	#endregion	
	
	#region Base Class Functions

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.CancelRun;
	}

	public override void OnEnter()
	{
		base.OnEnter();
		NonStriker.PlayAnimation( CAnimationEnums.BatsmanAnimation.CancelRun , 0.0f , false);
        Invoke("InvokeRunAgain", 0.5f);
	}

    void InvokeRunAgain()
    {
        m_NonStrikerFSM.TransitionTo(StateEvents.Run);
    }

	public override void OnExit()
	{
        // Cancelling first keeps a queued switch to Run from firing after another state has taken
        // over.
        CancelInvoke("InvokeRunAgain");
        base.OnExit();

    }

	#endregion
}
