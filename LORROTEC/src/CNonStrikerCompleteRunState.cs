/*
 * Drives the non-striker's final stride of a run. On entry it picks which crease to face from the
 * parity of the provisional runs, reversed when a cancel is pending, and plays the complete-run
 * animation. Each fixed update then compares the bat tip's z with the crease z values and fires
 * the completion event once per case, using three flags cleared on entry. If this batsman is out
 * outside replay mode, the machine moves to Runout.
 */
using UnityEngine;

public class CNonStrikerCompleteRunState : CNonStrikerState 
{
	#region Public Members
	
	#endregion
	#region Private Members	

	/// <summary>
	/// Crease targets at z = ±10.06 on the non-striker's line x = 1.5. They only aim the body here;
	/// nothing in this state moves it toward them.
	/// </summary>
	private Vector3 m_StrikerEndPosition = new Vector3(1.50f, 0f, 10.06f);
	private Vector3 m_NonStrikerEndPosition = new Vector3(1.50f, 0f, -10.06f);
    /// <summary>
    /// Latches so AnimEventOnCompleteRun fires at most once per case while in this state; all three
    /// are cleared in OnEnter.
    /// </summary>
    private bool m_bRunCheckNonStrikerEnd;
    private bool m_bRunCheckStrikerEnd;
    private bool m_bRunCheckConsecutiveRun;

	#endregion	
	#region Base Class Functions

	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.CompleteRun;
	}

	public override void OnEnter()
	{
		base.OnEnter();

		Vector3 Target = Vector3.zero;
        m_bRunCheckNonStrikerEnd = false;
        m_bRunCheckStrikerEnd = false;
        m_bRunCheckConsecutiveRun = false;

        if ( CGameSettings.IsPlayerBatting )
		{
			// Even counts (0, 2, ...) head for the striker end at z = 10.06, and odd counts head
			// for the non-striker end. For example, after 1 provisional run the non-striker heads
			// back to z = -10.06, and a pending cancel reverses that choice.
			if ((NonStriker.BatsmanModuleHandler.m_ProvisionalRuns % 2) == 0)
			{
				Target = m_StrikerEndPosition;
				NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
				if( CGameSettings.m_bCancelTheRunNow )
				{
					Target = m_NonStrikerEndPosition;
					NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
				}
			}
			else
			{
				Target = m_NonStrikerEndPosition;
				NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
				if( CGameSettings.m_bCancelTheRunNow )
				{
					Target = m_StrikerEndPosition;
					NonStriker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
				}
			}
            // The batsman is turned to face the target only when the player is batting; otherwise
            // the rotation is left as it was.
            NonStriker.transform.rotation = CUtilities.GetRotationForLookAt(Target, NonStriker.transform);
		}

        NonStriker.PlayAnimation(CAnimationEnums.BatsmanAnimation.CompleteRun, 0.0f, false);
        // The out check runs on entry as well as each update, so a batsman who is already out does
        // not wait for the next update.
        if (!CGameSettings.ReplayMode && NonStriker.m_IsBatsmanOut)
        {
            m_NonStrikerFSM.TransitionTo(StateEvents.Runout);
        }
    }
	
	public override void OnExit()

	{
		base.OnExit();
	}
	
	public override void FixGameUpdate(float a_fDeltaTime)
	{
		base.FixGameUpdate(a_fDeltaTime);

        if (NonStriker != null)
        {
            if (NonStriker.m_BatBoneTip != null)
            {
                float pos = NonStriker.m_BatBoneTip.position.z;
                // The striker end lies at positive z, so it is reached when the tip's z rises to
                // the crease value. The non-striker end check below uses <= because that crease
                // lies at negative z.
                if (NonStriker.ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd && pos >= CGameSettings.m_StrikerCreaseZPos && !m_bRunCheckStrikerEnd)
                {
                    m_bRunCheckStrikerEnd = true;
                    NonStriker.AnimEventOnCompleteRun();
                }
                if (NonStriker.ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd && pos <= CGameSettings.m_NonStrikerCreaseZPos && !m_bRunCheckNonStrikerEnd)
                {
                    m_bRunCheckNonStrikerEnd = true;
                    NonStriker.AnimEventOnCompleteRun();
                }

                // Once either end has been reached, a pending consecutive run by either batsman
                // fires the completion event one more time.
                if ((NonStriker.ERunningStatus == CBatsman.m_eRunningStatus.ReachedStrikerEnd || NonStriker.ERunningStatus == CBatsman.m_eRunningStatus.ReachedNonStrikerEnd) && (CGameSettings.m_bStrikerConsecutiveRun || CGameSettings.m_bNonStrikerConsecutiveRun))
                {
                    if (!m_bRunCheckConsecutiveRun)
                    {
                        m_bRunCheckConsecutiveRun = true;
                        NonStriker.AnimEventOnCompleteRun();
                    }
                }
            }

            if (!CGameSettings.ReplayMode && NonStriker.m_IsBatsmanOut)
            {
                m_NonStrikerFSM.TransitionTo(StateEvents.Runout);
            }
        }
	}	
	#endregion
}
