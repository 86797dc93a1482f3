using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// A quick match played whole, in-process, as the start program starts the game for a returning
/// player: from the main menu through the quick-match setup, the toss and every ball (the user's
/// input given as the pages give it) to the result, on the match scene CGameSceneBuilder makes.
/// </summary>
public class QuickMatchPlayTests
{
    private readonly ITestOutputHelper m_output;
    private readonly List<string> m_lstLog = new List<string>();
    private readonly List<Exception> m_lstExceptions = new List<Exception>();

    private readonly string m_strOtherTestsSave = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");

    public QuickMatchPlayTests(ITestOutputHelper a_output)
    {
        m_output = a_output;
    }

    /// <summary>
    /// The game started as the start program starts it, on a returning player's save in a save
    /// folder of its own, run to the main menu.
    /// </summary>
    private void StartAtMainMenu()
    {
        string l_strSave = Path.Combine(Path.GetTempPath(), "lorrotec-play-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(l_strSave);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", l_strSave);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "obscuredprefs.json"), "{\"Tutorial\":\"bool:1\"}");
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "UserProfileProCricket_PCUser"), "{\"pro2\":\"0,MyTeam,1,1,0,False;\"}");
        EngineLoop.Reset();
        // The same match each run: the game draws its deliveries and shots from Unity's Random.
        UnityEngine.Random.InitState(7);
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Reload();
        // The PC build's local user, whoever an earlier test signed in (the user manager outlives a reset).
        Singleton<UserManager>.Instance.IsLoggedin = false;
        EngineLoop.ExceptionLogged += OnException;
        Program.CreateFirstScene();
        RunUntil(() => CGameFSM.Instance.CurrentState != null && CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE, 600);
    }

    private void OnException(Exception a_ex)
    {
        m_lstExceptions.Add(a_ex);
        string l_str = "exception: " + string.Join("\n", a_ex.ToString().Split('\n'), 0, Math.Min(5, a_ex.ToString().Split('\n').Length));
        if (!m_lstLog.Contains(l_str)) m_lstLog.Add(l_str);
    }

    private object m_lastGameState, m_lastInGameState;

    /// <summary>Runs frames until the condition holds, logging each state entered; false when the limit passes.</summary>
    private bool RunUntil(Func<bool> a_condition, int a_iFrames)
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

    private readonly Dictionary<string, int> m_dicFramesInState = new Dictionary<string, int>();

    /// <summary>
    /// Stands in for the animation clips' events, which the stand-in engine does not fire (the
    /// clips are not available): once a player has been in the state that plays a clip for that
    /// clip's length in frames, the event method the clip calls is invoked by name on the player.
    /// </summary>
    private void FireAnimationEvents()
    {
        CGameModuleHandler l_game = CGameModuleHandler.Instance;
        if (l_game == null || CStrikerFSM.Instance == null || CStrikerFSM.Instance.CurrentState == null)
        {
            return;
        }
        CBatsmanModuleHandler l_batsmen = l_game.BatsmanModuleHandler;
        FireInState("striker entry", CStrikerFSM.Instance.CurrentState.m_stateEvent == CStrikerState.StateEvents.GameEntry, 30, l_batsmen.Striker, "AnimEventStrikerBatsmanGameEntry");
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
        CFieldingModuleHandler l_fielding = l_game.FieldingModuleHandler;
        bool l_bFieldersWalkIn = l_fielding.m_FieldingFSM.CurrentState != null && l_fielding.m_FieldingFSM.CurrentState.TransitionEvent == CFieldingState.StateEvents.FielderEntryState;
        if (l_fielding.ListOfFielder.Count > 0)
        {
            FireInState("fielders entry", l_bFieldersWalkIn, 60, l_fielding.ListOfFielder[0], "AnimEventFielderGameEntry");
        }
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
        else if (m_iSwipe == 0 && l_ball.Ball.m_transform.position.z > m_fSwipeAtZ)
        {
            m_iSwipe = 1;
            m_lstLog.Add("input: swipe");
            Input.SimulateMousePosition(new Vector3(Screen.width * 0.5f, Screen.height * 0.3f, 0f));
            Input.SimulateMouseButtonDown(0);
        }
        else if (m_iSwipe == 1)
        {
            m_iSwipe = 2;
            Input.SimulateMousePosition(new Vector3(Screen.width * 0.4f, Screen.height * 0.6f, 0f));
            Input.SimulateMouseButtonUp(0);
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

    private bool m_bTapped;
    private int m_iSwipe;
    /// <summary>Where the ball is when the user swipes: at release, as the shot clip takes about half a second to the bat.</summary>
    private float m_fSwipeAtZ = -20f;
    private int m_iBowlingInputFrames;

    private void FireInState(string a_strKey, bool a_bInState, int a_iFrames, Component a_target, string a_strEvent)
    {
        int l_iFrames;
        m_dicFramesInState.TryGetValue(a_strKey, out l_iFrames);
        m_dicFramesInState[a_strKey] = a_bInState ? l_iFrames + 1 : 0;
        if (a_bInState && l_iFrames + 1 == a_iFrames)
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

    private void Dump()
    {
        EngineLoop.ExceptionLogged -= OnException;
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", m_strOtherTestsSave);
        foreach (string l_str in m_lstLog) m_output.WriteLine(l_str);
    }

    /// <summary>
    /// From the main menu into play: the one-over quick match is set up and tossed, the stadium
    /// scene loads with its players, the batting side's openers and the bowling side's bowler,
    /// keeper and fielders take the field, the striker walks in and the user's tap sends the
    /// bowler in.
    /// </summary>
    [Fact]
    public void AQuickMatchGoesFromTheMainMenuIntoPlayOnTheStadiumScene()
    {
        try
        {
            StartAtMainMenu();
            CGameFSM l_fsm = CGameFSM.Instance;
            l_fsm.QuickMatchODIButonPressed();
            List<CIGTeam> l_teams = l_fsm.TeamData.ListOfTeams;
            l_fsm.TeamSelectionNextButtonClicked(l_teams[0].m_iID, l_teams[1].m_iID, CGameFSM.EMatchFormat.QuickMatch, new COvers { m_NumberOfOver = 1, m_PowerPlayOver = 0 });
            Assert.Equal(CGameState.StateEvents.TOSS_STATE, l_fsm.CurrentState.m_stateEvent);
            Assert.Equal(6, CGameSettings.MaxBallToLoopAGame);
            l_fsm.TossPlayerSelectedBattingCallback();

            CGameModuleHandler l_game = CGameModuleHandler.Instance;
            Assert.True(RunUntil(() => l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState != null
                && l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState.m_StateEvent == CBowlingState.EStateEvents.BowlingRunupState, 900));

            Assert.Empty(m_lstExceptions);
            Assert.Equal(CGameState.StateEvents.GAMEPLAY_STATE, l_fsm.CurrentState.m_stateEvent);
            Assert.Equal(CInGameState.StateEvents.BattingControlState, CInGameFSM.Instance.CurrentState.m_stateEvent);
            Assert.True(UnityEngine.SceneManagement.SceneManager.GetSceneByName("GameScene_00").isLoaded);
            CMatchDataVO l_user = l_fsm.MatchScoreManager.m_UserMatchData;
            CMatchDataVO l_opponent = l_fsm.MatchScoreManager.m_OpponentMatchData;
            Assert.Equal(l_user.CurrentStrikerId, l_game.BatsmanModuleHandler.Striker.IGPlayer.m_iID);
            Assert.Equal(l_user.CurrentNonStrikerId, l_game.BatsmanModuleHandler.NonStriker.IGPlayer.m_iID);
            Assert.Equal(l_opponent.m_CurrentBowlerId, l_game.BowlingModuleHandler.Bowler.IGPlayer.m_iID);
            Assert.NotNull(l_opponent.GetPlayerByID(l_game.WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_iID));
            Assert.All(l_game.FieldingModuleHandler.ListOfFielder, a_fielder => Assert.NotNull(l_opponent.GetPlayerByID(a_fielder.IGPlayer.m_iID)));
            Assert.Equal(0, l_fsm.MatchScoreManager.GetTotalBalls());
        }
        finally
        {
            Dump();
        }
    }

    /// <summary>
    /// The quick match of one over a side played whole: the user bats first, swiping at each ball
    /// the computer bowls (each ball to its reset, boundaries to their replay), the over and the
    /// innings end on the scorecard; the second innings sets in with the user's bowler, he bowls
    /// each ball through the bowling page while the computer bats and its fielders field, and the
    /// match ends on the result page with the result described and the coins paid.
    /// </summary>
    [Fact]
    public void AQuickMatchOfOneOverASideIsPlayedWholeToItsResult()
    {
        try
        {
            StartAtMainMenu();
            CGameFSM l_fsm = CGameFSM.Instance;
            l_fsm.QuickMatchODIButonPressed();
            List<CIGTeam> l_teams = l_fsm.TeamData.ListOfTeams;
            l_fsm.TeamSelectionNextButtonClicked(l_teams[0].m_iID, l_teams[1].m_iID, CGameFSM.EMatchFormat.QuickMatch, new COvers { m_NumberOfOver = 1, m_PowerPlayOver = 0 });
            l_fsm.TossPlayerSelectedBattingCallback();
            CMatchScoreManager l_score = l_fsm.MatchScoreManager;
            CMatchDataVO l_user = l_score.m_UserMatchData;
            CMatchDataVO l_opponent = l_score.m_OpponentMatchData;

            Assert.True(RunUntil(() => InGameState == CInGameState.StateEvents.ScoreState, 20000));
            Assert.Empty(m_lstExceptions);
            AssertInningsAddsUp(l_user, l_opponent);
            Assert.True(m_lstLog.Contains("in-game state ReplayState") == l_user.m_TeamData.Exists(a_p => a_p.m_Fours + a_p.m_Sixes > 0));
            CNewScorePage l_card = (CNewScorePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.SCORE_CARD_PAGE);
            Assert.True(l_card.Active);
            Assert.Equal(l_user.m_TotalScore + "/" + l_user.m_TotalWickets, l_card.m_Total.text);
            Assert.Equal("1.0", l_card.m_OverText.text);
            Assert.Equal(l_user.m_TotalExtras.ToString(), l_card.m_ExtraText.text);

            l_card.OnClickSkip();
            CNewBowlingSelectionPage l_bowlers = (CNewBowlingSelectionPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
            Assert.True(l_bowlers.Active);
            l_bowlers.NextButtonPressed();
            int l_iCoins = CGameSettings.GetUserCurrency();
            Assert.True(RunUntil(() => InGameState == CInGameState.StateEvents.ResultState, 20000));

            Assert.Empty(m_lstExceptions);
            Assert.False(CGameSettings.IsPlayerBatting);
            Assert.Contains("input: bowling tap", m_lstLog);
            AssertInningsAddsUp(l_opponent, l_user);
            int l_iUserRuns = l_user.m_TotalScore, l_iOpponentRuns = l_opponent.m_TotalScore;
            string l_strResult = l_iUserRuns == l_iOpponentRuns ? "MATCH TIED"
                : l_iUserRuns > l_iOpponentRuns ? l_user.m_TeamFullName + " WON BY " + (l_iUserRuns - l_iOpponentRuns)
                : l_opponent.m_TeamFullName + " WON BY " + (10 - l_opponent.m_TotalWickets);
            Assert.StartsWith(l_strResult, l_score.MatchResultDescription);
            CNewWinLosePage l_result = (CNewWinLosePage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.RESULT_PAGE);
            Assert.True(l_result.Active);
            Assert.Equal(l_score.MatchResultDescription, l_result.winLoseText.text);
            Assert.Equal(new[] { l_user.m_TotalScore + "/" + l_user.m_TotalWickets, l_opponent.m_TotalScore + "/" + l_opponent.m_TotalWickets }.OrderBy(a_s => a_s),
                new[] { l_result.m_Team1Score.text, l_result.m_Team2Score.text }.OrderBy(a_s => a_s));
            Assert.Equal("COINS - " + l_result.totalScore, l_result.rewardText.text);
            Assert.Equal(l_iCoins + l_result.totalScore, CGameSettings.GetUserCurrency());
        }
        finally
        {
            Dump();
        }
    }

    private static CInGameState.StateEvents? InGameState
    {
        get { return CInGameFSM.Instance != null && CInGameFSM.Instance.CurrentState != null ? CInGameFSM.Instance.CurrentState.m_stateEvent : (CInGameState.StateEvents?)null; }
    }

    /// <summary>
    /// An innings of one over as the scorecard keeps it: six legal balls bowled, the total the
    /// batsmen's runs and the extras, the balls they faced the legal balls and no-balls, the
    /// bowlers' runs the total less the byes, the wickets the batsmen out.
    /// </summary>
    private static void AssertInningsAddsUp(CMatchDataVO a_batting, CMatchDataVO a_bowling)
    {
        Assert.Equal(6, a_bowling.m_BallsBowled);
        int l_iBatsmenRuns = 0, l_iFaced = 0, l_iOut = 0;
        foreach (CTeamDataVO l_player in a_batting.m_TeamData)
        {
            l_iBatsmenRuns += l_player.m_RunsScored;
            l_iFaced += l_player.m_BallsFaced;
            l_iOut += l_player.m_WicketType != CGameSettings.EWicketType.NOT_OUT ? 1 : 0;
        }
        int l_iBowled = 0, l_iNoBalls = 0, l_iGiven = 0, l_iWides = 0;
        foreach (CTeamDataVO l_player in a_bowling.m_TeamData)
        {
            l_iBowled += l_player.m_BallsBowled;
            l_iNoBalls += l_player.m_NoBall;
            l_iWides += l_player.m_WideBall;
            l_iGiven += l_player.m_RunsGiven;
        }
        Assert.Equal(6, l_iBowled);
        Assert.Equal(a_batting.m_TotalScore, l_iBatsmenRuns + a_batting.m_TotalExtras);
        Assert.Equal(6 + l_iNoBalls, l_iFaced);
        Assert.True(l_iGiven <= a_batting.m_TotalScore && l_iGiven >= l_iBatsmenRuns + l_iWides + l_iNoBalls);
        Assert.Equal(a_batting.m_TotalWickets, l_iOut);
    }
}
