/*
 * Plays the pause between one delivery and the next, then resets the ball. It reads the outcome of
 * the ball from the shared CGameSettings values and turns it into one eBeforeBallState. For that
 * state it builds a list of timed steps: delays, event popups and umpire signals. OnEnter runs
 * DecideTheBallType, then SetSequenceToExecute, then the StartExecution coroutine. Each step
 * reports back through UmpireAnimationCompleted, EventPopupCompleted or DelayHandler, and all
 * three count down one shared counter that StartExecution polls each frame. InvokeResetBall ends
 * the pause, either when the list runs out or from a skip, and then resets the ball or hands over
 * to a replay or DRS state.
 */
using System.Collections;
using UnityEngine;

public class CBeforeResetForNextBall : CInGameState
{
    /// <summary>
    /// One value for each way the pause can be presented. DecideTheBallType picks among them. The
    /// Nets values come only from nets mode, and the Hatrick values only when
    /// CGameSettings.m_GotHatRick is set. None is the value OnExit leaves behind, and
    /// SetSequenceToExecute has no case for it.
    /// </summary>
    public enum eBeforeBallState
    {
        None,
        Normal,
        WideBall,
        WideBallWithFreeHit,
        WideBallWithFreeHitBye,
        WideBallWithFourHitFreeHit,
        WideBallWithRunOut,
        WideBallWithFour,
        NoBall,
        DeadBall,
        DeadBallWithFreeHit,
        OneRun,
        TwoRun,
        ThreeRun,
        FourHit,
        SixHit,
        NoBallWithFourFreeHit,
        NoBallWithFourFreeHitBye,
        NoBallWithSixWithFreeHit,
        NoBallWithRunOutFreeHit,
        NoBallWithCaught,
        WicketLBW,
        WicketCaught,
        WicketBowled,
        WicketNotOut,
        WicketStumping,
        WicketRunOut,
        NetsNormal,
        NetsDead,
        NetsNoBall,
        NetsWideBall,
        NormalBallByeRun,
        WideBallByeRun,
        NoBallByeRun,
        WideBallWithStumping,
        WideBallWithStumpingHatrick,
        WicketLBWHatrick,
        WicketCaughtHatrick,
        WicketBowledHatrick,
        WicketStumpingHatrick
    }

    /// <summary>
    /// Starts as Normal, but DecideTheBallType writes it on each entry whenever the current ball
    /// type matches one of its switch cases. A ball type that matches no case leaves whatever value
    /// was here before, which after OnExit is None.
    /// </summary>
    private eBeforeBallState m_BallState = eBeforeBallState.Normal;

    /// <summary>
    /// The sequence for the current ball. SetSequenceToExecute builds it on each entry and OnExit
    /// sets it to null. StartExecution reads its length once when it starts, so swapping the array
    /// during a run would not change how many steps are waited for.
    /// </summary>
    private BaseExecutionStep[] m_arrayOfStepsToExecute;

    /// <summary>
    /// A countdown shared by every running step. StartExecution sets it to the step count, and each
    /// completion callback subtracts one. It is never compared with zero, only with the number of
    /// steps not yet passed, so extra or missing decrements shift every later wait.
    /// </summary>
    private int m_StepsRemaingToDo;

    /// <summary>
    /// A latch that lets InvokeResetBall act once per entry into this state. OnEnter clears it, and
    /// InvokeResetBall sets it after its first pass.
    /// </summary>
    private bool m_InvokeResetBallCalled;

    /// <summary>
    /// ResetReExecution clears this flag after waiting TimeToWaitBeforeAllowingReset seconds, which
    /// is one second by default.
    /// </summary>
    private bool ControlingReExecution = false;
    private float TimeToWaitBeforeAllowingReset = 1.0f;

    /// <summary>
    /// The two handles are kept so that StopCoroutine ends exactly these enumerators. Each is set
    /// to null once stopped, so a second skip or an OnExit after a skip finds nothing to stop.
    /// </summary>
    private IEnumerator StartExecutionReference, DelayExecutionReference;

    /// <summary>
    /// Other code can read or set the state, but a value written before OnEnter is overwritten by
    /// DecideTheBallType, and SetSequenceToExecute reads it immediately afterwards.
    /// </summary>
    public eBeforeBallState BallState
    {
        get { return m_BallState; }
        set { m_BallState = value; }
    }

    /// <summary>
    /// Maps the ball type, the major shot, the wicket type and the free-hit flag onto a single
    /// BallState. Checks are ordered, so a free hit on a wide takes priority over a run-out, a
    /// four, byes and a stumping.
    /// </summary>
    private void DecideTheBallType()
    {
        // Logs the inputs that drive the decision before any branch is taken, so the log shows the
        // raw values even when no case matches.
        DebugUtils.Log("CGameSettings.m_EBallType = " + CGameSettings.m_EBallType + " : CGameSettings.m_EMajorShot = " + CGameSettings.m_EMajorShot +
            " : CGameSettings.WicketType = " + CGameSettings.WicketType + " : CGameSettings.ScoreScored = " + CGameSettings.ScoreScored);

        // In nets mode only the ball type counts. Shots, wickets, runs and the free-hit flag are
        // all ignored, so no scoring sequence, game-end check or over test can come from this
        // branch.
        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.Nets)
        {
            switch (CGameSettings.m_EBallType)
            {
                case CGameSettings.EBallType.DEAD_BALL:
                    BallState = eBeforeBallState.NetsDead;
                    break;

                case CGameSettings.EBallType.NO_BALL:
                    BallState = eBeforeBallState.NetsNoBall;
                    break;

                case CGameSettings.EBallType.WIDE_BALL:
                    BallState = eBeforeBallState.NetsWideBall;
                    break;

                case CGameSettings.EBallType.NORMAL_BALL:
                    BallState = eBeforeBallState.NetsNormal;
                    break;
            }
        }
        else
        {
            // In every other mode the ball type picks the branch first. The major shot, the wicket
            // type, the runs, the bat contact and the hat-trick flag then refine it in a fixed
            // order inside each branch.
            switch (CGameSettings.m_EBallType)
            {
                case CGameSettings.EBallType.DEAD_BALL:
                    // The free-hit flag here is the one carried by this delivery, so a dead ball
                    // keeps the free hit for the next ball.
                    if (CGameSettings.m_bIsFreeHit) {
                        BallState = eBeforeBallState.DeadBallWithFreeHit;
                    }
                    else
                    {
                        BallState = eBeforeBallState.DeadBall;
                    }
                    break;

                // A wide is tested in this order: free hit, run-out, four, any runs, stumping,
                // then a plain wide. For example, a wide with ScoreScored 2 and a stumping gives
                // WideBallByeRun, because the runs test comes before the stumping test.
                case CGameSettings.EBallType.WIDE_BALL:
                    if (CGameSettings.m_bIsFreeHit) {
                        // On a free-hit wide only FourHit is told apart from the rest. A six, a
                        // wicket or any other shot falls to default and is judged on ScoreScored
                        // alone.
                        switch (CGameSettings.m_EMajorShot) {
                            case CGameSettings.EMajorShot.FourHit:
                                BallState = eBeforeBallState.WideBallWithFourHitFreeHit;
                                break;
                            default:
                                // Runs on a wide that is not a four are treated as byes.
                                if (CGameSettings.ScoreScored > 0) {
                                    BallState = eBeforeBallState.WideBallWithFreeHitBye;
                                }
                                else {
                                    BallState = eBeforeBallState.WideBallWithFreeHit;
                                }
                                break;
                        }
                    }
                    else if (CGameSettings.WicketType == CGameSettings.EWicketType.RUNOUT)
                    {
                        BallState = eBeforeBallState.WideBallWithRunOut;
                    }
                    else if (CGameSettings.m_EMajorShot == CGameSettings.EMajorShot.FourHit)
                    {
                        BallState = eBeforeBallState.WideBallWithFour;
                    }
                    else if (CGameSettings.ScoreScored > 0) {
                        // Here m_bBallHit is not checked, unlike the bye test for normal balls.
                        // Any runs on a wide that is not a four land in this state.
                        BallState = eBeforeBallState.WideBallByeRun;
                    }
                    else if (CGameSettings.WicketType == CGameSettings.EWicketType.STUMPING)
                    {
                        if (CGameSettings.m_GotHatRick) {
                            BallState = eBeforeBallState.WideBallWithStumpingHatrick;
                        }
                        else {
                            BallState = eBeforeBallState.WideBallWithStumping;
                        }
                    }
                    else
                    {
                        BallState = eBeforeBallState.WideBall;
                    }
                    break;

                case CGameSettings.EBallType.NORMAL_BALL:
                    // Only legal deliveries are checked for a completed over; wides, no-balls and
                    // dead balls are not.
                    GameFSM.MatchScoreManager.TestOverComplete();
                    // SixHit and FourHit are tested before any wicket type, so a boundary wins
                    // over whatever WicketType or TempWicketType holds.
                    switch (CGameSettings.m_EMajorShot)
                    {
                        case CGameSettings.EMajorShot.SixHit:
                            BallState = eBeforeBallState.SixHit;
                            break;

                        case CGameSettings.EMajorShot.FourHit:
                            BallState = eBeforeBallState.FourHit;
                            break;

                        default:
                            // On a free hit TempWicketType is read instead of WicketType, and
                            // every dismissal except a run-out is shown as not out.
                            if (CGameSettings.m_bIsFreeHit)
                            {
                                switch (CGameSettings.TempWicketType)
                                {
                                    case CGameSettings.EWicketType.CATCH:
                                    case CGameSettings.EWicketType.BOWLED:
                                    case CGameSettings.EWicketType.STUMPING:
                                    case CGameSettings.EWicketType.LBW:
                                    case CGameSettings.EWicketType.UMPIRE_NOT_OUT:
                                        BallState = eBeforeBallState.WicketNotOut;
                                        break;

                                    case CGameSettings.EWicketType.RUNOUT:
                                        BallState = eBeforeBallState.WicketRunOut;
                                        break;

                                    default:
                                        // Byes only when the bat missed yet runs were scored;
                                        // otherwise the ball is normal.
                                        if ((!CGameSettings.m_bBallHit) && (CGameSettings.ScoreScored > 0))
                                        {
                                            BallState = eBeforeBallState.NormalBallByeRun;
                                        }
                                        else
                                        {
                                            BallState = eBeforeBallState.Normal;
                                        }
                                        break;
                                }
                            }
                            else
                            {
                                // Outside a free hit, caught, bowled, LBW and stumping each have a
                                // Hatrick variant chosen by m_GotHatRick. Run-out and umpire
                                // not-out always take their plain state.
                                switch (CGameSettings.WicketType)
                                {
                                    case CGameSettings.EWicketType.CATCH:
                                        if (CGameSettings.m_GotHatRick) {
                                            BallState = eBeforeBallState.WicketCaughtHatrick;
                                        }
                                        else {
                                            BallState = eBeforeBallState.WicketCaught;
                                        }
                                        break;

                                    case CGameSettings.EWicketType.BOWLED:
                                        if (CGameSettings.m_GotHatRick) {
                                            BallState = eBeforeBallState.WicketBowledHatrick;
                                        }
                                        else {
                                            BallState = eBeforeBallState.WicketBowled;
                                        }
                                        break;

                                    case CGameSettings.EWicketType.LBW:
                                        if (CGameSettings.m_GotHatRick) {
                                            BallState = eBeforeBallState.WicketLBWHatrick;
                                        }
                                        else {
                                            BallState = eBeforeBallState.WicketLBW;
                                        }
                                        break;

                                    case CGameSettings.EWicketType.UMPIRE_NOT_OUT:
                                        BallState = eBeforeBallState.WicketNotOut;
                                        break;

                                    case CGameSettings.EWicketType.RUNOUT:
                                        BallState = eBeforeBallState.WicketRunOut;
                                        break;

                                    case CGameSettings.EWicketType.STUMPING:
                                        if (CGameSettings.m_GotHatRick) {
                                            BallState = eBeforeBallState.WicketStumpingHatrick;
                                        }
                                        else {
                                            BallState = eBeforeBallState.WicketStumping;
                                        }
                                        break;

                                    default:
                                        // This is the same bye rule as in the free-hit branch.
                                        // ScoreScored 3 with m_bBallHit false gives
                                        // NormalBallByeRun, and ScoreScored 3 with the ball hit
                                        // gives Normal.
                                        if ((!CGameSettings.m_bBallHit) && (CGameSettings.ScoreScored > 0))
                                        {
                                            BallState = eBeforeBallState.NormalBallByeRun;
                                        }
                                        else
                                        {
                                            BallState = eBeforeBallState.Normal;
                                        }
                                        break;
                                }
                            }
                            break;
                    }

                    break;

                case CGameSettings.EBallType.NO_BALL:
                    // A six off a no-ball has a single state whether or not the bat touched it.
                    // Only the four case splits on m_bBallHit.
                    switch (CGameSettings.m_EMajorShot)
                    {
                        case CGameSettings.EMajorShot.SixHit:
                            BallState = eBeforeBallState.NoBallWithSixWithFreeHit;
                            break;

                        case CGameSettings.EMajorShot.FourHit:
                            // When a four comes off the no-ball without the bat touching it, it is
                            // shown as bye runs.
                            if (!CGameSettings.m_bBallHit)
                            {
                                BallState = eBeforeBallState.NoBallWithFourFreeHitBye;
                            }
                            else
                            {
                                BallState = eBeforeBallState.NoBallWithFourFreeHit;
                            }
                            break;

                        default:
                            // For no-balls the wicket comes from TempWicketType; a catch or bowled
                            // turns into the caught-off-no-ball sequence.
                            switch (CGameSettings.TempWicketType)
                            {
                                // STUMPING, LBW and UMPIRE_NOT_OUT have no case here, so on a
                                // no-ball they fall to default and are shown as a plain no-ball or
                                // as byes.
                                case CGameSettings.EWicketType.RUNOUT:
                                    BallState = eBeforeBallState.NoBallWithRunOutFreeHit;
                                    break;

                                case CGameSettings.EWicketType.CATCH:
                                case CGameSettings.EWicketType.BOWLED:
                                    BallState = eBeforeBallState.NoBallWithCaught;
                                    break;

                                default:
                                    if ((!CGameSettings.m_bBallHit) && (CGameSettings.ScoreScored > 0))
                                    {
                                        BallState = eBeforeBallState.NoBallByeRun;
                                    }
                                    else
                                    {
                                        BallState = eBeforeBallState.NoBall;
                                    }
                                    break;
                            }
                            break;
                    }
                    break;
            }
        }
    }

    public override void Initialize()
    {
        base.Initialize();
        // The event is assigned after base.Initialize(), so this value is the one left in place
        // after initialization.
        m_stateEvent = StateEvents.BeforeResetForNextBall;
    }

    /// <summary>
    /// The order of steps matters: flags are reset before the ball type is decided, the ball type
    /// is decided before the step list is built, and the list is built before execution starts.
    /// </summary>
    public override void OnEnter()
    {
        base.OnEnter();
        // Registers this instance with the module handler each time the state is entered, before
        // any of the sequence is set up.
        CGameFSM.ModuleHandler.setBeforeResetForNextBall(this);

        // Without this reset, the latch set by the previous ball would block InvokeResetBall, and
        // neither the list's end nor a skip would reset the ball.
        m_InvokeResetBallCalled = false;

        // GameEventTesting runs before the ball type is decided, so any CGameSettings values it
        // changes are seen by DecideTheBallType.
        CMatchScoreManager.GetMatchScoreManagerInstance().GameEventTesting();

        DecideTheBallType();

        // Per-ball objectives are skipped in the nets, quick match, batting-only and multiplayer
        // modes.
        if ((GameFSM.CurrentGameMode != CGameFSM.EGameMode.Nets) && 
            (GameFSM.CurrentGameMode != CGameFSM.EGameMode.QuickMatch) && 
            (GameFSM.CurrentGameMode != CGameFSM.EGameMode.OnlyBatting) &&
            (GameFSM.CurrentGameMode != CGameFSM.EGameMode.Multiplayer)) {

            CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.PerBall, null);
        }

        // SetSequenceToExecute must follow DecideTheBallType, because it switches on the BallState
        // that call just wrote.
        SetSequenceToExecute();

        // The enumerator is kept before it is started, so SkipButtonCalled, OnSkipPressed and
        // OnExit can stop this exact run.
        StartExecutionReference = StartExecution();

        StartCoroutine(StartExecutionReference);
    }

    /// <summary>
    /// Clears ControlingReExecution after TimeToWaitBeforeAllowingReset seconds.
    /// </summary>
    private IEnumerator ResetReExecution()
    {
        yield return new WaitForSeconds(TimeToWaitBeforeAllowingReset);
        ControlingReExecution = false;
    }

    /// <summary>
    /// Stops the sequence and any running delay, forces the reset, and removes the popup page.
    /// Callbacks that arrive later only change a counter that no coroutine is reading any more.
    /// </summary>
    public void SkipButtonCalled()
    {
        // The sequence is stopped before InvokeResetBall is called, so its own final call can no
        // longer be reached. The latch would absorb that call in any case.
        if (StartExecutionReference != null)
        {
            StopCoroutine(StartExecutionReference);
            StartExecutionReference = null;
        }

        if (DelayExecutionReference != null)
        {
            StopCoroutine(DelayExecutionReference);
            DelayExecutionReference = null;
        }

        // This call goes through the latch, so if the sequence had already finished and reset the
        // ball, it does nothing.
        InvokeResetBall();

        // Removes the event popup page that a skipped EventPopupStep may still be showing, since
        // the sequence that would have moved past it is gone.
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.INGAME_EVENT_POPUPS);
    }

    /// <summary>
    /// Runs the step list in order; after every step it waits until that step's completion callback
    /// has counted m_StepsRemaingToDo down, then calls InvokeResetBall once the list is exhausted.
    /// </summary>
    private IEnumerator StartExecution()
    {
        // Every step must decrement this counter exactly once through its callback or
        // DelayHandler; a step that never calls back leaves the loop yielding forever, with only
        // the skip path or OnExit to stop it.
        m_StepsRemaingToDo = m_arrayOfStepsToExecute.Length;

        // The index of the next step to start. It only moves forward, and it advances once per
        // started step.
        int aCurrentStepExecution = 0;
        // A snapshot of the step count. The wait compares the counter with this value minus the
        // index, which is the number of steps not yet passed.
        int aStepsRemainingToCheck = m_arrayOfStepsToExecute.Length;

        // A latch for the current group of chained steps. It is cleared only after the group's
        // wait is over.
        bool aDelayAFrame = false;

        while (aCurrentStepExecution < aStepsRemainingToCheck)
        {
            // The return of ExecuteStep is not treated as completion. The loop waits on the
            // counter, which the callback wired into each step decrements later.
            m_arrayOfStepsToExecute[aCurrentStepExecution].ExecuteStep();

            // The one-frame delay is latched across chained steps, so any step in a chained group
            // that asks for it delays the whole group.
            aDelayAFrame = aDelayAFrame || m_arrayOfStepsToExecute[aCurrentStepExecution].m_delayEndByOneFrame;

            // With m_startNextStepToo the next step starts in the same frame, so several steps can
            // run at once; the wait in the other branch then has to cover all of them before the
            // sequence goes on.
            if (m_arrayOfStepsToExecute[aCurrentStepExecution].m_startNextStepToo)
            {
                // Chained steps skip the wait. Example: 3 steps, step 0 chains. Steps 0 and 1
                // start in the same frame, and step 1 then waits while the counter is at least 3 -
                // 1 = 2. That needs two completions, one from each started step.
                aCurrentStepExecution++;
            }
            else
            {
                // A step that does not chain waits until every step started so far has reported
                // completion. Example: 3 steps, index 0 just started, counter 3: it loops while 3
                // >= 3 - 0, so the first callback bringing it to 2 releases the wait.
                while (m_StepsRemaingToDo >= aStepsRemainingToCheck - aCurrentStepExecution)
                {
                    yield return null;
                }
                // The extra frame comes after the completions have arrived and before the next
                // step starts, so it delays the next group rather than the current one.
                if (aDelayAFrame)
                {
                    yield return null;
                }

                // The index and the frame latch move on together, so the next group starts with no
                // carried-over request for an extra frame.
                aCurrentStepExecution++;
                aDelayAFrame = false;
            }
        }

        // The sequence ends here, but the reset itself is still subject to the latch in
        // InvokeResetBall.
        InvokeResetBall();
    }

    /// <summary>
    /// Builds the step list for the current BallState. Some cases also play commentary or sounds,
    /// or move the fielders, right away, ahead of the first step. A BallState with no case here
    /// leaves the previous array in place.
    /// </summary>
    private void SetSequenceToExecute()
    {
        // Steps run in array order, so reordering entries changes what the player sees. Each step
        // is wired to the callback of its own kind, and the counter in StartExecution depends on
        // that wiring.
        switch (BallState)
        {
            // Four: a zero-second delay, then the four popup, then the umpire's four signal. There
            // is no game-end check and no commentary.
            case eBeforeBallState.FourHit:

                // No initializer in this method sets m_startNextStepToo or m_delayEndByOneFrame,
                // so every step keeps whatever default its step type gives those fields.
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                {
                    new DelayStep()
                    {
                        m_Delay = 0.0f,
                        FunctionStarter = DelayCoroutineCreater,
                    },

                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FourRuns,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Four,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // Six: the same three-step shape as the four, with the six popup and the umpire's six
            // signal.
            case eBeforeBallState.SixHit:
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.0f,
                                FunctionStarter = DelayCoroutineCreater,
                            },

                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.SixRuns,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Six,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // The 3-second delay gives the fielders time to celebrate before the popup appears.
            case eBeforeBallState.WicketCaught:
                // The fielders switch to celebrating while the array is still being built, so they
                // are celebrating during the whole three-second lead-in.
                CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 3.0f,
                                FunctionStarter = DelayCoroutineCreater,
                            },

                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.caught,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // Bowled: the fielders celebrate and the bowled commentary starts at once. A
            // half-second delay then holds back the bowled popup and the out signal.
            case eBeforeBallState.WicketBowled:
                CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.bowled);

                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.5f,
                                FunctionStarter = DelayCoroutineCreater,
                            },

                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Bowled,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };

                break;

            // Dead ball: only the umpire's dead-ball signal, with no popup, commentary or game-end
            // check. KeepBowlerAwayFromUmpire is called before the signal step is created.
            case eBeforeBallState.DeadBall:
                GameFSM.KeepBowlerAwayFromUmpire();
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.DeadBall,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // Dead ball carried over to a free hit: the dead-ball and free-hit signals back to
            // back with no gap, then the free-hit popup. Unlike the other free-hit cases, no
            // CheckGameEnd is made here.
            case eBeforeBallState.DeadBallWithFreeHit:
                GameFSM.KeepBowlerAwayFromUmpire();
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.freehit);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.DeadBall,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.FreeHit,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },
                };
                break;

            // Plain wide: a single wide signal with wide-ball commentary. Free-hit wides, runs and
            // wickets are sent to other cases by DecideTheBallType.
            case eBeforeBallState.WideBall:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.wideball);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.WideBall,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            case eBeforeBallState.WideBallWithFourHitFreeHit:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.freehit);
                // A wide that goes for four is counted as 5 runs. When that ends the match, the
                // free-hit signal and popup are left out.
                if (CheckGameEnd(5))
                {
                    // Branch for when the runs end the game: zero delay, four popup, then wide,
                    // bye and four signals, each after a 0.1-second gap. That is seven steps, with
                    // nothing about the free hit.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {

                        new DelayStep()
                        {
                            m_Delay = 0.0f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FourRuns,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.WideBall,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Bye,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Four,

                            aCallBack = UmpireAnimationCompleted,
                        },
                    };

                }
                else {

                // The same seven steps as the game-ending branch, followed by a 0.1-second gap,
                // the free-hit signal and the free-hit popup, which makes ten steps.
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.0f,
                                FunctionStarter = DelayCoroutineCreater,
                            },

                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FourRuns,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.WideBall,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new DelayStep()
                    {
                        m_Delay = 0.1f,
                        FunctionStarter = DelayCoroutineCreater,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Bye,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new DelayStep()
                    {
                        m_Delay = 0.1f,
                        FunctionStarter = DelayCoroutineCreater,
                    },
                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Four,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new DelayStep()
                    {
                        m_Delay = 0.1f,
                        FunctionStarter = DelayCoroutineCreater,
                    },
                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.FreeHit,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },
                };

                }
                break;

            case eBeforeBallState.WideBallWithFreeHit:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.freehit);
                // A plain wide is 1 run; if that run ends the game, no free hit is signalled.
                if (CheckGameEnd(1))
                {
                    // Branch for when the run ends the game: only the wide signal, one step.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {

                            new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.WideBall,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    };

                }
                else {

                    // Wide signal, a 0.1-second gap, the free-hit signal and the free-hit popup.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                               {
                                new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.WideBall,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.FreeHit,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                    };

                }
                break;

            case eBeforeBallState.WideBallWithFreeHitBye:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.freehit);
                // The byes plus the wide run decide whether the game ends, in which case the
                // free-hit tail is left out.
                if (CheckGameEnd(CGameSettings.ScoreScored + 1))
                {
                    // Example: ScoreScored 2 gives CheckGameEnd(3). If that ends the game, only
                    // the wide and bye signals play, with a 0.1-second gap between them.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {

                            new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.WideBall,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                    new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Bye,

                            aCallBack = UmpireAnimationCompleted,
                        },
                };

                }
                else
                {


                    // When the game goes on, the wide and bye signals are followed by a gap, the
                    // free-hit signal and the free-hit popup, which makes six steps.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                               {
                                new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.WideBall,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Bye,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.FreeHit,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                    };
                }
                break;

            // Wide with a run-out: the wide sound effect plays instead of commentary. The run-out
            // popup and the out signal come first and the wide signal last, with no gap and no
            // game-end check.
            case eBeforeBallState.WideBallWithRunOut:
                GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_wideball_01);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.RunOut,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.WideBall,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };

                break;

            // Wide that goes for four, without a free hit: the same seven steps as the game-ending
            // branch of the free-hit version. The wide sound effect replaces the free-hit
            // commentary.
            case eBeforeBallState.WideBallWithFour:
                GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_wideball_01);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.0f,
                                FunctionStarter = DelayCoroutineCreater,
                            },

                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FourRuns,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.WideBall,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new DelayStep()
                    {
                        m_Delay = 0.1f,
                        FunctionStarter = DelayCoroutineCreater,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Bye,

                        aCallBack = UmpireAnimationCompleted,
                    },

                    new DelayStep()
                    {
                        m_Delay = 0.1f,
                        FunctionStarter = DelayCoroutineCreater,
                    },
                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Four,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };

                break;

            // Stumping: a crowd cheer at once, a 0.7-second delay, then the out popup and the out
            // signal. No fielding celebration is started in this case.
            case eBeforeBallState.WicketStumping:
                GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_crowd_cheer_wicket_01);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.7f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Out,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            case eBeforeBallState.WicketLBW:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.lbw);
                // The celebration and the first DelayStep are both timed at 3 seconds, so they
                // start together.
                StartCoroutine(PlayCelebrationAfterDelay(3));
                // The fielders and keeper are switched by PlayCelebrationAfterDelay rather than at
                // once, so unlike the caught case they stand still through the three-second
                // lead-in.
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 3.0f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Lbw,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;
            // Run-out: there is no lead-in delay, so the run-out popup is the first step. The
            // fielders celebrate and the run-out commentary plays at once.
            case eBeforeBallState.WicketRunOut:
               CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.runout);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.RunOut,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            case eBeforeBallState.NoBall:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.noball);
                
                // A no-ball gives one extra run; when that finishes the game, the free-hit signal
                // is dropped.
                if (CheckGameEnd(1))
                {
                    // Branch for when the extra run ends the game: only the no-ball signal.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },
                    };
                }
                else
                {
                    // No-ball signal, a 0.1-second gap, the free-hit signal and the free-hit
                    // popup.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.FreeHit,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                    };
                }
                break;

            case eBeforeBallState.NoBallWithFourFreeHit:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.freehit);
                // Four plus the no-ball run makes 5.
                if (CheckGameEnd(5))
                {
                    // Branch for when the five runs end the game: the four popup and the four
                    // signal only. The no-ball signal is left out here as well as the free-hit
                    // tail.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {

                            new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FourRuns,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Four,

                            aCallBack = UmpireAnimationCompleted,
                        },
                };

                }
                else {

                    // When the game goes on: four popup, no-ball signal, gap, four signal, gap,
                    // free-hit signal and free-hit popup, which makes seven steps.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                               {

                            new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FourRuns,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Four,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.FreeHit,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                    };

                }
                break;

            // Checked against 5, like NoBallWithFourFreeHit. The bye signal after the no-ball
            // signal is what sets this sequence apart, and here even the game-ending branch keeps
            // the no-ball signal.
            case eBeforeBallState.NoBallWithFourFreeHitBye:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.freehit);
                if (CheckGameEnd(5))
                {
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {

                            new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FourRuns,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },
                    new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                    new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Bye,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Four,

                            aCallBack = UmpireAnimationCompleted,
                        },
                };

                }
                else
                {

                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                               {
                            new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FourRuns,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                    new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Bye,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Four,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.FreeHit,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                    };
                }
                break;

            case eBeforeBallState.NoBallWithSixWithFreeHit:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.freehit);
                // Six plus the no-ball run makes 7.
                if (CheckGameEnd(7))
                {
                    // Branch for when the seven runs end the game: zero delay, six popup, no-ball
                    // signal, a gap, then the six signal.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {
                            new DelayStep()
                            {
                                m_Delay = 0.0f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                        new EventPopupStep()
                            {
                                a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.SixRuns,

                                popUpCompletedCallBack = EventPopupCompleted,
                            },
                    new UmpireAnimationStep()
                            {
                                a_StateEvents = CUmpireState.StateEvents.NoBall,

                                aCallBack = UmpireAnimationCompleted,
                            },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                            {
                                a_StateEvents = CUmpireState.StateEvents.Six,

                                aCallBack = UmpireAnimationCompleted,
                            },
                    };

                }
                else {

                    // When the game goes on, the same five steps are followed by a gap, the
                    // free-hit signal and the free-hit popup.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                               {
                                new DelayStep()
                                {
                                    m_Delay = 0.0f,
                                    FunctionStarter = DelayCoroutineCreater,
                                },
                            new EventPopupStep()
                                {
                                    a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.SixRuns,

                                    popUpCompletedCallBack = EventPopupCompleted,
                                },
                        new UmpireAnimationStep() {
                                    a_StateEvents = CUmpireState.StateEvents.NoBall,

                                    aCallBack = UmpireAnimationCompleted,
                                },

                            new DelayStep()
                            {
                                m_Delay = 0.1f,
                                FunctionStarter = DelayCoroutineCreater,
                            },

                            new UmpireAnimationStep()
                                {
                                    a_StateEvents = CUmpireState.StateEvents.Six,

                                    aCallBack = UmpireAnimationCompleted,
                                },

                            new DelayStep()
                            {
                                m_Delay = 0.1f,
                                FunctionStarter = DelayCoroutineCreater,
                            },

                            new UmpireAnimationStep()
                            {
                                a_StateEvents = CUmpireState.StateEvents.FreeHit,

                                aCallBack = UmpireAnimationCompleted,
                            },

                            new EventPopupStep()
                            {
                                a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                                popUpCompletedCallBack = EventPopupCompleted,
                            },
                        };

                }

                break;

            case eBeforeBallState.NoBallWithRunOutFreeHit:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.runout);
                // The runs completed before the run-out, plus the no-ball run.
                if (CheckGameEnd(CGameSettings.ScoreScored + 1))
                {
                    // Example: two runs completed before the run-out give CheckGameEnd(3). The
                    // run-out popup and the out signal lead, and the no-ball signal follows after
                    // a gap.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.RunOut,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                    new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.NoBall,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };

                }
                else {

                    // When the game goes on, a gap, the free-hit signal and the free-hit popup
                    // follow the no-ball signal.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                               {

                            new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.RunOut,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.Out,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                    new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.FreeHit,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                    };

                }
                break;

            // Not out, which includes dismissals on a free hit other than run-out: a one-second
            // pause, then the not-out signal, with no popup or commentary.
            case eBeforeBallState.WicketNotOut:
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 1.0f,
                                FunctionStarter = DelayCoroutineCreater,
                            },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.NotOut,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // Normal ball: only a half-second pause, with no popup, umpire signal or commentary.
            case eBeforeBallState.Normal:
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.5f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    };

                    // Under the debug fielding cheat the short delay is swapped for a longer one.
                    if (CDebugSettings.Instance.UseOnceForFieldingCheat)
                {
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                       {
                            new DelayStep()
                            {
                                m_Delay = 1.0f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    };
                }
                break;

            // Byes on a legal ball: only the bye signal, with no commentary and no game-end check.
            case eBeforeBallState.NormalBallByeRun:
                m_arrayOfStepsToExecute = new BaseExecutionStep[] {

                    new UmpireAnimationStep() {
                                a_StateEvents = CUmpireState.StateEvents.Bye,

                                aCallBack = UmpireAnimationCompleted,
                            },

                };
                break;

            // Byes on a wide with no free hit: wide signal, a 0.1-second gap, then the bye signal,
            // with bye commentary. No game-end check is made, since no free-hit tail exists to
            // drop.
            case eBeforeBallState.WideBallByeRun:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.byerun);
                m_arrayOfStepsToExecute = new BaseExecutionStep[] {
                    new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.WideBall,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep() {
                            a_StateEvents = CUmpireState.StateEvents.Bye,

                            aCallBack = UmpireAnimationCompleted,
                        },
                };
                break;

            case eBeforeBallState.NoBallByeRun:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.byerun);
                // Byes plus the no-ball run.
                if (CheckGameEnd(CGameSettings.ScoreScored + 1)) {
                    // Branch for when the runs end the game: no-ball signal, a gap, then the bye
                    // signal.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[] {

                        new UmpireAnimationStep() {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep() {
                            a_StateEvents = CUmpireState.StateEvents.Bye,

                            aCallBack = UmpireAnimationCompleted,
                        },
                    };

                }
                else
                {

                    // When the game goes on, a gap, the free-hit signal and the free-hit popup
                    // follow the bye signal.
                    m_arrayOfStepsToExecute = new BaseExecutionStep[] {

                        new UmpireAnimationStep() {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep() {
                            a_StateEvents = CUmpireState.StateEvents.Bye,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },
                        new UmpireAnimationStep() {
                            a_StateEvents = CUmpireState.StateEvents.FreeHit,

                            aCallBack = UmpireAnimationCompleted,
                        },

                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                    };
                }
                break;



            // An empty list makes the loop body never run, so InvokeResetBall fires straight away
            // on the first coroutine step.
            case eBeforeBallState.NetsDead:
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                               {
                    };
                break;

            // The other nets outcomes (no-ball, wide and normal) all wait 1.5 seconds and show
            // nothing.
            case eBeforeBallState.NetsNoBall:
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 1.5f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    };
                break;

            case eBeforeBallState.NetsWideBall:
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 1.5f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    };
                break;

            case eBeforeBallState.NetsNormal:
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 1.5f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    };
                break;

            // A catch or bowled off a no-ball: the fielders still celebrate at once and free-hit
            // commentary plays, then after 1.5 seconds the no-ball signal is given.
            case eBeforeBallState.NoBallWithCaught:
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.freehit);
                CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                // Only the no-ball run is counted here, so CheckGameEnd(1) decides whether the
                // free-hit signal and popup follow.
                if (CheckGameEnd(1))
                {
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {
                        new DelayStep()
                        {
                            m_Delay = 1.5f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },
                    };

                }
                else
                {
                    m_arrayOfStepsToExecute = new BaseExecutionStep[]
                    {
                        new DelayStep()
                        {
                            m_Delay = 1.5f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.NoBall,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new DelayStep()
                        {
                            m_Delay = 0.1f,
                            FunctionStarter = DelayCoroutineCreater,
                        },

                        new UmpireAnimationStep()
                        {
                            a_StateEvents = CUmpireState.StateEvents.FreeHit,

                            aCallBack = UmpireAnimationCompleted,
                        },
                        new EventPopupStep()
                        {
                            a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.FreeHit,

                            popUpCompletedCallBack = EventPopupCompleted,
                        },
                    };
                }
                break;

            // Stumping off a wide: a crowd cheer and fielder celebration at once, then the out
            // popup and out signal, and after a gap the wide signal.
            case eBeforeBallState.WideBallWithStumping:
                CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_crowd_cheer_wicket_01);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Out,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                    new DelayStep()
                    {
                        m_Delay = 0.1f,
                        FunctionStarter = DelayCoroutineCreater,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.WideBall,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // Hat-trick stumping off a wide: hat-trick commentary replaces the crowd cheer, and
            // the hat-trick popup sits between the out signal and the wide signal.
            case eBeforeBallState.WideBallWithStumpingHatrick:
                CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.hattrick);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Out,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },

                            new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Hattrick,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },
                    new DelayStep()
                    {
                        m_Delay = 0.1f,
                        FunctionStarter = DelayCoroutineCreater,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.WideBall,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // Hat-trick LBW: the celebration and the first step both run at half a second, against
            // three seconds for a plain LBW. The LBW popup is followed by the hat-trick popup
            // before the out signal.
            case eBeforeBallState.WicketLBWHatrick:
                StartCoroutine(PlayCelebrationAfterDelay(0.5f));
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.hattrick);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.5f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Lbw,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Hattrick,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // Hat-trick catch: no lead-in delay, unlike the three seconds for a plain catch.
            // Caught popup, hat-trick popup, then the out signal.
            case eBeforeBallState.WicketCaughtHatrick:
                CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.hattrick);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                    new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.caught,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },
                            new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Hattrick,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;

            // Hat-trick bowled: the same half-second lead-in as plain bowled. The hat-trick popup
            // comes between the bowled popup and the out signal, and hat-trick commentary replaces
            // bowled commentary.
            case eBeforeBallState.WicketBowledHatrick:
                CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.hattrick);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.5f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                    new EventPopupStep()
                    {
                        a_PopupToShow =CNewIngameEventPopups.eInGamePopUp.Bowled,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },
                    new EventPopupStep()
                    {
                        a_PopupToShow =CNewIngameEventPopups.eInGamePopUp.Hattrick,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };

                break;

            // Hat-trick stumping: the fielders celebrate at once and hat-trick commentary plays. A
            // half-second delay is followed by the out popup, the hat-trick popup and the out
            // signal.
            case eBeforeBallState.WicketStumpingHatrick:
                CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.hattrick);
                m_arrayOfStepsToExecute = new BaseExecutionStep[]
                           {
                            new DelayStep()
                            {
                                m_Delay = 0.5f,
                                FunctionStarter = DelayCoroutineCreater,
                            },
                       new EventPopupStep()
                    {
                        a_PopupToShow = CNewIngameEventPopups.eInGamePopUp.Out,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },
                    new EventPopupStep()
                    {
                        a_PopupToShow =CNewIngameEventPopups.eInGamePopUp.Hattrick,

                        popUpCompletedCallBack = EventPopupCompleted,
                    },

                    new UmpireAnimationStep()
                    {
                        a_StateEvents = CUmpireState.StateEvents.Out,

                        aCallBack = UmpireAnimationCompleted,
                    },
                };
                break;
        }
    }

    /// <summary>
    /// Used only in the second innings to tell whether a_Runs more would end the chase. Example
    /// when batting: target 150, user score 148, a_Runs 5 gives 150 &lt; 153, so it returns true.
    /// In the first innings it always returns false.
    /// </summary>
    bool CheckGameEnd(int a_Runs = 0) {

        // Stays false unless both the innings and the score test below pass.
        bool returnValue = false;

        if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)
        {
            // The opponent's total is read as the target in both branches, and the user's total as
            // the other side.
            int TargetRuns = GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalScore;

            int UserScore = GameFSM.MatchScoreManager.m_UserMatchData.m_TotalScore;

            if (CGameSettings.IsPlayerBatting)
            {
                if (TargetRuns < (UserScore + a_Runs))
                {
                    returnValue = true;
                }
            }
            else
            {
                // When the user is bowling the comparison mirrors the batting case: the opponent
                // total plus a_Runs is compared against the user's score.
                if (TargetRuns + a_Runs > UserScore)
                {
                    // Example: opponent 140, user 145. With a_Runs 7, 147 > 145, so this is true.
                    // With a_Runs 5, 145 is not greater than 145, so it stays false.
                    returnValue = true;
                }
            }
        }

        return returnValue;
    }

    /// <summary>
    /// Each umpire, popup and delay completion decrements the shared counter; a callback fired
    /// twice would let StartExecution run ahead of a step that is still playing.
    /// </summary>
    private void UmpireAnimationCompleted(CUmpireState.StateEvents stateEvents)
    {
        // The stateEvents argument is not used: any umpire signal that finishes counts as one
        // completion, whichever step it belongs to.
        m_StepsRemaingToDo--;
    }

    /// <summary>
    /// Guarded by m_InvokeResetBallCalled because the end of StartExecution and SkipButtonCalled
    /// can both reach it; the flag is cleared only in OnEnter.
    /// </summary>
    private void InvokeResetBall()
    {
        if (!m_InvokeResetBallCalled) {
            // The umpire is put into the alert animation first, on every path through this method.
            GameModuleHandler.UmpireModuleHandler.PlayInAnimatiorUmpire(GameFSM.AnimationHashIDs.UM_Umpire_State_Alert);
            // Dead balls and replays are not recorded as ball data.
            if(CGameSettings.m_EBallType != CGameSettings.EBallType.DEAD_BALL && !CGameSettings.ReplayMode ) {

                CGameFSM.Instance.MatchScoreManager.SetCurrentBallData();

            }

            // When this check passes, the last ball data is read back in ShowReplay, which is why
            // SetCurrentBallData has to run first.
            if (CGameSettings.GetUserPlayerTutorial() && CGameSettings.m_EBallType != CGameSettings.EBallType.DEAD_BALL)
            {
                ShowReplay();
            }
            else
            {
                // Outside the tutorial check, or on a dead ball, the ball is reset directly and no
                // replay or DRS state is reached.
                CGameModuleHandler.Instance.ResetGamePlayBall();
            }
            // The latch is set last, after whichever path has run.
            m_InvokeResetBallCalled = true;
        }
    }

    /// <summary>
    /// In a replay nothing happens at all, so no reset of the ball is issued from here.
    /// </summary>
    private void ShowReplay()
    {
        if (!CGameSettings.ReplayMode)
        {

            // ResetGamePlayBall_ReplayState runs before the last ball is read, so every branch
            // below starts from that state, including those that then call ResetGamePlayBall.
            CGameModuleHandler.Instance.ResetGamePlayBall_ReplayState();

            CMatchData matchdata = CGameModuleHandler.Instance.m_matchdata;

            CBallDataVO BallData = matchdata.GetLastBallData();

            // Boundaries and dismissals go to the replay state. LBW and umpire not-out go to DRS
            // only while the batting or bowling side still has at least one review; any other
            // outcome resets the ball straight away.
            switch (BallData.m_BallType)
            {

                // InvokeResetBall calls this only for balls other than DEAD_BALL, so the three
                // cases below are the ones that act. Any other ball type leaves the state after
                // ResetGamePlayBall_ReplayState alone.
                case CGameSettings.EBallType.NORMAL_BALL:

                    // The boundary is tested before any wicket, so a ball that records both goes
                    // to the replay through this first test.
                    if (BallData.m_BoundaryRunType == LORROTEC.BOUNDARY_RUN_TYPE.FOUR
                        || BallData.m_BoundaryRunType == LORROTEC.BOUNDARY_RUN_TYPE.SIX)
                    {
                        CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                        CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                        CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.ReplayState);
                    }
                    else if (BallData.m_Wicket == CGameSettings.EWicketType.BOWLED
                        || BallData.m_Wicket == CGameSettings.EWicketType.CATCH
                        || BallData.m_Wicket == CGameSettings.EWicketType.STUMPING
                        || BallData.m_Wicket == CGameSettings.EWicketType.HIT_WICKET)
                    {
                        CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                        CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                        CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.ReplayState);
                    }
                    else if (BallData.m_Wicket == CGameSettings.EWicketType.LBW
                            || BallData.m_Wicket == CGameSettings.EWicketType.UMPIRE_NOT_OUT)
                    {
                        // The review counter is chosen by who is batting: BattingReview when the
                        // user bats, BowlingReview otherwise. Both are read from the user's match
                        // data.
                        if (CGameSettings.IsPlayerBatting)
                        {
                            if (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.BattingReview >= 1)
                            {
                                CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                                CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                                CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.DRSState);
                                // The state is taken from the FSM just after the change, so the
                                // cast relies on InGameChangeStateTo switching states right away.
                                CDRSState drsstate = CGameFSM.ModuleHandler.InGameModuleHandler.m_InGameFSM.GetCurrentState() as CDRSState;
                                drsstate.lastballdata = BallData;
                                Debug.Log("drsstate " + BallData.m_BatsmanId);
                            }
                            else
                            {
                                CGameModuleHandler.Instance.ResetGamePlayBall();
                            }
                        }
                        else
                        {
                            if (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.BowlingReview >= 1)
                            {
                                CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                                CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                                CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.DRSState);
                                CDRSState drsstate = CGameFSM.ModuleHandler.InGameModuleHandler.m_InGameFSM.GetCurrentState() as CDRSState;
                                drsstate.lastballdata = BallData;
                                Debug.Log("drsstate " + BallData.m_BatsmanId);
                            }
                            else
                            {
                                CGameModuleHandler.Instance.ResetGamePlayBall();
                            }
                        }
                    }
                    else
                    {
                        CGameModuleHandler.Instance.ResetGamePlayBall();
                    }
                    break;

                // Wides and no-balls share one rule: a stumping or a boundary leads to a replay,
                // anything else resets the ball.
                case CGameSettings.EBallType.WIDE_BALL:
                case CGameSettings.EBallType.NO_BALL:

                    // On wides and no-balls a stumping is tested before a boundary. Both lead to
                    // the same replay transition, so the order only affects which test matches.
                    if (BallData.m_Wicket == CGameSettings.EWicketType.STUMPING)
                    {
                        CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                        CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                        CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.ReplayState);
                    }
                    else if (BallData.m_BoundaryRunType == LORROTEC.BOUNDARY_RUN_TYPE.FOUR
                        || BallData.m_BoundaryRunType == LORROTEC.BOUNDARY_RUN_TYPE.SIX)
                    {
                        CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                        CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                        CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.ReplayState);
                    }
                    else
                    {
                        CGameModuleHandler.Instance.ResetGamePlayBall();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Moves to the cheerleader state after a six when the player bats, or after a wicket when the
    /// player bowls; otherwise, or when replaying, it resets the ball.
    /// </summary>
    private void ShowCheerLeader()
    {
        // Follows the same pattern as ShowReplay: no action in replay mode other than a plain
        // reset, and otherwise a replay-state reset before the last ball is read.
        if (!CGameSettings.ReplayMode)
        {

            CGameModuleHandler.Instance.ResetGamePlayBall_ReplayState();

            CMatchData matchdata = CGameModuleHandler.Instance.m_matchdata;

            CBallDataVO BallData = matchdata.GetLastBallData();

            if (CGameSettings.IsPlayerBatting)
            {
                switch (CGameSettings.m_userPlayedTutorial)
                {
                    case true:
                        // While batting, only a six leads to the cheerleader state; a four or a
                        // wicket resets the ball.
                        if ((BallData.m_CurrentBallBoundryType == CBallDataVO.eBallBoundryType.six))
                        {
                            CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                            CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                            CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.CheerleadersState);
                            GameModuleHandler.CameraModuleHandler.SetCameraForCheerLeader();
                        }
                        else
                        {
                            CGameModuleHandler.Instance.ResetGamePlayBall();
                        }
                        break;

                    case false:
                        CGameModuleHandler.Instance.ResetGamePlayBall();
                        break;
                }
            }
            else
            {
                switch (CGameSettings.m_userPlayedTutorial)
                {
                    case true:
                        // While bowling, all six dismissal types count, run-out included, whereas
                        // ShowReplay does not send a run-out to the replay.
                        if ((BallData.m_Wicket == CGameSettings.EWicketType.BOWLED
                            || BallData.m_Wicket == CGameSettings.EWicketType.CATCH
                            || BallData.m_Wicket == CGameSettings.EWicketType.HIT_WICKET
                            || BallData.m_Wicket == CGameSettings.EWicketType.LBW
                            || BallData.m_Wicket == CGameSettings.EWicketType.RUNOUT
                            || BallData.m_Wicket == CGameSettings.EWicketType.STUMPING))
                        {
                            CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                            CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                            CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.CheerleadersState);
                            GameModuleHandler.CameraModuleHandler.SetCameraForCheerLeader();

                        }
                        else
                        {
                            CGameModuleHandler.Instance.ResetGamePlayBall();
                        }
                        break;

                    case false:
                        CGameModuleHandler.Instance.ResetGamePlayBall();
                        break;
                }
            }
        }
        else
        {
            // In replay mode the ball is reset at once, while ShowReplay does nothing in that
            // mode.
            CGameModuleHandler.Instance.ResetGamePlayBall();
        }
    }

    /// <summary>
    /// Only stops the coroutines. Unlike SkipButtonCalled it does not reset the ball or close
    /// popups.
    /// </summary>
    public void OnSkipPressed()
    {
        // Leaves m_InvokeResetBallCalled and the counter as they are, so nothing here performs or
        // blocks a later reset.
        if (StartExecutionReference != null)
        {
            StopCoroutine(StartExecutionReference);
            StartExecutionReference = null;
        }

        if (DelayExecutionReference != null)
        {
            StopCoroutine(DelayExecutionReference);
            DelayExecutionReference = null;
        }
    }

    /// <summary>
    /// The steps are cleared and the coroutines stopped before the base exit, so no late callback
    /// drives this state after it has been left.
    /// </summary>
    public override void OnExit()
    {
        // The array is dropped first; OnSkipPressed then stops both coroutines before the base
        // exit runs.
        m_arrayOfStepsToExecute = null;
        OnSkipPressed();
        // DecideTheBallType writes this again on the next entry for every ball type its switches
        // handle.
        BallState = eBeforeBallState.None; 
        base.OnExit();
    }

    /// <summary>
    /// Hides the popup page before counting the step done, so the next step never starts with this
    /// popup still on screen.
    /// </summary>
    void EventPopupCompleted(CNewIngameEventPopups.eInGamePopUp a_CurrentPopUp)
    {
        // The a_CurrentPopUp argument is not used; any popup completing counts as one step.
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_EVENT_POPUPS_PAGE);

        m_StepsRemaingToDo--;
    }

    /// <summary>
    /// Only the latest delay coroutine is tracked, so when two DelayStep entries run at the same
    /// time, skipping stops only the newer one.
    /// </summary>
    void DelayCoroutineCreater(float aDelay)
    {
        // The handle is overwritten on each call, so only the newest delay can be stopped through
        // it.
        DelayExecutionReference = DelayHandler(aDelay);
        StartCoroutine(DelayExecutionReference);
    }

    /// <summary>
    /// Completion of a DelayStep; it counts down the same shared counter that the umpire and popup
    /// callbacks use.
    /// </summary>
    IEnumerator DelayHandler(float aDelay)
    {
        // Even a zero delay goes through this wait, so its decrement always comes from the
        // coroutine and never in the same call that started the step.
        yield return new WaitForSeconds(aDelay);

        m_StepsRemaingToDo--;
    }

    /// <summary>
    /// Started directly with StartCoroutine and never stored, so OnSkipPressed and OnExit do not
    /// stop it. It does not touch the step counter.
    /// </summary>
    private IEnumerator PlayCelebrationAfterDelay(float a_Time)
    {
        yield return new WaitForSeconds(a_Time);
        // The keeper and the fielders switch to celebration together once the wait ends.
        GameModuleHandler.WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperCelebrationState);
        CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderCelebrationState);
    }
}
