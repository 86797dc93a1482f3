/*
 * Drives the striker through the final leg of a run toward one end of the pitch. On entry it
 * clears its one-shot flags. When the player is batting, it picks the target end from the parity
 * of the provisional runs, reverses that for a pending cancel, turns the striker to face it and
 * starts the CompleteRun animation. Each fixed tick compares the bat tip's z with the crease
 * positions in CGameSettings and calls AnimEventOnCompleteRun at most once per condition. Both
 * entry and every tick hand off to Runout when the striker is out outside replay mode.
 */
using UnityEngine;

/// <summary>
/// Class for CStrikerCompleteRunState.
/// </summary>
public class CStrikerCompleteRunState : CStrikerState
{
    /// <summary>
    /// Both ends share the same x and sit at z = ±10.06, the z values the run state also aims for
    /// when a run is cancelled.
    /// </summary>
    private Vector3 m_StrikerEndPosition = new Vector3(-2.5f, 0, 10.06f);
    private Vector3 m_NonStrikerEndPosition = new Vector3(-2.5f, 0, -10.06f);
    /// <summary>
    /// One-shot guards, all reset in OnEnter, so AnimEventOnCompleteRun fires at most once per
    /// condition on each visit to this state.
    /// </summary>
    private bool m_bRunCheckNonStrikerEnd = false;
    private bool m_bRunCheckStrikerEnd = false;
    private bool m_bRunCheckConsecutiveRun = false;

    //--------  Public  --------//
    /// <summary>
    /// Method for Initialize.
    /// </summary>
    public override void Initialize ()
    {
        base.Initialize ();
        m_stateEvent = CStrikerState.StateEvents.CompleteRun;
    }

    /// <summary>
    /// Method for OnEnter.
    /// </summary>
    public override void OnEnter ()
    {
        base.OnEnter ();

        m_bRunCheckNonStrikerEnd = false;
        m_bRunCheckStrikerEnd = false;
        m_bRunCheckConsecutiveRun = false;

        //--- Program rotation

        Vector3 vecLookAt = Vector3.zero;
        // Direction and running status are set only when the player is batting; otherwise
        // ERunningStatus keeps the value it had on entry, and the tick checks below read that
        // value.
        if (CGameSettings.IsPlayerBatting)
        {
            //--- Calculate proper direction
            if (Striker.BatsmanModuleHandler.m_ProvisionalRuns % 2 == 0)
            {
                // Even provisional runs aim at the non-striker end at z = -10.06, and a pending
                // cancel sends the striker back toward z = 10.06. With 1 run (odd), the else
                // branch does the reverse: z = 10.06, or z = -10.06 on cancel.
                vecLookAt = m_NonStrikerEndPosition;
                Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
                if (CGameSettings.m_bCancelTheRunNow)
                {
                    vecLookAt = m_StrikerEndPosition;
                    Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
                }
            }
            else
            {
                vecLookAt = m_StrikerEndPosition;
                Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
                if (CGameSettings.m_bCancelTheRunNow)
                {
                    vecLookAt = m_NonStrikerEndPosition;
                    Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
                }
            }

            // Only the rotation is set toward the chosen end; OnEnter does not change the
            // position.
            Striker.transform.rotation = CUtilities.GetRotationForLookAt(vecLookAt, Striker.transform);
        }


        Striker.PlayAnimation(CAnimationEnums.BatsmanAnimation.CompleteRun, 0, true);

        // Outside replay mode, a striker who is already out leaves for Runout right after the
        // animation starts.
        if ((!CGameSettings.ReplayMode) &&
           (Striker.m_IsBatsmanOut))
        {
            m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.Runout);
        }
        
    }

    //------------------ Public

    /// <summary>
    /// Method for OnExit.
    /// </summary>
    public override void OnExit ()
    {
        base.OnExit();
    }

    /// <summary>
    /// Update
    /// </summary>
    public override void FixGameUpdate(float a_fDeltaTime)
    {
        base.FixGameUpdate(a_fDeltaTime);

        if (Striker != null)
        {
            if (Striker.m_BatBoneTip != null)
            {
                //----Subsequent stuff once batsman reaches the near crease
                float fZpos = Striker.m_BatBoneTip.position.z;
                // Running toward the non-striker end, the crease counts as reached once the bat
                // tip's z is at or below m_NonStrikerCreaseZPos. The striker-end check below
                // mirrors this with at or above m_StrikerCreaseZPos.
                if (Striker.ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd && fZpos <= CGameSettings.m_NonStrikerCreaseZPos)
                {
                    if (!m_bRunCheckNonStrikerEnd)
                    {
                        m_bRunCheckNonStrikerEnd = true;
                        Striker.AnimEventOnCompleteRun();
                    }
                }

                if (Striker.ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd && fZpos >= CGameSettings.m_StrikerCreaseZPos)
                {
                    if (!m_bRunCheckStrikerEnd)
                    {
                        m_bRunCheckStrikerEnd = true;
                        Striker.AnimEventOnCompleteRun();
                    }
                }

                // When a Reached status is set and either consecutive-run flag in CGameSettings is
                // on, AnimEventOnCompleteRun is called once more under its own guard.
                if ((Striker.ERunningStatus == CBatsman.m_eRunningStatus.ReachedNonStrikerEnd ||
                    Striker.ERunningStatus == CBatsman.m_eRunningStatus.ReachedStrikerEnd)
                    && (CGameSettings.m_bStrikerConsecutiveRun || CGameSettings.m_bNonStrikerConsecutiveRun))
                {
                    if (!m_bRunCheckConsecutiveRun)
                    {
                        m_bRunCheckConsecutiveRun = true;
                        Striker.AnimEventOnCompleteRun();
                    }
                }
            }
            //---- For batting simulator use
            if ((!CGameSettings.ReplayMode) &&
            (Striker.m_IsBatsmanOut))
            {
                // This check sits outside the bat-tip null test and repeats every tick, so a
                // striker marked out at any point of the leg also leaves for Runout.
                m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.Runout);
          
            }
        }
    }
}
