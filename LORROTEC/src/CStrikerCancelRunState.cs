/*
 * Reverses the striker mid-run. The striker's running status is flipped and the non-striker gets
 * the opposite status. The striker is turned toward a crease at x = -2.5, z = ±10.06 chosen from
 * the old status, and the cancel animation plays. Half a second later the machine switches back to
 * Run, unless the state is left first.
 */
using UnityEngine;

public class CStrikerCancelRunState : CStrikerState 
{
	#region Public Members

	#endregion

	#region Private Members
	
	private Vector3 m_StrikerEndPosition = new Vector3(-2.50f, 0f, 10.06f);
	private Vector3 m_NonStrikerEndPosition = new Vector3(-2.50f, 0f, -10.06f);
	private Vector3 m_EndPosition;
	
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

		// RunningForNonStrikerEnd becomes RunningForStrikerEnd with the look target at z = -10.06;
		// the reverse case looks at z = 10.06.
		if (Striker.ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd)
		{
			Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
			m_EndPosition = m_NonStrikerEndPosition;
			CGameFSM.Instance.GetNonStriker().ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
		}
		else if (Striker.ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd)
		{
			Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
			m_EndPosition = m_StrikerEndPosition;
			CGameFSM.Instance.GetNonStriker().ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
		}
		// Any other status leaves m_EndPosition at its last value, which is the zero vector until
		// a cancel first sets it.
		Striker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, Striker.transform);
        
		Striker.PlayAnimation( CAnimationEnums.BatsmanAnimation.CancelRun , 0.0f , true);
        // The name string must match the method below exactly for both Invoke and CancelInvoke to
        // find it.
        Invoke("InovkeRunAgain", 0.5f);
		
	}

    void InovkeRunAgain()
    {
        m_StrikerFSM.TransitionTo(StateEvents.Run);
    }

	public override void OnExit()
	{
        CancelInvoke("InovkeRunAgain");
        base.OnExit();
    }
	
	#endregion
}
