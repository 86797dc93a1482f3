/*
 * Drives one match from the handler list outward: each game update, fixed update and late update
 * is passed to every registered handler in list order, and the typed properties find a handler on
 * first use and keep it. A delivery is prepared by SetBowlingData and released by
 * StartBallDelivery. The bat-zone, wide, LBW, run-out and run-scoring checks then write their
 * results into static CGameSettings fields instead of returning them. Once a ball is dead,
 * SetGameReadyForReset hands over to the in-game before-reset state, or in replay to
 * ShowCheerLeader. ResetGamePlayBall resets each handler, runs MoveToNextBallLogic to choose the
 * over, innings or match outcome, clears the per-ball settings and saves progress. Three save
 * slots hold a quick match, a live-scenario quick match and a tournament match; they are read at
 * start, written after balls and deleted when a match is abandoned or its kind is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using LORROTEC;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Central coordinator for one match. It owns the list of module handlers (batting, bowling,
/// fielding, keeper, ball, stumps, umpire, camera, in-game) and routes gameplay events between
/// them. Much of the per-ball state lives in static CGameSettings fields, so the order of calls
/// here decides which values the handlers read.
/// </summary>
public class CGameModuleHandler : CObjectBehaviour
{
    /// <summary>
    /// Backing store for Instance. Awake writes it every time, so when two instances wake, the
    /// later one replaces the earlier and nothing here restores the first.
    /// </summary>
    private static CGameModuleHandler m_ModuleHandler;
    /// <summary>
    /// Backing store for LevelModule. Nothing in this class assigns it except the LevelModule
    /// setter, so it stays null until some caller sets it.
    /// </summary>
    private static CLevelingModule m_LevelModule;
    /// <summary>
    /// Registered handlers in registration order, which is also the order of every tick and every
    /// type search. It can be null until ModuleHandlersList is first read. OnFixGameUpdate and
    /// OnLateGameUpdate iterate this field directly, so the list has to exist before those ticks
    /// run.
    /// </summary>
    public List<CBaseModuleHandler> m_listOfModuleHandlers;

    /// <summary>
    /// These nine fields cache the results of the typed handler properties. A null cache is
    /// searched again on each access, so a handler registered after a failed lookup is still found
    /// later. A handler removed from the list stays cached here and is still returned.
    /// </summary>
    private CInGameModuleHandler m_InGameModuleHandler;
    private CCameraModuleHandler m_CameraModuleHandler;
    private CUmpireModuleHandler m_UmpireModuleHandler;
    private CFieldingModuleHandler m_FieldingModuleHandler;
    private CWicketKeeperModuleHandler m_WicketKeeperModuleHandler;
    private CBowlingModuleHandler m_bowlingModuleHandler;
    private CBallModuleHandler m_ballModuleHandler;
    private CBatsmanModuleHandler m_batsmanModuleHandler;
    private CStumpsModuleHandler m_stumpsModuleHandler;

    /// <summary>
    /// Per-delivery bowling parameters. BowlingData creates the object on first read and reuses it
    /// for later deliveries. SetBouncePosition writes the bounce point into it, and SetBowlingData
    /// passes it to the trajectory simulation.
    /// </summary>
    public CBowlingData m_bowlingData = null;
    public bool overideProbability = false;
    public string probability = "2";
    public Vector3 m_ApproximatePositon;
    public Vector3 m_OriginalPosition;

    /// <summary>
    /// Counts calls to SetBowlingData and wraps back to 0 on every sixth call. Nothing else in this
    /// class resets it, so it carries across overs and innings.
    /// </summary>
    private int m_BallDeliveryRestriction;

    /// <summary>
    /// Debug sphere that marks the computed end of the bowled trajectory. SetBowlingData creates it
    /// once while the debug flag is on, and only moves it after that.
    /// </summary>
    private GameObject unwantedGO;
    public Vector3 BallBounce;
    public float swing;

    /// <summary>
    /// Fielding side looked up by IsPowerPlayOn. It is overwritten on every call and not read
    /// anywhere else here.
    /// </summary>
    private CMatchDataVO bowlingTeam;

    /// <summary>
    /// Resume slot for a quick match. checkIfAnyMatchIsIncomplete loads it, SavingLogic and
    /// ResetGamePlayBall_ReplayState create and fill it, and the quick-match delete paths set it to
    /// null. ShowCheerLeader and SwapBatsmanLogic read its last ball, so those paths need it
    /// non-null.
    /// </summary>
    public CMatchData m_matchdata = null;
    /// <summary>
    /// Resume slot for a live-scenario quick match. This class only loads it and clears it on
    /// delete; the live-scenario saves write m_matchdata under this slot's file name.
    /// </summary>
    public CMatchData m_LSmatchdata = null;
    /// <summary>
    /// Resume slot for a tournament match, loaded at start and cleared when the tournament save is
    /// deleted. Tournament saves write m_matchdata under this slot's file name.
    /// </summary>
    public CMatchData m_Tournamentmatchdata = null;



    /// <summary>
    /// Set in Awake, so it is null until this component has woken; callers that run earlier see
    /// null.
    /// </summary>
    public static CGameModuleHandler Instance
    {
        get
        {
            return m_ModuleHandler;
        }
        // Public setter, so any caller can replace the shared instance; Awake goes through it as
        // well.
        set
        {
            m_ModuleHandler = value;
        }
    }

    /// <summary>
    /// Plain static property with no lazy creation. It returns whatever was last assigned, which
    /// may be null.
    /// </summary>
    public static CLevelingModule LevelModule
    {
        get
        {
            return m_LevelModule;
        }

        set
        {
            m_LevelModule = value;
        }
    }

    private bool IsAsLoadOnce = false;

    /// <summary>
    /// Created lazily so AddModuleHandlerToList works even when handlers register before anything
    /// else touched the list.
    /// </summary>
    public List<CBaseModuleHandler> ModuleHandlersList
    {
        get
        {
            if (m_listOfModuleHandlers == null)
            {
                m_listOfModuleHandlers = new List<CBaseModuleHandler>();
            }

            return m_listOfModuleHandlers;
        }
    }

    /// <summary>
    /// Registers this component as the shared instance. Static callers reach the handler list only
    /// through it, so anything that runs before this sees null.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }

    public void SetupAnimationHashIDs()
    {
    }

    /// <summary>
    /// Loads the three resume slots once at start, so callers reading m_matchdata, m_LSmatchdata or
    /// m_Tournamentmatchdata can tell whether a saved match of that kind exists.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        checkIfAnyMatchIsIncomplete();
    }

    /// <summary>
    /// Three save slots are read independently, one each for quick match, live-scenario quick match
    /// and tournament. A slot whose file is absent is set to null, so a non-null field means that
    /// kind of match can be resumed.
    /// </summary>
    public void checkIfAnyMatchIsIncomplete()
    {
        string matchDataType = "CurrentQuickMatchData";
        // The existence check comes first, so an absent slot becomes null rather than keeping data
        // from an earlier match in this session.
        if (SerializedSave.FileExist(matchDataType))
        {
            SerializedSave.Load<CMatchData>(matchDataType, ref m_matchdata);
        }
        else
        {
            m_matchdata = null;
        }

        matchDataType = "LS_CurrentQuickMatchData";
        if (SerializedSave.FileExist(matchDataType))
        {
            SerializedSave.Load<CMatchData>(matchDataType, ref m_LSmatchdata);
        }
        else
        {
            m_LSmatchdata = null;
        }

        matchDataType = "Tournamment_MatchData";
        if (SerializedSave.FileExist(matchDataType))
        {
            SerializedSave.Load<CMatchData>(matchDataType, ref m_Tournamentmatchdata);
        }
        else
        {
            m_Tournamentmatchdata = null;
        }
    }

    /// <summary>
    /// Forwards the frame update to each handler in registration order. Null entries are skipped,
    /// so an empty slot does not stop the handlers after it.
    /// </summary>
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        // Iterates the live list, so a handler that registers or removes a handler inside
        // GameUpdate makes the enumerator throw InvalidOperationException.
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            if (moduleHandler != null)
            {
                moduleHandler.GameUpdate(a_fDeltaTime);
            }
        }
    }

    /// <summary>
    /// Every handler is stopped before the list is cleared. Clearing first would leave handlers
    /// running with no owner to stop them.
    /// </summary>
    protected override void OnStop()
    {
        base.OnStop();

        // Every handler gets DoStop, null entries excepted, including handlers already stopped
        // through DestroyModuleHandler.
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            if (moduleHandler != null)
            {
                moduleHandler.DoStop();
            }
        }

        ModuleHandlersList.Clear();
    }

    /// <summary>
    /// Builds a predicate that matches on exact runtime type. Unlike GetInstance, a subclass does
    /// not match a request for its base type.
    /// </summary>
    private static Predicate<CBaseModuleHandler> ByModuleType(CBaseModuleHandler manager)
    {
        return delegate (CBaseModuleHandler manager_) { return manager.GetType() == manager_.GetType(); };
    }

    /// <summary>
    /// Returns the first handler whose type is T or derives from T, so a subclass instance
    /// satisfies a request for its base type. Returns null and logs an error when none is
    /// registered.
    /// </summary>
    private T GetInstance<T>() where T : CBaseModuleHandler
    {
        // A list that was never created gives the same not-found result as an empty one.
        if (m_listOfModuleHandlers != null)
        {
            for (int index = 0; index < m_listOfModuleHandlers.Count; ++index)
            {
                // Registration order decides which handler wins when two handlers are assignable
                // to T.
                if (typeof(T).IsAssignableFrom(m_listOfModuleHandlers[index].GetType()))
                {
                    return (T)m_listOfModuleHandlers[index];
                }
            }
        }
        // The property getters do not cache a null, so this error is logged again on every access
        // while the handler is missing.
        DebugUtils.Error("Module Handler not Found!");
        return null;
    }

    /// <summary>
    /// Module Handler hook properties
    /// </summary>
    public CInGameModuleHandler InGameModuleHandler
    {
        get
        {
            if (m_InGameModuleHandler == null)
            {
                // The first access searches the list; later accesses reuse the cached handler
                // without checking that it is still registered.
                m_InGameModuleHandler = GetInstance<CInGameModuleHandler>();
            }
            return m_InGameModuleHandler;

        }
    }

    public CCameraModuleHandler CameraModuleHandler
    {
        get
        {
            if (m_CameraModuleHandler == null)
            {
                // Also reached from the delayed camera coroutine, 0.2 s after a hit, so a missing
                // camera handler shows up then as a null reference rather than at the hit itself.
                m_CameraModuleHandler = GetInstance<CCameraModuleHandler>();
            }
            return m_CameraModuleHandler;
        }
    }

    public CUmpireModuleHandler UmpireModuleHandler
    {
        get
        {
            if (m_UmpireModuleHandler == null)
            {
                m_UmpireModuleHandler = GetInstance<CUmpireModuleHandler>();
            }
            return m_UmpireModuleHandler;
        }
    }

    public CFieldingModuleHandler FieldingModuleHandler
    {
        get
        {
            if (m_FieldingModuleHandler == null)
            {
                m_FieldingModuleHandler = GetInstance<CFieldingModuleHandler>();
            }
            return m_FieldingModuleHandler;
        }
    }

    public CWicketKeeperModuleHandler WicketKeeperModuleHandler
    {
        get
        {
            if (m_WicketKeeperModuleHandler == null)
            {
                m_WicketKeeperModuleHandler = GetInstance<CWicketKeeperModuleHandler>();
            }
            return m_WicketKeeperModuleHandler;
        }
    }

    public CBowlingModuleHandler BowlingModuleHandler
    {
        get
        {
            if (m_bowlingModuleHandler == null)
            {
                m_bowlingModuleHandler = GetInstance<CBowlingModuleHandler>();
            }
            return m_bowlingModuleHandler;
        }
    }

    public CBallModuleHandler BallModuleHandler
    {
        get
        {
            if (m_ballModuleHandler == null)
            {
                m_ballModuleHandler = GetInstance<CBallModuleHandler>();
            }
            return m_ballModuleHandler;
        }
    }

    public CBatsmanModuleHandler BatsmanModuleHandler
    {
        get
        {
            if (m_batsmanModuleHandler == null)
            {
                m_batsmanModuleHandler = GetInstance<CBatsmanModuleHandler>();
            }
            return m_batsmanModuleHandler;
        }
    }

    public CStumpsModuleHandler StumpsModuleHandler
    {
        get
        {
            if (m_stumpsModuleHandler == null)
            {
                m_stumpsModuleHandler = GetInstance<CStumpsModuleHandler>();
            }
            return m_stumpsModuleHandler;
        }
    }

    /// <summary>
    /// Only the first handler with a matching type enum is started; duplicates with the same enum
    /// are left untouched.
    /// </summary>
    public void InitModuleHandler(CBaseModuleHandler.EModuleHandler a_eModuleHandlerType)
    {
        // With no handler of that enum type the call does nothing and logs nothing. The search
        // reads each entry's ModuleHandlerType, so a null entry in the list throws here.
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            if (moduleHandler.ModuleHandlerType == a_eModuleHandlerType)
            {
                moduleHandler.DoStart();
                break;
            }
        }
    }

    /// <summary>
    /// Stops the first matching handler but leaves it in the list, so it still receives ticks and
    /// OnStop calls DoStop on it again.
    /// </summary>
    public void DestroyModuleHandler(CBaseModuleHandler.EModuleHandler a_eModuleHandlerType)
    {
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            if (moduleHandler.ModuleHandlerType == a_eModuleHandlerType)
            {
                moduleHandler.DoStop();
                break;
            }
        }
    }

    /// <summary>
    /// Appends without checking for duplicates or null. A duplicate is ticked twice per update. A
    /// null entry is skipped by the tick loops but throws in the enum-based searches.
    /// </summary>
    public void AddModuleHandlerToList(CBaseModuleHandler a_moduleHandler)
    {
        ModuleHandlersList.Add(a_moduleHandler);
    }
    public void reassignindex(int NewIndex)
    {
    }
    /// <summary>
    /// Removes only the first occurrence. The typed property caches are not cleared, so a removed
    /// handler can still be returned by its property.
    /// </summary>
    public void RemoveModuleHandlerFromList(CBaseModuleHandler a_moduleHandler)
    {
        ModuleHandlersList.Remove(a_moduleHandler);
    }

    /// <summary>
    /// The cast is unchecked against T; asking for a T that does not match the enum's handler
    /// throws InvalidCastException. Returns null when no handler has that enum.
    /// </summary>
    public T GetModuleHandlerFromList<T>(CBaseModuleHandler.EModuleHandler a_eModuleHandlerType) where T : CBaseModuleHandler
    {
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            if (moduleHandler.ModuleHandlerType == a_eModuleHandlerType)
            {
                return (T)moduleHandler;
            }
        }

        return null;
    }

    // Run module
    internal void CalculateRunScored(bool aCallFromBoundary = false)
    {
        // Runs are written only on a boundary. Otherwise ScoreScored keeps whatever value it had
        // and lRunsScored is discarded, so non-boundary runs are not set here.
        int lRunsScored = 0;
        // Distance is measured on the ground plane from the world origin, so y is cleared first.
        // For example, a ball at (30, 5, 40) gives a distance of 50.
        Vector3 ptest = BallModuleHandler.Ball.transform.position;
        ptest.y = 0;
        float ddistance = ptest.magnitude;
        // DistanceTravelled keeps the raw ground distance; the catch allowance below only affects
        // the boundary test.
        CGameSettings.DistanceTravelled = ddistance;
        float lDistance = ddistance;

        // During a catch animation the ball is held short of the fielder's reach, so the catch
        // frame's z offset plus 0.17 is added. A catch taken right at the rope can then still
        // count as a boundary.
        if (CFieldingFSM.Instance.CurrentState.TransitionEvent == CFieldingState.StateEvents.FielderCatchingState)
        {
            Vector3 lPosition = CGameFSM.ModuleHandler.GetCatchFramePosition(CAnimationEnums.FielderAnimation.fielder_catch_1);
            lDistance += (Mathf.Abs(lPosition.z) + 0.17f);
        }
        else if (CFieldingFSM.Instance.CurrentState.TransitionEvent == CFieldingState.StateEvents.FielderJumpCatchState)
        {
            Vector3 lPosition = CGameFSM.ModuleHandler.GetCatchFramePosition(CAnimationEnums.FielderAnimation.fielder_jump_catch);
            lDistance += (Mathf.Abs(lPosition.z) + 0.17f);
        }

        // The rope test is inclusive. For example, with m_BoundaryCheck at 65, a distance of
        // exactly 65 already counts as a boundary.
        if (lDistance >= CGameSettings.m_BoundaryCheck)
        {
            // Give 4 or 6 to the batsmen.
            CGameSettings.m_bBoundaryHit = true;
            // IsFirstBounce false means the ball has not touched the ground, which gives a six; a
            // ball that bounced first gives four.
            if (!CGameSettings.IsFirstBounce)
            {
                lRunsScored = 6;
            }
            else
            {
                lRunsScored = 4;
            }
            CGameSettings.ScoreScored = lRunsScored;

        }

        // A caller that has already detected the boundary forces 4 or 6 here, even if the measured
        // distance fell short of m_BoundaryCheck.
        if (aCallFromBoundary)
        {
            // Both blocks can run on the same call. They write the same values, so when the
            // distance test also passed, the second only repeats the first.
            CGameSettings.m_bBoundaryHit = true;
            if (!CGameSettings.IsFirstBounce)
            {
                lRunsScored = 6;
            }
            else
            {
                lRunsScored = 4;
            }
            CGameSettings.ScoreScored = lRunsScored;
        }
    }

    /// <summary>
    /// Nets mode keeps the batsman camera, so no camera shift and no fielding state change happen
    /// there.
    /// </summary>
    internal void CameraBallBatHit(CCameraBallHitData a_oBallHitData)
    {
        // The early return also skips the fielding state change, so in nets the fielders keep
        // their current state after the hit.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Nets)
        {
            return;
        }

        // The camera move waits 0.2 s so the shot is seen from the batsman view first. Fielders
        // switch to fielding immediately, not after the delay.
        StartCoroutine(WaitForShiftingCameraFromBatsman(0.2f, a_oBallHitData));
        FieldingModuleHandler.ChangeStateTo(CFieldingState.StateEvents.FielderFieldingState);
    }

    /// <summary>
    /// Unity stops a running coroutine when this object is disabled or destroyed, so a match torn
    /// down within the 0.2 s never shifts the camera.
    /// </summary>
    private IEnumerator WaitForShiftingCameraFromBatsman(float aSec, CCameraBallHitData a_oBallHitData)
    {
        yield return new WaitForSeconds(aSec);
        CameraModuleHandler.CameraBallBatHit(a_oBallHitData);
    }

    /// <summary>
    /// Forwards to the fielding handler, which owns the dummy ball; GetDummyBallInstance reads that
    /// same handler's field.
    /// </summary>
    internal GameObject CreateDummyBall()
    {
        return FieldingModuleHandler.CreateDummyBall();
    }

    internal GameObject GetDummyBallInstance()
    {
        return FieldingModuleHandler.dummyBall;
    }

    internal void GetBallValuesInSimulationForFieldingAI(CProjectileDataWithDirectionElevation a_shot)
    {
        FieldingModuleHandler.GetBallValuesInSimulationForFieldingAI(a_shot);
    }

    internal void GetBallValuesInSimulationForFieldingAIWhenWKMissTheBall()
    {
        FieldingModuleHandler.GetBallValuesInSimulationForFieldingAIWhenWKMissTheBall();
    }

    internal void FieldingChangeStateTo(CFieldingState.StateEvents a_StateEvents)
    {
        FieldingModuleHandler.ChangeStateTo(a_StateEvents);
    }

    /// <summary>
    /// Order matters here. The bowler check may rewrite NearestFieldersList before the fielding
    /// state reads it, and the bowler and striker-end runners are dispatched only after the chasing
    /// fielder is chosen.
    /// </summary>
    internal void FieldingChangeStateTo(CFieldingState.StateEvents a_StateEvents, CFieldingAIData a_FieldingAIData)
    {
        // Set before the bowler check and never cleared on this path, so
        // RemoveBowlerFromFielderList takes the bowler out of the fielder list at the next reset
        // whether or not the bowler chased the ball.
        BowlingModuleHandler.m_bBowlerFielding = true;
        var lFielderInOrder = FieldingModuleHandler.ListOfFielder[a_FieldingAIData.FielderID];
        // Returns the same data object it was given, possibly with a rewritten
        // NearestFieldersList, and the state change below uses that result.
        a_FieldingAIData = CheckIfBowlerIsFielding(a_FieldingAIData);
        FieldingModuleHandler.ChangeStateTo(a_StateEvents, a_FieldingAIData);
        // The bowler is sent to the non-striker stumps on every chase, including when the bowler
        // is the chaser.
        SendBowlerToNonStrikerStumps(a_FieldingAIData);

        if (FieldingModuleHandler.IsWicketKeeperFielding())
        {
            // The striker-end stumps are covered only when the keeper has joined the fielding.
            SendFielderToStrikerStumps(a_FieldingAIData);
        }

        PutFieldersNotFieldingInIdleAndMakeThemLookAtTheBall(a_FieldingAIData);
        // The batting AI starts running from the same fielding data, after the chaser and the
        // stump runners have been dispatched.
        BatsmanModuleHandler.StartBattingAIRunning(a_FieldingAIData);
    }

    private void SendBowlerToNonStrikerStumps(CFieldingAIData a_FieldingAIData)
    {
        FieldingModuleHandler.SendBowlerToNonStrikerStumps(a_FieldingAIData);
    }

    private void SendFielderToStrikerStumps(CFieldingAIData a_FieldingAIData)
    {
        FieldingModuleHandler.SendFielderToStrikerStumps(a_FieldingAIData);
    }

    internal void SendStumpingFielderToIdle()
    {
        FieldingModuleHandler.SendStumpingFielderToIdle();
    }

    private void PutFieldersNotFieldingInIdleAndMakeThemLookAtTheBall(CFieldingAIData a_FieldingAIData)
    {
        FieldingModuleHandler.PutFieldersNotFieldingInIdleAndMakeThemLookAtTheBall(a_FieldingAIData);
    }

    /// <summary>
    /// When the chosen fielder is the bowler, the bowler's attempt triggers are turned off and it
    /// plays the alert animation. Otherwise, if the bowler appears among the nearest fielders, the
    /// backup list is replaced with a single other fielder, so the bowler is not also sent as
    /// support.
    /// </summary>
    private CFieldingAIData CheckIfBowlerIsFielding(CFieldingAIData a_FieldingAIData)
    {
        // FielderID is used directly as an index into ListOfFielder, so it must be in range or
        // this throws.
        var lFielderInOrder = FieldingModuleHandler.ListOfFielder[a_FieldingAIData.FielderID];
        // Bowler and fielder are matched by player id, so the check holds even though the bowler
        // is reached through the bowling handler and the fielder through the fielding handler.
        if (BowlingModuleHandler.Bowler.IGPlayer.m_iID == lFielderInOrder.IGPlayer.m_iID)
        {
            BowlingModuleHandler.Bowler.DisableAllAttemptTriggers();
            BowlingModuleHandler.m_bBowlerFielding = true;
            lFielderInOrder.PlayAnimationInAnimator(CGameFSM.Instance.AnimationHashIDs.FL_sfielder_alert);
        }
        else
        {
            for (int i = 0; i < a_FieldingAIData.NearestFieldersList.Count; ++i)
            {
                // Keys of the nearest-fielder list are parsed as fielder indices. An index past
                // the end of ListOfFielder leaves the id at -1, which never matches the bowler.
                var lFielderIDInSortedList = int.Parse(a_FieldingAIData.NearestFieldersList.GetByIndex(i).ToString());
                var lPlayerId = -1;
                if (lFielderIDInSortedList < FieldingModuleHandler.ListOfFielder.Count)
                {
                    lPlayerId = FieldingModuleHandler.ListOfFielder[lFielderIDInSortedList].IGPlayer.m_iID;
                }

                if (BowlingModuleHandler.Bowler.IGPlayer.m_iID == lPlayerId)
                {
                    BowlingModuleHandler.m_bBowlerFielding = true;
                    // All backup candidates are dropped, not only the bowler; the list is rebuilt
                    // with a single entry below.
                    a_FieldingAIData.NearestFieldersList.Clear();
                    var lIndex = 0;

                    // Picks the first fielder that is neither the chaser nor the bowler. If none
                    // qualifies, lIndex stays 0.
                    for (int j = 0; j < FieldingModuleHandler.ListOfFielder.Count; ++j)
                    {
                        if ((j != a_FieldingAIData.FielderID) && (FieldingModuleHandler.ListOfFielder[j].IGPlayer.m_iID != BowlingModuleHandler.Bowler.IGPlayer.m_iID))
                        {
                            lIndex = j;
                            break;
                        }
                    }

                    // The 0f key puts the replacement fielder first in the sorted list.
                    a_FieldingAIData.NearestFieldersList.Add(0f, lIndex);

                    break;
                }
            }

            // Runs whenever the chaser is not the bowler, whether or not the bowler was found
            // among the nearest fielders.
            BowlingModuleHandler.Bowler.EnableTestingForAttempts();
        }

        return a_FieldingAIData;
    }

    /// <summary>
    /// The fielding accessors and forwarders below pass straight to the fielding handler with no
    /// null check, so each throws if no fielding handler is registered.
    /// </summary>
    internal CFieldingAIData GetFieldingAIData()
    {
        return FieldingModuleHandler.FieldingAIData;
    }

    internal float GetCatchTimeOfAnimation()
    {
        return FieldingModuleHandler.GetCatchTimeOfAnimation();
    }

    internal float GetTransformInRunAnimation()
    {
        return FieldingModuleHandler.GetTransformInRunAnimation();
    }

    internal Vector3 GetCatchFramePosition(CAnimationEnums.FielderAnimation a_AnimName)
    {
        return FieldingModuleHandler.GetCatchFramePosition(a_AnimName);
    }

    internal int GetCatchFrame(CAnimationEnums.FielderAnimation a_AnimName)
    {
        return FieldingModuleHandler.GetCatchFrame(a_AnimName);
    }

    internal void GetProjectileSpeedAndGravity(float distance, bool isRunOutThrow, out float throwSpeed, out float gravity)
    {
        BallModuleHandler.GetProjectileSpeedAndGravity(distance, isRunOutThrow, out throwSpeed, out gravity);
    }

    internal void SetBallNonStrikerEndFielderReachTime(float a_Time)
    {
        FieldingModuleHandler.SetBallThrowTimeToReachNonStrikerEndFielder(a_Time);
    }

    internal void SetBallStrikerEndFielderReachTime(float a_Time)
    {
        FieldingModuleHandler.SetBallThrowTimeToReachStrikerEndFielder(a_Time);
    }

    internal void ResetFielderPositions()
    {
        FieldingModuleHandler.ResetFielderPositions();
    }

    internal void StopFieldersLookAtBall()
    {
        FieldingModuleHandler.StopFieldersLookAtBall();
    }

    public void ChangeFieldingPositions()
    {
        FieldingModuleHandler.ChangeFieldingPositions();
    }

    public CFieldingState GetPreviousFieldingState()
    {
        return FieldingModuleHandler.GetPreviousFieldingState();
    }

    ////////////Bowling Logic
    public CBowlingData BowlingData
    {
        // Created on first read, so callers never see null; the same object is reused for later
        // deliveries.
        get
        {
            if (m_bowlingData == null)
            {
                m_bowlingData = new CBowlingData();
            }

            return m_bowlingData;
        }
    }

    /// <summary>
    /// Decides for the delivery now in the bat zone whether it is middled, edged or missed, and
    /// sets BallCanBeHit, the edge type and the feedback the HUD shows. The tutorial, the debug
    /// edge cheat, a timing miss, replay and the FTUE all override the random roll, in that order
    /// of precedence.
    /// </summary>
    internal void BallInBatZone()
    {
        // Player batting and AI batting are decided separately; both reach the two HUD updates at
        // the end of the method.
        if (CGameSettings.IsPlayerBatting)
        {
            // Before the tutorial is done every ball is in line, with no roll and no edge.
            if (CGameSettings.m_userPlayedTutorial == false)
            {
                CGameSettings.m_ShotInline = "Inline";
                CGameSettings.m_eEdgeParam = CGameSettings.EdgeType.NoEdge;
                CGameSettings.BallCanBeHit = true;
            }
            else
            {
                // The edge cheat takes its edge type from the debug settings and always lets the
                // ball be hit.
                if (CDebugSettings.Instance.CheatForEdge)
                {
                    CGameSettings.m_ShotInline = "CHEAT ON";
                    CGameSettings.m_eEdgeParam = CDebugSettings.Instance.CheatWithBatEdge;
                    CalculateEdgeProbability();
                    CGameSettings.BallCanBeHit = true;
                }
                else
                {
                    // A timing miss (early or late) with BallCanBeHit already false ends the
                    // decision here. Good or fair shot selection is reported as unlucky; anything
                    // else gets no luck feedback.
                    if ((CGameSettings.BallHitRegion == CGameSettings.EBallHitRegion.EarlyMiss ||
                        CGameSettings.BallHitRegion == CGameSettings.EBallHitRegion.LateMiss) && CGameSettings.BallCanBeHit == false)
                    {
                        switch (CGameSettings.InlineFeedback)
                        {
                            case CGameSettings.EInlineFeedback.Good_Shot_Selection:
                            case CGameSettings.EInlineFeedback.Fair_Shot_Selection:
                                CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.Unlucky;
                                break;
                            default:
                                CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
                                break;
                        }
                        // Clearing the missed flag keeps a timing miss apart from a roll-based
                        // miss, which sets it true further down.
                        CGameSettings.m_eMissedProbability = false;
                        SetShotInline();
                        SetShotTrajectoryType();
                        return;
                    }

                    // Incase if it is Replay add the same value stored in CGameSettings.replayBallAndShotInSameRegion
                    if (CGameSettings.ReplayMode)
                    {
                        CGameSettings.BallAndShotInSameRegion = CGameSettings.replayBallAndShotInSameRegion;
                    }
                    else
                    {
                        // The live value is saved so that a later replay of this ball restores the
                        // same region result.
                        CGameSettings.replayBallAndShotInSameRegion = CGameSettings.BallAndShotInSameRegion;
                    }

                    // Ball and shot in the same region count as in line, with no roll.
                    if (CGameSettings.BallAndShotInSameRegion)
                    {
                        CGameSettings.m_ShotInline = "Inline";
                        CGameSettings.m_eEdgeParam = CGameSettings.EdgeType.NoEdge;
                        CalculateEdgeProbability();
                        CGameSettings.BallCanBeHit = true;
                    }
                    else
                    {
                        // Reaching here means the ball and the shot region differ, so the outcome
                        // is rolled from the striker's in-line percentage.
                        var lStrikerShotTimingPercentage = BatsmanModuleHandler.Striker.GetStrikerInLine();
                        // The miss share of the timing percentage is split evenly between edge
                        // ("1") and miss ("2"), and the remainder is "3", in line. For example,
                        // 70% timing gives weights 15, 15 and 70.
                        var lInitialEdgeProbability = (100 - lStrikerShotTimingPercentage) / 2;

                        var lProbability = new List<KeyValuePair<string, double>>()
                        {
                            new KeyValuePair<string, double>("1", lInitialEdgeProbability),
                            new KeyValuePair<string, double>("2", lInitialEdgeProbability),
                            new KeyValuePair<string, double>("3", lStrikerShotTimingPercentage),
                        };
                        // Returns one of the keys "1", "2" or "3", chosen by weight; the branches
                        // below compare that string.
                        var lSelectedProbability = CUtilities.ProbabilityGenerator(lProbability);

                        // The animation of the striker's current shot decides the forced bad
                        // selection below.
                        var batsmanAT = GetStriker().m_currentShotData.m_Animation;
                      
                        // A back-foot leg glance aimed at grid A2 or A3 is always treated as bad
                        // shot selection.
                        if (batsmanAT == CAnimationEnums.BatsmanAnimation.H2_BackfootLegGlance)
                        {
                            if(GetStriker().GridToHit == "A2" || GetStriker().GridToHit == "A3")
                            {                              
                                CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Bad_Shot_Selection;
                            }
                        }


                        // Bad shot selection always becomes a miss, whatever the roll.
                        if (CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Bad_Shot_Selection)
                        {
                            // A miss forced by bad selection can still be replaced by the FTUE and
                            // replay checks that follow, because they run later.
                            CGameSettings.BallCanBeHit = false;
                            lSelectedProbability = "2";
                        }

                        // During the batting FTUE the ball is always in line.
                        if (CGameFSM.Instance.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Batting)
                        {
                            lSelectedProbability = "3";
                        }

                        // Replay takes the region stored from the live ball, so the outcome
                        // repeats; the live roll is saved for that purpose.
                        if (CGameSettings.ReplayMode)
                        {
                            lSelectedProbability = CGameSettings.replaySelectedRegion;
                            Debug.Log("Replay selectedElement " + CGameSettings.replaySelectedRegion);
                        }
                        else
                        {
                            CGameSettings.replaySelectedRegion = lSelectedProbability;
                            Debug.Log("selectedElement " + lSelectedProbability);
                        }

                        // Precedence after the roll: bad selection forces "2", the batting FTUE
                        // then forces "3", and replay finally replaces either with the stored
                        // value.
                        if (lSelectedProbability == "1")    // Got an edge
                        {
                            // Restores the edge type saved earlier for this ball before
                            // CalculateEdgeProbability maps it to a trajectory.
                            CGameSettings.m_eEdgeParam = CGameSettings.m_eEdgeParamBackup;

                                if (CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Good_Shot_Selection
                                    || CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Fair_Shot_Selection)
                                {
                                    CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.Unlucky;
                                }
                            // Marks this ball as an edge for the rest of the delivery;
                            // ResetGameSettingAllVariables clears it.
                            CGameSettings.m_bEdgeHitProbability = true;
                            CalculateEdgeProbability();
                            CGameSettings.BallCanBeHit = true;
                            CGameSettings.m_ShotInline = "Not Inline - Edge Case";
                        }
                        else if (lSelectedProbability == "2")   // Missed ball
                        {
                            // Luck is reset to None first, and only a good or fair selection turns
                            // it to Unlucky.
                            CGameSettings.m_ShotInline = "Not Inline - Miss Case";
                            CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
                            if (CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Good_Shot_Selection
                                || CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Fair_Shot_Selection)
                            {
                                CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.Unlucky;
                            }
                            CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.Missed;
                            CGameSettings.BallCanBeHit = false;
                            // Marks a roll-based miss, which the timing-miss branch above leaves
                            // false.
                            CGameSettings.m_eMissedProbability = true;
                            var lBatsman = BatsmanModuleHandler.Striker;
                            if (lBatsman)
                            {
                                // A missed shot always plays the shot animation at weight 0.5,
                                // whether it was above or below that.
                                if (lBatsman.m_ShotAnimationWeight>0.5f)
                                {
                                    lBatsman.m_ShotAnimationWeight = 0.5f;
                                }
                                else if (lBatsman.m_ShotAnimationWeight < 0.5f)
                                {
                                    lBatsman.m_ShotAnimationWeight = 0.5f;
                                }
                            }
                        }
                        else    // Bat is in line
                        {
                            CGameSettings.m_eEdgeParam = CGameSettings.EdgeType.NoEdge;
                            CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
                            if (CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Bad_Shot_Selection ||
                                CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Poor_Shot_Selection)
                            {
                                // Bad_Shot_Selection reaches this branch only when the FTUE or
                                // replay override replaced the forced miss; it is then reported as
                                // lucky, as poor selection is.
                                CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.Lucky;
                            }
                            CalculateEdgeProbability();
                            CGameSettings.BallCanBeHit = true;
                            CGameSettings.m_ShotInline = "Not Inline - Hit Case";
                        }
                    }
                }
            }
        }
        else
        {
            // The AI branch uses no timing or region input; its outcome comes from the tier table
            // below.
            CGameSettings.m_ShotInline = "AI Batting";
            // AI batting uses the outcome weights of the first AI-data row that matches the
            // batsman and bowler tiers. If no row matches, every weight stays 0 and the roll runs
            // with all-zero weights.
            float lInitialShotProbabilityForType1Batsman = 0f;
            float lInitialMissedProbabilityForType1Batsman = 0f;
            float lInitialEdgedProbabilityForType1Batsman = 0f;
            float lLoftedShotProbabilityForType1Batsman = 0f;
            float lGroundShotProbabilityForType1Batsman = 0f;

            for (int i = 0; i < BatsmanModuleHandler.m_BattingAIData.Count; ++i)
            {
                // The first test accepts a row when batsman and bowler share a tier equal to the
                // row's batsman type, without checking the row's bowler type. The second test
                // needs both row types to match. For example, tier 2 against tier 2 takes the
                // first row whose batsman type is 2.
                if (BatsmanModuleHandler.Striker.IGPlayer.BattingTier == BowlingModuleHandler.Bowler.IGPlayer.BowlingTier
                    && BowlingModuleHandler.Bowler.IGPlayer.BowlingTier == BatsmanModuleHandler.m_BattingAIData[i].m_eBatsmanType)
                {
                    lInitialShotProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_ImperfectHit;
                    lInitialMissedProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_Missed;
                    lInitialEdgedProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_Edged;
                    lLoftedShotProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_LoftedShot;
                    lGroundShotProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_GroundedShot;

                    break;
                }
                else if (BatsmanModuleHandler.Striker.IGPlayer.BattingTier == BatsmanModuleHandler.m_BattingAIData[i].m_eBatsmanType
                    && BowlingModuleHandler.Bowler.IGPlayer.BowlingTier == BatsmanModuleHandler.m_BattingAIData[i].m_eBowlerType)
                {
                    lInitialShotProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_ImperfectHit;
                    lInitialMissedProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_Missed;
                    lInitialEdgedProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_Edged;
                    lLoftedShotProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_LoftedShot;
                    lGroundShotProbabilityForType1Batsman = BatsmanModuleHandler.m_BattingAIData[i].m_GroundedShot;

                    break;
                }
            }

            var lProbability = new List<KeyValuePair<string, double>>()
            {
                new KeyValuePair<string, double>("1", lInitialShotProbabilityForType1Batsman),
                new KeyValuePair<string, double>("2", lInitialMissedProbabilityForType1Batsman),
                new KeyValuePair<string, double>("3", lInitialEdgedProbabilityForType1Batsman),
            };
            // Weights come from the chosen row: "1" imperfect hit, "2" missed, "3" edged.
            var aSelectedProbability = CUtilities.ProbabilityGenerator(lProbability);
            // AI batsmen never edge; an edge roll becomes a miss.
            if (aSelectedProbability == "3")
            {
                aSelectedProbability = "2"; // Since no edge for AI
            }
            // Replay reuses the stored AI outcome so the replay repeats the live ball.
            if (CGameSettings.ReplayMode)
            {
                aSelectedProbability = CGameSettings.replaySelectedRegion;
                Debug.Log("Replay selectedElement " + CGameSettings.replaySelectedRegion);
            }
            else
            {
                CGameSettings.replaySelectedRegion = aSelectedProbability;
                Debug.Log("selectedElement " + aSelectedProbability);
            }

            // The lofted-or-ground roll is made on every ball but only used when the AI connects.
            lProbability = new List<KeyValuePair<string, double>>()
            {
                new KeyValuePair<string, double>("1", lLoftedShotProbabilityForType1Batsman),
                new KeyValuePair<string, double>("2", lGroundShotProbabilityForType1Batsman),

            };

            // Lofted against grounded, weighted from the same row.
            var lSelectedProbability = CUtilities.ProbabilityGenerator(lProbability);
            
            if ( CDebugSettings.Instance.CheatForEdge)
            {
                CGameSettings.m_ShotInline = "CHEAT ON";
                CGameSettings.m_eEdgeParam = CDebugSettings.Instance.CheatWithBatEdge;
                CalculateEdgeProbability();
                // Set after CalculateEdgeProbability, so it overrides whatever that call left in
                // BallCanBeHit; under the cheat the AI never connects.
                CGameSettings.BallCanBeHit = false;
            }
            else if (aSelectedProbability == "1")
            {
                // A ball already flagged as going to be wide cannot be hit by the AI.
                if (CGameSettings.m_GoingToBeWideBall) { CGameSettings.BallCanBeHit = false; }
                // BallCanBeHit is not set in this branch, so it carries the value written earlier
                // for this delivery. When that value is false, the shot type and category stay
                // unchanged.
                if (CGameSettings.BallCanBeHit)
                {
                    if (lSelectedProbability == "1")
                    {
                        CGameSettings.ShotType = CGameSettings.EShotType.Lofted;
                        CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.ImperfectLofted;
                    }
                    else
                    {
                        CGameSettings.ShotType = CGameSettings.EShotType.Grounded;
                        CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.ImperfectGrounded;
                    }
                }
            }
            else if (aSelectedProbability == "2")
            {

                // A miss sets the category but leaves ShotType unchanged.
                CGameSettings.BallCanBeHit = false;
                CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.MissedShot;
            }
            else
            {
                
                // Reached when the selected value is neither "1" nor "2"; CalculateEdgeProbability
                // then maps whatever edge type is current.
                CGameSettings.BallCanBeHit = false;
                CalculateEdgeProbability();
            }
        }
        // The timing-miss branch makes these two calls itself before returning, so every path
        // through this method refreshes the HUD.
        SetShotInline();
        SetShotTrajectoryType();
    }

    /// <summary>
    /// Flags a coming wide from where the bowled trajectory crosses the batsman's z. Once any
    /// batting FTUE stage is complete, the flag is forced off instead.
    /// </summary>
    public void CheckIfWideBall()
    {
        if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Complete) ||
            CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingLoft, CFTUEManager.eFTUEStateStatus.Complete) ||
            CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGeneralShot, CFTUEManager.eFTUEStateStatus.Complete))
        {
            CGameSettings.m_GoingToBeWideBall = false;
            return; }
        
        // These four limits are compared with the ball's x where it crosses the batsman, and the
        // first two also with its x distance from the batsman.
        float lOffStumpPositionZ = -1.25f;
        float lLegStumpPositionZ = 1f;

        float lLegSideHeighestPointXForTheBall = -0.11f;
        float lOffSideHeighestPointXForTheBall = 0.11f;


        bool lIsWide = false;

        // Handedness decides which side is off and which is leg; only the x tests change between
        // the two branches.
        bool lBatsmanIsRightHanded = BatsmanModuleHandler.Striker.IGPlayer.PlayerModelDetail.BattingHand == CPlayerModel.EPlayerHandness.Right;

        var lBatsmanPos = GetBatsmanPosition();

        // The ball position comes from the precomputed trajectory of this delivery, not from the
        // live ball, so SetBowlingData must already have stored that trajectory.
        var lBallPositionAtBatsmanZ = GetBallPointInTrajectoryForZ(lBatsmanPos.z).m_position;

        var lBallPhysicsPosition = BallModuleHandler.Ball.m_transform.position;

        if (lBatsmanIsRightHanded)
        {
            // For a right-hander the ball is wide when it is past the off limit and more than
            // lLegStumpPositionZ from the batsman on x, or on the leg side of both -0.11 and the
            // batsman, or higher than m_BallHeightForWideBall. The left-hander branch mirrors the
            // x tests.
            if (lBallPositionAtBatsmanZ.x > -1f * lOffStumpPositionZ && Mathf.Abs(lBallPositionAtBatsmanZ.x - lBatsmanPos.x) > lLegStumpPositionZ ||
                lBallPositionAtBatsmanZ.x < lLegSideHeighestPointXForTheBall && (lBallPositionAtBatsmanZ.x < lBatsmanPos.x) ||
                lBallPositionAtBatsmanZ.y > BowlingModuleHandler.m_BallHeightForWideBall)
            {
                // For example, a ball at x 1.5 with the batsman at x 0.3 is past 1.25 and 1.2 away
                // from him, so it is wide.
                lIsWide = true;
            }
        }
        else
        {
            if (lBallPositionAtBatsmanZ.x < lOffStumpPositionZ && Mathf.Abs(lBallPositionAtBatsmanZ.x - lBatsmanPos.x) > lLegStumpPositionZ ||
                 lBallPositionAtBatsmanZ.x > lOffSideHeighestPointXForTheBall && (lBallPositionAtBatsmanZ.x > lBatsmanPos.x) ||
                lBallPositionAtBatsmanZ.y > BowlingModuleHandler.m_BallHeightForWideBall)
            {
                // For example, a ball at x -1.5 with the batsman at x -0.3 is past -1.25 and 1.2
                // away from him, so it is wide.
                lIsWide = true;
            }
        }

        // Past the FTUE check this method only ever sets the flag to true. A ball judged not wide
        // keeps any earlier value until the per-ball reset clears it.
        if (lIsWide)
        {
            // The flag is set only while no expected grid position is chosen. A ball the player
            // has already targeted is never marked wide.
            if (CGameSettings.m_ExpectedGridPosition == string.Empty)
            {
                CGameSettings.m_GoingToBeWideBall = true;
            }
        }
    }

    /// <summary>
    /// The explicit cast throws if the page under this id is of another type; a missing page is
    /// skipped.
    /// </summary>
    private void SetShotTrajectoryType()
    {
        CNewInGameScoreHud gamePage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        if (gamePage != null)
        {
            gamePage.SetBatsmanShotTrajectoryType();
        }
    }

    /// <summary>
    /// Public entry to the same HUD page for timing feedback; like the other HUD helpers, it does
    /// nothing when the page is absent.
    /// </summary>
    public void SetShotTiming()
    {
        CNewInGameScoreHud lIngameScoreHUDPage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);            
        if (lIngameScoreHUDPage != null)
        {
            lIngameScoreHUDPage.SetShotTiming();
        }
    }

    private void SetShotInline()
    {
        CNewInGameScoreHud gamePage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        if (gamePage != null)
        {
            gamePage.SetShotInline();
        }
    }

    /// <summary>
    /// Maps the current edge type to a shot type and a trajectory category. UpperOrInsideEdge picks
    /// one of the two at 50/50. An edge type with no case (NoEdge, None) leaves ShotType and the
    /// category unchanged.
    /// </summary>
    private void CalculateEdgeProbability()
    {
        if(CGameSettings.WicketType != CGameSettings.EWicketType.NOT_OUT || 
           CGameSettings.WicketType != CGameSettings.EWicketType.UMPIRE_NOT_OUT)
        {
            CGameSettings.BallCanBeHit = true;
        }

        switch (CGameSettings.m_eEdgeParam)
        {
            case CGameSettings.EdgeType.UpperOrInsideEdge:
                {
                    List<KeyValuePair<string, double>> lProbability = new List<KeyValuePair<string, double>>()
                {
                    new KeyValuePair<string, double>("1", 50),
                    new KeyValuePair<string, double>("2", 50),
                };
                    string lProbabilityString = CUtilities.ProbabilityGenerator(lProbability);
                    if (lProbabilityString == "1")
                    {
                        CGameSettings.ShotType = CGameSettings.EShotType.Lofted;
                        CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.OutUpperEdge;
                    }
                    else
                    {
                        CGameSettings.ShotType = CGameSettings.EShotType.Grounded;
                        CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.OutInsideEdge;
                    }
                }
                break;

            case CGameSettings.EdgeType.InsideEdge:
                CGameSettings.ShotType = CGameSettings.EShotType.Grounded;
                CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.OutInsideEdge;
                break;

            case CGameSettings.EdgeType.OutsideEdge:
                CGameSettings.ShotType = CGameSettings.EShotType.Grounded;
                CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.OutOutsideEdge;
                break;

            case CGameSettings.EdgeType.UpperEdge:
                CGameSettings.ShotType = CGameSettings.EShotType.Lofted;
                CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.OutUpperEdge;
                break;

            case CGameSettings.EdgeType.ElevatedMistimedShot:
                CGameSettings.ShotType = CGameSettings.EShotType.Lofted;
                CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.OutMistimedEdge;
                break;
        }
    }

    /// <summary>
    /// With overriding ball data the bounce point is used exactly. Otherwise randomValue.x jitters
    /// x and randomValue.y jitters z. m_OriginalPosition always keeps the unjittered point, and
    /// m_ApproximatePositon keeps the applied one; ScaleDownMarker tweens the marker between them.
    /// </summary>
    internal void SetBouncePosition(Vector3 a_postion, Vector2 randomValue)
    {
        if (BowlingModuleHandler.m_bOverriddingBallData)
        {
            BowlingData.BouncePosition = a_postion;
			m_OriginalPosition = a_postion;
			m_ApproximatePositon = a_postion;
        }
        else
        {
            // For example, an aimed point (0.2, 0, 5) with jitter (0.1, -0.3) bounces at (0.3, 0,
            // 4.7); y is never jittered.
            BowlingData.BouncePosition = new Vector3(a_postion.x + randomValue.x, a_postion.y, a_postion.z + randomValue.y);
			m_OriginalPosition = a_postion;
			m_ApproximatePositon = BowlingData.BouncePosition;
        }
    }

    public List<CFielder> GetFieldersList()
    {
        return FieldingModuleHandler.ListOfFielder;
    }

    internal CBallModuleHandler GetBallModuleHandler()
    {
        return BallModuleHandler;
    }

    /// <summary>
    /// When the in-game handler is missing, the state is dropped with a log message instead of
    /// throwing.
    /// </summary>
    internal void setBeforeResetForNextBall(CBeforeResetForNextBall a_state)
    {

        if (InGameModuleHandler != null)
        {
            InGameModuleHandler.BeforeResetForNextBallstate = a_state;
        }
        else
        {
            Debug.Log("InGameModuleHandler is NULL");
        }
    }

    internal void setBallStateBeforeReset(CBeforeResetForNextBall.eBeforeBallState a_state)
    {
        // Unlike setBeforeResetForNextBall there is no null check here, so a before-reset state
        // must already be assigned.
        InGameModuleHandler.BeforeResetForNextBallstate.BallState = a_state;
    }

    internal void InGameChangeStateTo(CInGameState.StateEvents a_StateEvents)
    {
        InGameModuleHandler.ChangeStateTo(a_StateEvents);
    }

    /// <summary>
    /// Always restores the batsman defaults; nothing here checks whether any attribute was changed.
    /// </summary>
    internal void LoadBattingAttributesIfTweaked()
    {
        SetDefaultResourceForBatsman();
    }

    internal float GetStrikerTimingPercentage()
    {
        return BatsmanModuleHandler.GetStrikerTimingPercentage();
    }

    internal void SetDefaultResourceForBatsman()
    {
        BatsmanModuleHandler.SetDefaultResourceForBatsman();
    }

    internal void ChangeBatsmanAttributesOnTiming(float a_DifferenceInTiming)
    {
        BatsmanModuleHandler.ChangeBatsmanAttributesOnTiming(a_DifferenceInTiming);
    }

    internal void SetGroundShot(bool a_isGrounded = true)
    {
        // The ball handler is told a shot was chosen before the batsman handler records ground or
        // lofted.
        BallModuleHandler.ShotSelected();
        BatsmanModuleHandler.SetGroundShot(a_isGrounded);
    }

    internal float GetStrikerStrength()
    {
        // Returns 0 when no batsman handler is registered, where the other batsman accessors would
        // throw.
        if (BatsmanModuleHandler != null)
        {
            return BatsmanModuleHandler.GetStrikerStrength();
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The batsman accessors and hooks below pass straight to the batsman handler with no null
    /// check, so each throws if no batsman handler is registered.
    /// </summary>
    internal float GetStrikerElevationAngle()
    {
        return BatsmanModuleHandler.GetStrikerElevationAngle();
    }

    internal CBatsmanTimingData GetBatsmanTimingData()
    {
        return BatsmanModuleHandler.GetBatsmanTimingData();
    }

    internal void OnNonStrikerIdleStateInitialization()
    {
        BatsmanModuleHandler.OnNonStrikerIdleStateInitialization();
    }

    internal void OnNonStrikerNoneStateInitialization()
    {
        BatsmanModuleHandler.OnNonStrikerNoneStateInitialization();
    }

    internal void OnNonStrikerRunAlertStateInitialization()
    {
        BatsmanModuleHandler.OnNonStrikerRunAlertStateInitialization();
    }

    internal void OnNonStrikerRunReadyToRunStateInitialization()
    {
        BatsmanModuleHandler.OnNonStrikerRunReadyToRunStateInitialization();
    }

    internal void OnNonStrikerRunReturnToCreaseStateInitialization()
    {
        BatsmanModuleHandler.OnNonStrikerRunReturnToCreaseStateInitialization();
    }

    internal void OnNonStrikerEntry()
    {
        BatsmanModuleHandler.OnNonStrikerEntry();
    }

    internal void OnBatsmanEntry()
    {
        BatsmanModuleHandler.OnBatsmanEntry();
    }

    internal void OnBatsmanExit()
    {
        BatsmanModuleHandler.OnBatsmanExit();
    }

    internal void OnStrikerNoneStateInitialization()
    {
        BatsmanModuleHandler.OnStrikerNoneStateInitialization();
    }

    public void DisableBattingControls()
    {
        // Looked up through the older GameUIManager, not RI_UIManager; nothing happens when the
        // page is not loaded.
        var lBattingControlUI = CGameFSM.Instance.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.BATTING_CONTROL_PAGE);
        if (lBattingControlUI != null)
        {
            (lBattingControlUI as CBattingControlPage).DisableAngleSelectionArrowAndShotButtons();
        }
    }

    /// <summary>
    /// Batting controls are locked before the shot is resolved, so a second tap cannot start
    /// another shot. The AI uses the striker's own shot direction; the player uses the swipe.
    /// </summary>
    internal void OnShotTappedForBatting(Vector3 a_vDirectionalSwipe = new Vector3())
    {
        DisableBattingControls();
        // The AI's direction comes from the striker; the player's swipe goes to both the ball and
        // the batsman handler.
        if (!CGameSettings.IsPlayerBatting)
        {
            BallModuleHandler.Ball.SetShotDirection(BatsmanModuleHandler.Striker.m_ShotDirection);
        }
        else
        {
            BallModuleHandler.Ball.SetShotDirection(a_vDirectionalSwipe);
            BatsmanModuleHandler.SetShotDirection(a_vDirectionalSwipe);
        }

        // PlayShot and the bat-zone decision run only while the ball is still in its bowling
        // state, so a late tap after the ball has passed does not rerun the decision.
        if (BallModuleHandler.IsBallInBowlingState())
        {
            BallModuleHandler.Ball.PlayShot();
            CGameFSM.Instance.BallInBatZone();
        }

        if (CGameSettings.BallCanBeHit && CGameSettings.IsPlayerBatting)
        {
            BatsmanModuleHandler.CalculateAndHitTheShot(BallModuleHandler.Ball.transform.position);
        }
        else
        {
            BatsmanModuleHandler.CalculateAndHitTheShot(BallModuleHandler.Ball.transform.position);
        }

        // The striker always enters ShotHit here, whether or not the ball can be hit.
        StrikerChangeStateTo(CStrikerState.StateEvents.ShotHit);
    }

    /// <summary>
    /// Returns the launch velocity that carries a projectile from a_startPos to a_endPos at a fixed
    /// horizontal speed. The flat distance and a_speed must be non-zero, or time becomes 0 or
    /// infinite and the result is not finite.
    /// </summary>
    internal Vector3 CalculateLaunchVectorForSimulation(Vector3 a_startPos, Vector3 a_endPos, float a_speed)
    {
        Vector3 lLaunch = Vector3.zero;
        Vector3 lGoalVec = a_endPos - a_startPos; //end point relative to start
        Vector3 flatGoalVec = lGoalVec;
        flatGoalVec.y = 0;
        float flatSpeed = a_speed;
        // Flight time is the horizontal distance over the horizontal speed. For example, 20 units
        // at 10 units/s gives 2 s.
        float time = flatGoalVec.magnitude / flatSpeed;
        // The whole goal vector is divided by the time and then y is dropped, leaving the
        // horizontal velocity. For example, a goal of (12, 3, 16) at speed 10 takes 2 s and gives
        // a flat velocity of (6, 0, 8).
        Vector3 flatLaunch = lGoalVec / time;
        flatLaunch.y = 0;

        float lHeightDifference = a_endPos.y - a_startPos.y;

        // Solves dy = vy*t + 0.5*g*t^2 for vy, despite the name "gravity". For example, with dy =
        // 0, g = -9.81 and t = 2, vy = 9.81.
        float gravity = (lHeightDifference - 0.5f * CGameSettings.m_GravityVector.y * time * time) / time;

        // Combines the horizontal velocity with the solved vertical speed into one launch vector.
        lLaunch = new Vector3(flatLaunch.x, gravity, flatLaunch.z);
        return lLaunch;
    }

    internal void OnBatsmanReadyEvent()
    {
        // Starts the delivery sequence for the whole fielding side at once: bowler run-up, keeper
        // alert and fielders alert.
        BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingRunupState);
        WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperAlertState);
        FieldingChangeStateTo(CFieldingState.StateEvents.FielderAlertState);
        // The camera follows the bowler only when in-game camera switching is on; otherwise it
        // keeps its current state.
        if (CCameraSetting.m_SwitchInGameCamera)
        {
            CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraBowlerFollowState);
        }
    }

    public void StrikerChangeStateTo(CStrikerState.StateEvents a_StateEvents)
    {
        BatsmanModuleHandler.StrikerChangeStateTo(a_StateEvents);
    }

    public void NonStrikerChangeStateTo(CNonStrikerState.StateEvents a_StateEvents)
    {
        BatsmanModuleHandler.NonStrikerChangeStateTo(a_StateEvents);
    }

    /// <summary>
    /// Teardown order: the HUD is hidden and states are parked first, then the camera is reparented
    /// before handlers are stopped. The in-game, fielding and batsman modules stop through
    /// DestroyModuleHandler; the others are stopped directly.
    /// </summary>
    public void CleanUpAfterMatch()
    {
         RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
         InGameChangeStateTo(CInGameState.StateEvents.Idle);
         WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.None);

         CameraModuleHandler.ReParent();
         // The umpire instance is destroyed before the umpire handler is stopped further down.
         UmpireModuleHandler.DestroyInstance();

         DestroyModuleHandler(CBaseModuleHandler.EModuleHandler.InGameModule);

         CameraModuleHandler.DoStop();
        DestroyModuleHandler(CBaseModuleHandler.EModuleHandler.FieldingModule);
        
        BowlingModuleHandler.DoStop();
        WicketKeeperModuleHandler.DoStop();

        DestroyModuleHandler(CBaseModuleHandler.EModuleHandler.BatsmanModule);

        BallModuleHandler.DoStop();

        UmpireModuleHandler.DoStop();

        StumpsModuleHandler.DoStop();

        // Commentary state and the bowling marker are cleared last, after every handler has been
        // stopped.
        CGameFSM.Instance.ResetCommentryVar();
        CGameFSM.Instance.DeleteBowlingMarker();
    }

    /// <summary>
    /// Resets per-ball settings and both batsmen before choosing the camera and the in-game state,
    /// so CheckBattingOrBowling sees a clean state.
    /// </summary>
    public void GamePlayStartHandler()
    {
        CGameSettings.IsUserInGame = true;
        CGameSettings.bMatchEnded = false;
        CGameFSM.Instance.SetScreenDimmerOFF(true);

        // Runs before the striker and non-striker are set to None, so both start from cleared
        // flags.
        ResetGameSettingAllVariables();
        StrikerChangeStateTo(CStrikerState.StateEvents.None);
        NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
        // Free hit is cleared here and not in ResetGameSettingAllVariables, so it survives
        // per-ball resets and is cleared only when gameplay starts.
        CGameSettings.m_bIsFreeHit = false;
        // Player batting uses the user-batting camera only when the in-game camera switch is off.
        // Otherwise, and always when bowling, the camera starts idle.
        if (CGameSettings.IsPlayerBatting)
        {
            if (CCameraSetting.m_SwitchInGameCamera)
            {
                CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraIdleState);
            }
            else
            {
                CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraUserBattingState);
            }
        }
        else
        {
            CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraIdleState);
        }
        // The score HUD is shown only after the tutorial; during it the HUD stays hidden.
        if (CGameSettings.m_userPlayedTutorial)
        {
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        }
        // CheckBattingOrBowling also resets fielder positions, so the reset on the next line runs
        // a second time.
        CheckBattingOrBowling();
        FieldingModuleHandler.ResetFielderPositions();

        // This over's data is cleared before the HUD refresh, so the HUD starts from an empty
        // over.
        MatchScoreManager.ResetThisOverData();
        UpdateScore();


        // Bowling speed goes back to 0 so the first delivery does not start from a previous speed.
        BowlingModuleHandler.m_currentSpeed = 0.0f;
        FieldingChangeStateTo(CFieldingState.StateEvents.FielderIdleState);
    }



    /// <summary>
    /// Puts the next batsman in for whichever of striker or non-striker is out, checking the
    /// striker first. With a_OpponentBatting the first player still to bat replaces a_FirstIndex.
    /// </summary>
    internal void AssignStrikerAndNonStriker(int a_FirstIndex, int a_SecondIndex, bool a_OpponentBatting = false)
    {
        CMatchDataVO lTeam = null;

        // The batting side's data is used: the user's when the player bats, otherwise the
        // opponent's.
        if (CGameSettings.IsPlayerBatting)
        {
            lTeam = MatchScoreManager.m_UserMatchData;
        }
        else
        {
            lTeam = MatchScoreManager.m_OpponentMatchData;
        }
        

        if (a_OpponentBatting)
        {
            // Takes the first player still to bat in team order; when nobody is left, a_FirstIndex
            // keeps the value passed in.
            for (int i = 0; i < lTeam.m_TeamData.Count; ++i)
            {
                if (lTeam.m_TeamData[i].m_bStillToBat)
                {
                    // GetPlayerByID is dereferenced without a check, so the current striker id
                    // must exist in this team.
                    CTeamDataVO dataPlayer = lTeam.GetPlayerByID(lTeam.CurrentStrikerId);
                    // A current striker whose batting index is 12 gets a new index from the
                    // incoming player's id.
                    if (dataPlayer.m_BattingIndex == 12) { lTeam.SetBattingIndex(lTeam.m_TeamData[i].ModelPlayer.m_iID); }
                    a_FirstIndex = i;
                    break;
                }
            }
        }

        // The incoming player is marked as having batted before either slot is checked. If neither
        // batsman is out, this flag is still cleared but nobody is reassigned.
        lTeam.m_TeamData[a_FirstIndex].m_bStillToBat = false;
        var lPlayerId = lTeam.m_TeamData[a_FirstIndex].ModelPlayer.m_iID;
        var lPlayerName = lTeam.m_TeamData[a_FirstIndex].ModelPlayer.m_strPlayerName;

        // If both batsmen are out, only the striker is replaced.
        if (GetStriker().m_IsBatsmanOut)
        {
            BatsmanModuleHandler.Striker.IGPlayer.m_iID = lPlayerId;
            BatsmanModuleHandler.Striker.IGPlayer.m_strPlayerName = lPlayerName;
            BatsmanModuleHandler.Striker.name = lPlayerName;
            lTeam.CurrentStrikerId = BatsmanModuleHandler.Striker.IGPlayer.m_iID;
            CTeamDataVO dataPlayer = lTeam.GetPlayerByID(lTeam.CurrentStrikerId);
            if (dataPlayer.m_BattingIndex == 12) { lTeam.SetBattingIndex(lTeam.CurrentStrikerId); }
            // A reference comparison with the user's match data decides whether the striker data
            // is stored as the user's.
            if (lTeam == CGameFSM.Instance.MatchScoreManager.m_UserMatchData)
            {
                lTeam.SetBatsmanData(BatsmanModuleHandler.Striker, true);
            }
            else
            {
                lTeam.SetBatsmanData(BatsmanModuleHandler.Striker, false);
            }

            BatsmanModuleHandler.Striker.AssignControllerAndAvatar(true);
        }
        else if (GetNonStriker().m_IsBatsmanOut)
        {
            BatsmanModuleHandler.NonStriker.IGPlayer.m_iID = lPlayerId;
            BatsmanModuleHandler.NonStriker.IGPlayer.m_strPlayerName = lPlayerName;
            BatsmanModuleHandler.NonStriker.name = lPlayerName;
            lTeam.CurrentNonStrikerId = BatsmanModuleHandler.NonStriker.IGPlayer.m_iID;
            CTeamDataVO dataPlayer = lTeam.GetPlayerByID(lTeam.CurrentNonStrikerId);
            if (dataPlayer.m_BattingIndex == 12) { lTeam.SetBattingIndex(lTeam.CurrentNonStrikerId); }
            // The non-striker uses SetBatsmanData's default for the second argument, unlike the
            // striker branch.
            lTeam.SetBatsmanData(BatsmanModuleHandler.NonStriker);
            BatsmanModuleHandler.NonStriker.AssignControllerAndAvatar(false);
        }
    }

    /// <summary>
    /// Fixed layout of team data: entries 0 and 1 bat or bowl and keep, and fielders take entries
    /// from 2 on. The team list must therefore hold at least as many entries as fielders plus two.
    /// </summary>
    public void AssignGameCharacterInformation()
    {
        if (CGameSettings.IsPlayerBatting)
        {
            //Striker
            BatsmanModuleHandler.Striker.IGPlayer.m_iID = MatchScoreManager.m_UserMatchData.m_TeamData[0].ModelPlayer.m_iID;
            BatsmanModuleHandler.Striker.IGPlayer.m_strPlayerName = MatchScoreManager.m_UserMatchData.m_TeamData[0].ModelPlayer.m_strPlayerName;
            //NonStriker
            BatsmanModuleHandler.NonStriker.IGPlayer.m_iID = MatchScoreManager.m_UserMatchData.m_TeamData[1].ModelPlayer.m_iID;
            BatsmanModuleHandler.NonStriker.IGPlayer.m_strPlayerName = MatchScoreManager.m_UserMatchData.m_TeamData[1].ModelPlayer.m_strPlayerName;

            //Bowler
            BowlingModuleHandler.Bowler.IGPlayer.m_iID = MatchScoreManager.m_OpponentMatchData.m_TeamData[0].ModelPlayer.m_iID;
            BowlingModuleHandler.Bowler.IGPlayer.m_strPlayerName = MatchScoreManager.m_OpponentMatchData.m_TeamData[0].ModelPlayer.m_strPlayerName;

            //WK
            WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_iID = MatchScoreManager.m_OpponentMatchData.m_TeamData[1].ModelPlayer.m_iID;
            WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_strPlayerName = MatchScoreManager.m_OpponentMatchData.m_TeamData[1].ModelPlayer.m_strPlayerName;

            // For example, nine fielders read entries 2 to 10, so the team needs at least 11
            // entries.
            int index = 2;

            foreach(CFielder fielder in FieldingModuleHandler.ListOfFielder)
            {
                fielder.IGPlayer.m_iID = MatchScoreManager.m_OpponentMatchData.m_TeamData[index].ModelPlayer.m_iID;
                fielder.IGPlayer.m_strPlayerName = MatchScoreManager.m_OpponentMatchData.m_TeamData[index].ModelPlayer.m_strPlayerName;
                ++index;
            }
        }
        else
        {
            //Striker
            BatsmanModuleHandler.Striker.IGPlayer.m_iID = MatchScoreManager.m_OpponentMatchData.m_TeamData[0].ModelPlayer.m_iID;
            BatsmanModuleHandler.Striker.IGPlayer.m_strPlayerName = MatchScoreManager.m_OpponentMatchData.m_TeamData[0].ModelPlayer.m_strPlayerName;

            //NonStriker
            BatsmanModuleHandler.NonStriker.IGPlayer.m_iID = MatchScoreManager.m_OpponentMatchData.m_TeamData[1].ModelPlayer.m_iID;
            BatsmanModuleHandler.NonStriker.IGPlayer.m_strPlayerName = MatchScoreManager.m_OpponentMatchData.m_TeamData[1].ModelPlayer.m_strPlayerName;

            //Bowler
            BowlingModuleHandler.Bowler.IGPlayer.m_iID = MatchScoreManager.m_UserMatchData.m_TeamData[0].ModelPlayer.m_iID;
            BowlingModuleHandler.Bowler.IGPlayer.m_strPlayerName = MatchScoreManager.m_UserMatchData.m_TeamData[0].ModelPlayer.m_strPlayerName;

            //Wicketkeeper
            WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_iID = MatchScoreManager.m_UserMatchData.m_TeamData[1].ModelPlayer.m_iID;
            WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_strPlayerName = MatchScoreManager.m_UserMatchData.m_TeamData[1].ModelPlayer.m_strPlayerName;

            int index = 2;

            foreach (CFielder fielder in FieldingModuleHandler.ListOfFielder)
            {
                fielder.IGPlayer.m_iID = MatchScoreManager.m_UserMatchData.m_TeamData[index].ModelPlayer.m_iID;
                fielder.IGPlayer.m_strPlayerName = MatchScoreManager.m_UserMatchData.m_TeamData[index].ModelPlayer.m_strPlayerName;
                ++index;
            }
        }
    }

    /// <summary>
    /// A pending over-complete flag is consumed here. Batting shows the over indicator and bowling
    /// opens bowler selection; otherwise the normal control state is entered.
    /// </summary>
    public void CheckBattingOrBowling()
    {
        // Fielders are reset before the next control state, so every new ball starts from the
        // field positions.
        ResetFielderPositions();

        if (CGameSettings.IsPlayerBatting)
        {
            if (CGameSettings.OverComplete)
            {
                CGameSettings.OverComplete = false;
                InGameChangeStateTo(CInGameState.StateEvents.OverCompleteIndicator);
            }
            else
            {
                InGameChangeStateTo(CInGameState.StateEvents.BattingControlState);
            }
        }
        else
        {
            if (CGameSettings.OverComplete)
            {
                CGameSettings.OverComplete = false;
                InGameChangeStateTo(CInGameState.StateEvents.BowlingSelectionState);
            }
            else
            {
                InGameChangeStateTo(CInGameState.StateEvents.BowlingControlState);
            }
        }
    }

    //////MatchScoreManger  
    public void SetGameReadyForReset(bool a_StartCoroutine = false)
    {

        // Commentary plays only for 1, 2 or 3 runs; dots and boundaries get none here.
        if (CGameSettings.ScoreScored == 1)
        {
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.onerun);
        }
        else if (CGameSettings.ScoreScored == 2)
        {
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.tworun);
        }
        else if (CGameSettings.ScoreScored == 3)
        {
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.treerun);
        }
        // Pending non-striker stumping invokes are cancelled first, so a delayed stumping cannot
        // fire during the reset.
        FieldingModuleHandler.CancelNonStrikerStumpingInvokes();

        // The running controls are closed on every reset path, before the path is chosen.
        CGameFSM.Instance.UnLoadRunningControlPage();
        // Wait for a few seconds before calling Before Reset for Next ball.
        if (a_StartCoroutine)
        {
            // Three reset paths: a short delayed reset, an immediate reset, or, in replay, a 1 s
            // wait followed by AfterReplayCompleted.
            StartCoroutine(DelayResetOfBallBy(0.4f));
        }
        else if(!CGameSettings.ReplayMode)
        {
            InGameChangeStateTo(CInGameState.StateEvents.BeforeResetForNextBall);
        }
        else
        {
            LeanTween.delayedCall(1f,() => { AfterReplayCompleted(); } );
        }
    }

    private void UmpireAfterDRS(CUmpireState.StateEvents a_StateEvents, CUmpireModuleHandler.UmpireAnimationForStateCompleted aCallBack)
    {
        // The callback goes to the umpire handler together with the state; the camera is then set
        // for the umpire.
        UmpireModuleHandler.ChangeState(a_StateEvents, aCallBack);
        CameraModuleHandler.SetCameraForUmpire();
    }

    public void AfterDRS_Out(CUmpireState.StateEvents stateEvents)
    {
        // Ignores its state argument; both review callbacks only log and hide the review UI.
        Debug.Log("Out");
        CGameFSM.Instance.HideDRS();
    }

    public void AfterDRSNot_Out(CUmpireState.StateEvents stateEvents)
    {
        Debug.Log("Not Out");
        CGameFSM.Instance.HideDRS();
    }

    /// <summary>
    /// Applies a review result. Overturning not-out to out turns the ball into LBW and adds a
    /// wicket. Overturning LBW to not-out removes the wicket and clears both batsmen's wicket type.
    /// A review that upholds the call costs one review.
    /// </summary>
    public void AfterDRSCompleted(CBallDataVO a_lastballdata, string a_strWicketDes)
    {
        // The result string is matched exactly; any other string leaves the ball and every count
        // unchanged.
        if (a_strWicketDes == "OUT")
        {
            Debug.Log("AfterDRSCompleted Out");
            if (a_lastballdata.m_Wicket == CGameSettings.EWicketType.UMPIRE_NOT_OUT)
            {
                a_lastballdata.m_Wicket = CGameSettings.EWicketType.LBW;
                // The wicket is added to the batting side and the striker's wicket type is set to
                // LBW.
                if (CGameSettings.IsPlayerBatting)
                {
                    MatchScoreManager.m_UserMatchData.m_TotalWickets += 1;
                    var lBatsman = MatchScoreManager.m_UserMatchData.GetPlayerByID(MatchScoreManager.m_UserMatchData.CurrentStrikerId);
                    lBatsman.m_WicketType = CGameSettings.EWicketType.LBW;
                    UmpireAfterDRS(CUmpireState.StateEvents.Out, AfterDRS_Out);
                }
                else
                {
                    MatchScoreManager.m_OpponentMatchData.m_TotalWickets += 1;
                    var lBatsman = MatchScoreManager.m_OpponentMatchData.GetPlayerByID(MatchScoreManager.m_OpponentMatchData.CurrentStrikerId);
                    lBatsman.m_WicketType = CGameSettings.EWicketType.LBW;
                    UmpireAfterDRS(CUmpireState.StateEvents.Out, AfterDRS_Out);
                }
            }
            else
            {
                if (CGameSettings.IsPlayerBatting)
                {
                    // Both batting and bowling reviews are taken from m_UserMatchData; only the
                    // user's reviews are counted.
                    MatchScoreManager.m_UserMatchData.BattingReview -= 1;
                    UmpireAfterDRS(CUmpireState.StateEvents.Out, AfterDRS_Out);
                }
                else
                {
                    MatchScoreManager.m_UserMatchData.BowlingReview -= 1;
                    UmpireAfterDRS(CUmpireState.StateEvents.Out, AfterDRS_Out);
                }
            }

            

        }
        else if (a_strWicketDes == "NOT OUT")
        {
            Debug.Log("AfterDRSCompleted Not Out");
            // Only an LBW is overturned; any other wicket type costs a review instead.
            if (a_lastballdata.m_Wicket == CGameSettings.EWicketType.LBW)
            {
                // The second assignment decides the value; the ball ends as UMPIRE_NOT_OUT.
                a_lastballdata.m_Wicket = CGameSettings.EWicketType.NOT_OUT;
                a_lastballdata.m_Wicket = CGameSettings.EWicketType.UMPIRE_NOT_OUT;
                if (CGameSettings.IsPlayerBatting)
                {
                    // The wicket is removed from the batting side and both batsmen are set back to
                    // not out.
                    MatchScoreManager.m_UserMatchData.m_TotalWickets -= 1;
                    var lBatsman = MatchScoreManager.m_UserMatchData.GetPlayerByID(MatchScoreManager.m_UserMatchData.CurrentStrikerId);
                    lBatsman.m_WicketType = CGameSettings.EWicketType.NOT_OUT;
                    var lNonBatsman = MatchScoreManager.m_UserMatchData.GetPlayerByID(MatchScoreManager.m_UserMatchData.CurrentNonStrikerId);
                    lNonBatsman.m_WicketType = CGameSettings.EWicketType.NOT_OUT;
                    UmpireAfterDRS(CUmpireState.StateEvents.NotOut, AfterDRSNot_Out);
                }
                else
                {
                    MatchScoreManager.m_OpponentMatchData.m_TotalWickets -= 1;
                    var lBatsman = MatchScoreManager.m_OpponentMatchData.GetPlayerByID(MatchScoreManager.m_OpponentMatchData.CurrentStrikerId);
                    lBatsman.m_WicketType = CGameSettings.EWicketType.NOT_OUT;
                    var lNonBatsman = MatchScoreManager.m_OpponentMatchData.GetPlayerByID(MatchScoreManager.m_OpponentMatchData.CurrentNonStrikerId);
                    lNonBatsman.m_WicketType = CGameSettings.EWicketType.NOT_OUT;
                    UmpireAfterDRS(CUmpireState.StateEvents.NotOut, AfterDRSNot_Out);
                }
            }
            else
            {
                if (CGameSettings.IsPlayerBatting)
                {
                    MatchScoreManager.m_UserMatchData.BattingReview -= 1;
                    UmpireAfterDRS(CUmpireState.StateEvents.NotOut, AfterDRSNot_Out);
                }
                else
                {
                    MatchScoreManager.m_UserMatchData.BowlingReview -= 1;
                    UmpireAfterDRS(CUmpireState.StateEvents.NotOut, AfterDRSNot_Out);
                }
            }
        }
    }

    /// <summary>
    /// SetGameReadyForReset schedules this 1 s after a reset requested while in replay.
    /// </summary>
    public void AfterReplayCompleted()
    {
        ShowCheerLeader();                
    }

    /// <summary>
    /// After replay, a six while the player bats, or any dismissal while the player bowls, shows
    /// cheerleaders before the next ball. Everything else resets at once. Before the tutorial is
    /// done, cheerleaders never show.
    /// </summary>
    private void ShowCheerLeader()
    {
        // The replay reset runs first and may create and save m_matchdata before its last ball is
        // read below.
        ResetGamePlayBall_ReplayState();
        var lMatchData = m_matchdata;
        // Reads the last saved ball, so m_matchdata must be non-null here.
        var lBallData = lMatchData.GetLastBallData();
        if (CGameSettings.IsPlayerBatting)
        {
            if (CGameSettings.m_userPlayedTutorial == true)
            {
                    // Only a six brings cheerleaders when the player bats; fours and every other
                    // outcome go straight to the reset.
                    if (lBallData.m_CurrentBallBoundryType == CBallDataVO.eBallBoundryType.six)
                    {
                        CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                        CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                        CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.CheerleadersState);
                        // The cheerleader paths do not call ResetGamePlayBall here; the in-game
                        // cheerleader state takes over.
                        CameraModuleHandler.SetCameraForCheerLeader();
                    }
                    else
                    {
                        ResetGamePlayBall();
                    }               
            }
            else
            {
                ResetGamePlayBall();
            }
        }
        else
        {
            if (CGameSettings.m_userPlayedTutorial == true)
            {
                // NOT_OUT and UMPIRE_NOT_OUT fall to the default case and reset at once.
                switch (lBallData.m_Wicket)
                {
                    case CGameSettings.EWicketType.BOWLED:
                    case CGameSettings.EWicketType.CATCH:
                    case CGameSettings.EWicketType.HIT_WICKET:
                    case CGameSettings.EWicketType.LBW:
                    case CGameSettings.EWicketType.RUNOUT:
                    case CGameSettings.EWicketType.STUMPING:
                        {
                            CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                            CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                            CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.CheerleadersState);
                            CameraModuleHandler.SetCameraForCheerLeader();
                        }
                        break;
                    default:
                        ResetGamePlayBall();
                        break;
                }
            }
            else
            {
                ResetGamePlayBall();
            }
        }
        
    }

    private IEnumerator DelayResetOfBallBy(float a_Time)
    {
        // The 0.4 s wait from SetGameReadyForReset ends here; Unity drops the coroutine if this
        // object is disabled first.
        yield return new WaitForSeconds(a_Time);
        DebugUtils.Log("***Called from DelayResetOfBallBy 99999999999999", 8, DebugCategory.ALL);
        InGameChangeStateTo(CInGameState.StateEvents.BeforeResetForNextBall);
    }



    /// <summary>
    /// Replay-exit reset. It ends by saving the match unless the second innings is decided. The
    /// save uses the same slot rules as SavingLogic, except that in live-scenario mode nothing is
    /// saved.
    /// </summary>
    public void ResetGamePlayBall_ReplayState()
    {
        // The keeper may be absent, so its counters are reset only when it exists.
        if (WicketKeeperModuleHandler.WicketKeeper != null)
        {
            WicketKeeperModuleHandler.WicketKeeper.ResetCounters();
        }
        // Bowler and keeper leave the fielder list before the fielders are reset below.
        RemoveBowlerFromFielderList();
        RemoveWicketKeeperFromFielderList();


        GetStriker().DisableAllColliders();

        CGameFSM.Instance.UnLoadRunningControlPage();
        BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingIdleState);
        BallModuleHandler.ChangeStateTo(CBallState.StateEvents.Idle);
        StopFieldersLookAtBall();
        ResetFielderPositions();
        FieldingChangeStateTo(CFieldingState.StateEvents.FielderIdleState);
        StumpsModuleHandler.ResetStumps();
        BatsmanModuleHandler.Striker.SetAnimatorSpeed(1f);
        InGameChangeStateTo(CInGameState.StateEvents.BattingControlState);

        // Batsmen are returned to their default state only when nobody is out; an out batsman is
        // left for the exit sequence.
        if (CGameSettings.WicketType == CGameSettings.EWicketType.NOT_OUT || 
            CGameSettings.WicketType == CGameSettings.EWicketType.UMPIRE_NOT_OUT)
        {
            StrikerChangeStateTo(CStrikerState.StateEvents.None);
            NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
            SetDefaultResourceForBatsman();
        }
        ResetFielderPositions();
        
        WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperIdleState);
        if (WicketKeeperModuleHandler.WicketKeeper != null && WicketKeeperModuleHandler.WicketKeeper.transform != null)
        {
            WicketKeeperModuleHandler.m_vPositionToMove = WicketKeeperModuleHandler.WicketKeeper.transform.position;
            WicketKeeperModuleHandler.WicketKeeper.m_AnimationTargetSpeed = 1f;
        }
        UmpireModuleHandler.ResetUmpirePosition();
        BowlingModuleHandler.m_currentSpeed = 0.0f;

        // Settings are cleared after the wicket-type test above, which would always see NOT_OUT
        // otherwise.
        ResetGameSettingAllVariables();
        StumpsModuleHandler.ResetStumps();
        CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraIdleState);
        BallModuleHandler.ChangeStateTo(CBallState.StateEvents.Idle);
        UmpireModuleHandler.ResetUmpirePosition();
        CMatchScoreManager lMatchScoreManager = CMatchScoreManager.GetMatchScoreManagerInstance();
        // Nothing is saved while replay mode is still on, and ResumeMatch is then left as it is.
        if ((lMatchScoreManager != null) && (!CGameSettings.ReplayMode))
        {
            if (m_matchdata == null)
            {
                m_matchdata = new CMatchData();
            }
            m_matchdata.setMacthData(lMatchScoreManager);
            // True only in the second innings once the target is passed, wickets reach the
            // maximum, or the last ball is bowled. A finished match is not saved, so it cannot be
            // resumed.
            bool val = ((MatchScoreManager.GetTotalScore() > MatchScoreManager.GetTargetScore()) || (MatchScoreManager.GetTotalWickets() >= CGameSettings.m_MaxWickets) || (MatchScoreManager.GetTotalBalls() > CGameSettings.MaxBallToLoopAGame - 1)) && (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)  ;
            if (val == false)
            {
                // Nothing is saved before the tutorial is done.
                if (CGameSettings.m_userPlayedTutorial == false)
                {
                }
                else
                {
                    if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
                    {
                        SerializedSave.Save<CMatchData>("Tournamment_MatchData", m_matchdata);
                    }

                    // In live-scenario mode neither quick-match slot is written; the tournament
                    // write above does not depend on this test.
                    if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.LiveScenario)
                    {
                        if (CGameSettings.m_PlayingLiveScenarioQuickMatch)
                        {
                            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.IPLTournament)
                            {
                                SerializedSave.Save<CMatchData>("LS_CurrentQuickMatchData", m_matchdata);
                            }
                        }
                        else
                        {
                            // Any mode other than tournament or live scenario writes this slot
                            // here, while SavingLogic writes it only in quick match.
                            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.IPLTournament)
                            {
                                SerializedSave.Save<CMatchData>("CurrentQuickMatchData", m_matchdata);
                            }
                        }
                    }
                        
                }
            }

            // Cleared after every save attempt so a resume is used for one load only.
            CGameSettings.ResumeMatch = false;
        }
    }

    /// <summary>
    /// Resets keeper, stumps, fielders, batsmen and bowler without running MoveToNextBallLogic,
    /// clearing the per-ball settings or saving.
    /// </summary>
    public void AfterOverComplete_MoveToNextBallLogic()
    {
        if (WicketKeeperModuleHandler.WicketKeeper != null)
        {
            WicketKeeperModuleHandler.WicketKeeper.ResetCounters();
        }
        RemoveWicketKeeperFromFielderList();
        WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperIdleState);
        if (WicketKeeperModuleHandler.WicketKeeper != null && WicketKeeperModuleHandler.WicketKeeper.transform != null)
        {
            WicketKeeperModuleHandler.m_vPositionToMove = WicketKeeperModuleHandler.WicketKeeper.transform.position;
            WicketKeeperModuleHandler.WicketKeeper.m_AnimationTargetSpeed = 1f;
        }

        StumpsModuleHandler.ResetStumps();

        StopFieldersLookAtBall();
        ResetFielderPositions();
        FieldingChangeStateTo(CFieldingState.StateEvents.FielderIdleState);

        GetStriker().DisableAllColliders();
        BatsmanModuleHandler.Striker.SetAnimatorSpeed(1f);

        // As in the other resets, the batsmen return to their defaults only when nobody is out.
        if (CGameSettings.WicketType == CGameSettings.EWicketType.NOT_OUT ||
           CGameSettings.WicketType == CGameSettings.EWicketType.UMPIRE_NOT_OUT)
        {
            StrikerChangeStateTo(CStrikerState.StateEvents.None);
            NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
            SetDefaultResourceForBatsman();
        }
        RemoveBowlerFromFielderList();
        BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingIdleState);
        BowlingModuleHandler.m_currentSpeed = 0.0f;
    }

    private void AfterEveryBallWicketKeeperRest()
    {
        if (WicketKeeperModuleHandler.WicketKeeper != null)
        {
            WicketKeeperModuleHandler.WicketKeeper.ResetCounters();
        }
        RemoveWicketKeeperFromFielderList();
        WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperIdleState);
        if (WicketKeeperModuleHandler.WicketKeeper != null && WicketKeeperModuleHandler.WicketKeeper.transform != null)
        {
            // The keeper's move target becomes its current position, with normal animation speed.
            WicketKeeperModuleHandler.m_vPositionToMove = WicketKeeperModuleHandler.WicketKeeper.transform.position;
            WicketKeeperModuleHandler.WicketKeeper.m_AnimationTargetSpeed = 1f;
        }
    }

    private void AfterEveryBallStumpRest()
    {
        StumpsModuleHandler.ResetStumps();
    }

    /// <summary>
    /// Fielders stop watching the ball, return to position and go idle, in that order.
    /// </summary>
    private void AfterEveryBallFielderRest()
    {
        StopFieldersLookAtBall();
        ResetFielderPositions();
        FieldingChangeStateTo(CFieldingState.StateEvents.FielderIdleState);
    }

    /// <summary>
    /// MoveToNextBallLogic runs before the batsmen are reset, because it reads the wicket type that
    /// is cleared afterwards by ResetGameSettingAllVariables.
    /// </summary>
    public void AfterEveryBallBatsmanRest()
    {
        // Colliders are turned off and the animator speed restored before the next-ball decision,
        // which may swap the batsmen.
        GetStriker().DisableAllColliders();
        BatsmanModuleHandler.Striker.SetAnimatorSpeed(1f);

        MoveToNextBallLogic();        

        // After the tutorial, SwapBatsmanLogic inside MoveToNextBallLogic has reloaded WicketType
        // from the last saved ball, so this test sees that ball's result.
        if (CGameSettings.WicketType == CGameSettings.EWicketType.NOT_OUT ||
            CGameSettings.WicketType == CGameSettings.EWicketType.UMPIRE_NOT_OUT)
        {
            StrikerChangeStateTo(CStrikerState.StateEvents.None);
            NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);



            SetDefaultResourceForBatsman();
        }
    }

    /// <summary>
    /// The bowler leaves the fielder list, goes idle and has its speed cleared.
    /// </summary>
    public void AfterEveryBallBowlerRest()
    {
        RemoveBowlerFromFielderList();
        BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingIdleState);
        BowlingModuleHandler.m_currentSpeed = 0.0f;
    }

    private void AfterEveryBall_BallRest()
    {
        BallModuleHandler.ChangeStateTo(CBallState.StateEvents.Idle);
    }

    private void AfterEveryBallUmpireRest()
    {
        UmpireModuleHandler.ResetUmpirePosition();
    }

    /// <summary>
    /// Per-ball reset order: keeper, bowler, ball and batsmen first. The batsman step runs the
    /// next-ball logic, which can end the over, innings or match. Fielders, umpire, settings and
    /// stumps are then reset, and the match is saved last.
    /// </summary>
    internal void ResetGamePlayBall()
    {
        AfterEveryBallWicketKeeperRest();
        AfterEveryBallBowlerRest();
        AfterEveryBall_BallRest();
        AfterEveryBallBatsmanRest();
        AfterEveryBallFielderRest();  
        AfterEveryBallUmpireRest();
        // Settings are cleared after the batsman step, which reads the wicket type, and before the
        // stumps reset.
        ResetGameSettingAllVariables();
        AfterEveryBallStumpRest();
        //Save Data
        if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.LiveScenario)
        {
            // Live-scenario matches are never saved from here.
            SavingLogic();
        }
        // Set true at the end of every completed per-ball reset.
        CGameFSM.Instance.autoTapToContinueOn = true;
    }

    /// <summary>
    /// Saves the running match after each ball unless in replay or the second innings is decided;
    /// when decided, the HUD is hidden instead. Nothing is saved before the tutorial is done. A
    /// tournament always writes its own slot. A live-scenario quick match writes the LS slot, and
    /// otherwise only quick match writes the quick-match slot.
    /// </summary>
    public void SavingLogic()
    {
        // Save MatchScoreManager
        CMatchScoreManager lMatchScoreManager = CMatchScoreManager.GetMatchScoreManagerInstance();
        // No save while replay mode is on or when no score manager exists; ResumeMatch is then
        // left as it is.
        if ((lMatchScoreManager != null) && (!CGameSettings.ReplayMode))
        {
            if (m_matchdata == null)
            {
                m_matchdata = new CMatchData();
            }
            m_matchdata.setMacthData(lMatchScoreManager);
            // For example, in the second innings with a target of 150, a total of 151 makes this
            // true; with a 12-ball limit the 12th ball does too, since 12 > 11.
            bool val = ((MatchScoreManager.GetTotalScore() > MatchScoreManager.GetTargetScore()) || (MatchScoreManager.GetTotalWickets() >= CGameSettings.m_MaxWickets) || (MatchScoreManager.GetTotalBalls() > CGameSettings.MaxBallToLoopAGame - 1)) && (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning);
            if (val == false)
            {
                if (CGameSettings.m_userPlayedTutorial == false)
                {
                }
                else
                {
                    // A tournament writes its own slot first; the live-scenario test below still
                    // runs and can write a second slot.
                    if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
                    {
                        SerializedSave.Save<CMatchData>("Tournamment_MatchData", m_matchdata);
                    }

                    if (CGameSettings.m_PlayingLiveScenarioQuickMatch)
                    {
                        SerializedSave.Save<CMatchData>("LS_CurrentQuickMatchData", m_matchdata);

                    }
                    else
                    {
                        // Only quick match writes the quick-match slot here.
                        if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.LiveScenario && CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.QuickMatch)
                        {
                            SerializedSave.Save<CMatchData>("CurrentQuickMatchData", m_matchdata);
                        }
                    }
                    
                }
            }
            else
            {
                // A decided match is not saved; the score HUD is hidden instead.
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
            }
            // The resume flag is cleared after every attempt, saved or not, whenever a score
            // manager exists outside replay.
            CGameSettings.ResumeMatch = false;
        }
    }

    public void DeleteTournamentMatchData()
    {
        // The cached slot is cleared only when the file existed; a missing file leaves
        // m_Tournamentmatchdata untouched.
        string lMatchDataType = "Tournamment_MatchData";
        if (SerializedSave.FileExist(lMatchDataType))
        {
            SerializedSave.DeleteFile(lMatchDataType);
            m_Tournamentmatchdata = null;
        }
    }

    /// <summary>
    /// Deletes only the slot of the current match kind and clears the matching cached data; a
    /// missing file is ignored.
    /// </summary>
    public void DeleteQuickMatchData()
    {
        string lMatchDataType;
        if (CGameSettings.m_PlayingLiveScenarioQuickMatch)
        {
            lMatchDataType = "LS_CurrentQuickMatchData";

            if (SerializedSave.FileExist(lMatchDataType))
            {
                SerializedSave.DeleteFile(lMatchDataType);
                m_LSmatchdata = null;
            }
        }
        else
        {
            lMatchDataType = "CurrentQuickMatchData";

            if (SerializedSave.FileExist(lMatchDataType))
            {
                SerializedSave.DeleteFile(lMatchDataType);
                m_matchdata = null;
            }
        }
    }

    /// <summary>
    /// Per-ball reset of the shared static settings. Anything added to per-ball state must be reset
    /// here, or it carries into the next ball.
    /// </summary>
    private void ResetGameSettingAllVariables()
    {
        CGameSettings.m_bShotAnimationPlayed = false;
        CGameSettings.m_bNonStrikerARunCompleted = false;
        CGameSettings.m_bStrikerARunCompleted = false;
        CGameSettings.m_bBallBodyHit = false;
        CGameSettings.m_bEdgeHitProbability = false;
        CGameSettings.m_eMissedProbability = false;
        CGameSettings.m_BatsmanAnimationTargetSpeed = 1f;
        CGameSettings.m_WicketkeeperAnimationTargetSpeed = 1f;
        CGameSettings.m_bBoundaryHit = false;
        CGameSettings.m_EMajorShot = CGameSettings.EMajorShot.None;
        CGameSettings.IsBallFielded = false;
        CGameSettings.BallCanBeHit = false;
        CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.None;
        CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.None;
        CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
        CGameSettings.BallHitRegion = CGameSettings.EBallHitRegion.None;
        // An empty expected grid lets CheckIfWideBall flag the next ball as wide again.
        CGameSettings.m_ExpectedGridPosition = string.Empty;
        CGameSettings.IsFirstBounce = false;
        CGameSettings.m_bBatsmanRunningStarted = false;
        CGameSettings.m_bOnWKStumped = false;
        CGameSettings.m_bStrikerConsecutiveRun = false;
        CGameSettings.m_bNonStrikerConsecutiveRun = false;
        CGameSettings.m_bCancelTheRunNow = false;
        CGameSettings.m_bBallHit = false;
        CGameSettings.BallAndShotInSameRegion = false;
        CGameSettings.m_BattingAIRuns = 0;
        CGameSettings.m_EMajorShot = CGameSettings.EMajorShot.None;
        // Edge type goes to None, which CalculateEdgeProbability leaves without a shot mapping.
        CGameSettings.m_eEdgeParam = CGameSettings.EdgeType.None;
        CGameSettings.ShotTrajectoryCategory = CGameSettings.EBattingShotTrajectoryCategory.None;
        // The throw target goes back to the keeper's hands.
        CGameSettings.m_eThrowAt = CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand;
        CGameSettings.m_IsFielderAvailableAtNonStrikerEndForStumping = false;
        CGameSettings.m_IsFielderAvailableAtStrikerEndForStumping = false;
        CGameSettings.m_EBallType = CGameSettings.EBallType.NORMAL_BALL;
        CGameSettings.m_iStrikerScoreForRunning = 0;
        CGameSettings.m_iNonStrikerScoreForRunning = 0;
        CGameSettings.m_bBatsmanCrossOverDone = false;
        // WicketType and TempWicketType both return to NOT_OUT, which the batsman resets test for.
        CGameSettings.WicketType = CGameSettings.EWicketType.NOT_OUT;
        CGameSettings.TempWicketType = CGameSettings.EWicketType.NOT_OUT;
        CGameSettings.CurrentFielderId = -1;
        CGameSettings.m_eWKSideMovement = CGameSettings.EWicketkeeperMovement.DoNotMove;
        CGameSettings.ScoreScored = 0;
        CGameSettings.m_bWicketkeeperMissTheBall = false;
        CGameSettings.m_GoingToBeWideBall = false;
        // OverComplete, ReplayMode and the free-hit flag are not reset here, so they survive the
        // per-ball reset.
        CGameSettings.m_CancelRunCounter = 0;
    }

    /// <summary>
    /// The bowler joins the fielders at release (StartBallDelivery) and is removed here; the flag
    /// makes a second removal a no-op.
    /// </summary>
    private void RemoveBowlerFromFielderList()
    {
        if (BowlingModuleHandler.m_bBowlerFielding)
        {
            var lBowler = BowlingModuleHandler.Bowler;
            if (lBowler != null)
            {
                FieldingModuleHandler.RemoveBowlerFromList(lBowler.IGPlayer.m_iID);
            }
            BowlingModuleHandler.m_bBowlerFielding = false;
        }
    }

    /// <summary>
    /// Forwarded to the fielding handler; RemoveWicketKeeperFromFielderList undoes it at each
    /// reset.
    /// </summary>
    internal void AddWicketKeeperToFieldingList()
    {
        FieldingModuleHandler.AddWicketKeeperToFieldingList();
    }

    public void RemoveWicketKeeperFromFielderList()
    {
        // Unlike bowler removal, no flag is checked, so removal is requested on every reset when a
        // keeper exists.
        var lWicketKeeper = WicketKeeperModuleHandler.WicketKeeper;
        if (lWicketKeeper != null)
        {
            FieldingModuleHandler.RemoveWicketKeeperFromList(lWicketKeeper.IGPlayer.m_iID);
        }
        // The keeper-fielding flag is cleared even when there is no keeper.
        WicketKeeperModuleHandler.m_bWicketKeeperFielding = false;
    }

    /// <summary>
    /// Both the old and the new HUD pages are updated; either may be absent.
    /// </summary>
    public void UpdateScore()
    {
        CInGameScoreHudPage lIngameScoreHUDPage = CGameFSM.Instance.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CInGameScoreHudPage;            
        if (lIngameScoreHUDPage != null)
        {
            lIngameScoreHUDPage.UpdateInGameScoreHUD();
        }
        CNewInGameScoreHud lNewIngameScoreHUDPage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        if (lNewIngameScoreHUDPage != null)
        {
            lNewIngameScoreHUDPage.UpdateInGameScoreHUD();
        }
    }

    /// <summary>
    /// Same two-page pattern as UpdateScore, resetting the HUD instead of refreshing it.
    /// </summary>
    private void ResetScore()
    {
        CInGameScoreHudPage lIngameScoreHUDPage = CGameFSM.Instance.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CInGameScoreHudPage;
        if (lIngameScoreHUDPage != null)
        {
            lIngameScoreHUDPage.ResetInGameScoreHUD();
        }
        CNewInGameScoreHud lNewIngameScoreHUDPage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        if (lNewIngameScoreHUDPage != null)
        {
            lNewIngameScoreHUDPage.ResetInGameScoreHUD();
        }
    }

    /// <summary>
    /// Same two-page pattern, clearing only this over's part of the HUD at the end of an over.
    /// </summary>
    public void ResetHUDForThisOverOnly()
    {
        CInGameScoreHudPage lIngameScoreHUDPage = CGameFSM.Instance.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CInGameScoreHudPage;            
        if (lIngameScoreHUDPage != null)
        {
            lIngameScoreHUDPage.ResetHUDForThisOverOnly();
        }
        CNewInGameScoreHud lNewIngameScoreHUDPage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        if (lNewIngameScoreHUDPage != null)
        {
            lNewIngameScoreHUDPage.ResetHUDForThisOverOnly();
        }
    }

    public void CameraStateCheck()
    {
        // The umpire goes to alert and the camera is set for it before the camera state below is
        // chosen.
        UmpireModuleHandler.ChangeState(CUmpireState.StateEvents.Alert);
        CameraModuleHandler.SetCameraForUmpire();
        // Same camera choice as GamePlayStartHandler.
        if (CGameSettings.IsPlayerBatting)
        {
            if (CCameraSetting.m_SwitchInGameCamera)
            {
                CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraIdleState);
            }
            else
            {
                CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraUserBattingState);
            }

        }
        else
        {
            CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraIdleState);
        }
    }

    public void CheckScoreHUDAndShowUmpire()
    {
        // The major-shot tag needs both the score and the boundary flag; for example, four runs
        // taken between the wickets leaves it None.
        if (CGameSettings.ScoreScored == 4)
        {
            if (CGameSettings.m_bBoundaryHit)
            {
                CGameSettings.m_EMajorShot = CGameSettings.EMajorShot.FourHit;
            }

        }
        else if (CGameSettings.ScoreScored == 6)
        {
            if (CGameSettings.m_bBoundaryHit)
            {
                CGameSettings.m_EMajorShot = CGameSettings.EMajorShot.SixHit;
            }
        }
        DebugUtils.Log("----------------4", 8, DebugCategory.ALL);
        // Always resets straight away, without the delayed coroutine.
        SetGameReadyForReset();
    }

    public void OnHawkeyeSkipClick()
    {
        // Skipping the review view goes to the over indicator, resets the camera and clears the
        // over flag.
        InGameChangeStateTo(CInGameState.StateEvents.OverCompleteIndicator);

        CameraStateCheck();
        CGameSettings.OverComplete = false;
    }

    /// <summary>
    /// Innings end: the HUD is reset and hidden before the score state. InningEndCalled then stops
    /// the fielding-side handlers and restores the team strength from before boosts.
    /// </summary>
    private void checkInningEnd()
    {
        ResetScore();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        InGameChangeStateTo(CInGameState.StateEvents.ScoreState);
        MatchScoreManager.ResetThisOverData();
        InningEndCalled();
    }

    /// <summary>
    /// bMatchEnded is set first, so every later call sees the match as over.
    /// </summary>
    private void checkMatchEnd()
    {
        CGameSettings.bMatchEnded = true;
        ResetScore();
        
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);

        InGameChangeStateTo(CInGameState.StateEvents.ResultState);
        MatchScoreManager.ResetThisOverData();
        GameEndCalled();
        // Partnerships are cleared only after GameEndCalled has asked for the scorecard.
        MatchScoreManager.m_lstOfPartnership.Clear();
    }

    private void SetAfterOverCompleted()
    {

    }

    /// <summary>
    /// Over end. Ends swap, then a wicket on the last ball goes to batsman exit first. Otherwise
    /// the bowler side goes to bowler selection, and the batting side gets a new AI bowler and the
    /// over indicator. An interstitial may then be shown.
    /// </summary>
    private void CheckCurrentOverEnd()
    {
        ResetHUDForThisOverOnly();
        // Ends swap at every over end, on top of any run-based swap made earlier in
        // MoveToNextBallLogic.
        BatsmanModuleHandler.SwapBatsmans();
        if (!CGameSettings.IsPlayerBatting)
        {
            if (MatchScoreManager.ISWicketOnLastBall())
            {
                InGameChangeStateTo(CInGameState.StateEvents.BatsmanExit);
            }
            else
            {
                InGameChangeStateTo(CInGameState.StateEvents.BowlingSelectionState);
                CGameSettings.OverComplete = false;
            }
        }
        else
        {
            // A new AI bowler is picked and set idle before the batting side's next state.
            BowlingModuleHandler.SetNewAIBowler();
            BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingIdleState);
            if (MatchScoreManager.ISWicketOnLastBall())
            {
                // Marks that the batting order is chosen because of a fallen wicket.
                CGameSettings.m_BattingOrderSelection = (CGameSettings.EOrderSelectionLocation.FALL_OF_WICKET);                    
                InGameChangeStateTo(CInGameState.StateEvents.BatsmanExit);
            }
            else
            {
                BatsmanModuleHandler.StrikerChangeStateTo(CStrikerState.StateEvents.None);
                BatsmanModuleHandler.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
                InGameChangeStateTo(CInGameState.StateEvents.OverCompleteIndicator);
                
                CameraStateCheck();
                CGameSettings.OverComplete = false;
            }
        }

        // Integer division on balls, so partial overs are dropped. For example, 11 balls gives
        // "1".
        var lOversCompleted = (MatchScoreManager.GetTotalBalls() / 6).ToString();
        // The limit is truncated the same way; for example, a 12-ball game gives "2".
        var lMaxOvers = (CGameSettings.MaxBallToLoopAGame / 6).ToString();

        // The placement name is chosen per mode; in any other mode the previous placementName
        // stays for the ad check below.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.QuickMatch)
        {
            Debug.Log("QuickMatch Over End:" + lOversCompleted + "::" + CGameSettings.m_userPlayedTutorial + "::" + PlayerPrefs.GetInt("DisplayAd", 1));
            CNetworkManager.placementName = "belrovan_qm_2_batting_1_over";
            if (CGameSettings.IsPlayerBatting)
            {
                CNetworkManager.placementName = "belrovan_qm_" + lMaxOvers + "_batting_" + lOversCompleted + "_over";
            }
            else
            {
                CNetworkManager.placementName = "belrovan_qm_" + lMaxOvers + "_bowling_" + lOversCompleted + "_over";
            }
        }
        else if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
        {
            Debug.Log("Tournament Over End:" + lOversCompleted + "::" + CGameSettings.m_userPlayedTutorial + "::" + PlayerPrefs.GetInt("DisplayAd", 1));
            CNetworkManager.placementName = "belrovan_tou_5_batting_1_over";
            if (CGameSettings.IsPlayerBatting)
            {
                CNetworkManager.placementName = "belrovan_tou_5_batting_" + lOversCompleted + "_over";
            }
            else
            {
                CNetworkManager.placementName = "belrovan_tou_5_bowling_" + lOversCompleted + "_over";
            }
        }
        else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LiveScenario)
        {
            Debug.Log("Live Scenario Over End:" + lOversCompleted + "::" + CGameSettings.m_userPlayedTutorial + "::" + PlayerPrefs.GetInt("DisplayAd", 1));
            CNetworkManager.placementName = "belrovan_live_scenario_match_compel";
        }

        // The interstitial shows only after the tutorial, with the DisplayAd pref at its default
        // of 1, and when the network manager reports an ad ready for the placement.
        if ((CGameSettings.m_userPlayedTutorial) && PlayerPrefs.GetInt("DisplayAd", 1) == 1 && 
            CNetworkManager.Instance.checkForInterstitial(CNetworkManager.placementName))
           {
               CNetworkManager.Instance.displayInterstitial(CNetworkManager.placementName);
           }
           // This over's data is cleared after the ad check, on every path.
           CGameFSM.Instance.MatchScoreManager.ResetThisOverData();
    }



    /// <summary>
    /// Abandoning the tutorial ends the match and deletes both quick-match saves, but not the
    /// tournament save.
    /// </summary>
    public void skipTutorial()
    {

        // Reports the skip as two analytics events, one of them carrying the stored user id.
        Dictionary<string, string> customEvent = new Dictionary<string, string>();
        customEvent.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        CNetworkManager.Instance.sendSwrveEventWithParams("action.skip_tutorial", customEvent);
        CNetworkManager.Instance.sendSwrveEvent("skip_tutorial");
        // The match is marked ended and live-scenario play is cleared before the score and state
        // teardown.
        CGameSettings.bMatchEnded = true;
        CGameSettings.m_PlayingLiveScenarioQuickMatch = false;
        ResetScore();

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        MatchScoreManager.ResetThisOverData();
        GameEndCalled();
        MatchScoreManager.m_lstOfPartnership.Clear();

        // Avatars are destroyed before CleanUpAfterMatch stops the handlers, and then the game
        // scene is replaced by the empty scene.
        DestroyAllAvatar();
        InGameChangeStateTo(CInGameState.StateEvents.None);
        CleanUpAfterMatch();
        MBSingleton<CSceneLoadingHandler>.Instance.SwitchLevel(CGameSettings.EGameScenes.GameSceneUI, CGameSettings.EGameScenes.EmptyScene);
        CGameFSM.Instance.DestroyGameRelatedAssets();

        // Each file is deleted only if present, and its cached field is cleared only then.
        if (SerializedSave.FileExist("CurrentQuickMatchData"))
        {
            SerializedSave.DeleteFile("CurrentQuickMatchData");
            m_matchdata = null;
        }

        if (SerializedSave.FileExist("LS_CurrentQuickMatchData"))
        {
            SerializedSave.DeleteFile("LS_CurrentQuickMatchData");
            m_LSmatchdata = null;
        }
        CGameFSM.Instance.tutorialSkipButton.SetActive(false);
        CGameFSM.Instance.tutorialFadeImage.SetActive(false);
        CGameFSM.Instance.stadiumAdBanners.SetActive(true);
        // Returns to player selection after all teardown.
        CGameFSM.Instance.TransitionTo(CGameState.StateEvents.START_PLAYER_SELECTION_STATE);
    }
 
    /// <summary>
    /// Decides what follows a ball: match end, innings end, over end, batsman exit, or the next
    /// delivery. The batsmen are swapped before this decision.
    /// </summary>
    public void MoveToNextBallLogic()
    {
        // Live scenario has its own end rules; the other modes share the last branch.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LiveScenario)
        {
            // Live scenario ends at the wicket or ball limit, or once the wickets lost (when
            // batting) or the runs conceded (when bowling) since the scenario's starting figures
            // exceed what the scenario allows.
            bool val = ((
                (MatchScoreManager.GetTotalWickets() >= CGameSettings.m_MaxWickets) ||
                (MatchScoreManager.GetTotalBalls() > CGameSettings.MaxBallToLoopAGame - 1)) );

            CIPLMatchData lCurrentLSData = CGameFSM.Instance.Current_LS_MatchData;

            if(CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
            {
                if(CGameSettings.IsPlayerBatting)
                {
                    // For example, starting the innings 3 wickets down with 2 allowed, reaching 6
                    // down is 3 more than 2 and ends the match.
                    if(MatchScoreManager.GetTotalWickets() - lCurrentLSData.FirstInningData.TotalWickets
                        > lCurrentLSData.MatchData.totalWicketsRemaining)
                    {
                        val = true;
                    }
                }
                else
                {
                    // For example, starting from 80 runs with 40 allowed, reaching 121 concedes 41
                    // and ends the match.
                    if (MatchScoreManager.GetTotalScore() - lCurrentLSData.FirstInningData.TotalRuns
                        > lCurrentLSData.MatchData.totalRunsRemaining)
                    {
                        val = true;
                    }
                }
            }
            else
            {
                if (CGameSettings.IsPlayerBatting)
                {
                    if (MatchScoreManager.GetTotalWickets() - lCurrentLSData.SecondInningData.TotalWickets
                        > lCurrentLSData.MatchData.totalWicketsRemaining)
                    {
                        val = true;
                    }
                }
                else
                {
                    if (MatchScoreManager.GetTotalScore() - lCurrentLSData.SecondInningData.TotalRuns
                        > lCurrentLSData.MatchData.totalRunsRemaining)
                    {
                        val = true;
                    }
                }
            }           

            // Ends are swapped from the last ball before the outcome is chosen.
            SwapBatsmanLogic();
            if (val)
            {
                // Every UI page is hidden before the result state.
                RI_UIManager.Instance.HideAllpages();
                checkMatchEnd();
                System.DateTime endTime = System.DateTime.UtcNow; 
                string ballsCheck = (MatchScoreManager.GetTotalBalls()/6).ToString();
                System.TimeSpan timeElapsed = endTime - CGameFSM.Instance.matchTotalTime;
                // The shared dictionary is cleared and refilled, so it holds only this event's
                // values.
                Dictionary<string, string> customEvent = CGameFSM.Instance.swerveDictionary;
                customEvent.Clear();
                customEvent.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
                customEvent.Add("elasped_time", timeElapsed.TotalSeconds.ToString());
                customEvent.Add("context", "quick_match_complete_" + (CGameSettings.MaxBallToLoopAGame / 6).ToString());
                customEvent.Add("coins", CGameSettings.GetUserCurrency().ToString());
                customEvent.Add("result", MatchScoreManager.MatchResult.ToString());
                if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.QuickMatch)
                {
                    CNetworkManager.Instance.sendSwrveEventWithParams("timing.quick_match_match_complete_" + ballsCheck, customEvent);
                }
                
            }
            else if (CGameSettings.OverComplete)
            {
                System.DateTime startDTTime = System.DateTime.UtcNow;
                System.TimeSpan timeSpan = startDTTime - CGameFSM.Instance.startDtTime;
                Dictionary<string, string> customEvent = CGameFSM.Instance.swerveDictionary;
                customEvent.Clear();
                customEvent.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
                customEvent.Add("elasped_time", timeSpan.TotalSeconds.ToString());
                customEvent.Add("context", timeSpan.TotalSeconds.ToString());
                customEvent.Add("coins", CGameSettings.GetUserCurrency().ToString());
                string ballsCheck = (MatchScoreManager.GetTotalBalls() / 6).ToString();
                if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.QuickMatch)
                {
                   CNetworkManager.Instance.sendSwrveEventWithParams("timing.quick_match_over_complete_" + ballsCheck, customEvent);
                }
                CheckCurrentOverEnd();
            }
            else if (MatchScoreManager.ISWicketOnLastBall())
            {
                if (CGameSettings.ReplayMode)
                {
                    InGameChangeStateTo(CInGameState.StateEvents.BatsmanExit);
                }
                else
                {
                    InGameChangeStateTo(CInGameState.StateEvents.BatsmanExit);
                }
            }
            else
            {
                // No over or wicket event: the next ball's control state and camera follow.
                CheckBattingOrBowling();
                CameraStateCheck();
            }

            // The HUD is refreshed after every live-scenario outcome.
            UpdateScore();
        }
        else if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning && 
            CGameSettings.m_userPlayedTutorial == false)
        {

            // First Ball of 2nd inning
            if (MatchScoreManager.GetTotalBalls() == 1)
            {
                // In the tutorial the match stops right after the first ball of the second
                // innings; any other ball in this branch changes nothing here.
                CGameSettings.bMatchEnded = true;
                ResetScore();
                RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
                CGameFSM.Instance.TransitionTo(CGameState.StateEvents.START_PLAYER_SELECTION_STATE);
                MatchScoreManager.ResetThisOverData();
                GameEndCalled();
                MatchScoreManager.m_lstOfPartnership.Clear();
                CGameFSM.Instance.tutorialSkipButton.SetActive(false);
                CGameFSM.Instance.tutorialFadeImage.SetActive(false);
                CGameFSM.Instance.stadiumAdBanners.SetActive(true);
                DestroyAllAvatar();
                InGameChangeStateTo(CInGameState.StateEvents.None);
                // CleanUpAfterMatch runs after the avatars are destroyed and before the scene
                // switch.
                CleanUpAfterMatch();
                MBSingleton<CSceneLoadingHandler>.Instance.SwitchLevel(CGameSettings.EGameScenes.GameSceneUI, CGameSettings.EGameScenes.EmptyScene);
            }
        }
        else
        {
            // val is the second-innings result condition; val2 is the first-innings end on all
            // balls or all wickets. val2 is tested first, and the two cannot both hold.
            bool val = (((
                 MatchScoreManager.GetTotalScore() > MatchScoreManager.GetTargetScore()) ||
                (MatchScoreManager.GetTotalWickets() >= CGameSettings.m_MaxWickets) ||
                (MatchScoreManager.GetTotalBalls() > CGameSettings.MaxBallToLoopAGame - 1)) &&
                (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning));

            // For example, with a 12-ball limit, the 12th ball of the first innings makes this
            // true, since 12 > 11.
            bool val2 = (((
                MatchScoreManager.GetTotalBalls() > CGameSettings.MaxBallToLoopAGame-1 || 
                (MatchScoreManager.GetTotalWickets() >= CGameSettings.m_MaxWickets))) && (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)); 

            // As in live scenario, ends are swapped before the outcome is chosen.
            SwapBatsmanLogic();
            if (val2)
            {
                checkInningEnd();

                if(CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
                {
                    CNetworkManager.placementName = "belrovan_tournament_innings_complet";
                }
                else
                {
                    // The placement text uses completed overs from integer division.
                    CNetworkManager.placementName = "belrovan_inning_complete_" + (MatchScoreManager.GetTotalBalls() / 6).ToString() + "_overs";
                }
                
            }
            else if (val)
            {
                checkMatchEnd();

                if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
                {
                    CNetworkManager.placementName = "belrovan_tournament_match_complete";
                }
                else
                {
                    CNetworkManager.placementName = "belrovan_match_complete_" + (MatchScoreManager.GetTotalBalls() / 6).ToString() + "_overs";
                }
            }
            else if (CGameSettings.OverComplete)
            {
                CheckCurrentOverEnd();
            }
            else if (MatchScoreManager.ISWicketOnLastBall())
            {
                if (CGameSettings.ReplayMode)
                {
                    InGameChangeStateTo(CInGameState.StateEvents.BatsmanExit);
                }
                else
                {
                    InGameChangeStateTo(CInGameState.StateEvents.BatsmanExit);
                }
            }
            else
            {
                CheckBattingOrBowling();
                CameraStateCheck();
            }

            UpdateScore();

            // In the tutorial the scorecard after the first innings is skipped automatically.
            if (val2 && CGameSettings.m_userPlayedTutorial == false)
            {
                CNewScorePage aScoreCard = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE) as CNewScorePage;
                aScoreCard.OnClickSkip();
            }
        }
    }

    /// <summary>
    /// Runs only after the tutorial. Swaps ends from the last saved ball.
    /// </summary>
    private void SwapBatsmanLogic()
    {
        // Runs only after the tutorial; during it the batsmen are not swapped from ball data.
        if (CGameSettings.GetUserPlayerTutorial())
        {
            CMatchData lMatchData = Instance.m_matchdata;
            // m_matchdata must be non-null here; its last ball supplies the runs, the crossing
            // flag and the wicket.
            CBallDataVO lballdata = lMatchData.GetLastBallData();

            BatsmanModuleHandler.m_ProvisionalRuns = lballdata.m_ProvisionalRuns;
            CGameSettings.m_bBatsmanCrossOverDone = lballdata.m_bBatsmanCrossOverDone;
            // WicketType and ScoreScored are overwritten from that ball, so later checks in this
            // reset see the saved values.
            CGameSettings.WicketType = lballdata.m_Wicket;
            CGameSettings.ScoreScored = lballdata.m_RunsScored;

            switch (CGameSettings.WicketType)
            {
                // On a catch, an even run count swaps ends when the batsmen had crossed, and an
                // odd count swaps ends when they had not.
                case CGameSettings.EWicketType.CATCH:
                    {
                        if (CGameSettings.m_bBatsmanCrossOverDone)
                        {
                            // For example, a catch after 2 provisional runs with the batsmen
                            // crossed swaps them, and so does a catch after 1 run without
                            // crossing.
                            if((BatsmanModuleHandler.m_ProvisionalRuns % 2) == 0)
                            {
                                BatsmanModuleHandler.SwapBatsmans();
                            }
                        }
                        else
                        {
                            if((BatsmanModuleHandler.m_ProvisionalRuns % 2) == 1)
                            {
                                BatsmanModuleHandler.SwapBatsmans();
                            }
                        }
                    }
                    break;

                // On a run-out, an even count swaps only after a crossing, and an odd count swaps
                // only without one.
                case CGameSettings.EWicketType.RUNOUT:
                    {
                        // For example, a run-out on 1 run without crossing swaps ends, and so does
                        // a run-out on 2 runs after crossing.
                        if((CGameSettings.ScoreScored%2) == 0)
                        {
                            if(CGameSettings.m_bBatsmanCrossOverDone)
                            {
                                BatsmanModuleHandler.SwapBatsmans();
                            }
                            else
                            {
                                //Do Nothing...
                            }
                        }
                        else if((CGameSettings.ScoreScored % 2) == 1)
                        {
                            if(CGameSettings.m_bBatsmanCrossOverDone)
                            {
                                //Do nothing...
                            }
                            else
                            {
                                BatsmanModuleHandler.SwapBatsmans();
                            }
                        }

                      
                    }
                    break;

                // Otherwise an odd score swaps the batsmen. For example, 3 runs swaps them and 4
                // does not.
                default:
                    {
                        if ((CGameSettings.ScoreScored % 2) == 1)
                        {
                            BatsmanModuleHandler.SwapBatsmans();
                        }
                        else
                        {
                            //Do Nothing...
                        }
                    }
                    break;
            }

            // Cleared so the next ball starts with no provisional runs.
            BatsmanModuleHandler.m_ProvisionalRuns = 0;
        }
    }

    private void GameEndCalled()
    {
        // Clears the over flag and the per-ball settings before the scorecard is shown.
        CGameSettings.OverComplete = false;
        ResetGameSettingAllVariables();
        CGameFSM.Instance.OnScoreCardShow();
    }

    private void InningEndCalled()
    {
        CGameSettings.OverComplete = false;
        ResetGameSettingAllVariables();
        // After the scorecard, avatars are destroyed and the fielding-side and batsman handlers
        // stopped, then the innings data is reset.
        CGameFSM.Instance.OnScoreCardShow();
        DestroyAllAvatar();
        BowlingModuleHandler.DoStop();
        FieldingModuleHandler.DoStop();
        WicketKeeperModuleHandler.DoStop();
        BatsmanModuleHandler.DoStop();
        MatchScoreManager.ResetAfterInningData();
        // Both strength values are restored from the pre-boost value before the strength manager
        // is updated.
        CGameSettings.m_MyTeamStrength = CGameSettings.totalTeamStrength = CGameSettings.m_MyTeamStrengthBeforeBoost;
        CTeamStrengthManager.teamStrengthManager.setTeamStrengthParamaters(CTeamStrengthManager.teamStrengthManager.getMyteamStrength());
    }

    public void ChangeBowlerSide()
    {

    }

    public void ScaleDownMarker()
    {
        // Both tweens take 0.2 s with no delay, so the marker moves and shrinks together.
        UIEffects.moveElementFrom(CGameFSM.Instance.m_BowlingMarkerObject, m_OriginalPosition, m_ApproximatePositon, 0.2f, 0f);
        UIEffects.scaleElementToZero(CGameFSM.Instance.m_BowlingMarkerObject, CGameFSM.Instance.startMarkerSize, CGameFSM.Instance.endMarkerSize, 0.2f, 0f);
    }

    public void StartBallDelivery()
    {
        if(CDebugSettings.Instance.isBallTrailVisibleWhileBowling)
            BallModuleHandler.BallTrailWhileBowling(true);
        // The ball is reparented before its start position and release time are stored.
        BallModuleHandler.Reparent();
        CGameSettings.m_vBallStartPos = BallModuleHandler.Ball.transform.position;
        // Release time is measured from level load.
        CGameSettings.m_TimeBallDetachedFromBowlerHand = Time.timeSinceLevelLoad;
        BallModuleHandler.ChangeStateTo(CBallState.StateEvents.BowlingProjectile);
        // Striker colliders turn on at release; the per-ball resets turn them off again.
        GetStriker().EnableAllColliders();
        // The bowler joins the fielders here and leaves them in RemoveBowlerFromFielderList at the
        // next reset.
        FieldingModuleHandler.AddBowlerToFieldingList(BowlingModuleHandler.Bowler);
        BowlingModuleHandler.Bowler.EnableAllAttemptTriggers();
        BowlingModuleHandler.m_bBowlerFielding = true;
        BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingNone);
    }

    internal void SetBowlerSide()
    {
        BowlingModuleHandler.SetBowlerSide(BowlingData.bowlingSide);
    }

    /// <summary>
    /// Extends the line from a_startPos through a_endPos by a_distance on the ground plane. For
    /// example, start (0,0,0), end (0,0,10) and distance 5 give (0,0,15). When start and end share
    /// x and z, Normalize leaves a zero vector and a_endPos is returned.
    /// </summary>
    private Vector3 GetPositionByDirectionAndDistance(Vector3 a_startPos, Vector3 a_endPos, float a_distance)
    {
        Vector3 lLaunchPosition = Vector3.zero;

        Vector3 lGoalVec = a_endPos - a_startPos; //end point relative to start
        lGoalVec.y = 0;
        lGoalVec.Normalize();
        lLaunchPosition = a_endPos + lGoalVec * Mathf.Abs(a_distance);
        return lLaunchPosition;
    }

    public void SetBowlingData()
    {
        // When the player bats the AI bowls, and when the player bowls the user's data is set up.
        if (CGameSettings.IsPlayerBatting)
        {
            BowlingModuleHandler.SetupAIBowlingData();
        }
        else
        {
            BowlingModuleHandler.SetupUserBowlingData();
        }
        // The trajectory is sampled at the fixed timestep and stored in the bowling handler, where
        // CheckIfWideBall and the grid lookups read it.
        SetBowlingTrajectoryPositions(new CBowlingSimulation().GetTrajectoryPoints(BowlingData, Time.fixedDeltaTime));

        if (CDebugSettings.Instance.showBowlingTranjectoryEndPoint)
        {
            // The debug sphere is created once and only moved after that.
            if (unwantedGO == null)
            {
                unwantedGO = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                unwantedGO.name = "_CalculatedEndPoint";
                unwantedGO.transform.parent = CDebugSettings.Instance.m_transform;
                unwantedGO.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            }

            unwantedGO.transform.position = BowlingData.endPosition;
        }

        // Counts deliveries in a cycle of 1 to 5 and then 0, so the sixth ball resets it.
        m_BallDeliveryRestriction += 1;
        if (m_BallDeliveryRestriction % 6 == 0)
        {
            m_BallDeliveryRestriction = 0;
        }
    }

    public void ResetBallParent()
    {
        BallModuleHandler.Reparent();
    }

    /// <summary>
    /// One handler starts per frame, so setup is spread across frames.
    /// </summary>
    public IEnumerator SetupAllModuleHandler()
    {
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            if (moduleHandler != null)
            {
                moduleHandler.DoStart();
            }
            yield return null;
        }
    }

    /// <summary>
    /// Each handler's avatar coroutine runs to completion, then one more frame passes before the
    /// next handler. Unlike SetupAllModuleHandler, null entries are not skipped.
    /// </summary>
    public IEnumerator SetupAllAvatar()
    {
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            yield return StartCoroutine(moduleHandler.SetupAvatar());
            yield return null;
        }
    }

    /// <summary>
    /// Resume variant of the same one-at-a-time avatar set-up.
    /// </summary>
    public IEnumerator Resume_SetupAllAvatar()
    {
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            yield return StartCoroutine(moduleHandler.Resume_SetupAvatar());
            yield return null;
        }
    }

    public IEnumerator SetupAllAvatarForNets()
    {
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            yield return StartCoroutine(moduleHandler.SetupAvatarForNets());
            yield return null;
        }
    }

    /// <summary>
    /// Destroys avatars in list order with no null check, so a null entry throws.
    /// </summary>
    public void DestroyAllAvatar()
    {
        foreach (CBaseModuleHandler moduleHandler in ModuleHandlersList)
        {
            moduleHandler.DestroyAvatar();
        }
    }

    /// <summary>
    /// Puts fielders, bowler, keeper and ball into idle; batsmen and camera are left alone.
    /// </summary>
    public void SetAllPlayerInitialState()
    {
        FieldingChangeStateTo(CFieldingState.StateEvents.FielderIdleState);
        BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingIdleState);
        WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperIdleState);
        BallModuleHandler.ChangeStateTo(CBallState.StateEvents.Idle);
    }

    internal void PlayFielderAnimation(CAnimationEnums.FielderAnimation a_FielderAnimation, List<int> a_FielderIDs)
    {
        FieldingModuleHandler.PlayFielderAnimation(a_FielderAnimation, a_FielderIDs);
    }

    internal void PlayFielderAnimationInAnimator(int a_hashvalue, List<int> a_FielderIDs)
    {
        FieldingModuleHandler.PlayFielderAnimationInAnimator(a_hashvalue, a_FielderIDs);
    }

    internal void PlayFielderAnimationWithSpeed(CAnimationEnums.FielderAnimation a_FielderAnimation, List<int> a_FielderIDs, float a_Speed)
    {
        FieldingModuleHandler.PlayFielderAnimation(a_FielderAnimation, a_FielderIDs, a_Speed);
    }

    /// <summary>
    /// Friction defaults to 0.2 and restitution to 0.7 when the caller gives none.
    /// </summary>
    internal Vector3 GetVelocityAfterBounce(Vector3 a_startPos, Vector3 a_endPos, Vector3 a_initialVeclocity, float a_friction = 0.2f, float a_restitution = 0.7f)
    {
        return BallModuleHandler.GetVelocityAfterBounce(a_startPos, a_endPos, a_initialVeclocity, a_friction, a_restitution);
    }

    internal void SetBowlingTrajectoryPositions(Dictionary<float, CBallPositionNTime> a_list)
    {
        // Keys are floats mapped to position-and-time samples; CheckIfWideBall and the grid
        // lookups read them through the bowling handler.
        BowlingModuleHandler.BowlingTrajectoryPointsList = a_list;
    }

    internal CBallPositionNTime GetBallPointInTrajectoryForZ(float a_zPosition)
    {
        return BowlingModuleHandler.GetBallPointInTrajectoryForZ(a_zPosition);
    }

    internal Vector3 GetBallPositionAsPerBatingGrid(float a_zPosition)
    {
        return BowlingModuleHandler.GetBallPositionAsPerBatingGrid(a_zPosition);        
    }     

    internal void SetBallTargetPosition()
    {
        // The ball target is taken where the trajectory reaches the striker's z.
        BatsmanModuleHandler.SetBallTargetPosition(GetBallPositionAsPerBatingGrid(BatsmanModuleHandler.GetStrikerTransform().position.z));
    }

    /// <summary>
    /// Fixed-step tick forwarded in registration order, skipping null entries.
    /// </summary>
    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);

        foreach (CBaseModuleHandler moduleHandler in m_listOfModuleHandlers)
        {
            if (moduleHandler != null)
            {
                moduleHandler.FixGameUpdate(a_fDeltaTime);
            }
        }
    }

    protected override void OnLateGameUpdate(float a_fDeltaTime)
    {
        base.OnLateGameUpdate(a_fDeltaTime);

        foreach (CBaseModuleHandler moduleHandler in m_listOfModuleHandlers)
        {
            if (moduleHandler != null)
            {
                moduleHandler.LateGameUpdate(a_fDeltaTime);
            }
        }
    }

    internal void InitiateBattingAIShots()
    {
        BatsmanModuleHandler.InitiateBattingAIShots();
    }

    private CProjectileDataWithDirectionElevation m_shot;

    internal void SetBallBatHitdata(CProjectileDataWithDirectionElevation a_shot)
    {
        // The stored shot stays until replaced, so GetBallBatHitdata can return data from an
        // earlier ball.
        m_shot = a_shot;
    }

    internal CProjectileDataWithDirectionElevation GetBallBatHitdata()
    {
        return m_shot;
    }

    internal void SetBatsmanAIShotAttribute(float a_Strength, float a_Elevation)
    {
        BatsmanModuleHandler.Striker.SetBatsmanAIShotAttribute(a_Strength, a_Elevation);
    }

    internal void SetNonStrikerPositionOppositeToBowlerBowlingSide()
    {
        BatsmanModuleHandler.SetNonStrikerPositionOppositeToBowlerBowlingSide();
    }

    public void OnBatsmanGameEntry()
    {
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament &&
           CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
        {
            CGameSettings.SetUserCurrency(-20000);
        }
        if (CGameSettings.IsPlayerBatting)
        {
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BatsmanGameEntry);
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.batsmenentry);
            StrikerChangeStateTo(CStrikerState.StateEvents.GameEntry);
            NonStrikerChangeStateTo(CNonStrikerState.StateEvents.GameEntry);
            CameraModuleHandler.ReParent();             // Camera is put to last positing under your respective UI Canvas to put it in front of the Wickets
            CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraBatsmanEntryState);
        }
        else
        {
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.fieldersenrty);
            RI_UIManager.Instance.HideAllpages();
            FieldingChangeStateTo(CFieldingState.StateEvents.FielderEntryState);
            CameraModuleHandler.ReParent();             // Camera is put to last positing under your respective UI Canvas to put it in front of the Wickets
            CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraFielderEntryState);
        }
        // The bowling marker loads for both the batting and the bowling entry.
        CGameFSM.Instance.LoadBowlingMarker();
    }

    public void ChangeStateForBatsmanEntry()
    {
        CameraModuleHandler.ReParent();             // Camera is put to last positing under your respective UI Canvas to put it in front of the Wickets
        CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraBatsmanEntryState);
    }

    public void ChangeStateForBatsmanExit()
    {
        CameraModuleHandler.ReParent();             // Camera is put to last positing under your respective UI Canvas to put it in front of the Wickets
        CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraBatsmanExitState);
    }

    public CMatchScoreManager MatchScoreManager
    {
        // Always reads through CGameFSM, so it follows whichever score manager CGameFSM holds at
        // the time.
        get { return CGameFSM.Instance.MatchScoreManager; }
    }

    internal void SetBowlerDataStartPos()
    {
        BowlingModuleHandler.SetBowlerDataStartPosition();
    }

    internal CBatsman GetNonStriker()
    {
        return BatsmanModuleHandler.NonStriker;
    }

    internal CBatsman GetStriker()
    {
        return BatsmanModuleHandler.Striker;
    }

    /// <summary>
    /// Both FSM readers require the state machine to have a current state.
    /// </summary>
    internal CStrikerState.StateEvents GetStrikerFSMCurrentState()
    {
        return BatsmanModuleHandler.m_StrikerFSM.CurrentState.m_stateEvent;
    }

    internal CNonStrikerState.StateEvents GetNonStrikerFSMCurrentState()
    {
        return BatsmanModuleHandler.m_NonStrikerFSM.CurrentState.m_stateEvent;
    }

    internal Vector3 GetBowlerFootPosition()
    {
        // Falls back to the bowler's root position when no footstep transform is set.
        if (BowlingModuleHandler.Bowler.m_FootStepTransform != null)
        {
            return BowlingModuleHandler.Bowler.m_FootStepTransform.position;
        }

        return BowlingModuleHandler.Bowler.transform.position;
    }

    internal void BowlerPictchData(out Vector3 m_topLeftLimit, out Vector3 m_bottomRightLimit)
    {        
        // Fast bowlers use the fast pitching limits; every other bowler uses the spin limits.
        if (BowlingModuleHandler.IsCurrentBowlerIsFastBowler())
        {
            m_topLeftLimit = BowlingModuleHandler.m_BallPitchingData.m_pointFrom;
            m_bottomRightLimit = BowlingModuleHandler.m_BallPitchingData.m_pointTo;
        }
        else
        {
            m_topLeftLimit = BowlingModuleHandler.m_BallPitchingData.m_pointSpinFrom;
            m_bottomRightLimit = BowlingModuleHandler.m_BallPitchingData.m_pointSpinTo;
        }
    }

    internal void SetBowlingSpeed(float value)
    {
        BowlingModuleHandler.SetBowlingSpeed(value);
    }

    internal void SetBowlerExtermeSpeed(out float m_MinSpeedFactorSpeed, out float m_MaxSpeedFactorSpeed)
    {
        // The minimum is always 0; only the maximum comes from the bowling handler.
        m_MinSpeedFactorSpeed = 0f;
        m_MaxSpeedFactorSpeed = BowlingModuleHandler.m_maximumSpeed;
    }

    /// <summary>
    /// Stadium and over-complete calls go to the in-game handler without a null check.
    /// </summary>
    internal void SetStadium(CStadiumControl cStadiumControl)
    {
        InGameModuleHandler.SetStadium(cStadiumControl);
    }

    internal void RemoveStadium()
    {
        InGameModuleHandler.RemoveStadium();
    }

    internal void OverComplete()
    {
        InGameModuleHandler.OverComplete();
    }

    internal Vector3 GetBatsmanPosition()
    {
        // The striker's footstep transform, not its root, stands for the batsman position.
        return GetStriker().m_FootSteps.position;
    }

    internal void ChangeToNewBowler()
    {
        BowlingModuleHandler.ChangeToNewBowler();
    }

    /// <summary>
    /// The LBW check is skipped in the batting FTUE, in nets and in replay. Any body hit still
    /// marks m_bBallBodyHit.
    /// </summary>
    internal void CheckForLBW()
    {
        if (CGameFSM.Instance.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Batting)
        {
            return;
        }

        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Nets)
        {
            return;
        }

        if (CGameSettings.ReplayMode)
        {
            return;
        }

        CBallModuleHandler.eLBWStates lLBWStates = BallModuleHandler.CheckForLBW();
        // Set after the early returns, so in the FTUE, nets and replay the body-hit flag stays
        // unchanged.
        CGameSettings.m_bBallBodyHit = true;

        switch (lLBWStates)
        {
            case CBallModuleHandler.eLBWStates.ContinueAsItIs:
            case CBallModuleHandler.eLBWStates.NotEvenClose:
                {
                    // Not close enough to appeal: the non-striker returns and the ball plays on as
                    // a body hit.
                    NonStrikerChangeStateTo(CNonStrikerState.StateEvents.ReturnToCrease);
                    BallModuleHandler.ChangeStateTo(CBallState.StateEvents.BallBodyHit);
                    StartCoroutine(WaitBeforeGameResetInLBWDecision());
                }
                break;

            // A close call gets an appeal but is given as umpire not out, which leaves it open to
            // review.
            case CBallModuleHandler.eLBWStates.Close:
                {                    
                    NonStrikerChangeStateTo(CNonStrikerState.StateEvents.ReturnToCrease);
                    CGameSettings.WicketType = CGameSettings.EWicketType.UMPIRE_NOT_OUT;
                    BallModuleHandler.ChangeStateTo(CBallState.StateEvents.BallBodyHit);
                    FieldingChangeStateTo(CFieldingState.StateEvents.FielderAppealState);
                    StartCoroutine(WaitBeforeGameResetInLBWDecision());
                }
                break;

            case CBallModuleHandler.eLBWStates.Out:
                {
                    // When CheckNoBallOrFreeBall returns true the batsman is given out now.
                    // Otherwise LBW is only kept in TempWicketType.
                    if (CGameFSM.Instance.CheckNoBallOrFreeBall())
                    {
                        GetStriker().m_IsBatsmanOut = true;
                        CGameSettings.WicketType = CGameSettings.EWicketType.LBW;
                    }
                    else
                    {
                        // LBW is only held pending; WicketType stays as it was.
                        CGameSettings.TempWicketType = CGameSettings.EWicketType.LBW;
                    }

                    BallModuleHandler.ChangeStateTo(CBallState.StateEvents.BallBodyHit);
                    FieldingChangeStateTo(CFieldingState.StateEvents.FielderAppealState);
                    StartCoroutine(WaitBeforeGameResetInLBWDecision());
                }
                break;
        }
    }

    /// <summary>
    /// Resets after 1 s only if the ball was not hit in that time; a hit ball is reset by its own
    /// flow.
    /// </summary>
    private IEnumerator WaitBeforeGameResetInLBWDecision()
    {
        yield return new WaitForSeconds(1f);

        if (CGameSettings.m_bBallHit == false)
        {
            DebugUtils.Log("----------------5", 8, DebugCategory.ALL);
            SetGameReadyForReset();
        }
    }

    /// <summary>
    /// Swaps the bowler GameObject And returns the old bowler Instance
    /// </summary>    
    /// <param name="aCurrentBowlerID">Id of the bowler to swap</param>
    /// <param name="aBowlerInstance">the bowler to swap with aCurrentBowlerID, pass null will put aCurrentBowlerID into fielding position</param>
    /// <returns></returns>
    public GameObject SwapToNewBowler(int aCurrentBowlerID, GameObject aBowlerInstance)
    {
        // If the given id is not in the fielder list, the first fielder is used instead.
        var lOldBowler = FieldingModuleHandler.RemoveBowlerFromList(aCurrentBowlerID);
        var lCurrentTeam = CGameSettings.IsPlayerBatting ? CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData : CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

        if (lOldBowler == null && FieldingModuleHandler.ListOfFielder.Count > 0)
        {
            aCurrentBowlerID = FieldingModuleHandler.ListOfFielder[0].m_IGPlayer.m_iID;
            lOldBowler = FieldingModuleHandler.RemoveBowlerFromList(aCurrentBowlerID);
        }

        // When the fielder list is empty lOldBowler is still null here and this throws, so at
        // least one fielder is required.
        var lOldBowlerInstance = lOldBowler.GetComponent<CBowler>();
        // The outgoing bowler is turned into a fielder. A null aBowlerInstance stops here, leaving
        // that player in a fielding position.
        lOldBowlerInstance.MakeBowlerPlayer(lCurrentTeam.m_strDressName, lOldBowlerInstance.IGPlayer.m_eBowlingTier, CGameFSM.Instance.IsUserTeam(lCurrentTeam));

        if (aBowlerInstance == null)
        {
            return lOldBowler;
        }

        var lNewBowlerInstance = aBowlerInstance.GetComponent<CBowler>();
        // The incoming bowler joins the fielder list and the fielder holder, gets a fielder look
        // and an idle animation, and the field is laid out again.
        FieldingModuleHandler.AddBowlerToFieldingList(lNewBowlerInstance);
        aBowlerInstance.transform.parent = FieldingModuleHandler.m_FielderHolder.transform;
        lNewBowlerInstance.MakeFielderPlayer(lCurrentTeam.m_strDressName, lNewBowlerInstance.IGPlayer.m_eBowlingTier, CGameFSM.Instance.IsUserTeam(lCurrentTeam));
        lNewBowlerInstance.PlayAnimationInAnimator(CGameFSM.Instance.AnimationHashIDs.FL_sfielder_idle);
        FieldingModuleHandler.SetFielderPosition();

        return lOldBowler;
    }

    internal void GameplayLoadingComplete()
    {
        // The computer's field for the first ball: the fielders' start has put back the first preset.
        if (CGameSettings.IsPlayerBatting) BowlingModuleHandler.TestFieldingChangeForAI(true);
        // The in-game flow moves on to batting entry once loading is done.
        InGameChangeStateTo(CInGameState.StateEvents.BattingEntryState);
    }

    /// <summary>
    /// Judges a run-out at one end. With no run started, the result is always not out. Which
    /// batsman is checked depends on the crossing and run-cancel flags. Only the first batsman
    /// found running the relevant way is checked.
    /// </summary>
    internal void CheckIfBatsmanRunOutOrNot(bool a_IsStrikerEnd = true)
    {
        // Any queued continuous run is cancelled before the check.
        CGameSettings.m_bQueueContinuousRun = false;
        if (!CGameSettings.m_bBatsmanRunningStarted) { CGameSettings.WicketType = CGameSettings.EWicketType.NOT_OUT; return; }

        if (a_IsStrikerEnd)
        {
            // After crossing, the batsman heading for the striker end is checked at the striker
            // end.
            if (CGameSettings.m_bBatsmanCrossOverDone)
            {
                if (GetStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd)
                {
                    if (CheckRunoutCrease(GetStriker(), a_IsStrikerEnd)) { return; }
                }
                else if (GetNonStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd)
                {
                    if (CheckRunoutCrease(GetNonStriker(), a_IsStrikerEnd)) { return; }
                }
            }
            else if(CGameSettings.m_bCancelTheRunNow)
            {
                // A cancelled run sends the batsman back, so here too the one heading for the
                // striker end is checked.
                if (GetStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd)
                {
                    if (CheckRunoutCrease(GetStriker(), a_IsStrikerEnd)) { return; }
                }
                else if (GetNonStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd)
                {
                    if (CheckRunoutCrease(GetNonStriker(), a_IsStrikerEnd)) { return; }
                }
            }
            else
            {
                // Before crossing, the batsman running toward the non-striker end is the one
                // checked here.
                if (GetStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd)
                {
                    if (CheckRunoutCrease(GetStriker(), a_IsStrikerEnd)) { return; }
                }
                else if (GetNonStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd)
                {
                    if (CheckRunoutCrease(GetNonStriker(), a_IsStrikerEnd)) { return; }
                }
            }
        }
        else
        {
            if (CGameSettings.m_bBatsmanCrossOverDone)
            {
                if (GetStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd)
                {
                    if (CheckRunoutCrease(GetStriker(), a_IsStrikerEnd)) { return; }
                }
                else if (GetNonStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd)
                {
                    if (CheckRunoutCrease(GetNonStriker(), a_IsStrikerEnd)) { return; }
                }
            }
            else if (CGameSettings.m_bCancelTheRunNow)
            {
                if (GetStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd)
                {
                    if (CheckRunoutCrease(GetStriker(), a_IsStrikerEnd)) { return; }
                }
                else if (GetNonStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForNonStrikerEnd)
                {
                    if (CheckRunoutCrease(GetNonStriker(), a_IsStrikerEnd)) { return; }
                }
            }
            else
            {
                if (GetStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd)
                {
                    if (CheckRunoutCrease(GetStriker(), a_IsStrikerEnd)) { return; }
                }
                else if (GetNonStriker().ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd)
                {
                    if (CheckRunoutCrease(GetNonStriker(), a_IsStrikerEnd)) { return; }
                }
            }
        }

        // Reached when no checked batsman was short of the crease.
        CGameSettings.WicketType = CGameSettings.EWicketType.NOT_OUT;
    }

    /// <summary>
    /// Out toward the striker end when the bat tip z is below 9 or the body z is above 9. Toward
    /// the other end it is the mirror, at -9.
    /// </summary>
    private bool CheckRunoutCrease(CBatsman aBatsman, bool aIsTowardsStrikerEnd)
    {
        float lBatbonetipZ = aBatsman.m_BatBoneTip.transform.position.z;
        float lBatZ = aBatsman.transform.position.z;

        if(aIsTowardsStrikerEnd)
        {
            // For example, toward the striker end a bat tip at z 8.5 is out, a body at z 9.5 is
            // out, and a tip at 9.2 with the body at 8.8 is safe.
            if(lBatbonetipZ < 9)
            {
                SetRunout(aBatsman);
                return true;
            }
            else if(lBatZ > 9)
            {
                SetRunout(aBatsman);
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            // Mirror of the test above: a tip at z -8.5 is out, and a tip at -9.2 with the body at
            // -8.8 is safe.
            if (lBatbonetipZ > -9)
            {
                SetRunout(aBatsman);
                return true;
            }
            else if (lBatZ < -9)
            {
                SetRunout(aBatsman);
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    private void SetRunout(CBatsman a_Batsman)
    {
        a_Batsman.m_IsBatsmanOut = true;
        // Both wicket fields are set, and the keeper celebrates whichever end the run-out happened
        // at.
        CGameSettings.WicketType = CGameSettings.EWicketType.RUNOUT;
        CGameSettings.TempWicketType = CGameSettings.EWicketType.RUNOUT;
        WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperCelebrationState);
    }

    internal void SetBallStrikerEndStumpsReachTime(float a_Time)
    {
        // A zero or negative time applies the direct hit at once, within the same call.
        if (a_Time <= 0)
        {
            InvokeSetStumpsStrikerEndDirectHitState();
        }
        else
        {
            // Invoke finds the method by name, so renaming InvokeSetStumpsStrikerEndDirectHitState
            // breaks this delayed call silently.
            Invoke("InvokeSetStumpsStrikerEndDirectHitState", a_Time);
        }
    }

    private void InvokeSetStumpsStrikerEndDirectHitState()
    {
        // Sets the stumped flag before the stumps change state.
        CGameSettings.m_bOnWKStumped = true;
        StumpsModuleHandler.ChangeStrikerStateTo(CStumpsStrikerState.StateEvents.StrikerDirectHitState);
    }

    internal void SetBallNonStrikerEndStumpsReachTime(float a_Time)
    {
        if (a_Time <= 0)
        {
            InvokeSetStumpsNonStrikerEndDirectHitState();
        }
        else
        {
            // Invoke finds the method by name, so renaming
            // InvokeSetStumpsNonStrikerEndDirectHitState breaks this delayed call silently.
            Invoke("InvokeSetStumpsNonStrikerEndDirectHitState", a_Time);
        }
    }

    private void InvokeSetStumpsNonStrikerEndDirectHitState()
    {
        CGameSettings.m_bOnWKStumped = true;
        StumpsModuleHandler.ChangeNonStrikerStateTo(CStumpsNonStrikerState.StateEvents.NonStrikerDirectHitState);
    }

    public float GetNormalisedFielderRunningSpeed(float speed)
    {
        return FieldingModuleHandler.GetNormalisedFielderRunningSpeed(speed);
    }

    public float GetNormalisedFielderRunningAnimationSpeed(float transform_speed)
    {
        return FieldingModuleHandler.GetNormalisedFielderRunningAnimationSpeed(transform_speed);
    }

    public bool IsPowerPlayOn()
    {
        if (CGameSettings.IsPlayerBatting)
        {
            // The fielding side is the opponent when the player bats, and the user otherwise.
            bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
        }
        else
        {
            bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
        }

        // Integer division gives the zero-based over. For example, with 6 balls per over, 14 balls
        // bowled gives over 2, which is a power play while PowerPlayOvers is 3 or more.
        int lCurrentOverId = bowlingTeam.m_BallsBowled / CGameSettings.m_ballsPerOver;
        if (lCurrentOverId < CGameSettings.PowerPlayOvers)
        {
            return true;
        }
        return false;
    }

    public List<Transform> getFieldersTransform()
    {
        return FieldingModuleHandler.getFieldersTransform();
    }

    internal void setThrowPosition(CFielder a_Fielder)
    {
        FieldingModuleHandler.setThrowPosition(a_Fielder);
    }

    internal Transform getThrowTargetTransform()
    {
        return FieldingModuleHandler.getThrowTargetTransform();
    }

    public void SetBowlerPositionRegion(CAnimationEnums.BowlerAnimation a_BowlerType, Vector3 a_BouncePosition)
    {
        // The NONE animation counts as a Good length without banding.
        if(a_BowlerType == CAnimationEnums.BowlerAnimation.NONE)
        {
            CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Good;
        }
        else if ((a_BowlerType == CAnimationEnums.BowlerAnimation.AllTypeStarts) || 
            (a_BowlerType == CAnimationEnums.BowlerAnimation.Fast_Bowler_Left)
            || (a_BowlerType == CAnimationEnums.BowlerAnimation.Fast_Bowler_Right)
            || (a_BowlerType == CAnimationEnums.BowlerAnimation.MEDIUM_START)
            || (a_BowlerType == CAnimationEnums.BowlerAnimation.Medium_Bowler_Left)
            || (a_BowlerType == CAnimationEnums.BowlerAnimation.Medium_Bowler_Right))
        {
            // Every fast and medium run-up uses the fast bands; any other animation uses the spin
            // bands.
            SetFastBowlerPositionRegion(a_BouncePosition);
        }
        else
        {
            SetSpinBowlerPositionRegion(a_BouncePosition);
        }
    }

    internal void SetFastBowlerPositionRegion(Vector3 aBouncePosition)
    {
        float lMaxPitchPositionZ = BowlingModuleHandler.CurrentBowlingAnimData.m_MaximumPitchPositionForBallDelivery;
        float lMinPitchPositionZ = BowlingModuleHandler.CurrentBowlingAnimData.m_MinimumPitchPositionForBallDelivery;

        var lTotalPitchZ = lMaxPitchPositionZ - lMinPitchPositionZ;

        float lSingleDivision = lTotalPitchZ / BowlingModuleHandler.CurrentBowlingAnimData.m_Total_No_PitchGrid;
        // Divides the pitch between the min and max z into m_Total_No_PitchGrid bands. For
        // example, min 0, max 13 and 13 bands make bands 1 unit wide, so z 4.5 is band 4, Good.
        // Truncation toward zero puts a z just below the minimum in band 0, and a band with no
        // case stays Good.
        int lCurrentDivision = (int)((aBouncePosition.z - lMinPitchPositionZ) / lSingleDivision);

        CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Good;

        switch (lCurrentDivision)
        {
            case 0:
            case 1: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Very_Short; break;

            case 2:
            case 3: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Short; break;

            case 4:
            case 5: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Good; break;

            case 6:
            case 7:
            case 8:
            case 9: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Full; break;

            // For fast bowlers only band 10 is a yorker.
            case 10: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Yorker; break;

            case 11:
            case 12: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Full_Toss; break;
        }

        // A bounce beyond the maximum pitch z whose band fell through as Good is reclassed as a
        // full toss.
        if (CGameSettings.CurrentBallPitchingRegion == CGameSettings.eBallPitchingRegion.Good &&
            aBouncePosition.z > lMaxPitchPositionZ)
        {
            CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Full_Toss;
        }
    }

    private void SetSpinBowlerPositionRegion(Vector3 aBouncePosition)
    {
        float lMaxPitchPositionZ = BowlingModuleHandler.CurrentBowlingAnimData.m_MaximumPitchPositionForBallDelivery;
        float lMinPitchPositionZ = BowlingModuleHandler.CurrentBowlingAnimData.m_MinimumPitchPositionForBallDelivery;

        var lTotalPitchZ = lMaxPitchPositionZ - lMinPitchPositionZ;

        float lSingleDivision = lTotalPitchZ / BowlingModuleHandler.CurrentBowlingAnimData.m_Total_No_PitchGrid;
        // Same banding as for fast bowlers, but the spin bands run from 0 to 10 with a narrower
        // full and yorker range.
        int lCurrentDivision = (int)((aBouncePosition.z - lMinPitchPositionZ) / lSingleDivision);

        // For example, min 0, max 11 and 11 bands put z 8.3 in band 8, a yorker.
        CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Good;

        switch (lCurrentDivision)
        {
            case 0:
            case 1: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Very_Short; break;

            case 2:
            case 3: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Short; break;

            case 4:
            case 5: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Good; break;

            case 6:
            case 7: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Full; break;

            case 8: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Yorker; break;

            case 9:
            case 10: CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Full_Toss; break;
        }

        if (CGameSettings.CurrentBallPitchingRegion == CGameSettings.eBallPitchingRegion.Good &&
            aBouncePosition.z > lMaxPitchPositionZ)
        {
            CGameSettings.CurrentBallPitchingRegion = CGameSettings.eBallPitchingRegion.Full_Toss;
        }
    }    

    public void setAttriubuteAfterBatsmanEntry()
    {
        // After entry both batsmen go to None with default resources, then the camera is reset.
        BatsmanModuleHandler.StrikerChangeStateTo(CStrikerState.StateEvents.None);
        BatsmanModuleHandler.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.None);
        SetDefaultResourceForBatsman();
        CameraStateCheck();
    }

    /// <summary>
    /// When the new bowler is the keeper, the keeper's data swaps with the first fielder's. The
    /// fielder's data is copied before the swap so it is not overwritten.
    /// </summary>
    internal void TestForNewBowlerAsWicketKeeper(int aNewBowlerID, CMatchDataVO aTeam)
    {
        // Does nothing unless the new bowler is the current keeper.
        if (aNewBowlerID != WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_iID)
        {
            return;
        }

        var lFirstFielder = FieldingModuleHandler.ListOfFielder[0];
        var lWicketKeeper = WicketKeeperModuleHandler.WicketKeeper;

        // A copy of the first fielder's data is taken first, because SwapData on the fielder
        // overwrites it with the keeper's.
        var lFirstFielderData = new CIGModelPlayer(lFirstFielder.IGPlayer);
        lFirstFielder.SwapData(lWicketKeeper.IGPlayer);
        lFirstFielder.gameObject.name = lFirstFielder.IGPlayer.m_strPlayerName;

        lWicketKeeper.SwapData(lFirstFielderData);
        CMatchDataVO TeamDetails = CGameSettings.IsPlayerBatting ? CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData : CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

        // The keeper takes the fielding side's dress and its own batting tier.
        lWicketKeeper.MakeWicketKeeper(TeamDetails.m_strDressName, lWicketKeeper.IGPlayer.m_eBattingTier, CGameFSM.Instance.IsUserTeam(aTeam));
        lWicketKeeper.gameObject.name = lWicketKeeper.IGPlayer.m_strPlayerName;
    }

    /// <summary>
    /// Puts the original keeper back behind the stumps when someone else is keeping and the current
    /// bowler is not that original keeper.
    /// </summary>
    internal void TetForWicketKeeperReset(CMatchDataVO aTeam)
    {
        var lcurrentBowlerId = aTeam.m_CurrentBowlerId;
        if (!WicketKeeperModuleHandler.IsOriginalKeeperKeeping() && lcurrentBowlerId != WicketKeeperModuleHandler.m_OriginalWicketkeeperID)
        {
            // Finds the original keeper among the fielders by player id.
            CFielder lOriginalWicketKeeper = FieldingModuleHandler.ListOfFielder.FirstOrDefault(player => player.IGPlayer.m_iID == WicketKeeperModuleHandler.m_OriginalWicketkeeperID);
            if (lOriginalWicketKeeper == null || lOriginalWicketKeeper == null)
            {
                DebugUtils.LogError("Wicketkeeper not found in the fielder list, something went very wrong");
            }

            var lWicketKeeper = WicketKeeperModuleHandler.WicketKeeper;
            // The original keeper's data is copied before SwapData overwrites it, and the current
            // keeper then takes that copy.
            var lFirstFielderData = new CIGModelPlayer(lOriginalWicketKeeper.IGPlayer);
            lOriginalWicketKeeper.SwapData(lWicketKeeper.IGPlayer);
            lOriginalWicketKeeper.gameObject.name = lOriginalWicketKeeper.IGPlayer.m_strPlayerName;

            lWicketKeeper.SwapData(lFirstFielderData);
            CMatchDataVO TeamDetails = CGameSettings.IsPlayerBatting ? CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData : CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

            lWicketKeeper.MakeWicketKeeper(TeamDetails.m_strDressName, lWicketKeeper.IGPlayer.m_eBattingTier, CGameFSM.Instance.IsUserTeam(aTeam));
            lWicketKeeper.gameObject.name = lWicketKeeper.IGPlayer.m_strPlayerName;
        }
    }

    internal void TriggerTimingPopup()
    {
        if (!CGameSettings.IsPlayerBatting)
        {
            return;
        }
    }

    internal void UpdateExpectedGridPosition()
    {
        if (!CGameSettings.IsPlayerBatting)
        {
            return;
        }
        // The older HUD page is updated; nothing happens when it is not loaded.
        CInGameScoreHudPage lIngameScoreHUDPage = CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CInGameScoreHudPage;
        if (lIngameScoreHUDPage != null)
        {
            lIngameScoreHUDPage.UpdateExpectedGridPosition();
        }
        CNewInGameScoreHud lNewIngameScoreHUDPage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
    }
}
