/*
 * Builds the shot for a ball the bat has just hit, then hands it on to the flight state. OnEnter
 * fills the shared m_shot record in a fixed order: start position and direction from the ball,
 * then strength and elevation from the striker or, in replay mode, from the last recorded ball.
 * Tutorial, trajectory-category, bowling-speed and debug overrides follow, and each can overwrite
 * the ones before it. The finished shot goes to GameFSM and the ball module switches to the third
 * projectile state. Camera, fielding AI, running controls and the hit sound are then driven from
 * the same values.
 */
using UnityEngine;
using LORROTEC;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Ball state entered when the bat hits the ball.
/// It sets up the shot data (start position, direction, elevation angle and force magnitude)
/// and changes the ball state to third projectile.
/// </summary>
public class CBallBatHit : CBallState
{
    public float m_TimeToWait = 2f;

    Vector3 m_vecDirection;
    int m_index;

    enum eState
    {
        Start = 0,
        FirstBounce,
        Stop
    };

    float m_time;
    eState m_state;

    public bool useCheat;

    public float X_DirectionVal;
    public float Y_DirectionVal;
    public float Z_DirectionVal;

    /// <summary>
    /// Inspector inputs for the run-catch and skidding debug shots; the skidding shot also uses the
    /// three direction values above.
    /// </summary>
    public float m_ForceMagnitude;
    public float m_ElevationAngle;


    /// <summary>
    /// Shot copied wholesale by the manual shot-entry debug option, so its direction, force and
    /// elevation can be typed in by hand.
    /// </summary>
    public CProjectileDataWithDirectionElevation m_shot2;

    /// <summary>
    /// Shortcut to the module handler singleton; every ball, bowling and batsman lookup in this
    /// state goes through it.
    /// </summary>
    CGameModuleHandler GameModuleHandler
    {
        get
        {
            return CGameModuleHandler.Instance;
        }
    }

    /// <summary>
    /// Registers this state under the BatHit event, which is how the ball module selects it.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();

        m_stateEvent = StateEvents.BatHit;
    }

    /// <summary>
    /// Working shot record, created once on first entry and reused on later hits. Every field is
    /// rewritten during OnEnter before it is sent out.
    /// </summary>
    [HideInInspector]
    public CProjectileDataWithDirectionElevation m_shot;

    public override void OnEnter()
    {
        base.OnEnter();

        // Lazily created so a reused state keeps the same instance across deliveries.
        if (m_shot == null)
        {
            m_shot = new CProjectileDataWithDirectionElevation();
        }

        // Start position is the ball's world position at the moment of contact; the direction is
        // the swipe direction already stored on the ball.
        m_shot.vecStartPos = GameModuleHandler.BallModuleHandler.Ball.m_transform.position;

        m_shot.vecDirection = GetBall.m_SwipeDirection;

        // Live play records the start and direction in the game settings; replay mode instead
        // rebuilds both from the last stored ball's per-axis values.
        if (!CGameSettings.ReplayMode)
        {
            CGameSettings.m_vecShotStartPos = m_shot.vecStartPos;
            CGameSettings.m_vecShotDirection = m_shot.vecDirection;
        }
        else if (CGameSettings.ReplayMode)
        {
            CMatchData l_matchData = GameModuleHandler.m_matchdata;
            CBallDataVO l_ball = l_matchData.GetLastBallData();
            m_shot.vecStartPos = new Vector3(l_ball.m_vecStartPos.m_Position_X, l_ball.m_vecStartPos.m_Position_Y, l_ball.m_vecStartPos.m_Position_Z);
            m_shot.vecDirection = new Vector3(l_ball.m_vecDirection.m_Position_X, l_ball.m_vecDirection.m_Position_Y, l_ball.m_vecDirection.m_Position_Z);
        }

        // Uses the start position, so it must run after the replay branch has picked the final
        // start point.
        GameModuleHandler.BowlingModuleHandler.CheckNoBallWaistLineFullToss(m_shot.vecStartPos);

        // Both sides also write the ball's m_Magnitude and m_ElevationAngle, keeping the ball's
        // copy equal to the shot at this stage.
        if (!CGameSettings.ReplayMode)
        {
            m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
            m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
        }
        else
        {
            CMatchData l_matchData = GameModuleHandler.m_matchdata;
            CBallDataVO l_ball = l_matchData.GetLastBallData();
            m_shot.forceMagnitude = GetBall.m_Magnitude = l_ball.m_ShotStrength;
            m_shot.elevationAngle = GetBall.m_ElevationAngle = l_ball.m_ShotElevation;
        }

        // During the completed ground or loft tutorial step, strength is pinned to 44 or 45.
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Complete))
        {
            m_shot.forceMagnitude = GetBall.m_Magnitude = 44f;
        }
        else if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingLoft, CFTUEManager.eFTUEStateStatus.Complete))
        {
            m_shot.forceMagnitude = GetBall.m_Magnitude = 45f;
        }

        // Tutorial steps force fixed feedback so the timing, selection and lucky messages and the
        // hit sound match the scripted shot. The ground step reports well timed (late), while loft
        // and general shots report perfectly timed.
        if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Complete))
        {    
            CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.Well_Timed_XLateQ;
            CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Perfect_Shot_Selection;
            CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
        }
        else if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingLoft, CFTUEManager.eFTUEStateStatus.Complete) ||
                CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGeneralShot, CFTUEManager.eFTUEStateStatus.Complete))
        {
            CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.Perfectly_Timed;
            CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Perfect_Shot_Selection;
            CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
        }

        // Marks the delivery as hit before the category and speed adjustments run.
        CGameSettings.m_bIsShotHit = true;
        // Category handling runs after the tutorial overrides. Any handled category rereads
        // strength and elevation from the striker, so the 44 or 45 set above survives only if the
        // striker reports it back.
        ChangeShotParamsAccordToBatsmanProb();

        // Capping against bowling speed needs the category-adjusted strength and elevation, so
        // this call must come after the one above.
        SetShotVelocityAccordingToShotAnimationType();

        useCheat = false;

        // Debug fielding shots: the first CFieldingSetting flag that is set wins and replaces
        // direction X, elevation and force with fixed values. If no flag is set, only the
        // direction's Z is forced to -1. BallCanBeHit is turned on in every case.
        if (CDebugSettings.Instance.UseOnceForFieldingCheat)
        {
            CGameSettings.BallCanBeHit = true;

            if (CFieldingSetting.useGroundShotOutsideCircleLegSide)
            {
                m_shot.setvecDirection_X(0.7f);
                m_shot.elevationAngle = 18.0f;
                m_shot.forceMagnitude = 28f;

            }
            else if (CFieldingSetting.useGroundShotOutsideCircleOffSide)
            {
                m_shot.setvecDirection_X(-0.7f);
                m_shot.elevationAngle = 18.0f;
                m_shot.forceMagnitude = 28f;
            }

			else if (CFieldingSetting.useGroundShotFollowBall) {
				m_shot.setvecDirection_X (-0.7f);
				m_shot.elevationAngle = 10.0f;
				m_shot.forceMagnitude = 30f;
            }
            else if (CFieldingSetting.useUnderArmThrowBall)
            {
				m_shot.setvecDirection_X (-0.3f);
                m_shot.elevationAngle = 70f;
                m_shot.forceMagnitude = 12f;

            }
            else if (CFieldingSetting.UseOnceForRunCatch)
            {
                // Uses the inspector fields instead of fixed numbers, so the shot can be tuned
                // without code changes.
                m_shot.setvecDirection_X(X_DirectionVal);
                m_shot.elevationAngle = m_ElevationAngle;
                m_shot.forceMagnitude = m_ForceMagnitude;

            }
            else if (CFieldingSetting.UseOnceForSleepCatch)
            {
                m_shot.setvecDirection_X(2.5f);
                m_shot.elevationAngle = 90f;
                m_shot.forceMagnitude = 15f;
            }
            else if (CFieldingSetting.UseOnceForjumpcatch)
            {
                m_shot.setvecDirection_X(2.2f);
                m_shot.elevationAngle = 20f;
                m_shot.forceMagnitude = 20f;
            }

			else if (CFieldingSetting.useBouncedBall) {
				m_shot.setvecDirection_X(1.2f);
				m_shot.elevationAngle = 25f;
				m_shot.forceMagnitude = 19f;
            }
            else if (CFieldingSetting.UseOnceForBowlerFielding)
            {
                m_shot.setvecDirection_X(0f);
                m_shot.elevationAngle = 22.7f;
                m_shot.forceMagnitude = 15f;
            }
            else if (CFieldingSetting.UseOnceForFourSix)
            {

                m_shot.setvecDirection_X(-4);
                m_shot.elevationAngle = 22;
                m_shot.forceMagnitude = 40;


            }
            else if (CFieldingSetting.UseOnceForCatchbug)
            {
                m_shot.setvecDirection_X(1f);
                m_shot.elevationAngle = 30f;
                m_shot.forceMagnitude = 20f;
            }
            else if (CFieldingSetting.UseOnceForSkidding)
            {
                // Only this option sets all three direction components from the inspector values.
                m_shot.setvecDirection_X(X_DirectionVal);
                m_shot.elevationAngle = m_ElevationAngle;
                m_shot.setvecDirection_Z(Z_DirectionVal);
                m_shot.setvecDirection_Y(Y_DirectionVal);
                m_shot.forceMagnitude = m_ForceMagnitude;
            }
            else if (CFieldingSetting.UseOnceForjumpcatchBug)
            {
                m_shot.setvecDirection_X(-0.2167f);
                m_shot.setvecDirection_Z(0.9762f);
                m_shot.elevationAngle = 10.1f;
                m_shot.forceMagnitude = 27.02f;
            }
            else if (CFieldingSetting.UseOnceForRunSpeedTest)
            {
                m_shot.setvecDirection_X(0.5f);
                m_shot.setvecDirection_Z(-1f);
                m_shot.elevationAngle = 5f;
                m_shot.forceMagnitude = 40f;
            }
            else if (CFieldingSetting.UseOnceForMenualShotDataEnterTest)
            {

                // Copies the whole direction vector, not just its X component.
                m_shot.vecDirection = m_shot2.vecDirection;

                m_shot.forceMagnitude = m_shot2.forceMagnitude;
                m_shot.elevationAngle = m_shot2.elevationAngle;


            }

            else
            {
                m_shot.setvecDirection_Z(-1.0f);
            }



        }

        // Replay overwrites everything above with the recorded strength, elevation, start and
        // direction. These assignments touch m_shot only, not the ball's fields. The tutorial and
        // HitSix blocks further down are outside this chain and still run afterwards.
        if (CGameSettings.ReplayMode)
        {
            CMatchData l_matchData = GameModuleHandler.m_matchdata;
            CBallDataVO l_ball = l_matchData.GetLastBallData();
            m_shot.forceMagnitude = l_ball.m_ShotStrength;
            m_shot.elevationAngle = l_ball.m_ShotElevation;
            m_shot.vecStartPos = new Vector3(l_ball.m_vecStartPos.m_Position_X, l_ball.m_vecStartPos.m_Position_Y, l_ball.m_vecStartPos.m_Position_Z);
            m_shot.vecDirection = new Vector3(l_ball.m_vecDirection.m_Position_X, l_ball.m_vecDirection.m_Position_Y, l_ball.m_vecDirection.m_Position_Z);
        }
        else if (!CGameSettings.IsPlayerBatting && PlayerPrefs.GetInt("TotalMatchesCompleted") < 10)
        {
            // Applies only when the AI bats and fewer than 10 matches are complete. l_rand is 0 to
            // 9, so MaxCatch 8, 6 or 4 gives an 80%, 60% or 40% chance. For example, at 5
            // completed matches MaxCatch is 6, so rolls 0 to 5 trigger.
            int l_rand = UnityEngine.Random.Range(0, 10);
            int MaxCatch = 8;
            if (PlayerPrefs.GetInt("TotalMatchesCompleted") < 4)
            {
                MaxCatch = 8;
            }
            else if (PlayerPrefs.GetInt("TotalMatchesCompleted") < 7)
            {
                MaxCatch = 6;
            }
            else
            {
                MaxCatch = 4;
            }
            // When triggered, force is capped at 20 and elevation set to 2, giving a low, slower
            // shot: force 35 becomes 20, while force 15 stays 15.
            if (l_rand < MaxCatch)
            {

                if (m_shot.forceMagnitude > 20)
                {
                    m_shot.forceMagnitude = 20;
                }
                m_shot.elevationAngle = 2;

                Debug.Log("m_shot.forceMagnitude " +
                    m_shot.forceMagnitude +
                    " m_shot.elevationAngle " +
                    m_shot.elevationAngle +
                    " m_shot.vecStartPos " + m_shot.vecStartPos +
                    " m_shot.vecDirection " + m_shot.vecDirection);
            }

        }

        // Until the tutorial has been played, a batting player gets a fixed shot: force 40 and
        // elevation 3 on the very first ball, then force 50 and elevation 20. Both use the same
        // direction.
        if (!CGameSettings.m_userPlayedTutorial && CGameSettings.IsPlayerBatting)
        {
            if (CGameFSM.Instance.MatchScoreManager.GetTotalBalls() == 0)
            {
                m_shot.forceMagnitude = 40f;
                m_shot.elevationAngle = 3f;
                m_shot.vecDirection = new Vector3(-0.4f, 0.2f, -1.0f);
            }
            else
            {
                m_shot.forceMagnitude = 50f;
                m_shot.elevationAngle = 20f;
                m_shot.vecDirection = new Vector3(-0.4f, 0.2f, -1.0f);
            }
        }

        // Debug six shot for a batting player, with the same values as the later tutorial balls;
        // it runs last, so it overrides everything before it.
        if (CDebugSettings.Instance.HitSix && CGameSettings.IsPlayerBatting)
        {
            m_shot.forceMagnitude = 50f;
            m_shot.elevationAngle = 20f;
            m_shot.vecDirection = new Vector3(-0.4f, 0.2f, -1.0f);
        }

        // From here on m_shot is final. It is published first and the flight state is entered
        // before the camera and fielding AI read it.
        GameFSM.SetBallBatHitData(m_shot);
        GameModuleHandler.BallModuleHandler.ChangeStateTo(StateEvents.ThirdProjectile);

        m_time = 0;
        m_state = eState.Start;
        // Camera data gets the shot direction and force, with 0 as its middle argument.
        CCameraBallHitData l_CBallHitData = new CCameraBallHitData(m_shot.vecDirection, 0f, m_shot.forceMagnitude);
        GameFSM.CameraBallBatHit(l_CBallHitData);
        // Timestamps the start of fielding AI work using time since level load.
        CFieldingSetting.m_AICalculationTime = Time.timeSinceLevelLoad;

        GameFSM.GetBallValuesInSimulationForFieldingAI(m_shot);
        // In Nets mode this schedules a reset and skips the running page, wicketkeeper and misc
        // steps below.
        CheckForResetForNets();
        if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.Nets)
        {
            GameFSM.LoadRunningControlPage();

            GameFSM.OnWicketkeeperRunState();

            GameFSM.HandleOtherMiscCalculations();
        }

        PlayBallBatHitSound();
        // A no-ball keeps its type; any other ball type becomes a normal ball once it has been
        // hit.
        if (CGameSettings.m_EBallType != CGameSettings.EBallType.NO_BALL)
            CGameSettings.m_EBallType = CGameSettings.EBallType.NORMAL_BALL;
    }

    /// <summary>
    /// Caps strength and elevation at the bowling speed for timed and guided shots, then applies
    /// the optional power override. Values are written to m_shot, the ball and the striker
    /// together.
    /// </summary>
    void SetShotVelocityAccordingToShotAnimationType()
    {
        // ball_speed, strength and elevation are read before any change, so the two comparisons
        // use the values at entry.
        float ball_speed = CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed;

        float m_strength = m_shot.forceMagnitude;
        float m_elevation = m_shot.elevationAngle;

        if (!CDebugSettings.Instance.m_bGuruShotModificationCheat)
        {
            // Capping applies to a player's perfect grounded shot, or to an AI batsman's imperfect
            // grounded or lofted shot. Other categories keep their values.
            if ((CGameSettings.ShotTrajectoryCategory == CGameSettings.EBattingShotTrajectoryCategory.PerfectGrounded && CGameSettings.IsPlayerBatting) ||
                (!CGameSettings.IsPlayerBatting && ((CGameSettings.ShotTrajectoryCategory == CGameSettings.EBattingShotTrajectoryCategory.ImperfectGrounded) ||
                (CGameSettings.ShotTrajectoryCategory == CGameSettings.EBattingShotTrajectoryCategory.ImperfectLofted))))
            {
                if (GameFSM.GetStriker().m_currentShotData != null)
                {
                    switch (GameFSM.GetStriker().m_currentShotData.m_eShotAnimationType)
                    {
                        case CBatsmanShotAnimationType.BatsmanShotAnimationType.PowerShot:
                            break;

                        case CBatsmanShotAnimationType.BatsmanShotAnimationType.TimedShot:
                        case CBatsmanShotAnimationType.BatsmanShotAnimationType.GuidedShot:
                            // Example: ball speed 25 with strength 35 caps strength to 25, while
                            // elevation 10 stays because 10 is not above 25.
                            if (ball_speed < m_strength)
                            {
                                m_shot.forceMagnitude = GetBall.m_Magnitude = CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.Strength = ball_speed;
                            }
                            if (ball_speed < m_elevation)
                            {
                                m_shot.elevationAngle = GetBall.m_ElevationAngle = CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.Elevation = ball_speed;
                            }
                            break;
                    }
                }
            }
        }



        // When set, this replaces both values with the batsman module's m_CalvevexPower and
        // m_CalvevexElevation, even after any capping above.
        if (CDebugSettings.Instance.m_bCalvevexShotModificationCheat)
        {
            m_shot.forceMagnitude = GetBall.m_Magnitude = CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.Strength = CGameModuleHandler.Instance.BatsmanModuleHandler.m_CalvevexPower;
            m_shot.elevationAngle = GetBall.m_ElevationAngle = CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.Elevation = CGameModuleHandler.Instance.BatsmanModuleHandler.m_CalvevexElevation;
        }
    }

    /// <summary>
    /// Edge categories play only the edge event sound. Any other hit picks a sound from the
    /// shot-selection feedback and a pitch from the timing feedback.
    /// </summary>
    void PlayBallBatHitSound()
    {
        SoundType l_ShotTypeSoundtoPlay = SoundType.None;
        float ShotPlayingSoundPitch = 1;

        switch (CGameSettings.ShotTrajectoryCategory)
        {
            case CGameSettings.EBattingShotTrajectoryCategory.OutOutsideEdge:
            case CGameSettings.EBattingShotTrajectoryCategory.OutInsideEdge:
            case CGameSettings.EBattingShotTrajectoryCategory.OutUpperEdge:
            case CGameSettings.EBattingShotTrajectoryCategory.OutMistimedEdge:
                GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_edgeshot_01);
                break;
            default:

                // Unlisted feedback values fall back to the perfect-shot sound.
                switch (CGameSettings.InlineFeedback)
                {
                    case CGameSettings.EInlineFeedback.Perfect_Shot_Selection:
                        l_ShotTypeSoundtoPlay = SoundType.sfx_cricket_inGame_bat_hit_ball_03_PerfectShot;
                        break;
                    case CGameSettings.EInlineFeedback.Good_Shot_Selection:
                        l_ShotTypeSoundtoPlay = SoundType.sfx_cricket_inGame_bat_hit_ball_GoodShot;
                        break;
                    case CGameSettings.EInlineFeedback.Fair_Shot_Selection:
                        l_ShotTypeSoundtoPlay = SoundType.sfx_cricket_inGame_bat_hit_ball_02_FairShot;
                        break;
                    case CGameSettings.EInlineFeedback.Poor_Shot_Selection:
                    case CGameSettings.EInlineFeedback.Bad_Shot_Selection:
                        l_ShotTypeSoundtoPlay = SoundType.sfx_cricket_inGame_driveshot_01_1_BadShot;
                        break;
                    default:
                        l_ShotTypeSoundtoPlay = SoundType.sfx_cricket_inGame_bat_hit_ball_03_PerfectShot;
                        break;
                }

                // Perfect timing plays at pitch 1, well timed early or late at 0.75, and early or
                // late at 0.5. Other timing values keep the initial pitch of 1.
                switch (CGameSettings.TimingFeedback)
                {
                    case CGameSettings.ETimingFeedback.Perfectly_Timed:
                        ShotPlayingSoundPitch = 1;
                        break;
                    case CGameSettings.ETimingFeedback.Well_Timed_XEarlyQ:
                    case CGameSettings.ETimingFeedback.Well_Timed_XLateQ:
                        ShotPlayingSoundPitch = .75f;
                        break;
                    case CGameSettings.ETimingFeedback.Early:
                    case CGameSettings.ETimingFeedback.Late:
                        ShotPlayingSoundPitch = .5f;
                        break;
                }
                GameFSM.p_SoundManagerInstance.PlaySound(l_ShotTypeSoundtoPlay, ShotPlayingSoundPitch, 1f);
                break;
        }
    }

    /// <summary>
    /// Nets mode only: the 0.5 second delay lets the shot begin before the game is flagged for
    /// reset.
    /// </summary>
    void CheckForResetForNets()
    {
        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.Nets)
        {
            StartCoroutine(ResetBall(0.5f));
        }
    }

    private IEnumerator ResetBall(float aTime)
    {
        yield return new WaitForSeconds(aTime);
        GameModuleHandler.SetGameReadyForReset(false);
    }

    /// <summary>
    /// Reshapes strength, elevation and direction by trajectory category. Each case pushes values
    /// through SetBatsmanAIShotAttribute and reads them back from the striker, then copies them to
    /// m_shot and the ball. MissedShot and unlisted categories change nothing.
    /// </summary>
    void ChangeShotParamsAccordToBatsmanProb()
    {
        switch (CGameSettings.ShotTrajectoryCategory)
        {
            case CGameSettings.EBattingShotTrajectoryCategory.PerfectLofted:
                // Perfect lofted passes the striker's own strength and elevation through
                // unchanged. Perfect grounded, below, passes strength with an elevation of 7.
                GameFSM.SetBatsmanAIShotAttribute(GameFSM.GetStrikerStrength(), GameFSM.GetStrikerElevationAngle());
                m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
                m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
                GetBall.m_SwipeDirection = m_shot.vecDirection;
                break;
            case CGameSettings.EBattingShotTrajectoryCategory.PerfectGrounded:
                GameFSM.SetBatsmanAIShotAttribute(GameFSM.GetStrikerStrength(), 7);
                m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
                m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
                GetBall.m_SwipeDirection = m_shot.vecDirection;
                break;
            case CGameSettings.EBattingShotTrajectoryCategory.ImperfectLofted:
                // Strength becomes a random value between 10 and the striker's strength, and
                // elevation one between 3 and its elevation. For example, strength 30 gives 10 to
                // 30.
                float l_Strength1 = Calculate150To100Perc(10, GameFSM.GetStrikerStrength());
                float elevation1 = Calculate150To100Perc(3, GameFSM.GetStrikerElevationAngle());
                GameFSM.SetBatsmanAIShotAttribute(l_Strength1, elevation1);
                GameFSM.SetGroundShot(false);
                m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
                m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
                GetBall.m_SwipeDirection = m_shot.vecDirection;
                break;
            case CGameSettings.EBattingShotTrajectoryCategory.ImperfectGrounded:
                // Grounded version: strength is randomised as above, elevation is fixed at 3, and
                // the ground-shot flag is set.
                float Strength = GameFSM.GetStrikerStrength();
                float l_Strength = Calculate150To100Perc(10, Strength);
                GameFSM.SetBatsmanAIShotAttribute(l_Strength, 3);
                GameFSM.SetGroundShot(true);
                m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
                m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
                GetBall.m_SwipeDirection = m_shot.vecDirection;

                break;
            case CGameSettings.EBattingShotTrajectoryCategory.OutMistimedEdge:
                // Integer Range excludes its maximum, so strength is 10 to 15 with elevation 70.
                // The direction is a random unit vector, so it can point anywhere.
                float outmistimedStrength = UnityEngine.Random.Range(10, 16);
                GameFSM.SetBatsmanAIShotAttribute(outmistimedStrength, 70f);
                m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
                m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
                GetBall.m_SwipeDirection = m_shot.vecDirection = GameFSM.GetStriker().m_ShotDirection = UnityEngine.Random.onUnitSphere;
                break;
            case CGameSettings.EBattingShotTrajectoryCategory.OutOutsideEdge:
                // Strength 10 to 14 with elevation 10, along a fixed direction in the horizontal
                // plane.
                float stength1 = UnityEngine.Random.Range(10, 15);
                GameFSM.SetBatsmanAIShotAttribute(stength1, 10f);
                m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
                m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
                Vector3 randDir = new Vector3(-0.1717222f, 0, 0.9851454f);
                m_shot.vecDirection = GetBall.m_SwipeDirection = GameFSM.GetStriker().m_ShotDirection = randDir;

                break;
            case CGameSettings.EBattingShotTrajectoryCategory.OutUpperEdge:
                // Strength 10 or 11 with elevation 60. The flat direction has X from -1 to 0 and Z
                // from -1 to 1, and it is not normalised.
                float strength2 = UnityEngine.Random.Range(10, 12);
                GameFSM.SetBatsmanAIShotAttribute(strength2, 60f);
                m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
                m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
                float x = UnityEngine.Random.Range(-1f, 0f);
                float y = UnityEngine.Random.Range(-1f, 1f);
                Vector3 vec = new Vector3(x, 0, y);
                m_shot.vecDirection = GetBall.m_SwipeDirection = GameFSM.GetStriker().m_ShotDirection = vec;

                break;
            case CGameSettings.EBattingShotTrajectoryCategory.OutInsideEdge:
                // Strength 10 to 39 with elevation 2.
                float strength3 = UnityEngine.Random.Range(10, 40);
                GameFSM.SetBatsmanAIShotAttribute(strength3, 2f);
                m_shot.forceMagnitude = GetBall.m_Magnitude = GameFSM.GetStrikerStrength();
                m_shot.elevationAngle = GetBall.m_ElevationAngle = GameFSM.GetStrikerElevationAngle();
                // Direction is the normalised vector from the shot's start position toward a fixed
                // point.
                Vector3 desVec = new Vector3(0, -0.04697311f, 10.00559f);
                Vector3 swipeDir = desVec - m_shot.vecStartPos;
                swipeDir.Normalize();
                m_shot.vecDirection = GetBall.m_SwipeDirection = GameFSM.GetStriker().m_ShotDirection = swipeDir;
                break;
            case CGameSettings.EBattingShotTrajectoryCategory.MissedShot:
                break;
        }
    }

    /// <summary>
    /// Returns a random float between the two arguments; it uses no percentage, despite its name.
    /// </summary>
    float Calculate150To100Perc(float a_MinValue, float a_Value)
    {
        float l_NewValue = UnityEngine.Random.Range(a_MinValue, a_Value);

        return l_NewValue;
    }
}
