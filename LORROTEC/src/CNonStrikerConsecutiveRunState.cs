/*
 * Turns the non-striker toward the next crease when the player is batting, plays the
 * consecutive-run animation, and about 0.93 s later moves the machine to Run. Leaving the state
 * first cancels that pending switch.
 */
using UnityEngine;

public class CNonStrikerConsecutiveRunState : CNonStrikerState 
{
	#region Public Members		

	#endregion

	#region Private Members	

	private Vector3 m_StrikerEndPosition = new Vector3(1.50f, 0f, 10.06f);
	private Vector3 m_NonStrikerEndPosition = new Vector3(1.50f, 0f, -10.06f);
	
	#endregion	
	
	#region Base Class Functions

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.ConsecutiveRun;
	}

	public override void OnEnter()
	{
		base.OnEnter();

		Vector3 Target = Vector3.zero;
		if ( CGameSettings.IsPlayerBatting )
		{
			// Even provisional runs face the striker end at z = 10.06 and odd runs face z =
			// -10.06. Unlike the complete-run state, this state does not consult the cancel flag.
			if ((NonStriker.BatsmanModuleHandler.m_ProvisionalRuns % 2) == 0)
				Target = m_StrikerEndPosition;
			else
				Target = m_NonStrikerEndPosition;

			NonStriker.transform.rotation = CUtilities.GetRotationForLookAt(Target, NonStriker.transform);
		}

		NonStriker.PlayAnimation( CAnimationEnums.BatsmanAnimation.ConsecutiveRun , 0.0f , false);
        Invoke("InvokeRunAgain", 0.9335f);
	}

    void InvokeRunAgain()
    {
        m_NonStrikerFSM.TransitionTo(StateEvents.Run);
    }

	public override void OnExit()
	{
        CancelInvoke("InvokeRunAgain");
        base.OnExit();
    }

	#endregion
}
