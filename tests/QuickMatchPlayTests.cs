using System;
using System.Collections.Generic;
using System.IO;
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
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.Reload();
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
        }
        return a_condition();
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
        bool l_bRunUp = l_bowling.m_BowlerFSM.CurrentState != null && l_bowling.m_BowlerFSM.CurrentState.m_StateEvent == CBowlingState.EStateEvents.BowlingRunupState;
        FireInState("bowler jump", l_bRunUp, 40, l_bowling.Bowler, "AnimEventJumpedForBowling");
    }

    /// <summary>The user's input as the pages give it: the batting page's tap to continue when a ball is to be faced.</summary>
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
    }

    private bool m_bTapped;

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
    /// bowler in. (The delivery itself stops the match: see the report of issue 5/6.)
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
}
