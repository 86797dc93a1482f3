using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit.Abstractions;

/// <summary>
/// Drives the game in-process as a player would, for the tests that play matches: starts it as
/// the start program does for a returning player, runs frames, gives the user's input as the
/// pages take it, stands in for the animation clips' events, and logs each state entered.
/// </summary>
internal class CMatchDriver
{
    public readonly List<string> m_lstLog = new List<string>();
    public readonly List<Exception> m_lstExceptions = new List<Exception>();

    private readonly string m_strOtherTestsSave = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");

    /// <summary>The seed of the match played: the game draws its deliveries and shots from Unity's Random.</summary>
    public int m_iSeed = 7;


    /// <summary>
    /// The game started as the start program starts it, on a returning player's save in a save
    /// folder of its own, run to the main menu.
    /// </summary>
    /// <param name="a_bTutorialFinished">
    /// The player has finished the whole tutorial (FTUE Complete saved): the user picks the
    /// openers and the bowler on the selection pages, which the driver then confirms.
    /// </param>
    public void StartAtMainMenu(bool a_bTutorialFinished = false)
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", TestSetup.NewReturningPlayerSave());
        EngineLoop.Reset();
        // The same match each run.
        UnityEngine.Random.InitState(m_iSeed);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Reload();
        m_bTutorialFinished = a_bTutorialFinished;
        if (a_bTutorialFinished)
        {
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("FTUEStatus", (int)CFTUEManager.eFTUEStatus.Complete);
        }
        // The PC build's local user, whoever an earlier test signed in (the user manager outlives a reset),
        // and out of any replay or resumed match an earlier test left (the game's settings are static).
        Singleton<UserManager>.Instance.IsLoggedin = false;
        CGameSettings.ReplayMode = false;
        CGameSettings.ResumeMatch = false;
        EngineLoop.ExceptionLogged += OnException;
        Program.CreateFirstScene();
        RunUntil(() => CGameFSM.Instance.CurrentState != null && CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE, 600);
    }

    private bool m_bTutorialFinished;

    /// <summary>
    /// With the tutorial finished, the user confirms at an innings' entry the openers or the
    /// bowler each selection page offers (the batting order kept, the page's first bowler); the
    /// user bowling confirms each next over's bowler the order page offers.
    /// </summary>
    private void PickPlayers()
    {
        RI_UIPage l_nextBowler = RI_UIManager.Instance != null ? RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE) : null;
        if (InGameState == CInGameState.StateEvents.BowlingSelectionState && l_nextBowler != null && l_nextBowler.Active)
        {
            // The user bowling, his next over's bowler: the page's first bowler free to bowl confirmed.
            m_lstLog.Add("input: next bowler picked");
            if (m_OnNextBowler != null) m_OnNextBowler((CNewBowlingSelectionPage)l_nextBowler);
            ((CNewBowlingSelectionPage)l_nextBowler).NextButtonPressed();
            return;
        }
        CGameState l_state = m_bTutorialFinished && CGameFSM.Instance != null ? CGameFSM.Instance.CurrentState : null;
        if (l_state != null && InGameState == CInGameState.StateEvents.BattingSelectionState)
        {
            // The next batsman in, after a wicket: the order page's pick confirmed.
            RI_UIPage l_next = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BATTING_ORDER_SELECTION_PAGE);
            if (l_next.Active)
            {
                m_lstLog.Add("input: next batsman picked");
                ((CNewBattingSelectionPage)l_next).OnNextButtonPressed();
            }
            return;
        }
        if (l_state == null || (l_state.m_stateEvent != CGameState.StateEvents.FIRST_INNING_ENTRY_STATE && l_state.m_stateEvent != CGameState.StateEvents.SECOND_INNING_ENTRY_STATE))
        {
            return;
        }
        RI_UIPage l_openers = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BattingSelection_PAGE);
        RI_UIPage l_bowler = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BowlingSelection_PAGE);
        RI_UIPage l_bowlingOrder = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
        if (l_openers != null && l_openers.Active)
        {
            m_lstLog.Add("input: openers picked");
            ((CNewBattingSelection)l_openers).OnNextButtonPressed();
        }
        else if (l_bowler != null && l_bowler.Active)
        {
            m_lstLog.Add("input: bowler picked");
            ((CNewBowlingSelection)l_bowler).NextButtonPressed();
        }
        else if (l_bowlingOrder != null && l_bowlingOrder.Active)
        {
            m_lstLog.Add("input: bowler picked");
            ((CNewBowlingSelectionPage)l_bowlingOrder).NextButtonPressed();
        }
    }

    /// <summary>
    /// A quick match set up from the main menu as the menus set it up (the first team against the
    /// second, the given overs) and tossed with the user batting first, or bowling first; its play
    /// seeded afresh, whatever the menu pages drew.
    /// </summary>
    public CGameFSM SetUpQuickMatchBatting(int a_iOvers = 1, int a_iPowerPlayOvers = 0, bool a_bUserBowls = false)
    {
        CGameFSM l_fsm = CGameFSM.Instance;
        l_fsm.QuickMatchODIButonPressed();
        List<CIGTeam> l_teams = l_fsm.TeamData.ListOfTeams;
        l_fsm.TeamSelectionNextButtonClicked(l_teams[0].m_iID, l_teams[1].m_iID, CGameFSM.EMatchFormat.QuickMatch, new COvers { m_NumberOfOver = a_iOvers, m_PowerPlayOver = a_iPowerPlayOvers });
        if (a_bUserBowls)
        {
            l_fsm.TossPlayerSelectedBowlingCallback();
        }
        else
        {
            l_fsm.TossPlayerSelectedBattingCallback();
        }
        UnityEngine.Random.InitState(m_iSeed);
        return l_fsm;
    }

    /// <summary>
    /// The game quit and started again on the same save folder, as a new process would: the
    /// engine cleared, the prefs read back from disk, the first scene made afresh, run to the main menu.
    /// </summary>
    public void RestartAtMainMenu()
    {
        EngineLoop.Reset();
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Reload();
        Singleton<UserManager>.Instance.IsLoggedin = false;
        CUserProfileRC.Instance.RCProfileData = new CUserProfileData();
        m_bTapped = false;
        m_iSwipe = 0;
        Program.CreateFirstScene();
        RunUntil(() => CGameFSM.Instance.CurrentState != null && CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE, 600);
    }

    private void OnException(Exception a_ex)
    {
        m_lstExceptions.Add(a_ex);
        string l_str = "exception: " + string.Join("\n", a_ex.ToString().Split('\n'), 0, Math.Min(5, a_ex.ToString().Split('\n').Length));
        if (!m_lstLog.Contains(l_str)) m_lstLog.Add(l_str);
    }

    /// <summary>A test's own input or check, run each frame after the user's input.</summary>
    public Action m_OnFrame;

    /// <summary>Taps of the test's own on the next over's bowler page, before its next button.</summary>
    public Action<CNewBowlingSelectionPage> m_OnNextBowler;

    private object m_lastGameState, m_lastInGameState;

    /// <summary>Runs frames until the condition holds, logging each state entered; false when the limit passes.</summary>
    public bool RunUntil(Func<bool> a_condition, int a_iFrames)
    {
        for (int i = 0; i < a_iFrames; i++)
        {
            if (a_condition())
            {
                return true;
            }
            EngineLoop.RunFrame();
            FireAnimationEvents();
            GiveUserInput();
            MoveRunningBatsmen();
            PickPlayers();
            CloseOverSummary();
            if (m_OnFrame != null) m_OnFrame();
            object l_game = CGameFSM.Instance != null && CGameFSM.Instance.CurrentState != null ? (object)CGameFSM.Instance.CurrentState.m_stateEvent : null;
            object l_inGame = CInGameFSM.Instance != null && CInGameFSM.Instance.CurrentState != null ? (object)CInGameFSM.Instance.CurrentState.m_stateEvent : null;
            if (!Equals(l_game, m_lastGameState)) { m_lstLog.Add("game state " + l_game); m_lastGameState = l_game; }
            if (!Equals(l_inGame, m_lastInGameState)) { m_lstLog.Add("in-game state " + l_inGame); m_lastInGameState = l_inGame; }
            TrackStates();
        }
        return a_condition();
    }

    private readonly Dictionary<string, string> m_dicLastStates = new Dictionary<string, string>();

    /// <summary>Logs each change of the players' and the ball's states.</summary>
    private void TrackStates()
    {
        CGameModuleHandler l_game = CGameModuleHandler.Instance;
        if (l_game == null || l_game.BallModuleHandler.BallFSM.CurrentState == null)
        {
            return;
        }
        Track("ball", l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent);
        Track("keeper", l_game.WicketKeeperModuleHandler.WicketKeeperFSM.CurrentState?.StateEvent);
        Track("bowler", l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState?.m_StateEvent);
        Track("striker", CStrikerFSM.Instance?.CurrentState?.m_stateEvent);
        Track("non-striker", CNonStrikerFSM.Instance?.CurrentState?.m_stateEvent);
        Track("fielding", l_game.FieldingModuleHandler.m_FieldingFSM.CurrentState?.TransitionEvent);
    }

    private void Track(string a_strName, object a_state)
    {
        string l_str = a_state == null ? "none" : a_state.ToString();
        string l_strLast;
        if (!m_dicLastStates.TryGetValue(a_strName, out l_strLast) || l_strLast != l_str)
        {
            m_dicLastStates[a_strName] = l_str;
            m_lstLog.Add("  " + a_strName + " " + l_str + " @" + Time.frameCount);
        }
    }

    /// <summary>Frames of game time (a frame at the time scale) each clip has played; clips play slower in a slowed replay.</summary>
    private readonly Dictionary<string, float> m_dicFramesInState = new Dictionary<string, float>();

    /// <summary>
    /// Stands in for the animation clips' events, which the stand-in engine does not fire (the
    /// clips are not available): once a player has been in the state that plays a clip for that
    /// clip's length in frames, the event method the clip calls is invoked by name on the player.
    /// </summary>
    private void FireAnimationEvents()
    {
        CGameModuleHandler l_game = CGameModuleHandler.Instance;
        if (l_game == null)
        {
            return;
        }
        // The fielders walk in before any batsman takes a state (the user bowling first).
        CFieldingModuleHandler l_fielding = l_game.FieldingModuleHandler;
        bool l_bFieldersWalkIn = l_fielding.m_FieldingFSM.CurrentState != null && l_fielding.m_FieldingFSM.CurrentState.TransitionEvent == CFieldingState.StateEvents.FielderEntryState;
        if (l_fielding.ListOfFielder.Count > 0)
        {
            FireInState("fielders entry", l_bFieldersWalkIn, 60, l_fielding.ListOfFielder[0], "AnimEventFielderGameEntry");
        }
        if (CStrikerFSM.Instance == null || CStrikerFSM.Instance.CurrentState == null)
        {
            return;
        }
        CBatsmanModuleHandler l_batsmen = l_game.BatsmanModuleHandler;
        FireInState("striker entry", CStrikerFSM.Instance.CurrentState.m_stateEvent == CStrikerState.StateEvents.GameEntry, 30, l_batsmen.Striker, "AnimEventStrikerBatsmanGameEntry");
        // The dismissed striker's walk off ends the Exit clip.
        FireInState("striker exit", CStrikerFSM.Instance.CurrentState.m_stateEvent == CStrikerState.StateEvents.Exit, 90, l_batsmen.Striker, "AnimEventOnBatsmanExitCompleted");
        // The new batsman's walk to the crease ends the Entry clip.
        FireInState("striker walk in", CStrikerFSM.Instance.CurrentState.m_stateEvent == CStrikerState.StateEvents.Entry, 90, l_batsmen.Striker, "AnimEventOnBatsmanEntryCompleted");
        // The same clips on a batsman dismissed, or coming in, at the non-striker's end.
        if (CNonStrikerFSM.Instance != null && CNonStrikerFSM.Instance.CurrentState != null)
        {
            FireInState("non-striker exit", CNonStrikerFSM.Instance.CurrentState.m_stateEvent == CNonStrikerState.StateEvents.Exit, 90, l_batsmen.NonStriker, "AnimEventOnBatsmanExitCompleted");
            FireInState("non-striker walk in", CNonStrikerFSM.Instance.CurrentState.m_stateEvent == CNonStrikerState.StateEvents.Entry, 90, l_batsmen.NonStriker, "AnimEventOnBatsmanEntryCompleted");
        }
        CBowlingModuleHandler l_bowling = l_game.BowlingModuleHandler;
        // The run-up clip plays from the bowler's run-up until the ball leaves his hand.
        CBallState l_ballState = l_game.BallModuleHandler.BallFSM.CurrentState;
        bool l_bRunUp = l_bowling.m_BowlerFSM.CurrentState != null && l_bowling.m_BowlerFSM.CurrentState.m_StateEvent == CBowlingState.EStateEvents.BowlingRunupState
            && CGameFSM.Instance.isBowlerbowlling && l_ballState != null && l_ballState.m_stateEvent == CBallState.StateEvents.Idle;
        FireInState("bowler jump", l_bRunUp, 40, l_bowling.Bowler, "AnimEventJumpedForBowling");
        FireInState("bowler release", l_bRunUp, 55, l_bowling.Bowler, "AnimEventDetachBall");
        // The shot clip meets the ball at its hit frame (30 frames a second) at the speed it plays.
        CBatsman l_striker = l_batsmen.Striker;
        bool l_bShot = CStrikerFSM.Instance.CurrentState.m_stateEvent == CStrikerState.StateEvents.ShotHit;
        float l_fHitFrame = l_striker.m_currentShotData != null ? l_striker.m_currentShotData.m_HitFrameNumber : 0f;
        float l_fSpeed = CGameSettings.m_BatsmanAnimationTargetSpeed > 0f ? CGameSettings.m_BatsmanAnimationTargetSpeed : 1f;
        FireInState("shot contact", l_bShot, Math.Max(1, (int)Math.Round(l_fHitFrame * 2f / l_fSpeed)), l_striker, "AnimEventBallInBatZone");
        // The chosen fielder's clip takes the ball when the AI has it reach him, and throws it in a moment later.
        LORROTEC.CFieldingAIData l_ai = l_fielding.FieldingAIData;
        CFieldingState.StateEvents? l_eField = l_fielding.m_FieldingFSM.CurrentState?.TransitionEvent;
        bool l_bGoing = l_ai != null && l_ai.FielderID >= 0 && l_ai.FielderID < l_fielding.ListOfFielder.Count && l_eField != null
            && l_eField != CFieldingState.StateEvents.FielderIdleState && l_eField != CFieldingState.StateEvents.FielderAlertState && l_eField != CFieldingState.StateEvents.FielderEntryState
            && l_eField != CFieldingState.StateEvents.FielderFieldingState && l_eField != CFieldingState.StateEvents.FielderAppealState && l_eField != CFieldingState.StateEvents.FielderCelebrationState
            && l_eField != CFieldingState.StateEvents.FielderFourSixState
            && l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.ThirdProjectile;
        if (l_bGoing)
        {
            bool l_bCatch = l_eField == CFieldingState.StateEvents.FielderCatchingState || l_eField == CFieldingState.StateEvents.FielderJumpCatchState || l_eField == CFieldingState.StateEvents.FielderRunCatchState;
            FireInState("fielder takes", true, Math.Max(1, (int)(l_ai.CollisionTime * 60f)), l_fielding.ListOfFielder[l_ai.FielderID], l_bCatch ? "AnimEventCatchBallInAir" : "AnimEventCatchBall");
        }
        else
        {
            FireInState("fielder takes", false, 1, null, null);
        }
        // A dropped catch: the fielder's pick-up clip takes the ball off the ground (its throw follows as after any take).
        bool l_bDropped = l_eField == CFieldingState.StateEvents.FielderMissCatchState && l_ai != null && l_ai.FielderID >= 0 && l_ai.FielderID < l_fielding.ListOfFielder.Count
            && l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.BallMissCatch;
        FireInState("fielder picks up", l_bDropped, 30, l_bDropped ? l_fielding.ListOfFielder[l_ai.FielderID] : null, "AnimEventCatchMissedBall");
        // A dropped catch: the dropper's pick-up clip takes the fallen ball back into his hand.
        bool l_bPicking = l_eField == CFieldingState.StateEvents.FielderMissCatchState && l_ai != null && l_ai.FielderID >= 0 && l_ai.FielderID < l_fielding.ListOfFielder.Count
            && l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.BallMissCatch;
        FireInState("fielder picks up", l_bPicking, 40, l_bPicking ? l_fielding.ListOfFielder[l_ai.FielderID] : null, "AnimEventCatchMissedBall");
        bool l_bInHand = l_game.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.FielderInHand && l_ai != null && l_ai.FielderID >= 0 && l_ai.FielderID < l_fielding.ListOfFielder.Count;
        if (l_bInHand || m_dicFramesInState.ContainsKey("fielder throws"))
        {
            FireInState("fielder throws", l_bInHand, 20, l_bInHand ? l_fielding.ListOfFielder[l_ai.FielderID] : null, "AnimEventThrowBall");
        }
        CWicketKeeperModuleHandler l_keeper = l_game.WicketKeeperModuleHandler;
        if (l_keeper.WicketKeeper != null && l_keeper.WicketKeeperFSM.CurrentState != null)
        {
            // The catch clip's catch frame (at 30 frames a second) at the speed it plays.
            bool l_bCollecting = l_keeper.WicketKeeperFSM.CurrentState.StateEvent == CWicketKeeperState.EStateEvents.WicketKeeperCollectMissBallState;
            int l_iCatchFrames = l_keeper.m_CatchAnimation == null ? 1 : Math.Max(1, (int)(l_keeper.m_CatchAnimation.m_iCatchFrameNumber * 2f / l_keeper.WicketKeeper.m_AnimationTargetSpeed));
            FireInState("keeper catch", l_bCollecting, l_iCatchFrames, l_keeper.WicketKeeper, "AnimEventWicketKeeperCatchBall");
        }
    }

    /// <summary>
    /// The user's input as the pages take it: the batting page's tap to continue when a ball is to
    /// be faced and his swipe at the ball, and the bowling page's taps for speed and swing.
    /// </summary>
    private void GiveUserInput()
    {
        CGameModuleHandler l_game = CGameModuleHandler.Instance;
        CInGameState l_state = CInGameFSM.Instance != null ? CInGameFSM.Instance.CurrentState : null;
        if (l_game == null || l_state == null)
        {
            return;
        }
        CNewBattingControlPage l_batting = (CNewBattingControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE);
        if (l_state.m_stateEvent == CInGameState.StateEvents.BattingControlState && l_batting.Active)
        {
            if (!m_bTapped)
            {
                m_bTapped = true;
                m_lstLog.Add("input: tap to continue");
                l_batting.OnTapToContinueClicked();
            }
        }
        else
        {
            m_bTapped = false;
        }

        // The batting page's swipe: pressed as the ball is released, let go up and across the
        // screen the next frame.
        CBallModuleHandler l_ball = l_game.BallModuleHandler;
        bool l_bFacing = CGameSettings.IsPlayerBatting && l_ball.BallFSM.CurrentState != null && l_ball.IsBallInBowlingState() && l_batting.Active;
        if (!l_bFacing)
        {
            m_iSwipe = 0;
        }
        else if (m_iSwipe == 0 && (CGameSettings.m_userPlayedTutorial ? l_ball.Ball.m_transform.position.z > m_fSwipeAtZ : l_batting.hand.gameObject.activeSelf))
        {
            m_iSwipe = 1;
            m_lstLog.Add("input: swipe");
            Input.SimulateMousePosition(new Vector3(Screen.width * 0.5f, Screen.height * 0.3f, 0f));
            Input.SimulateMouseButtonDown(0);
        }
        else if (m_iSwipe == 1)
        {
            m_iSwipe = 2;
            Input.SimulateMousePosition(new Vector3(Screen.width * m_vSwipeTo.x, Screen.height * m_vSwipeTo.y, 0f));
            Input.SimulateMouseButtonUp(0);
        }

        if (!CGameSettings.m_userPlayedTutorial)
        {
            GiveTutorialTaps(l_batting, l_state.m_stateEvent == CInGameState.StateEvents.BowlingControlState);
        }

        // The bowling page: a tap sets the speed, a second the swing; the marker held past its time bowls the ball.
        CNewBowlingControlPage l_bowling = (CNewBowlingControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
        bool l_bBowlingInput = l_state.m_stateEvent == CInGameState.StateEvents.BowlingControlState && l_bowling.Active && !CGameFSM.Instance.isBowlerbowlling;
        m_iBowlingInputFrames = l_bBowlingInput ? m_iBowlingInputFrames + 1 : 0;
        if (m_iBowlingInputFrames == 20 || m_iBowlingInputFrames == 45)
        {
            m_lstLog.Add("input: bowling tap");
            l_bowling.OnClickSpeedSwing();
        }
    }

    /// <summary>
    /// The tutorial's taps where it stops the game for them: the loft button as it blinks, and the
    /// run button after the first shot, and the marker of the ball's length, pressed and let go
    /// where it stands.
    /// </summary>
    private void GiveTutorialTaps(CNewBattingControlPage a_batting, bool a_bBowling)
    {
        if (Time.timeScale != 0f)
        {
            m_bMarkerPressed = false;
            return;
        }
        if (a_bBowling)
        {
            Input.SimulateMousePosition(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f));
            if (m_bMarkerPressed)
            {
                Input.SimulateMouseButtonUp(0);
            }
            else
            {
                m_lstLog.Add("input: marker");
                Input.SimulateMouseButtonDown(0);
            }
            m_bMarkerPressed = !m_bMarkerPressed;
            return;
        }
        CNewRunningControlPage l_running = (CNewRunningControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE);
        if (a_batting.Active && a_batting.m_PressLoftImage.gameObject.activeSelf && !CGameSettings.loftOn)
        {
            m_lstLog.Add("input: loft");
            a_batting.OnLoftButtonClicked();
        }
        else if (l_running.Active && l_running.m_Run.activeSelf)
        {
            m_lstLog.Add("input: run");
            l_running.TakeRun();
        }
    }

    private bool m_bMarkerPressed;
    private int m_iSummaryFrames;

    /// <summary>
    /// The user closes the end-of-over summary once he has read it (a second), and skips the
    /// over's Hawk-Eye once each of its balls has been tracked to its end.
    /// </summary>
    private void CloseOverSummary()
    {
        RI_UIPage l_summary = RI_UIManager.Instance != null ? RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.OVER_COMPLETE_INDICATOR_PAGE) : null;
        bool l_bSummary = InGameState == CInGameState.StateEvents.OverCompleteIndicator && l_summary != null && l_summary.Active;
        m_iSummaryFrames = l_bSummary ? m_iSummaryFrames + 1 : 0;
        if (m_iSummaryFrames == 60)
        {
            m_lstLog.Add("input: over summary closed");
            ((CNewOverCompleteIndicator)l_summary).OnCloseButtonClicked();
        }
        CHawkEyeState l_hawkEye = CInGameFSM.Instance != null && InGameState == CInGameState.StateEvents.HawkEyeState ? (CHawkEyeState)CInGameFSM.Instance.CurrentState : null;
        if (l_hawkEye != null && l_hawkEye.m_lstOfBalls.TrueForAll(a_ball => a_ball.m_Hawkeyestate == CHawkEye.Hawkeyestate.Completed))
        {
            m_lstLog.Add("input: Hawk-Eye skipped");
            ((CHawkeyePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.HAWKKYE_SKIP_PAGE)).OnSkipButtonClick();
        }
    }

    private bool m_bTapped;
    private int m_iSwipe;
    /// <summary>
    /// Where the ball is when the user swipes: at release, as the shot clip takes about half a
    /// second to the bat; a test may swipe later, or never (float.MaxValue) to leave the ball.
    /// </summary>
    public float m_fSwipeAtZ = -20f;
    /// <summary>Where the ball is when the user swipes, for a test that times the shot otherwise.</summary>
    public float SwipeAtZ { set { m_fSwipeAtZ = value; } }
    /// <summary>Where the swipe is let go, in fractions of the screen (it is pressed at the middle, 0.3 up).</summary>
    public Vector2 m_vSwipeTo = new Vector2(0.4f, 0.6f);
    private int m_iBowlingInputFrames;

    /// <summary>
    /// Stands in for the running clips' root motion and events: a batsman completing a run (or
    /// turning for the next) is carried on to the crease he runs for at his running speed, and
    /// the turn clip grounds the bat at the crease (AnimEventOnCompleteRun) half way through.
    /// </summary>
    private void MoveRunningBatsmen()
    {
        CGameModuleHandler l_game = CGameModuleHandler.Instance;
        if (l_game == null || CStrikerFSM.Instance == null || CStrikerFSM.Instance.CurrentState == null || CNonStrikerFSM.Instance.CurrentState == null)
        {
            return;
        }
        CStrikerState.StateEvents l_eStriker = CStrikerFSM.Instance.CurrentState.m_stateEvent;
        CNonStrikerState.StateEvents l_eNonStriker = CNonStrikerFSM.Instance.CurrentState.m_stateEvent;
        MoveRunningBatsman("striker", l_game.BatsmanModuleHandler.Striker, l_eStriker == CStrikerState.StateEvents.CompleteRun, l_eStriker == CStrikerState.StateEvents.ConsecutiveRun);
        MoveRunningBatsman("non-striker", l_game.BatsmanModuleHandler.NonStriker, l_eNonStriker == CNonStrikerState.StateEvents.CompleteRun, l_eNonStriker == CNonStrikerState.StateEvents.ConsecutiveRun);
    }

    private void MoveRunningBatsman(string a_strKey, CBatsman a_batsman, bool a_bCompleting, bool a_bTurning)
    {
        bool l_bForStrikerEnd = a_batsman.ERunningStatus == CBatsman.m_eRunningStatus.RunningForStrikerEnd || a_batsman.ERunningStatus == CBatsman.m_eRunningStatus.ReachedStrikerEnd;
        float l_fCrease = l_bForStrikerEnd ? 10.06f : -10.06f;
        Vector3 l_vPos = a_batsman.transform.position;
        if ((a_bCompleting || a_bTurning) && Math.Abs(l_vPos.z - l_fCrease) > 0.01f)
        {
            float l_fStep = Math.Min(Math.Abs(l_fCrease - l_vPos.z), a_batsman.Speed * Time.deltaTime);
            a_batsman.transform.position = new Vector3(l_vPos.x, l_vPos.y, l_vPos.z + Math.Sign(l_fCrease - l_vPos.z) * l_fStep);
        }
        FireInState(a_strKey + " turn", a_bTurning, 28, a_batsman, "AnimEventOnCompleteRun");
    }

    private void FireInState(string a_strKey, bool a_bInState, int a_iFrames, Component a_target, string a_strEvent)
    {
        float l_fFrames;
        m_dicFramesInState.TryGetValue(a_strKey, out l_fFrames);
        m_dicFramesInState[a_strKey] = a_bInState ? l_fFrames + Time.timeScale : 0f;
        // A destroyed player's clip plays no more.
        if (a_bInState && l_fFrames < a_iFrames - 1e-3f && l_fFrames + Time.timeScale >= a_iFrames - 1e-3f && a_target != null)
        {
            m_lstLog.Add("animation event " + a_strEvent + " on " + a_target.name);
            try
            {
                a_target.GetType().GetMethod(a_strEvent, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke(a_target, null);
            }
            catch (System.Reflection.TargetInvocationException l_ex)
            {
                // Unity logs an exception thrown by an animation event and goes on.
                Debug.LogException(l_ex.InnerException);
            }
        }
    }

    /// <summary>Stops listening, puts back the other tests' save folder and writes the log to the test's output.</summary>
    public void Dump(ITestOutputHelper a_output)
    {
        EngineLoop.ExceptionLogged -= OnException;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", m_strOtherTestsSave);
        foreach (string l_str in m_lstLog) a_output.WriteLine(l_str);
    }

    /// <summary>The page the scene holds under the id.</summary>
    public static T Page<T>(RI_UIPage.EUIPageId a_eId) where T : RI_UIPage
    {
        return (T)RI_UIManager.Instance.GetPagebyID(a_eId);
    }

    /// <summary>The NGUI page shown under the id; null while it is not.</summary>
    public static T Page<T>(CUIPage.EUIPageId a_eId) where T : CUIPage
    {
        return (T)CUIManager.Instance.GetPageByEnum(a_eId);
    }

    /// <summary>The in-match state machine's current state, if it has one.</summary>
    public static CInGameState.StateEvents? InGameState
    {
        get { return CInGameFSM.Instance != null && CInGameFSM.Instance.CurrentState != null ? CInGameFSM.Instance.CurrentState.m_stateEvent : (CInGameState.StateEvents?)null; }
    }
}
