using UnityEngine;
using LORROTEC;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

// Holds the global static variables and functions which are used throughout the game
public class CGameSettings : MonoBehaviour
{
    #region GameSetting

	// Flag to Toggle temp settings window
    public static bool m_bShowTempSettingController = true;

    // Flag for to check if player is batting or bowling
    static bool m_IsPlayerBatting = false;

    public const float clickDelayedTime = 0.3f;
    public const string new_pro_incent = "YOUR_AD_ZONE_INCENT";
    public const string new_pro_mainmenu = "YOUR_AD_ZONE_MAINMENU";
    public const string new_pro_qm_batting = "YOUR_AD_ZONE_QM_BATTING";
    public const string new_pro_qm_balling = "YOUR_AD_ZONE_QM_BALLING";
    public const string new_pro_wt_batting = "YOUR_AD_ZONE_WT_BATTING";
    public const string new_pro_wt_balling = "YOUR_AD_ZONE_WT_BALLING";
    public const string new_pro_exitgame = "YOUR_AD_ZONE_EXITGAME";

    // How many balls need to be bowled/batted in a over
    public static int m_ballsPerOver = 6;

	// Total balls allowed to be bowled in a fame
    static int m_maxBallToLoopAGame = 12;

	// Number of power play overs
    static int m_powerPlayOvers = 1;

	// List of all the available players
    static List<CPlayer> m_listOfPlayers;

	// Which selected player batting or bowling
    static CPlayer m_selectedPlayer;

	// Index of the selected player
    static int m_selectedPlayerIndex;

	// Team overall score
    static int m_TeamOverall;

	// Toggle for the shot hit state of the gamr
    public static bool m_bIsShotHit = false;

	// Storing the match innings information
    static EMatchInnings m_eMatchInning;

    public static bool IsBallFielded = false;

    // Result page navigation flags
    public static bool ComingFromResultPage;
    public static bool ComingFromResultPageToRankTable;
    public static bool ComingFromResultPageToScoreCard;
    public static bool ComingToResultPageFromStoreOrManageTeam = false;
    public static bool ComingToResultPageFromRankTable = false;
    public static bool ComingToResultPageFromScoreCard = false;
    public static bool ComingToResultPageFromProfilePage = false;
    public static bool NextPressedAfterCompletingFTUE = false;
    public static bool InMainMenuAfterCompletingFTUE = false;
    public static bool SkipFTUEClicked = true;
    public static CGameFSM.EGameMode GameModeBeforeGoingToStoreOrManageTeamFromResultPage = CGameFSM.EGameMode.WorldTour;
    public static CGameFSM.EGameMode GameModeBeforeGoingToRankTableFromResultPage = CGameFSM.EGameMode.WorldTour;
    public static CGameFSM.EGameMode GameModeBeforeGoingToScoreCardFromResultPage = CGameFSM.EGameMode.WorldTour;
    public static CGameFSM.EGameMode GameModeBeforeGoingToProfilePageFromResultPage = CGameFSM.EGameMode.WorldTour;

    public static bool IsUserInGame;

    #endregion

    #region Player_Setting

	//Reference of the Player Settings
    static CPlayersData m_playersData;

	// SCORE SCORED BY THE BATSMAN
    static int m_scoreScored;

    // BowlingCoach
    public static bool IsBowlerSpinner;

    #endregion

    #region Ball_Setting

	// Stores the state of the first bounce
    static bool m_bIsFirstBounce;

	// Storing the distance travelled by the ball to do the scale up
    public static float DistanceTravelled;

	// SHOT TIMING WHEN THE PLAYER HITS THE BALL
    public static string m_ShotTiming;

	//STORES ANGLE OF THE SHOT
    public static float m_ShotAngle;

	// Longest directional direction vector, calculateted from Touch point start and End
    public static Vector3 m_vDirectionalSwipe;

    public static float m_flastballHitTime;

	// Strart position of the ball
    public static Vector3 m_vBallStartPos;

	// Shot contact with bat in the local space of the bat
    public static Vector3 m_ShotLocalContactPoint;

	// shot contact with bat in the world space of the bat
    public static Vector3 m_ShotWorldContactPoint;

	// adjust the run speed of the batsman according to the bowling
    public static float m_BatsmanAnimationTargetSpeed;

	// Adjust the speed for the wicketkeeper diving
    public static float m_WicketkeeperAnimationTargetSpeed;

	// Time taken for ball to travel to start pos of the batsman from releasing of the ball
    public static float m_TimeForDelivery;

    // Running score tracking
    public static int m_iStrikerScoreForRunning;
    public static int m_iNonStrikerScoreForRunning;
    public static int m_iBothBatsmanRunCompletedCounter;
    public static int m_BattingAIRuns;
    public static bool m_bBatsmanCrossOverDone;
    public static bool m_bNonStrikerARunCompleted;
    public static bool m_bStrikerARunCompleted;

    public static string m_ShotInline;
    public static bool m_bBallBodyHit;
    public static float m_fShotTiming;

    public static float m_ballRadius = 0.04f;
    public static float m_CameraRadius = 5.0f;

    public static Vector3 SecondTrajectoryEndPostion = new Vector3(-0.55f, 0.9f, 10.5f);

    #endregion

    #region Ball_Control_Of_Bowler

    // Toggle for the ball can be hit or not
    static bool m_BallCanBeHit = false;

    // To set wickettype and temp wickettype
    static EWicketType m_EWicketType = EWicketType.NOT_OUT;
    static EWicketType m_ETempWicketType = EWicketType.NOT_OUT;

    public static EMajorShot m_EMajorShot = EMajorShot.None;
    public static EBallType m_EBallType = EBallType.NORMAL_BALL;
    public static string LoadingText;
    public static string GenericPopupText;

    static EBattingShotTrajectoryCategory m_ShotCategory = EBattingShotTrajectoryCategory.None;
    public static EdgeType m_eEdgeParam = EdgeType.None;
    public static EdgeType m_eEdgeParamBackup;
    public static OutTypeForAchievement m_eOutTypeForAchievement = OutTypeForAchievement.None;
    public static float m_RotatingCameraFOV = 37.34887f;
    public static float m_StaticCameraBehindBatsmanFOV = 50.0f;
    // Minimum roll applied to the ball after the first bounce
    public static float m_MinBounceRoll = 0.08f;
    public static float m_BounceAt = 88f;
    // Friction factor is a determinant of the how much the ball will get deaccelerated after each fesh bounce.
    public static float m_FrictionFactor = 0.7f;
    public static float m_StoppingMagnitude = 0.1f;
    public static float m_MaxSpeedParameterForThirdProjectile = 60f;
    public static float m_MaxSpeedUPDirectionParameterForThirdProjectile = 50f;
    public static float m_FrictionForGroundedShot = 1.2f;
    public static int m_MaxWickets = 10;

    public static Vector3 m_vecOverWicketStart = new Vector3(-0.3250672f, 1.706487f, -9.292947f);
    public static Vector3 m_vecRoundTheWicket = new Vector3(1.043814f, 1.706487f, -9.292947f);

    // On Distance Reaching to the below value we check for the end of the ball
    public static float m_fDistaceToTestForEndPoint = 12.0f;

    #endregion

    #region Ball_Control_Of_Fielder

    // Action for the fielder at end of the projectile
    public static EFielderThrowAtEnd m_eThrowAt = EFielderThrowAtEnd.WicketkeeperInHand;

    // Wicketkeeper movement side
    public static EWicketkeeperMovement m_eWKSideMovement = EWicketkeeperMovement.DoNotMove;

    // Storing the area where ball is going to hit from the batsman
    public static EWKBallHitArea m_eWKBallHitArea = EWKBallHitArea.FrontRightArea;

    // stores gravity
    public static Vector3 m_GravityVector = new Vector3(0, -9.81f, 0);

    public const float m_FielderFootDistanceFromFielderCenterPos = 0.17f;

    #endregion

    #region Ball_Control_Of_Non_Striker_End

    // Area for wicketkeeper  stumping
    public static ENonStrikerStumpingBallHitArea m_NonStrikerStumpingBallHitArea = ENonStrikerStumpingBallHitArea.FrontArea;
    public static ENonStrikerStumpingBallHitArea m_StrikerStumpingBallHitArea = ENonStrikerStumpingBallHitArea.FrontArea;

    // Start and Non Striker end Flag
    public static bool m_IsFielderAvailableAtNonStrikerEndForStumping = false;
    public static bool m_IsFielderAvailableAtStrikerEndForStumping = false;

    #endregion

    #region Position_Tracking

    public static EOrderSelectionLocation m_BattingOrderSelection = EOrderSelectionLocation.NONE;
    public static EOrderSelectionLocation m_BowlingOrderSelection = EOrderSelectionLocation.NONE;

    // Boundary check for fielder prepositioning
    public static float m_BoundaryCheck = 99.0f;

    #endregion

    #region Run_Explaining_Variable

    // Flag ends
    public static bool m_bStrikerConsecutiveRun = false;
    public static bool m_bNonStrikerConsecutiveRun = false;
    public static bool m_bOnWKStumped = false;

    // toggle for batsman running for a single, double, triple and for even more also
    public static bool m_bBatsmanRunningStarted = false;

    // Toggle for cancelling the single we are running for
    public static bool m_bCancelTheRunNow = false;

    // A running request has been queued
    public static bool m_bQueueContinuousRun = false;

    // Ball Hit or Not
    public static bool m_bBallHit = false;

    // Storing the start position of the Non Striker
    public static float m_NonStrikerCreaseZPos = -8.95f;
    public static float m_StrikerCreaseZPos = 8.95f;

    // Storing the position of the Non Striker when the animation is playing
    public static Vector3 m_BStrikerEndAnimationShiftPosition = new Vector3(0, 0, 4.120678f);
    public static Vector3 m_CNonStrikerEndAnimationShiftPosition = new Vector3(0, 0, -4.120678f);

    // Storing the default position the crease (AB Crease)
    public static Vector3 m_NonStrikerEndCreasePosition = new Vector3(0, 0, -9.0f);
    public static Vector3 m_StrikerEndCreasePosition = new Vector3(0, 0, 9.0f);

    // TIME FOR PLAYING A RUN ANIMATION FROM A DUMMY
    public static float m_RunCompleteAnimationTime = 0.68549f;

    // Time for 3 runs animation from dummy
    public static float m_ConsecutiveRunAnimationTime = 2.533f;

    #endregion

    #region Data_File_Paths

    public static string FielderAnimFilePath = "FielderAnimData/XML/FielderAnimData";
    public static string BatsmanAnimFilePath = "BatsmanData/BatsmanAnimData";
    public static string BatsmanRegionFilePath = "BatsmanData/BatsmanRegionData";
    public static string BatsmanPerfectRegionFilePath = "BatsmanData/PerfectRegionData";
    public static string BatsmanDifficultyValueFilePath = "BatsmanData/BatsmanDifficultyValue";
    public static string BatsmanHitRegionFilePath = "BatsmanData/BatsmanHitRegion";
    public static string BatsmanHitAIRegionFilePath = "BatsmanData/BatsmanAIHitRegion";
    public static string BattingAIFilePath = "BatsmanData/BattingAIData";
    public static string BowlingAIFilePath = "BowlingAIData/XML/BowlingAIData";
    public static string BowlingAIPitchFilePath = "BowlingAIData/XML/BowlingAIBallPitchingData";
    public static string ProjectileFilePath = "ProjectileData/XML/ProjectileData";
    public static string BowlingAnimationDataFilePath = "BowlingAnimData/XML/BowlingAnimData";
    public static string BowlingAnimationDataFilePathAI = "BowlingAnimData/XML/BowlingAnimData_AI";
    public static string WicketkeeperAnimDataFilePath = "WicketkeeperAnimData/WicketkeeperAnimData";
    public static string CameraDetailsFileName = "CameraPositions";

    #endregion

    #region FtueSpecifcStuff

    public static bool BallAndShotInSameRegion = false;
    public static int m_CurrentFieldSettings = 0;
    public static int m_TotalFieldSettings = 2;
    public static bool shouldProfileMask = false;
    public static bool trainCardtimer = false;

    #endregion

    #region Cricket_Rules

    // Toggle for Free Hit
    public static bool m_bIsFreeHit = false;

    #endregion

    #region WeeklyBoost

    public static bool isBowlingProjectileUpdating = false;

    #endregion

    //COuntng Ball HBit or not
    public static bool m_IsBallDetached = false;

    //Using Manual Data for Bowler
    public static bool m_UseBowlerAnimationData = true;

    public static int CurrentFielderId = -1;
    public static int CurrentStadiumID = 1;
    public static int m_MyTeamStrength = 0;
    public static int m_MyTeamStrengthBeforeBoost = 0;
    public static int totalTeamStrength = 0;
    public static int OpptotalTeamStrength = 0;
    public static eBallPitchingRegion CurrentBallPitchingRegion = eBallPitchingRegion.None;
    public static CIGModelPlayer.EBowlerType CurrentBowlerType = CIGModelPlayer.EBowlerType.None;

    public static bool OverComplete = false;

    // total number of team
    public static int TOTAL_TEAMS = 14;

    // array which has team names
    public static readonly string[,] TeamName = new string[,] { 
									{ "INDIA" }, { "PAKISTAN" }, { "NEW ZEALAND" }, { "ENGLAND" }, { "AUSTRALIA" }, { "SRI LANKA" }, { "BANGLADESH" }, { "ZIMBABWE" }, { "IRELAND" }, { "SOUTH AFRICA" }, { "WEST INDIES" }, { "AFGHANISTAN" }, { "UAE" }, { "SCOTLAND" } };

    // array which has flag names
    public static readonly string[,] TeamFlagName = new string[,] { 
									{ "india" }, { "pakistan" }, { "new-zealand" }, { "england" }, { "australia" }, { "srilanka" }, { "bangladesh" }, { "Zimbabwe" }, { "airland" }, { "kenia" }, { "South-Africa"},{ "West-Indies"} };


    public static readonly string[,] TeamFlagIconName = new string[,] { 
									{ "india" }, { "pakistan" }, { "new-zealand" }, { "england" }, { "australia" }, { "sri_lanka" }, { "bangladesh" }, { "Zimbabwe" }, { "ireland" }, { "South-Africa"}, { "West-Indies"},
									{ "afghanistan" }, { "uae" }, { "scotland" } };

    public static readonly string[,] NewTeamFlagName = new string[,] { 
									{ "India" }, { "Pakistan" }, { "NewZealand" }, { "ENGLAND" }, { "Australia" }, { "SriLanka" }, { "BanglaDesh" }, { "ZIMBABWE" }, { "Ireland" }, { "SouthAfrica"}, { "WestIndies"}, 
									{ "Afghanistan" }, { "UAE" }, { "Scotland" } };

    public static Vector3 FRONT_LIGHT_POSITION = new Vector3(-150, 000, -150);
    public static Vector3 BACK_LIGHT_POSITION = new Vector3(150, 000, 150);
    public static Vector3 LEFT_LIGHT_POSITION = new Vector3(150, 000, -150);
    public static Vector3 RIGHT_LIGHT_POSITION = new Vector3(-150, 000, 150);

    #region Objective_Variables

    public static int m_EasyObjective = 13;
    public static int m_MediumObjective = 15;
    public static int m_HardObjective = 16;

    #endregion

    #region Game_Quit_Teardown

    // Boolean to indicate game is being quite
    public static bool m_bGameForceQuit = false;

    // Boolean to indicate is ball hit boundary
    public static bool m_bBoundaryHit = false;

    #endregion

    #region Grounded_Or_Lofted_Shot

    public enum EShadowDirection
    {
        FRONT = 0,
        BACK,
        LEFT,
        RIGHT,
    }
    public static EShotType ShotType = EShotType.Grounded;
    #endregion

    public enum EShotType
    {
        Grounded = 0,
        Lofted,
    }

    #region MiniMap

    public static EResolution CurrentResolution = EResolution.Res_16_9;
    public const float MINI_MAP_RADIUS_16_9 = 115.0f;
    public const float MINI_MAP_RADIUS_4_3 = 170.0f;

    public static bool someOtherResolution;

    #endregion

    #region StatModel

    public static bool IsMusicToggleOn = false;

    public static int WORLD_TOUR_INDEX = 0;
    public static int WORLD_CUP_INDEX = 0;
    public static int WORLD_CUP_GROUPSTAGE_INDEX = 0;
    public static int WORLD_CUP_QUALIFIER_INDEX = 1;
    public static int WORLD_CUP_SEMIFINAL_INDEX = 2;
    public static int WORLD_CUP_FINAL_INDEX = 3;

    #endregion

    public static string m_UIAssetPath = string.Empty;

    #region Leaderboard

    public static int m_PlayerAllTimeRank = -1;
    public static int m_PlayerWeeklyRank = -1;

    #endregion

    #region For Generic condition in TourResultCupPanel

    public static bool m_TourCupResultsPanelCheckGenericCondtion = false;
    public static CInventoryItem m_GenericCondtionInventoryCard = null;
    public static string m_GenericCondtionInfoText = null;
    public static string m_CondtionHeadingText = null;
    public static string m_CondtionSubHeadingText = null;

    #endregion

    #region key Mapping 
    // Keyboard controls
    public static KeyCode GroundShot = KeyCode.Z;
    public static KeyCode LoftShot = KeyCode.X;
    public static KeyCode RunUp = KeyCode.W;
    public static KeyCode RunDown = KeyCode.S;
    public static KeyCode LengthSelect = KeyCode.Space;
    public static KeyCode BowlConfirm = KeyCode.Space;
    public static KeyCode LeftSelection = KeyCode.Q;
    public static KeyCode RightSelection = KeyCode.E;
    public static KeyCode Skip = KeyCode.Escape;

    // Joystick Controls
    public static KeyCode JoyGroundShot = KeyCode.JoystickButton0;
    public static KeyCode JoyLoftShot = KeyCode.JoystickButton2;
    public static KeyCode JoyTakeRun = KeyCode.JoystickButton0;
    public static KeyCode JoyCancelRun = KeyCode.JoystickButton1;
    public static KeyCode JoyLengthSelect = KeyCode.JoystickButton0;
    public static KeyCode JoyBowlConfirm = KeyCode.JoystickButton0;
    public static KeyCode JoyOverWicketSelection = KeyCode.JoystickButton4;
    public static KeyCode JoyAroundWicketSelection = KeyCode.JoystickButton5;
    public static KeyCode JoySkip = KeyCode.JoystickButton1;
    public static KeyCode JoyEscape = KeyCode.JoystickButton7;

    // LogOut Flag
    public static bool m_IsPlayerLoggedOut = false;

    //Controls Display
    public static bool m_ShowGamePadControls = false;

    public static bool m_CurrentButtonInUse = false;

    #endregion

    #region Feedback_Variables

    static ETimingFeedback m_TimingFeedback = ETimingFeedback.None;
    static EInlineFeedback m_InlineFeedback = EInlineFeedback.None;
    static EIsLuckyFeedback m_LuckyFeedback = EIsLuckyFeedback.None;
    static EBallHitRegion m_BallHitRegion = EBallHitRegion.None;

    #endregion

    #region Game_Gui_Settings

    public const string ProCricketStoreLink = "http://links.example/store-game";
    public const string CricketCardBattleStoreLink = "http://links.example/store-cardbattle";

    // Public key
    public const string ADROID_PUBLIC_Key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    public const string DMO_ANALYTICS_KEY = "YOUR_DMO_ANALYTICS_KEY";
    public const string DMO_ANALYTICS_SECRET = "YOUR_DMO_ANALYTICS_SECRET";

    public const string APPLICATION_BUNDLE_IDENTIFIER = "com.brivilia.procricket_androidindia";
    public const string APPLICATION_VERSION = "1.0";

    public const int NOTIFY_FOR_NO_OF_DAYS = 1;

    // VAC ITEM CODES
    public const int GOLD_BAG_QUANTITY = 200;
    public const int GOLD_KIT_QUANTITY = 550;
    public const int GOLD_BOX_QUANTITY = 3000;
    public const int GOLD_STADIUM_QUANTITY = 7000;
    public const int GOLD_PLANET_QUANTITY = 16000;

    public const string LOCALIZATION_APPEND_KEY_FOR_PC = "_PC";

    public const string SUPPORT_EMAIL_ID = "support@cricketgame.example";

    #endregion

    #region AI_Commentary

    public static string m_ExpectedGridPosition;

    public static bool m_bEdgeHitProbability;

    public static bool m_eMissedProbability;

    public static bool m_bWicketkeeperMissTheBall;

    public static float m_TimeBallDetachedFromBowlerHand;

    #endregion

    #region BowlingAI

    public static bool m_GoingToBeWideBall;
    public static bool m_GotHatRick;

    #endregion

    #region shot_slowMo_management

    public static bool m_bShotAnimationPlayed;
    public static int m_CancelRunCounter;

    #endregion

    #region Player_Animation_Handling

    public static CAnimationEnums.BatsmanAnimation CurrentBatsmanAnimation;

    #endregion

    // Ball travel
    public static float ballTime;
    public static float shotDepthTime;

    public static string replaySelectedRegion;
    public static CProjectileDataWithDirectionElevation replay_a_shot;
    public static bool replayIsCatch;
    public static bool replayIsDirectHit;

    // FIELD SETTINGS
    public static CFieldingAIData m_FieldingAIData;

    // For crossOver Animation
    public static List<runtime> m_lstofruntime;

    public static int BlendTreeWeight;
    public static float ShotAnimationWeight;
    public static int AnimationHash;

    public static Vector3 m_vecShotStartPos;
    public static Vector3 m_vecShotDirection;

    #region PU_For_LS_QM

    public static Vector3 m_CheatBouncePosition = new Vector3(0.0f, 0.0f, 10.0f);
    public static float m_CheatBallSpeed = 110.0f;
    public static float m_CheatBallSpin = 2.0f;
    public static bool m_SetCheatForBowlingToBowlSpecificPosition = false;

    #endregion

    #region COACH_BUFFS_DAY_2

    public static bool m_bIsBattingCoachBuffOn = false;
    public static bool m_bIsBowlingCoachBuffOn = false;

    public static bool bMatchEnded = false;
    public static bool isDailyBonusFromMainMenu = false;
    public static bool isSuperStarOfTheDayValues = false;
    public static bool isSuperStarOfTheDay = false;
    public static bool isDailyBonusGridLoaded = false;
    public static bool DailyBonusGridOnce = false;
    public static bool isSalePopupLoaded = false;
    public static bool salesPopUpOnce = false;

    #endregion

    #region Multi_league_variables

    public static bool isAnyLeagueRunning = false;
    public static bool isAnyLeagueRewardPending = false;
    public static int MultiplayerMaxOvers = 3;
    public static int MultiplayerInitialScore = 500;
    public static int LeaderboardMaxRecordToShow = 20;
    public static int LeaderboardChallangersMaxRecordToShow = 5;
    public static int REWARD_PRICE_WINNER = 10000;
    public static int REWARD_PRICE_RUNNER_UP = 7500;
    public static int REWARD_PRICE_3_TO_10 = 5000;
    public static int REWARD_PRICE_TOP_20_PERCENT = 2000;
    public static int REWARD_PRICE_TOP_50_PERCENT = 750;

    public static int TIME_TO_NOT_ACCESS_LEAGUE = 30;

    #endregion

    public static bool IS_SHOW_MULTIPLAYER_CARD = true;

    public static bool ResumeMatch = false;

    public static bool ReplayMode = false;

    public static int m_ifieldsetID = 0;

    public static EFielderThrowAtEnd replayThrowEnd = EFielderThrowAtEnd.WicketkeeperInHand;

    public static bool replayBallAndShotInSameRegion = false;

    public static bool m_PlayingLiveScenarioQuickMatch = false;

    public static MatchType m_PlayingMatchType = MatchType.None;

    public static bool m_AfterScoreCard = false;

    public static bool GODMODE = false;

    public static string pitch = string.Empty;
    public static string Wicket = string.Empty;

    public static bool m_FromDRS = false;

    public static bool loftOn = false;

    #region Live_Scenario_Targets

    public static int LiveScenarioTargetScore;
    public static int LiveScenarioTargetWicket;

    #endregion

    // SWRVE
    public const string SWRVE_GCM_SENDER_ID = "YOUR_GCM_SENDER_ID";
    public const int SWRVE_APP_ID = 0;
    public const string SWRVE_API_KEY = "YOUR_SWRVE_API_KEY";
    public const string SWRVE_GCM_NOTIF_TITLE = "BELROVAN Cricket";

    #region AI Commentary
    public enum EFielderThrowAtEnd
    {
        WicketkeeperInHand = 0,
        StrikerEndDirectHit,
        BowlerEndInHand,
        NonStrikerEndDirectHit,
        None,
    };

    public enum EWicketkeeperMovement
    {
        LeftSideMovement = 0,
        RightSideMovement,
        DoNotMove,
    };

    public enum ENonStrikerStumpingBallHitArea
    {
        FrontArea = 0,
        BackArea,
        LeftArea,
        RightArea,
    };

    public enum EdgeType
    {
        None = 0,
        NoEdge,
        UpperOrInsideEdge,
        InsideEdge,
        OutsideEdge,
        UpperEdge,
        ElevatedMistimedShot
    };

    public enum EWicketType
    {
        NOT_OUT,

        CATCH = 21,
        BOWLED,
        STUMPING,
        HIT_WICKET,
        LBW,
        RUNOUT,
        UMPIRE_NOT_OUT
    };

    public enum EBattingShotTrajectoryCategory
    {
        None = 0,
        PerfectLofted,
        PerfectGrounded,
        ImperfectLofted,
        ImperfectGrounded,
        OutOutsideEdge,
        OutInsideEdge,
        OutBowled,
        OutUpperEdge,
        OutMistimedEdge,
        MissedShot
    };

    public enum OutTypeForAchievement
    {
        None = 0,
        NoWicket,
        CatchWicket,
        BowledWicket,
        RunoutWicket,
        LBWWicket
    };

    public enum EWKBallHitArea
    {
        FrontRightArea = 0,
        FrontLeftArea,
        BackLeftArea,
        LeftSideArea,
        RightSideArea,
        BackRightArea
    };

    // To pass animaton from server client
    public enum EMajorShot
    {
        None = 0,
        FourHit,
        SixHit,
    };
    #endregion

    public enum EOrderSelectionLocation
    {
        NONE = 0,
        INNING_START,
        FALL_OF_WICKET,
    };
    public enum EBallType
    {
        NORMAL_BALL = 0,
        WIDE_BALL = 21,
        NO_BALL,
        DEAD_BALL,
    };

    public enum EMatchInnings
    {
        FirstInning = 0,
        SecondInning,
        ThirdInning,
        FourthInning,
        None,
    };

    public enum ETeams
    {
        None = 0,
        IND,
        AUS,
        ENG,
        SL,
        PAK,
        NZ,
        SA,
        KEN,
        ZW,
    };

    public enum MatchType
    {
        None = 0,
        QuickMatch, // Pro Mode
        Livescenario,
        IPLTournament
    };

    public enum eBallPitchingRegion
    {
        Full_Toss = 0,
        Yorker,
        Full,
        Good,
        Short,
        Very_Short,
        None,
    };

    /// <summary>   
    /// Wickettype. </summary>
    public static EWicketType WicketType
    {
        get { return m_EWicketType; }
        set { m_EWicketType = value; }
    }

	// Generic gettter and setter for the wickettype
    public static EWicketType TempWicketType
    {
        get { return m_ETempWicketType; }
        set { m_ETempWicketType = value; }
    }

	// Generic gettter and setter for the battingshotcategory
    public static EBattingShotTrajectoryCategory ShotTrajectoryCategory
    {
        get { return m_ShotCategory; }
        set { m_ShotCategory = value; }
    }

    #region MultiPlayer_IPL
    public enum EGameScenes
    {
        None = -1,
        SplashScene = 0,
        BaseScene,
        EmptyScene,
        LoadingScene,
        MenuSceneUI,
        GameSceneUI,
        MenuSceneUI_4x3,
        GameSceneUI_4x3,
        LoadingScene_4x3,

        GameScene_00_PartOfGame = 10,
        GameScene_00 = 15,
        GameScene_01,
        GameScene_02,
        GameScene_03,
        GameScene_04,
        GameScene_05,
    }

    static string m_strUserTeamName;

    public static string UserTeamName
    {
        get { return m_strUserTeamName; }
        set { m_strUserTeamName = value; }
    }
    #endregion

    // Players data
    public static CPlayersData PlayersData
    {
        get { return m_playersData; }
        set { m_playersData = value; }
    }

    // Generic gettter and setter for the scorescored
    public static int ScoreScored
    {
        get { return m_scoreScored; }
        set { m_scoreScored = value; }
    }

    // Generic gettter and setter for the Toggle to indicate if its first bounce of the ball
    public static bool IsFirstBounce
    {
        get { return m_bIsFirstBounce; }
        set { m_bIsFirstBounce = value; }
    }

    // Generic gettter and setter for the Toggle to indicate if the ball can be hit
    public static bool BallCanBeHit
    {
        get { return m_BallCanBeHit; }
        set { m_BallCanBeHit = value; }
    }
    public enum EResolution
    {
        Res_4_3 = 0,
        Res_16_9
    };

    #region "Complete Gameplay Interests"

    #region Coach_Relation

    public const int NoOfMatchesForWorldCupTry = 2;

    #endregion

    #endregion

    #region PrevBootScenario

    public const string WindowsAppend = "_Android";
    public const string OSXAppend = "_Android";
    public const string AndroidAppend = "_Android";
    public const string IOSAppend = "_IOS";

    public static string AppendPlatform(string a_strObj)
    {
        return (a_strObj + AndroidAppend);
    }
    public static string RemovePlatform(string a_strObj)
    {
        return a_strObj.Replace(AndroidAppend, string.Empty);
    }
    #endregion

    public static string UIAssetPath
    {
        get { return m_UIAssetPath; }
    }

    // Gets the correct aspect ratio for the game based on current screen dimension
    public static string GetAspectRatio(int x = 0, int y = 0)
    {
        x = Screen.width;
        y = Screen.height;

        float screenRatio = (float)x / (float)y;
        int tentativeDecimalLimit = 0;

        while (true)
        {
            tentativeDecimalLimit++;

            if (Math.Round((screenRatio * tentativeDecimalLimit), 2) == Mathf.RoundToInt(screenRatio * tentativeDecimalLimit))
                break;
        }

        Vector2 actualAspectVector = new Vector2((float)Math.Round((screenRatio * tentativeDecimalLimit), 2), tentativeDecimalLimit);
        string returnStr = string.Format("{0}:{1}", actualAspectVector.x, actualAspectVector.y);

        return returnStr;
    }

    public static string GetSpeedText(float a_Speed)
    {
        string RetVal = string.Empty;
        if (a_Speed <= 80)
        {
            RetVal = "Slow";
        }
        else if (a_Speed <= 90 && a_Speed > 80)
        {
            RetVal = "Medium Pace";
        }
        else if (a_Speed <= 100 && a_Speed > 90)
        {
            RetVal = "Medium-Fast";
        }
        else if (a_Speed <= 110 && a_Speed > 100)
        {
            RetVal = "Fast-Medium";
        }
        else if (a_Speed <= 130 && a_Speed > 110)
        {
            RetVal = "Fast";
        }
        else if (a_Speed <= 140 && a_Speed > 130)
        {
            RetVal = "Super-Fast";
        }
        else if (a_Speed <= 150 && a_Speed > 140)
        {
            RetVal = "Express";
        }
        else
        {
            RetVal = "Super Express";
        }
        return RetVal;
    }

    // Boolean to indicate to exit the game
    public static bool GameForceQuit
    {
        get { return m_bGameForceQuit; }
        set { m_bGameForceQuit = value; }
    }

    // Max balls to be bowled from the match
    public static int MaxBallToLoopAGame
    {
        get { return m_maxBallToLoopAGame; }
        set { m_maxBallToLoopAGame = value; }
    }

    // Number of power play overs
    public static int PowerPlayOvers
    {
        get { return m_powerPlayOvers; }
        set { m_powerPlayOvers = value; }
    }

	// Generic gettter and setter for the current Innings
    public static EMatchInnings ECurrentInning
    {
        get { return m_eMatchInning; }
        set { m_eMatchInning = value; }
    }

	// Generic gettter and setter for the selected player
    public static CPlayer SelectedPlayer
    {
        get { return m_selectedPlayer; }
        set { m_selectedPlayer = value; }
    }

    //Index of Selected Player of seven
    public static int SelectedPlayerIndex
    {
        get { return m_selectedPlayerIndex; }
        set { m_selectedPlayerIndex = value; }
    }

	// Generic gettter and setter for the current toggle status of batting state for player
    public static bool IsPlayerBatting
    {
        get { return m_IsPlayerBatting; }
        set { m_IsPlayerBatting = value; }
    }

    //Get Players List
    public static List<CPlayer> PlayersList
    {
        get
        {
            if (m_listOfPlayers == null)
                m_listOfPlayers = new List<CPlayer>();
            return m_listOfPlayers;
        }
    }

    //Team Overall value
    public static int TeamOverall
    {
        get { return m_TeamOverall; }
        set { m_TeamOverall = value; }
    }

    // For feedbacks
    // Gets and Sets a timing feedback type for the ball hit feedback system
    public static ETimingFeedback TimingFeedback
    {
        get { return m_TimingFeedback; }
        set { m_TimingFeedback = value; }
    }

    // Gets and Sets a Shot Selection feedback type for the Shot Selection feedback system
    public static EInlineFeedback InlineFeedback
    {
        get { return m_InlineFeedback; }
        set { m_InlineFeedback = value; }
    }

    // Gets and Sets 'Lucky' and 'Unlucky' type for call out feedback system
    public static EIsLuckyFeedback LuckyFeedback
    {
        get { return m_LuckyFeedback; }
        set { m_LuckyFeedback = value; }
    }

    // Gets and Sets 'Hit Region' for the ball
    public static EBallHitRegion BallHitRegion
    {
        get { return m_BallHitRegion; }
        set { m_BallHitRegion = value; }
    }

    public enum ETimingFeedback
    {
        None = 0,                // Timing feedback is not required to be shown now
        Too_Early = 1,           // Show Too Early text
        Well_Timed_XEarlyQ,      // Show "Well Timed, Slightly early"
        Early = 3,               // Show "Early!!"
        Perfectly_Timed = 4,     // Show "Perfectly Timed!!"
        Late = 5,                // Show "Late!!"
        Well_Timed_XLateQ,       // Show "Well Timed, Slightly Late"
        Too_Late = 7,            // Show "Too Late"
        Missed = 8               // Show "Missed!"
    }

    public enum EInlineFeedback
    {
        None = 0,           // Inline feedback is not required to be shown now
        Perfect_Shot_Selection = 1,
        Fair_Shot_Selection = 2,
        Poor_Shot_Selection = 3,
        Bad_Shot_Selection = 4,
        Good_Shot_Selection = 5
    }

    public enum EIsLuckyFeedback
    {
        None = 0,
        Lucky = 1,
        Unlucky = 2
    }

    public enum EBallHitRegion
    {
        None = 0,
        EarlyMiss = 1,
        TooEarly = 2,
        Early = 3,
        Perfect = 4,
        Late = 5,
        TooLate = 6,
        LateMiss = 7
    }
    #region Player_Tutotial

    public static bool m_userPlayedTutorial = false;

    #endregion

    /// <summary>   
    /// Get player data. </summary>
    public static bool GetPlayerID_HasKey(int playerID)
    {
        return (ObscuredPrefs.HasKey(playerID.ToString() + "_PlayerID"));
    }

    /// <summary>   
    /// Set player ID value. </summary>
    public static void SetPlayerID_ObscuredPrefs(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_PlayerID", value);
    }
    public static int GetPlayerID_ObscuredPrefs(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_PlayerID");
    }

    // Sets Players value for bat type
    public static void SetPlayerBT(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_BT", value);
    }

    // Gets Players value for bat type
    public static int GetPlayerBT(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_BT");
    }
    // Sets Players value for bat type Upgrade
    public static void SetPlayerCurrentBTUpgrade(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_Current_BT", value);
    }
    // Gets Players value for bat type Upgrade
    public static int GetPlayerCurrentBTUpgrade(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_Current_BT");
    }

    // Sets Players value for bowl type
    public static void SetPlayerBO(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_BO", value);
    }

    // Gets Players value for bowl type
    public static int GetPlayerBO(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_BO");
    }

    // Sets Players value for bowl type Upgrade
    public static void SetPlayerCurrentBOUpgrade(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_Current_BO", value);
    }
    // Gets Players value for bowl type Upgrade
    public static int GetPlayerCurrentBOUpgrade(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_Current_BO");
    }

    // Sets Players value for fielding type
    public static void SetPlayerFD(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_FD", value);
    }

    // Gets Players value for fielding type
    public static int GetPlayerFD(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_FD");
    }

    // Sets Players value for fielding type Upgrade
    public static void SetPlayerCurrentFDUpgrade(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_Current_FD", value);
    }
    // Gets Players value for fielding type Upgrade
    public static int GetPlayerCurrentFDUpgrade(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_Current_FD");
    }

    // Sets Players value for strike level
    public static void SetPlayerSH(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_SH", value);
    }

    // Gets Players value for strike level 
    public static int GetPlayerSH(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_SH");
    }
    // Sets Player fatigue value

    public static void SetPlayerCurrentFatigue(int playerID, float value)
    {
        ObscuredPrefs.SetFloat(playerID.ToString() + "_FT", value);
    }

    public static float GetPlayerCurrentFatigue(int playerID)
    {
        return ObscuredPrefs.GetFloat(playerID.ToString() + "_FT");
    }

    // Sets Player fatigue start time 
    public static void SetPlayerStartFatigueTime(int playerID, string value)
    {
        ObscuredPrefs.SetString(playerID.ToString() + "_FStartTime", value);
    }

    public static string GetPlayerStartFatigueTime(int playerID)
    {
        return ObscuredPrefs.GetString(playerID.ToString() + "_FStartTime");
    }

    // Sets Player fatigue end time 
    public static void SetPlayerEndFatigueTime(int playerID, string value)
    {
        ObscuredPrefs.SetString(playerID.ToString() + "_FEndTime", value);
    }

    public static string GetPlayerEndFatigueTime(int playerID)
    {
        return ObscuredPrefs.GetString(playerID.ToString() + "_FEndTime");
    }

    // Sets Player fatigue flag 
    public static void SetIsPlayerFatigue(int playerID, bool value)
    {
        ObscuredPrefs.SetBool(playerID.ToString() + "_InFT", value);
    }

    public static bool GetIsPlayerFatigue(int playerID)
    {
        return ObscuredPrefs.GetBool(playerID.ToString() + "_InFT");
    }

    // Sets Player fatigue money flag 
    public static void SetPlayerFTMoney(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_InFTMoneySpent", value);
    }

    public static int GetPlayerFTMoney(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_InFTMoneySpent");
    }

    // Sets Player bought money  
    public static void SetPlayerSpentMoney(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_MoneySpent", value);
    }

    public static int GetPlayerSpentMoney(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_MoneySpent");
    }

    // Sets Player is owned or not  
    public static void SetPlayerOwn(int playerID, bool value)
    {
        ObscuredPrefs.SetBool(playerID.ToString() + "_Owned", value);
    }

    public static bool GetPlayerOwn(int playerID)
    {
        return ObscuredPrefs.GetBool(playerID.ToString() + "_Owned");
    }

    // Sets Player Commentry language  
    public static void SetCommentryLanguage(int value)
    {
        ObscuredPrefs.SetInt("CommentryLanguage", value);
        CGameFSM.Instance.SoundManager.m_LanguageType = (CGameSoundManager.LanguageType)value;
    }

    public static int GetCommentryLanguage()
    {
        return ObscuredPrefs.GetInt("CommentryLanguage", 0);
    }

    // Sets Music to ON or OFF
    public static void SetMusic(bool value)
    {
        ObscuredPrefs.SetBool("MusicON", value);
    }

    public static bool GetMusic()
    {
        return ObscuredPrefs.GetBool("MusicON", true);
    }

    // Sets SFX to ON or OFF
    public static void SetSFX(bool value)
    {
        ObscuredPrefs.SetBool("SFX", value);
    }

    public static bool GetSFX()
    {
        return ObscuredPrefs.GetBool("SFX", true);
    }

    public static void SetPlayerPartofEleven(int playerID, bool value)
    {
        ObscuredPrefs.SetBool(playerID.ToString() + "_PartofEleven", value);
    }

    public static bool GetPlayerPartofEleven(int playerID)
    {
        return ObscuredPrefs.GetBool(playerID.ToString() + "_PartofEleven");
    }

    public static void SetPlayerInAppID(int playerID, int value)
    {
        ObscuredPrefs.SetInt(playerID.ToString() + "_InAppID", value);
    }

    public static int GetPlayerInAppID(int playerID)
    {
        return ObscuredPrefs.GetInt(playerID.ToString() + "_InAppID");
    }

    // Sets User Currency  
    public static void SetUserCurrency(int value)
    {
        int currentval = 0;
        if (ObscuredPrefs.HasKey("Currency"))
        {
            currentval = ObscuredPrefs.GetInt("Currency");
        }

        currentval = currentval + value;
        ObscuredPrefs.SetInt("Currency", currentval);

    }
    // Utility method, to convert a currency to string for ppopups purpose
    public static string GetUserCurrencyInString(int currency)
    {
        // From 0-99K, we want to show the exact logic
         int hundredThousand = 100000;
         int tenMillon = 10000000;
        

        if (currency < 99999)
        {
           
            return currency.ToString();
        }
        else if (currency < 9999999)
        {
            float newValue = currency / (float)hundredThousand;
            return ((Mathf.Round(newValue * 100) / 100.0f).ToString() + "L");
        }
        else
        {
            float newValue = currency / (float)tenMillon;
            return ((Mathf.Round(newValue * 100) / 100.0f).ToString() + "CR");
        }
    }

    // Gets User Currency  
    public static int GetUserCurrency()
    {
        if (ObscuredPrefs.HasKey("Currency"))
        {
            return ObscuredPrefs.GetInt("Currency");
        }
        else
        {
            SetUserCurrency(0);
            return 0;
        }
    }
    #region Live_Scenario_mode_Revamp

    // Sets Current Live scenari match ID
    public static void setCurrentLiveScenarioMatchID(int matchID)
    {
        ObscuredPrefs.SetInt("LiveScenarioMatchID", matchID);
    }

    /// <summary>
    /// Gets the current live scenario match ID.
    /// </summary>
    /// <returns>The current live scenario match ID.</returns>
    public static int getCurrentLiveScenarioMatchID()
    {
        // -2 is for just pressing, dont play error, only -1 signifies no match from server
        return ObscuredPrefs.GetInt("LiveScenarioMatchID", (-2));
    }


    /// <summary>
    /// Sets if the user has played the tutorial or not, this variable can only be set to false
    /// if the user clicks on "Revert to original" settings button
    /// </summary>
    /// <param name="a_result">If set to <c>true</c> a_result.</param>
    public static void SetUserPlayerTutorial(bool a_result)
    {
        ObscuredPrefs.SetBool("Tutorial", a_result);
        m_userPlayedTutorial = a_result;
    }

    // Return if player has played the tutorial or not
    public static bool GetUserPlayerTutorial()
    {
        if (ObscuredPrefs.HasKey("Tutorial"))
        {
            return ObscuredPrefs.GetBool("Tutorial", false);
        }
        return false;
    }
    /// <summary>
    /// Sets the bonus given.
    /// </summary>
    /// <param name="matchID">Match I.</param>
    /// <param name="a_result">If set to <c>true</c> a_result.</param>
    public static void setLiveScenarioBounsResult(int matchID, bool a_result)
    {
        ObscuredPrefs.SetBool(matchID.ToString() + "_BonusGiven", a_result);
    }

    public static bool getLiveScenarioBounsResult(int matchID)
    {
        if (ObscuredPrefs.HasKey(matchID.ToString() + "_BonusGiven"))
        {
            return ObscuredPrefs.GetBool(matchID.ToString() + "_BonusGiven");
        }
        return false;
    }

    public static void setLiveScenarioOverResult(string a_overName, bool a_result)
    {
        ObscuredPrefs.SetBool(a_overName, a_result);
    }

    public static bool getLiveScenarioOverResult(string a_overName)
    {
        if (ObscuredPrefs.HasKey(a_overName))
        {
            return ObscuredPrefs.GetBool(a_overName);
        }
        return false;
    }
    #endregion

    #region Training

    /// <summary>
    /// Sets the Percentage of Difficulty
    /// </summary>
    /// <param name="per">Percentage.</param>
    public static void setAILevelPercentage(int per)
    {
        ObscuredPrefs.SetInt("Percentage", per);
    }

    public static int getAILevelPercentage()
    {
        return ObscuredPrefs.GetInt("Percentage");
    }
    #endregion

    #region PlayerCurrentLevel
    public static float GetPlayerCurrentLevel(int playerID)
    {
        CIGModelPlayer player = CGameFSM.Instance.PlayerData.GetPlayerData(playerID);
        int currentBatting;
        int currentBowling;
        int currentFielding;

        if (CGameSettings.GetPlayerID_HasKey(playerID))
        {
            currentBatting = CGameSettings.GetPlayerCurrentBTUpgrade(playerID);
            currentBowling = CGameSettings.GetPlayerCurrentBOUpgrade(playerID);
            currentFielding = CGameSettings.GetPlayerCurrentFDUpgrade(playerID);
        }
        else
        {
            currentBatting = player.ListOfBattingUpgrade[0].UpgradeValue;
            currentBowling = player.ListOfBowlingUpgrade[0].UpgradeValue;
            currentFielding = player.ListOfFieldingUpgrade[0].UpgradeValue;
        }

        int maxBatting = player.ListOfBattingUpgrade[player.ListOfBattingUpgrade.Count - 1].UpgradeValue;
        int maxBowling = player.ListOfBowlingUpgrade[player.ListOfBowlingUpgrade.Count - 1].UpgradeValue;
        int maxFielding = player.ListOfFieldingUpgrade[player.ListOfFieldingUpgrade.Count - 1].UpgradeValue;

        float currentTotal = currentBatting + currentBowling + currentFielding;
        float maxTotal = maxBatting + maxBowling + maxFielding;

        float currentLevel = (((currentTotal / maxTotal) * 100));

        return currentLevel;
    }

    public static float GetPlayerBattingCurrentLevel(int playerID)
    {
        CIGModelPlayer player = CGameFSM.Instance.PlayerData.GetPlayerData(playerID);
        int currentBatting;

        if (CGameSettings.GetPlayerID_HasKey(playerID))
        {
            currentBatting = CGameSettings.GetPlayerCurrentBTUpgrade(playerID);
        }
        else
        {
            currentBatting = player.ListOfBattingUpgrade[0].UpgradeValue;
        }

        int maxBatting = player.ListOfBattingUpgrade[player.ListOfBattingUpgrade.Count - 1].UpgradeValue;

        float currentTotal = currentBatting;
        float maxTotal = maxBatting;

        float currentLevel = (((currentTotal / maxTotal) * 100));

        return currentLevel;
    }

    public static float GetPlayerBowlingCurrentLevel(int playerID)
    {
        CIGModelPlayer player = CGameFSM.Instance.PlayerData.GetPlayerData(playerID);
        int currentBowling;

        if (CGameSettings.GetPlayerID_HasKey(playerID))
        {
            currentBowling = CGameSettings.GetPlayerCurrentBOUpgrade(playerID);
        }
        else
        {
            currentBowling = player.ListOfBowlingUpgrade[0].UpgradeValue;
        }

        int maxBowling = player.ListOfBowlingUpgrade[player.ListOfBowlingUpgrade.Count - 1].UpgradeValue;

        float currentTotal = currentBowling;
        float maxTotal = maxBowling;

        float currentLevel = (((currentTotal / maxTotal) * 100));

        return currentLevel;
    }

    public static float GetPlayerFieldingCurrentLevel(int playerID)
    {
        CIGModelPlayer player = CGameFSM.Instance.PlayerData.GetPlayerData(playerID);
        int currentFielding;

        if (CGameSettings.GetPlayerID_HasKey(playerID))
        {
            currentFielding = CGameSettings.GetPlayerCurrentFDUpgrade(playerID);
        }
        else
        {
            currentFielding = player.ListOfFieldingUpgrade[0].UpgradeValue;
        }
        int maxFielding = player.ListOfFieldingUpgrade[player.ListOfFieldingUpgrade.Count - 1].UpgradeValue;
       
        float currentTotal = currentFielding;
        float maxTotal = maxFielding;

        float currentLevel = (((currentTotal / maxTotal) * 100));

        return currentLevel;
    }

    #endregion
    #region UPDATE_NNEW_TEAM_OVERALL_VALUE

    public static int SetTeamOverallValue()
    {
        float TeamOverAlFactor = 0;
        for (int i = 0; i < CGameFSM.Instance.PlayerIds.Length; i++)
        {
            if (CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]))
            {
                TeamOverAlFactor = TeamOverAlFactor + GetPlayerCurrentLevel(CGameFSM.Instance.PlayerIds[i]);
            }
        }

        TeamOverAlFactor = TeamOverAlFactor / 11;

        return (m_TeamOverall = Mathf.RoundToInt(TeamOverAlFactor));
    }
    #endregion
    //RATE THIS APP
    public static float timeAppPause;
    public static float timeDiff;
    public static float timeSpent;
    #region LIVE_SCENARIO_WATCH_ADS
    public static void SetLSWatchAd(string value)
    {
        ObscuredPrefs.SetString("LS_WatchAd", value);
    }

    public static string GetLSWatchAd()
    {
        if (ObscuredPrefs.HasKey("LS_WatchAd"))
        {
            return ObscuredPrefs.GetString("LS_WatchAd");
        }
        else
        {
            return string.Empty;
        }
    }
    #endregion

    public static string startTimimg;
    public static string QuickstartTimimg;
    public static string WorldTourStartTimimg;
    public static string WorldCupStartTimimg;
    public static string playerinningTimimgBatting;
    public static string playerinningTimimgBowling;

    public const int CURRENT_GAME_VERSION = 4;
}
