/*
 * Replays the last delivery from the recorded ball data. Entering sets replay mode, caches the
 * module handlers and applies the recorded batsman animation. It also swaps the batting and HUD
 * pages for the skip page, moves the bowling marker to the recorded bounce point and slows time to
 * 0.65. Exiting sets the time scale back to 1 and clears replay mode. GameUpdate counts time from
 * entry and, once the recorded shot time is reached, re-fires the recorded swipe as a batting tap
 * at most once per entry.
 */
using UnityEngine;

public class CReplayState : CInGameState
{

    #region Required References

    CBatsmanModuleHandler BatsmanModuleHandler;
    CFieldingModuleHandler FieldingModuleHandler;
    CBowlingModuleHandler BowlerModuleHandler;
    CWicketKeeperModuleHandler WicketKeeperModuleHandler;
    CBallModuleHandler BallModuleHandler;
    CCameraModuleHandler CameraModuleHandler;
    CStumpsModuleHandler StumpsModuleHandler;
    CInGameModuleHandler InGameModuleHandler;
    #endregion

    public CReplayState()
    {

    }
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.ReplayState;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        CGameSettings.ReplayMode = true;

        BatsmanModuleHandler = CGameModuleHandler.Instance.BatsmanModuleHandler;
        FieldingModuleHandler = CGameModuleHandler.Instance.FieldingModuleHandler;
        BowlerModuleHandler = CGameModuleHandler.Instance.BowlingModuleHandler;
        WicketKeeperModuleHandler = CGameModuleHandler.Instance.WicketKeeperModuleHandler;
        BallModuleHandler = CGameModuleHandler.Instance.BallModuleHandler;
        CameraModuleHandler = CGameModuleHandler.Instance.CameraModuleHandler;
        StumpsModuleHandler = CGameModuleHandler.Instance.StumpsModuleHandler;
        InGameModuleHandler = CGameModuleHandler.Instance.InGameModuleHandler;

        CMatchData MatchData = GameModuleHandler.m_matchdata;
        lastballdata = MatchData.GetLastBallData();

        CGameSettings.CurrentBatsmanAnimation = lastballdata.BatsmanAnimation;

        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SKIP_PAGE);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);

        // Clears the live bowling state. When the player bats outside Nets mode, it also calls the
        // AI fielding change with false before the replay is set up.
        CGameFSM.Instance.DeleteBowlingMarker();
        CGameFSM.Instance.isBowlerbowlling = false;
        if(CGameSettings.IsPlayerBatting && GameFSM.CurrentGameMode != CGameFSM.EGameMode.Nets)
        BowlerModuleHandler.TestFieldingChangeForAI(false);

        PrepareForNextDelivery();
        CGameFSM.Instance.actionReplayText.gameObject.SetActive(true);

        // SET TIME SCALE FOR REPLAY ===========================

        Time.timeScale = 0.65f;

        // =====================================================

        LeanTween.delayedCall(0.5f, () =>
        {
            // Runs inside a LeanTween delayed call, 0.5 seconds after entry.
            CGameFSM.Instance.AddSkippage();
        });

    }

    public override void OnExit()
    {
   
        base.OnExit();

        // REVERT TIME SCALE FOR REPLAY =======================

        Time.timeScale = 1;

        // =====================================================

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SKIP_PAGE);
		CGameFSM.Instance.actionReplayText.gameObject.SetActive(false);
        Debug.Log("Replay State Exit");
        CGameSettings.ReplayMode = false;

    }

    /// <summary>
    /// Resets the shot timer and arms playShot, readies the batsman, then places the bowling marker
    /// at the last ball's recorded bounce position.
    /// </summary>
    void PrepareForNextDelivery()
    {
        
        starttime = 0;
        playShot = true;
        CGameFSM.Instance.LoadBattingAttributesIfTweaked();
        CGameFSM.Instance.OnBatsmanReadyEvent();

        CBallDataVO currBallData = GameModuleHandler.m_matchdata.GetLastBallData();
        CGameFSM.Instance.m_BowlingMarkerObject.transform.position = new Vector3(currBallData.m_bouncePos.m_Position_X, currBallData.m_bouncePos.m_Position_Y, currBallData.m_bouncePos.m_Position_Z);
    }

    private bool increColor = true;
    private CBallDataVO lastballdata;
    private float starttime;
    private bool playShot;
    private bool decreColor = false;
    float increVal = 0;
    GameObject m_marker;

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);

        // playShot drops to false once the shot time is reached, so every later frame returns
        // here.
        if (!playShot)
            return;
        starttime += a_fDeltaTime;
        // With a recorded shot time of 1.2 and deltas of 0.02, the shot fires on the first frame
        // where the accumulated time reaches about 1.2.
        if (lastballdata.m_fShotTime <= starttime && playShot)
        {
            playShot = false;
            // playShot is cleared before this check, so if the ball is still in the bowler's hand
            // at shot time the shot is not replayed at all for this entry.
            if (!GameModuleHandler.BallModuleHandler.CheckIfBallInBowlersHand())
            {                
                // During the loft batting tutorial step the shot is not replayed. During the
                // ground or general shot steps the tutorial removal event is raised and the shot
                // is replayed.
                if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingLoft, CFTUEManager.eFTUEStateStatus.Executing))
                {
                    return;
                }
                else if(CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Executing) || CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGeneralShot, CFTUEManager.eFTUEStateStatus.Executing))
                {
                    CGameFSM.Instance.FTUEManager.EventRaiseForRemoval();
                }

                // The recorded shot type sets the ground-shot flag before the recorded swipe
                // vector is passed to the batting tap handler.
                if (lastballdata.m_ShotType == CDataDiloging.SBallDeliveryDetails.EShotType.m_GroundShot)
                {
                    CGameFSM.Instance.SetGroundShot(true);
                }
                else
                {
                    CGameFSM.Instance.SetGroundShot(false);
                }
                Vector3 swipevec = new Vector3(lastballdata.m_vDirectionalSwipe_X, lastballdata.m_vDirectionalSwipe_Y, lastballdata.m_vDirectionalSwipe_Z);
                CGameFSM.Instance.OnShotTappedForBatting(swipevec);
            }
        }
    }
}
