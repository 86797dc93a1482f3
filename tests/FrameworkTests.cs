/*
 * Drives CGameFSM and CGameManager through real GameObjects and the test engine loop. Each test
 * calls EngineLoop.Reset before making any GameObject, and most then add a RI_UIManager and the
 * machine before any state. TransitionTo finds a state by its event, whether the state was added
 * before or after the machine. An event with no state object leaves the current state as it is.
 * PreviousState, a static on CGameFSM, holds the state left last. CRecordingManager writes to one
 * shared log, so the order of manager starts and updates can be compared after a single frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's state machine and manager life cycle, through the game's own states and managers.
/// </summary>
public class FrameworkTests
{
    /// <summary>A manager that notes when it starts and updates.</summary>
    private class CRecordingManager : CIGGameManager
    {
        /// <summary>
        /// Static, so every recording manager writes to one list; it outlives each test, which is
        /// why the test clears it before use.
        /// </summary>
        public static readonly List<string> s_lstLog = new List<string>();

        protected override void OnStart()
        {
            s_lstLog.Add("start " + name);
        }

        protected override void OnGameUpdate(float a_fDeltaTime)
        {
            s_lstLog.Add("update " + name);
        }
    }

    private static CGameFSM NewGameFSM()
    {
        EngineLoop.Reset();
        new GameObject("RI_UIManager").AddComponent<RI_UIManager>();
        return new GameObject("GameFSM").AddComponent<CGameFSM>();
    }

    [Fact]
    public void GameStateMachineMovesBetweenStatesAndBackToTheParent()
    {
        CGameFSM l_fsm = NewGameFSM();
        CTutorialState l_tutorial = new GameObject("Tutorial").AddComponent<CTutorialState>();
        CRegistrationState l_registration = new GameObject("Registration").AddComponent<CRegistrationState>();
        l_registration.ParentState = l_tutorial;

        l_fsm.TransitionTo(CGameState.StateEvents.TUTORIAL_STATE);
        l_fsm.TransitionTo(CGameState.StateEvents.REGISTRATION_STATE);
        Assert.Same(l_registration, l_fsm.CurrentState);
        Assert.Same(l_tutorial, CGameFSM.PreviousState);

        Assert.Same(l_tutorial, l_registration.RevertBackToParent());
        Assert.Same(l_tutorial, l_fsm.CurrentState);
        Assert.Same(l_registration, CGameFSM.PreviousState);
    }

    [Fact]
    public void StatesThatWakeBeforeTheMachineAreRegisteredWhenItWakes()
    {
        EngineLoop.Reset();
        CTutorialState l_tutorial = new GameObject("Tutorial").AddComponent<CTutorialState>();
        CGameFSM l_fsm = new GameObject("GameFSM").AddComponent<CGameFSM>();

        l_fsm.TransitionTo(CGameState.StateEvents.TUTORIAL_STATE);
        Assert.Same(l_tutorial, l_fsm.CurrentState);
    }

    [Fact]
    public void EventWithNoStateLeavesTheMachineWhereItIs()
    {
        CGameFSM l_fsm = NewGameFSM();
        CTutorialState l_tutorial = new GameObject("Tutorial").AddComponent<CTutorialState>();
        l_fsm.TransitionTo(CGameState.StateEvents.TUTORIAL_STATE);

        // No state object exists for SCORECARD_STATE, so the machine has nothing to move to and
        // stays in the tutorial.
        l_fsm.TransitionTo(CGameState.StateEvents.SCORECARD_STATE);
        Assert.Same(l_tutorial, l_fsm.CurrentState);
    }

    [Fact]
    public void GameManagerStartsAndUpdatesTheRegisteredManagersInOrder()
    {
        NewGameFSM();
        // ListOfGameManagers is reached through the type, so managers left by earlier tests are
        // removed before these are made.
        CGameManager.ListOfGameManagers.Clear();
        CRecordingManager.s_lstLog.Clear();
        new GameObject("UIManager").AddComponent<CUIManager>();
        CGameManager l_gameManager = new GameObject("GameManager").AddComponent<CGameManager>();
        CRecordingManager l_first = new GameObject("first").AddComponent<CRecordingManager>();
        new GameObject("second").AddComponent<CRecordingManager>();

        // DoStart starts both recording managers in the order they were created, and the single
        // frame then updates them in that same order.
        l_gameManager.DoStart();
        EngineLoop.RunFrame();

        Assert.Equal(new[] { "start first", "start second", "update first", "update second" }, CRecordingManager.s_lstLog);
        Assert.True(l_first.m_bGenuineStart);
        Assert.True(CUIManager.Instance.IsStarted);
    }
}
