/*
 * Moves the striker along a straight horizontal line from his footstep position to the chosen end
 * at his own speed, counting down the time that distance needs. OnEnter picks the end from
 * provisional-run parity and reverses it for a pending cancel. It hands off to CompleteRun at once
 * when his footstep is still at or beyond z = ±5.004 on the side he is returning to. Each fixed
 * tick advances the position and shows the consecutive-run HUD once when the batsmen cross,
 * rechecking a cancel until then. It also asks GameFSM to settle the run once time runs out, and
 * moves both batsmen into runout states when either is out.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Class for CStrikerRunState.
/// </summary>
public class CStrikerRunState : CStrikerState
{
    /// <summary>
    /// Unit horizontal direction toward m_EndPosition, computed only in OnEnter.
    /// </summary>
    private Vector3 m_vecDirection;
    /// <summary>
    /// Seconds the whole leg needs at m_RunningSpeed; m_RemainingTime counts down from this each
    /// tick.
    /// </summary>
    private float m_RunningTime;
    private float m_RemainingTime;
    /// <summary>
    /// 7.5 is only a default; OnEnter replaces it with Striker.Speed.
    /// </summary>
    private float m_RunningSpeed = 7.5f;
    private Vector3 m_EndPosition;
    /// <summary>
    /// A run aims at z = ±5.004, while a cancelled run is aimed at z = ±10.06, the same ends the
    /// complete-run state uses.
    /// </summary>
    private Vector3 m_StrikerEndPosition = new Vector3(-2.5f, 0, 5.004f);
    private Vector3 m_NonStrikerEndPosition = new Vector3(-2.5f, 0, -5.004f);
    /// <summary>
    /// Footstep position sampled in OnEnter and again whenever a cancel is checked during the
    /// update. It is both the start point for the distance and the point tested against the 5.004
    /// thresholds.
    /// </summary>
    private Vector3 m_FootStepPos;
    /// <summary>
    /// True while this state moves the striker; set false when a cancel hands off to CompleteRun,
    /// which skips movement and the timeout check.
    /// </summary>
    private bool m_RunOrCompleteRun = true;

    //--------  Public  --------//

    /// <summary>
    /// Method for Initialize.
    /// </summary>
    public override void Initialize ()
    {
        base.Initialize ();
        m_stateEvent = CStrikerState.StateEvents.Run;
    }

    /// <summary>
    /// Method for OnEnter.
    /// </summary>
    public override void OnEnter ()
    {
        base.OnEnter ();

        // Shared CGameSettings flags: the run is marked not yet completed and running is marked as
        // started.
        CGameSettings.m_bStrikerARunCompleted = false;

        m_RunningSpeed = Striker.Speed;
        m_EndPosition = Vector3.zero;
        m_FootStepPos = GameFSM.GetStriker().m_FootSteps.position;

        CGameSettings.m_bBatsmanRunningStarted = true;
        m_RunOrCompleteRun = true;

        //--- Calculate proper direction
        if (Striker.BatsmanModuleHandler.m_ProvisionalRuns % 2 == 0)
        {
            // Even provisional runs head for the non-striker end at z = -5.004; odd runs head for
            // the striker end at z = 5.004.
            m_EndPosition = m_NonStrikerEndPosition;
            Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
            if (CGameSettings.m_bCancelTheRunNow)
            {
                m_EndPosition = m_StrikerEndPosition;
                Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
                // Added this to reach the target before he crosses. Cause he is already
                // started moving so if cancelling means directly get into the updated goal
                m_EndPosition.z = 10.06f;
                // For example, with even runs, a cancel and a footstep at z = 6, he faces (-2.5,
                // 0, 10.06) and goes straight to CompleteRun without playing Run; with the
                // footstep at z = 2, he runs the leg back instead.
                if (m_FootStepPos.z >= 5.004f)
                {
                    m_RunOrCompleteRun = false;
                    Striker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, Striker.transform);
                    m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.CompleteRun);
                }
            }
        }
        else
        {
            m_EndPosition = m_StrikerEndPosition;
            Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
            if (CGameSettings.m_bCancelTheRunNow)
            {
                m_EndPosition = m_NonStrikerEndPosition;
                Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
                // Added this to reach the target before he crosses. Cause he is already
                // started moving so if cancelling means directly get into the updated goal
                m_EndPosition.z = -10.06f;
                // Mirror of the even case: with odd runs, a cancel when the footstep z is -5.004
                // or lower hands off to CompleteRun aimed at z = -10.06.
                if (m_FootStepPos.z <= -5.004f)
                {
                    m_RunOrCompleteRun = false;
                    Striker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, Striker.transform);
                    m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.CompleteRun);
                }
            }
        }

        // Skipped after a hand-off, so neither a direction nor the Run animation is set.
        if (m_RunOrCompleteRun)
        {
            m_vecDirection = m_EndPosition - m_FootStepPos;
            // Zeroing y keeps the move horizontal and leaves height out of the distance.
            m_vecDirection.y = 0;
            float vecMagnitude = m_vecDirection.magnitude;
            m_vecDirection.Normalize();

            // Time is distance divided by speed. For example, a footstep at z = 9 heading to z =
            // -5.004 on the same x is 14.004 away, which takes about 2.0 s at speed 7.
            m_RunningTime = vecMagnitude / m_RunningSpeed;
            m_RemainingTime = m_RunningTime;

            Striker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, Striker.transform);

            Striker.PlayAnimation(CAnimationEnums.BatsmanAnimation.Run, 0, true);
        }
        // This also runs after a hand-off above, so an out striker is sent to Runout whichever
        // branch ran.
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
    /// Method for Update.
    /// </summary>
    public override void FixGameUpdate (float a_fDeltaTime)
    {

        base.FixGameUpdate(a_fDeltaTime);

        if (Striker != null)
        {
            Vector3 vecAddedMovment = Striker.transform.position;

            if (m_RunOrCompleteRun)
            {
                if (m_RemainingTime > 0)
                {
                    // Each tick moves a full a_fDeltaTime step. With 0.01 s left and a 0.02 s
                    // tick, the striker still moves 0.02 × speed, and m_RemainingTime ends at
                    // -0.01.
                    Striker.transform.position = vecAddedMovment + (m_vecDirection * m_RunningSpeed * a_fDeltaTime);
                    m_RemainingTime -= a_fDeltaTime;

                    // The shared m_bBatsmanCrossOverDone flag lets the crossing be detected once
                    // per run; until then, a pending cancel is rechecked every tick.
                    if (!CGameSettings.m_bBatsmanCrossOverDone)
                    {
                        if (Striker.BatsmanModuleHandler.m_ProvisionalRuns % 2 == 0)
                        {
                            // With even runs the striker heads toward negative z, so the batsmen
                            // have crossed once the non-striker's footstep z is greater than the
                            // striker's.
                            if (GameFSM.GetNonStriker().m_FootSteps.position.z > Striker.m_FootSteps.position.z)
                            {
                                GameFSM.ConsecutiveRunHUD(true);
                                CGameSettings.m_bBatsmanCrossOverDone = true;

                                // When the FTUEManager test for the batting first-run step with
                                // Complete status passes, FTUESecondRunEnabler is started.
                                if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting
                                                                               , CFTUEManager.eFTUEState.BattingFirstRun
                                                                               , CFTUEManager.eFTUEStateStatus.Complete))
                                {
                                    StartCoroutine(FTUESecondRunEnabler());
                                }
                            }
                            else if (CGameSettings.m_bCancelTheRunNow)
                            {
                                // A cancel before crossing retargets to the striker end at z =
                                // 10.06 and samples the footstep again; the hand-off to
                                // CompleteRun happens only when that z is 5.004 or more.
                                m_EndPosition = m_StrikerEndPosition;
                                Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForStrikerEnd;
                                // Added this to reach the target before he crosses. Cause he is already
                                // started moving so if cancelling means directly get into the updated goal
                                m_EndPosition.z = 10.06f;
                                m_FootStepPos = GameFSM.GetStriker().m_FootSteps.position;
                                if (m_FootStepPos.z >= 5.004f)
                                {
                                    m_RunOrCompleteRun = false;
                                    Striker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, Striker.transform);
                                    m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.CompleteRun);
                                }
                            }

                        }
                        else if (GameFSM.GetNonStriker().m_FootSteps.position.z < Striker.m_FootSteps.position.z)
                        {
                            // With odd runs the striker heads toward positive z, so crossing is
                            // the non-striker's footstep z dropping below the striker's; this
                            // branch runs no FTUE check.
                            GameFSM.ConsecutiveRunHUD(false);
                            CGameSettings.m_bBatsmanCrossOverDone = true;
                        }
                        else if (CGameSettings.m_bCancelTheRunNow)
                        {
                            // Mirror of the even-run cancel: the target is z = -10.06, and the
                            // hand-off happens when the footstep z is -5.004 or less.
                            m_EndPosition = m_NonStrikerEndPosition;
                            Striker.ERunningStatus = CBatsman.m_eRunningStatus.RunningForNonStrikerEnd;
                            // Added this to reach the target before he crosses. Cause he is already
                            // started moving so if cancelling means directly get into the updated goal
                            m_EndPosition.z = -10.06f;
                            m_FootStepPos = GameFSM.GetStriker().m_FootSteps.position;
                            if (m_FootStepPos.z <= -5.004f)
                            {
                                m_RunOrCompleteRun = false;
                                Striker.transform.rotation = CUtilities.GetRotationForLookAt(m_EndPosition, Striker.transform);
                                m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.CompleteRun);
                            }
                        }
                    }
                }
                else if (m_RemainingTime < 0)
                {
                    // Once the countdown goes negative, GameFSM chooses between a consecutive and
                    // a complete run, and this call repeats on each tick the state stays active. A
                    // remaining time of exactly 0, as from a zero-length leg, takes neither
                    // branch.
                    GameFSM.CheckForConsecutiveOrCompleteRun(true);
                }
            }

            //---- For batting simulator use
            if (!CGameSettings.ReplayMode)
            {
                // The striker being out takes precedence: he goes to Runout and the non-striker to
                // OtherGotRunOut. Only otherwise does a non-striker who is out swap those two
                // states.
                if (Striker.m_IsBatsmanOut)
                {
                    m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.Runout);
                    GameFSM.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.OtherGotRunOut);
                    return;
                }
                else if(GameFSM.GetNonStriker().m_IsBatsmanOut)
                {
                    m_StrikerFSM.TransitionTo(CStrikerState.StateEvents.OtherGotRunOut);
                    GameFSM.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.Runout);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Waits 0.1 s, raises the FTUE show event, then enables the collider on the running control
    /// page. That page must be a CRunningControlPage; otherwise the cast yields null and the call
    /// throws.
    /// </summary>
    IEnumerator FTUESecondRunEnabler()
    {
        yield return new WaitForSeconds(0.1f);
        GameFSM.FTUEManager.EventRaiseForShow();
        (GameFSM.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.RUNNING_CONTROL_PAGE) as CRunningControlPage).EnableCollider();
    }
}
