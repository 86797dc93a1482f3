/*
 * Builds small match scenes by hand on a reset engine loop and checks the in-game state machine,
 * umpire signals, DRS outcome and camera presets through their public calls and resulting state.
 * NewMatch resets the loop and installs a fresh CGameFSM singleton first, and every handler joins
 * the CGameModuleHandler's list before it is started or used. Umpire signals are read back as the
 * animator's current state hash and compared with the hash of a bare state name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The in-match flow: the in-game state machine moved by its module handler, the
/// umpire's signals, the DRS review of an LBW (the call standing or overturned), the review's
/// decision, and the camera's fielding presets.
/// </summary>
public class InPlayTests
{
    /// <summary>A fresh engine with the game state machine and the game module handler.</summary>
    private static CGameModuleHandler NewMatch()
    {
        // Resetting first and then replacing CGameFSM.Instance gives each test its own machine,
        // which later calls reach only through that static, as the DRS test does with its
        // MatchScoreManager.
        EngineLoop.Reset();
        CGameFSM.Instance = new GameObject("GameFSM").AddComponent<CGameFSM>();
        return new GameObject("GameModuleHandler").AddComponent<CGameModuleHandler>();
    }

    /// <summary>An umpire with the given signals, under a started umpire module handler.</summary>
    private static CUmpireModuleHandler NewUmpire(CGameModuleHandler a_game, params CUmpireState.StateEvents[] a_signals)
    {
        CUmpireModuleHandler l_handler = new GameObject("Umpire Module").AddComponent<CUmpireModuleHandler>();
        l_handler.m_Umpire = new GameObject("Umpire");
        l_handler.m_Umpire.AddComponent<Animator>();
        // One CUmpireState per requested signal, each holding a single StateEvents value; a signal
        // left out is one the umpire lacks, which the callback test uses with WideBall.
        foreach (CUmpireState.StateEvents l_signal in a_signals)
        {
            l_handler.m_Umpire.AddComponent<CUmpireState>().m_stateEvent = l_signal;
        }
        // Registration comes before DoStart, so the umpire handler is already in the game
        // handler's list when it starts and when AfterDRSCompleted later runs.
        a_game.AddModuleHandlerToList(l_handler);
        l_handler.DoStart();
        return l_handler;
    }

    private static int PlayingHash(GameObject a_umpire)
    {
        // Layer 0's shortNameHash hashes the state's name alone, so callers compare with
        // Animator.StringToHash of names such as Umpire_Out rather than a layer-qualified path.
        return a_umpire.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).shortNameHash;
    }

    [Fact]
    public void TheInGameModuleHandlerMovesTheMatchFlowBetweenItsStates()
    {
        CGameModuleHandler l_game = NewMatch();
        // A state that wakes before the machine waits for it.
        CIdleState l_idle = new GameObject("Idle").AddComponent<CIdleState>();
        CInGameFSM l_fsm = new GameObject("InGameFSM").AddComponent<CInGameFSM>();
        CNoneState l_none = new GameObject("None").AddComponent<CNoneState>();
        CInGameModuleHandler l_handler = new GameObject("InGame Module").AddComponent<CInGameModuleHandler>();
        l_game.AddModuleHandlerToList(l_handler);
        l_game.InitModuleHandler(CBaseModuleHandler.EModuleHandler.InGameModule);

        // The first change goes through the game FSM and the second straight to the handler; both
        // move the same CInGameFSM, and the second leaves Idle as PreviousState.
        CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.Idle);
        Assert.Same(l_idle, l_fsm.GetCurrentState());
        Assert.Same(l_fsm, l_idle.GetFSM());

        l_handler.ChangeStateTo(CInGameState.StateEvents.None);
        Assert.Same(l_none, l_fsm.CurrentState);
        Assert.Same(l_idle, l_fsm.PreviousState);
        Assert.Same(l_none, l_fsm.GetStateByTransitionEvent<CNoneState>(CInGameState.StateEvents.None));
    }

    [Fact]
    public void TheUmpireSignalsAndCallsBackOnceTheSignalIsHeld()
    {
        CGameModuleHandler l_game = NewMatch();
        CUmpireModuleHandler l_umpire = NewUmpire(l_game, CUmpireState.StateEvents.Four, CUmpireState.StateEvents.Out);
        List<CUmpireState.StateEvents> l_lstDone = new List<CUmpireState.StateEvents>();

        // Out shows at once in the animator, but the callback waits: after 10 frames the list is
        // still empty, and by 210 frames in total Out has been reported exactly once.
        l_umpire.ChangeState(CUmpireState.StateEvents.Out, l_lstDone.Add);
        Assert.Equal(Animator.StringToHash("Umpire_Out"), PlayingHash(l_umpire.m_Umpire));
        EngineLoop.RunFrames(10);
        Assert.Empty(l_lstDone);

        EngineLoop.RunFrames(200);
        Assert.Equal(new[] { CUmpireState.StateEvents.Out }, l_lstDone);

        // A signal the umpire does not have calls back at once, so the flow waiting on him goes on.
        l_umpire.ChangeState(CUmpireState.StateEvents.WideBall, l_lstDone.Add);
        Assert.Equal(CUmpireState.StateEvents.WideBall, l_lstDone[1]);

        l_umpire.m_Umpire.transform.position = new Vector3(3f, 0f, 3f);
        // Resetting moves the umpire back to the origin and into Umpire_Alert, whichever signal he
        // was last showing.
        l_umpire.ResetUmpirePosition();
        Assert.Equal(Vector3.zero, l_umpire.m_Umpire.transform.position);
        Assert.Equal(Animator.StringToHash("Umpire_Alert"), PlayingHash(l_umpire.m_Umpire));
    }

    /// <summary>
    /// The user bats and the umpire gave the striker out LBW (or not out). The review's decision
    /// either keeps the call, costing a review, or overturns it, moving the wicket; either way the
    /// umpire signals the decision.
    /// </summary>
    [Theory]
    [InlineData(CGameSettings.EWicketType.LBW, "OUT", CGameSettings.EWicketType.LBW, 1, 0, "Umpire_Out")]
    [InlineData(CGameSettings.EWicketType.LBW, "NOT OUT", CGameSettings.EWicketType.UMPIRE_NOT_OUT, 0, 1, "Umpire_NotOut")]
    [InlineData(CGameSettings.EWicketType.UMPIRE_NOT_OUT, "OUT", CGameSettings.EWicketType.LBW, 2, 1, "Umpire_Out")]
    [InlineData(CGameSettings.EWicketType.UMPIRE_NOT_OUT, "NOT OUT", CGameSettings.EWicketType.UMPIRE_NOT_OUT, 1, 0, "Umpire_NotOut")]
    public void AnLBWReviewKeepsOrOverturnsTheUmpiresCall(CGameSettings.EWicketType a_eCall, string a_strDecision, CGameSettings.EWicketType a_eResult, int a_iWickets, int a_iReviewsLeft, string a_strSignal)
    {
        CGameModuleHandler l_game = NewMatch();
        CUmpireModuleHandler l_umpire = NewUmpire(l_game, CUmpireState.StateEvents.Out, CUmpireState.StateEvents.NotOut);
        CCameraModuleHandler l_camera = new GameObject("Camera Module").AddComponent<CCameraModuleHandler>();
        l_camera.m_CameraFSM = new GameObject("CameraFSM").AddComponent<CCameraFSM>();
        l_game.AddModuleHandlerToList(l_camera);
        CGameSettings.IsPlayerBatting = true;
        CMatchDataVO l_user = new CMatchDataVO();
        l_user.m_TeamData = new List<CTeamDataVO>();
        foreach (int l_iId in new[] { 7, 8 })
        {
            CTeamDataVO l_player = new CTeamDataVO();
            l_player.m_ModelPlayer = new CIGModelPlayer { m_iID = l_iId };
            // Only player 7, the striker, carries the LBW, and only when the umpire's call was
            // LBW; otherwise both batsmen are NOT_OUT.
            l_player.m_WicketType = a_eCall == CGameSettings.EWicketType.LBW && l_iId == 7 ? CGameSettings.EWicketType.LBW : CGameSettings.EWicketType.NOT_OUT;
            l_user.m_TeamData.Add(l_player);
        }
        l_user.CurrentStrikerId = 7;
        l_user.CurrentNonStrikerId = 8;
        // One wicket and one review make each row's change visible: a kept call costs the review
        // (1 to 0) with wickets staying at 1, while an overturn keeps the review and moves
        // wickets, 1 to 0 for LBW overturned and 1 to 2 for not out overturned.
        l_user.m_TotalWickets = 1;
        l_user.BattingReview = 1;
        CGameFSM.Instance.MatchScoreManager.m_UserMatchData = l_user;
        // The ball holds the umpire's call; AfterDRSCompleted rewrites m_Wicket on this same
        // object to the final decision, which the first assertion reads.
        CBallDataVO l_ball = new CBallDataVO { m_Wicket = a_eCall };

        l_game.AfterDRSCompleted(l_ball, a_strDecision);

        Assert.Equal(a_eResult, l_ball.m_Wicket);
        Assert.Equal(a_iWickets, l_user.m_TotalWickets);
        Assert.Equal(a_iReviewsLeft, l_user.BattingReview);
        Assert.Equal(Animator.StringToHash(a_strSignal), PlayingHash(l_umpire.m_Umpire));
    }

    [Theory]
    [InlineData("IN-LINE", "HITTING", CDRSInfoPage.OUT)]
    [InlineData("OUTSIDE OFF", "HITTING", CDRSInfoPage.OUT)]
    [InlineData("OUTSIDE LEG", "HITTING", CDRSInfoPage.NOT_OUT)]
    [InlineData("IN-LINE", "MISSING", CDRSInfoPage.NOT_OUT)]
    public void TheReviewGivesOutOnlyForABallHittingThatDidNotPitchOutsideLeg(string a_strPitch, string a_strWicket, string a_strDecision)
    {
        // The decision rests on the two strings only: OUTSIDE OFF still gives OUT when HITTING,
        // OUTSIDE LEG is NOT_OUT even when HITTING, and MISSING is NOT_OUT even IN-LINE.
        Assert.Equal(a_strDecision, CDRSInfoPage.GetDecision(a_strPitch, a_strWicket));
    }

    [Fact]
    public void TheFieldingCameraIsThePresetNearestWhereTheBallIsFielded()
    {
        CGameModuleHandler l_game = NewMatch();
        CCameraModuleHandler l_camera = new GameObject("Camera Module").AddComponent<CCameraModuleHandler>();
        l_camera.m_CameraFSM = new GameObject("CameraFSM").AddComponent<CCameraFSM>();
        l_game.AddModuleHandlerToList(l_camera);
        l_camera.DoStart();

        // A ball fielded at (70, 0, 5), far along +x and near z = 0, picks the preset at (80, 18,
        // 0); its field of view is held as a string, hence the parse before comparing with 30.
        CCamera l_deepSquare = l_camera.GetFieldingCameraAsPerBallPositionAndDirectionNew(new Vector3(70f, 0f, 5f), true);
        Assert.Equal(new Vector3(80f, 18f, 0f), l_deepSquare.m_CameraPosition.Position);
        Assert.Equal(30f, float.Parse(l_deepSquare.m_CameraFOV.m_FOV));
        Assert.Equal(new Vector3(-22f, 6f, 0f), l_camera.GetLoopingCamera(false).m_CameraPosition.Position);
        Assert.Equal(CCameraPositionData.ID.SLIP, l_camera.GetSlipCamera().m_ID);
    }
}
