using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// Batting through the game's own module handlers and data: the batting tables the batsman handler
/// loads, the timing of a tap against the shot's regions, the ball's judgement of a tap and of a
/// body hit (leg before wicket), and the flight of a batted ball (a six carries the rope, a four
/// bounces first).
/// </summary>
public class BattingTests
{
    private readonly ITestOutputHelper m_output;
    public BattingTests(ITestOutputHelper a_output) { m_output = a_output; }

    /// <summary>A match scene with the ball, batsman, bowling and stumps handlers, as the scene holds them.</summary>
    private static CGameModuleHandler NewScene()
    {
        EngineLoop.Reset();
        CGameModuleHandler l_handler = new GameObject("GameModuleHandler").AddComponent<CGameModuleHandler>();
        CBallModuleHandler l_ball = new GameObject("BallModule").AddComponent<CBallModuleHandler>();
        l_ball.BallFSM = l_ball.gameObject.AddComponent<CBallFSM>();
        GameObject l_ballGo = new GameObject("Ball");
        l_ballGo.AddComponent<Rigidbody>();
        l_ballGo.AddComponent<SphereCollider>();
        l_ball.Ball = l_ballGo.AddComponent<CBall>();
        CBatsmanModuleHandler l_batsmen = new GameObject("BatsmanModule").AddComponent<CBatsmanModuleHandler>();
        l_batsmen.Striker = new GameObject("Striker").AddComponent<CBatsman>();
        l_batsmen.Striker.IGPlayer = new CIGModelPlayer();
        CBowlingModuleHandler l_bowling = new GameObject("BowlingModule").AddComponent<CBowlingModuleHandler>();
        CStumpsModuleHandler l_stumps = new GameObject("StumpsModule").AddComponent<CStumpsModuleHandler>();
        l_stumps.StrikerStumps = new GameObject("StrikerStumps").AddComponent<CStumps>();
        l_stumps.StrikerStumps.transform.position = new Vector3(0f, 0f, 10.06f);
        l_handler.ModuleHandlersList.Add(l_ball);
        l_handler.ModuleHandlersList.Add(l_batsmen);
        l_handler.ModuleHandlersList.Add(l_bowling);
        l_handler.ModuleHandlersList.Add(l_stumps);
        return l_handler;
    }

    /// <summary>A straight delivery at 30 m/s from z -10 to z 12, pitching at z 5, a point every centimetre of z.</summary>
    private static void BowlStraight(CGameModuleHandler a_handler, float a_fLineX)
    {
        Dictionary<float, CBallPositionNTime> l_points = new Dictionary<float, CBallPositionNTime>();
        for (int i = 0; i <= 2200; i++)
        {
            float l_fZ = -10f + i * 0.01f;
            float l_fY = l_fZ < 5f ? 2f * (5f - l_fZ) / 15f : 0.05f * (l_fZ - 5f);
            l_points[l_fZ] = new CBallPositionNTime { m_position = new Vector3(a_fLineX, l_fY, l_fZ), m_time = (l_fZ + 10f) / 30f };
        }
        a_handler.BowlingModuleHandler.BowlingTrajectoryPointsList = l_points;
        a_handler.BowlingData.BouncePosition = new Vector3(a_fLineX, 0f, 5f);
    }

    [Fact]
    public void BatsmanHandlerLoadsEveryBattingTable()
    {
        CGameModuleHandler l_handler = NewScene();
        CBatsmanModuleHandler l_batsmen = l_handler.BatsmanModuleHandler;

        l_batsmen.LoadBattingData();

        Assert.Equal(12, l_batsmen.m_BattingRegionData.Count);
        Assert.Equal(9, l_batsmen.m_BatsmanHitRegionData.Count);
        Assert.All(l_batsmen.m_BatsmanHitRegionData, a_grid => Assert.Equal(12, a_grid.m_DifficultyLevel.Count));
        Assert.Equal(9, l_batsmen.m_BattingAIHitRegionData.Count);
        Assert.Equal(25, l_batsmen.m_BattingAIData.Count);
        Assert.Equal(5, l_batsmen.m_BatsmanDifficultyData[0].m_DifficultyValue.Count);
        Assert.NotEmpty(l_batsmen.m_PerfectRegionData.m_lstAnimations);
        // Every shot the striker's region tables can name is in the shot table, with its flags.
        CBatsmanAnimationData l_cover = l_batsmen.m_LstOfAnimations.Single(a_shot => a_shot.m_Animation == CAnimationEnums.BatsmanAnimation.H3_CoverDrive);
        Assert.Equal(12, l_cover.m_LstRegion.Count);
        Assert.True(l_cover.m_LstShotType[0]);
        Assert.Contains(l_batsmen.m_LstOfAnimations, a_shot => a_shot.m_Animation == CAnimationEnums.BatsmanAnimation.h3_r3_o1_el_c3_frontfoot_coverdrive_vb);
    }

    /// <summary>
    /// The ball reaches the contact depth (z 8.3) at 0.61 s and the swing takes 6 frames (0.2 s), so
    /// the ideal tap is with the ball at z 2.3. Ability 50 gives a 50 ms plateau (1.5 m of the ball's
    /// path either side) and 86.6 ms (2.6 m) bands.
    /// </summary>
    [Theory]
    [InlineData(2.3f, CGameSettings.EBallHitRegion.Perfect)]
    [InlineData(0.0f, CGameSettings.EBallHitRegion.Early)]
    [InlineData(4.5f, CGameSettings.EBallHitRegion.Late)]
    [InlineData(-3.0f, CGameSettings.EBallHitRegion.TooEarly)]
    [InlineData(-5.0f, CGameSettings.EBallHitRegion.EarlyMiss)]
    [InlineData(7.5f, CGameSettings.EBallHitRegion.TooLate)]
    [InlineData(10.0f, CGameSettings.EBallHitRegion.LateMiss)]
    public void TapIsJudgedAgainstTheShotsTimingRegions(float a_fBallZ, CGameSettings.EBallHitRegion a_eExpected)
    {
        CGameModuleHandler l_handler = NewScene();
        BowlStraight(l_handler, 0f);
        CGameSettings.m_ShotWorldContactPoint = new Vector3(0.3f, 0.4f, 8.3f);
        CHitRegionInUse.Instance.BatsmanStats(10f, 30f);
        CHitRegionInUse.Instance.SetAllRegions(new CBatsmanAnimationData { m_HitFrameNumber = 6 }, false, 50f);

        Assert.Equal(a_eExpected, CHitRegionInUse.Instance.GetRelativeValues(a_fBallZ));
    }

    [Fact]
    public void AMistimedTapMissesAndAGoodOneCostsOnlyAShareOfThePower()
    {
        CGameModuleHandler l_handler = NewScene();
        BowlStraight(l_handler, 0f);
        CGameSettings.m_ShotWorldContactPoint = new Vector3(0.3f, 0.4f, 8.3f);
        CHitRegionInUse.Instance.BatsmanStats(10f, 30f);
        CHitRegionInUse.Instance.SetAllRegions(new CBatsmanAnimationData { m_HitFrameNumber = 6 }, false, 50f);
        CBall l_ball = l_handler.BallModuleHandler.Ball;
        CBatsman l_striker = l_handler.BatsmanModuleHandler.Striker;

        CGameSettings.BallCanBeHit = true;
        l_ball.transform.position = new Vector3(0f, 1f, -5f);
        l_ball.PlayShot();
        Assert.False(CGameSettings.BallCanBeHit);
        Assert.Equal(CGameSettings.ETimingFeedback.Too_Early, CGameSettings.TimingFeedback);

        CGameSettings.BallCanBeHit = true;
        l_striker.Strength = 40f;
        l_ball.transform.position = new Vector3(0f, 1f, 4.5f);
        l_ball.PlayShot();
        Assert.True(CGameSettings.BallCanBeHit);
        Assert.Equal(CGameSettings.ETimingFeedback.Well_Timed_XLateQ, CGameSettings.TimingFeedback);
        Assert.InRange(l_striker.Strength, 24f, 39.9f);
    }

    /// <summary>Stumps 22.86 cm wide and 71.1 cm high at x 0; a right-hander's leg side is positive x (he takes guard at x 0.4).</summary>
    [Theory]
    [InlineData(0.05f, false, CBallModuleHandler.eLBWStates.Out)]
    [InlineData(-0.22f, false, CBallModuleHandler.eLBWStates.Close)]
    [InlineData(-0.60f, false, CBallModuleHandler.eLBWStates.NotEvenClose)]
    [InlineData(0.40f, false, CBallModuleHandler.eLBWStates.ContinueAsItIs)]
    [InlineData(0.05f, true, CBallModuleHandler.eLBWStates.ContinueAsItIs)]
    public void BodyHitIsJudgedLegBeforeWicket(float a_fLineX, bool a_bBatTouchedFirst, CBallModuleHandler.eLBWStates a_eExpected)
    {
        CGameModuleHandler l_handler = NewScene();
        BowlStraight(l_handler, a_fLineX);
        CGameSettings.m_bBallHit = a_bBatTouchedFirst;

        Assert.Equal(a_eExpected, l_handler.BallModuleHandler.CheckForLBW());
        CGameSettings.m_bBallHit = false;
    }

    /// <summary>
    /// A batted ball flies as the third-projectile state flies it: the lofted hit carries the 99 m
    /// rope before it first lands (six), the flatter one lands inside it and runs on (four), and
    /// every hit comes to rest.
    /// </summary>
    [Theory]
    [InlineData(40f, 45f, true)]
    [InlineData(30f, 10f, false)]
    public void PredictedFlightCarriesTheRopeOnlyForASix(float a_fSpeed, float a_fElevation, bool a_bSix)
    {
        NewScene();
        CGameSettings.ShotType = a_bSix ? CGameSettings.EShotType.Lofted : CGameSettings.EShotType.Grounded;
        CProjectileDataWithDirectionElevation l_shot = new CProjectileDataWithDirectionElevation
        {
            vecStartPos = new Vector3(0f, 1f, 8f),
            vecDirection = new Vector3(0f, 0f, -1f),
            forceMagnitude = a_fSpeed,
            elevationAngle = a_fElevation,
        };
        CPredictProjectile l_predict = new CPredictProjectile();
        l_predict.SetPredictionParameters(l_shot);

        float l_fTime = 0.02f;
        Vector3 l_pos = l_predict.GetBallPositionByTime(l_fTime);
        while (l_pos.y > CGameSettings.m_ballRadius)
        {
            l_fTime += 0.02f;
            l_pos = l_predict.GetBallPositionByTime(l_fTime);
        }
        Vector3 l_flat = new Vector3(l_pos.x, 0f, l_pos.z);
        Assert.Equal(a_bSix, l_flat.magnitude >= CGameSettings.m_BoundaryCheck);

        Vector3 l_rest = l_predict.GetBallPositionByTime(600f);
        Assert.Equal(l_rest, l_predict.GetBallPositionByTime(601f));
        Assert.True(new Vector3(l_rest.x, 0f, l_rest.z).magnitude > l_flat.magnitude);
    }

    /// <summary>
    /// In a played quick match the user taps the batting page's loft button before his swipe: the
    /// shot he plays is lofted, and the loft's risk notice slides in.
    /// </summary>
    [Fact]
    public void TheLoftButtonTappedBeforeTheSwipePlaysALoftedShot()
    {
        CMatchDriver l_driver = new CMatchDriver();
        try
        {
            l_driver.StartAtMainMenu();
            l_driver.SetUpQuickMatchBatting();
            CNewBattingControlPage l_page = CMatchDriver.Page<CNewBattingControlPage>(RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE);
            l_driver.m_OnFrame = () =>
            {
                if (l_page.Active && l_page.m_NormalLoftImage.gameObject.activeSelf)
                {
                    l_page.OnLoftButtonClicked();
                }
            };
            Assert.True(l_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BeforeResetForNextBall, 3000));
            Assert.Equal(CGameSettings.EShotType.Lofted, CGameSettings.ShotType);
            Assert.True(l_page.m_riskFeedbackkObj.activeSelf);
            Assert.Empty(l_driver.m_lstExceptions);
        }
        finally { l_driver.Dump(m_output); }
    }
}
