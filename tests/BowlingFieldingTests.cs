using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Bowling, fielding and keeping through the game's own module handlers, state machines and data:
/// the bowling AI's tables, the field placings asset, the fielding states the AI picks, the
/// no-ball and free-hit rule for wickets, the throw's flight time and the keeper's standing and
/// shuffle.
/// </summary>
public class BowlingFieldingTests
{
    /// <summary>A match scene: game FSM, module handler and the bowling, fielding and keeper handlers.</summary>
    private static CGameModuleHandler NewScene()
    {
        // Cleared first so each test builds its scene from nothing; the UI manager and game FSM
        // exist before any handler is added.
        EngineLoop.Reset();
        new GameObject("RI_UIManager").AddComponent<RI_UIManager>();
        new GameObject("GameFSM").AddComponent<CGameFSM>();
        GameObject l_go = new GameObject("GameModuleHandler");
        CGameModuleHandler l_handler = l_go.AddComponent<CGameModuleHandler>();
        CBowlingModuleHandler l_bowling = new GameObject("Bowling").AddComponent<CBowlingModuleHandler>();
        // Each handler's FSM, and the bowling AI region data, is added to the handler's own game
        // object and assigned to its field, which the tests read back.
        l_bowling.m_BowlerFSM = l_bowling.gameObject.AddComponent<CBowlingFSM>();
        l_bowling.m_BowlingAIRegionData = l_bowling.gameObject.AddComponent<CBowlingAIRegionData>();
        CFieldingModuleHandler l_fielding = new GameObject("Fielding").AddComponent<CFieldingModuleHandler>();
        l_fielding.m_FieldingFSM = l_fielding.gameObject.AddComponent<CFieldingFSM>();
        CWicketKeeperModuleHandler l_keeper = new GameObject("Keeper").AddComponent<CWicketKeeperModuleHandler>();
        l_keeper.WicketKeeperFSM = l_keeper.gameObject.AddComponent<CWicketKeeperFSM>();
        // Registration order is bowling, fielding, keeper, and the handler instances are only
        // reachable through the module handler after this.
        l_handler.ModuleHandlersList.Add(l_bowling);
        l_handler.ModuleHandlersList.Add(l_fielding);
        l_handler.ModuleHandlersList.Add(l_keeper);
        return l_handler;
    }

    /// <summary>
    /// A fielder as the generic prefab holds him (animator, hands), started: the scene's avatar
    /// controller and the fielders' animator controller are there as in the match scene.
    /// </summary>
    private static T NewPlayer<T>(string a_strName, Vector3 a_vPosition) where T : CFielder
    {
        // The tag lookup means setup runs once per reset scene, so a second player in the same
        // test reuses the avatar controller, both registered controllers and the hash IDs.
        if (GameObject.FindGameObjectWithTag("AvatarController") == null)
        {
            GameObject l_avatar = new GameObject("AvatarController");
            l_avatar.tag = "AvatarController";
            l_avatar.AddComponent<CAvatarController>();
            Resources.RegisterAsset("AnimationController/FielderAnimationController", new RuntimeAnimatorController());
            Resources.RegisterAsset("AnimationController/FielderAnimationController_AI", new RuntimeAnimatorController());
            CGameFSM.Instance.AnimationHashIDs = new CHashId();
        }
        GameObject l_go = new GameObject(a_strName);
        l_go.AddComponent<Animator>();
        T l_player = l_go.AddComponent<T>();
        // The animator, both hand transforms and the position are set before DoStart, so the
        // started player already has them.
        l_player.Animator = l_go.GetComponent<Animator>();
        l_player.m_FielderHandTransform = new GameObject(a_strName + "Hand").transform;
        l_player.m_FielderLeftHandTransform = new GameObject(a_strName + "LeftHand").transform;
        l_go.transform.position = a_vPosition;
        l_player.DoStart();
        return l_player;
    }

    [Fact]
    public void BowlingAIRegionDataLoadsTheGridsAndRegionsTheAIBowlsFrom()
    {
        CGameModuleHandler l_scene = NewScene();
        CBowlingModuleHandler l_bowling = l_scene.BowlingModuleHandler;

        // Starting the region data is what fills the bowling handler's m_BowlingAIData; the test
        // expects five tiers afterwards.
        l_bowling.m_BowlingAIRegionData.DoStart();

        Assert.Equal(5, l_bowling.m_BowlingAIData.Count);
        CBowlingAIData l_gold = l_bowling.m_BowlingAIData.Find(a => a.m_tier == CIGModelPlayer.EPlayerTier.Gold);
        CBowlerCategory l_fast = l_gold.m_listOfBowlerCategories.Find(c => c.m_type == CIGModelPlayer.EBowlerType.Fast_RH);
        // Row 2, column 1 of the Gold tier's right-arm fast grid; the asserts check that the
        // cell's stored row and column match its place in the lists.
        CBowlerGridData l_cell = l_fast.m_listOfGridRowData[2].m_listOfGridData[1];
        Assert.Equal(2, l_cell.m_row);
        Assert.Equal(1, l_cell.m_col);
        // The cell's row and column pick the region the ball pitches in: a good length on the stumps.
        Rect l_region = l_bowling.GetRegionRect(l_cell.m_row, l_cell.m_col);
        Assert.True(l_region.Contains(new Vector2(0f, 5f)));

        CBowlingAI l_ai = l_bowling.BowlingAI;
        // Twenty draws, since speed and angle vary between calls; the speed may stray up to 5
        // beyond the cell's minimum and maximum (the third argument is also 5), while the angle
        // must stay inside the cell's range.
        for (int i = 0; i < 20; i++)
        {
            float l_fSpeed = l_ai.GetSpeedToBowl(null, l_cell, 5f);
            Assert.InRange(l_fSpeed, l_cell.m_speedMin - 5f, l_cell.m_speedMax + 5f);
            Assert.InRange(l_ai.GetDeflectionAngle(l_cell), l_cell.m_angleMin, l_cell.m_angleMax);
        }
    }

    [Fact]
    public void SpinnersHaveNoBouncerCellsAndPacersDo()
    {
        CGameModuleHandler l_scene = NewScene();
        // Called directly, without the region data's DoStart; the first tier's row 4 then has no
        // available cell for the off-spinner but at least one for the left-arm pacer.
        l_scene.BowlingModuleHandler.LoadBowlingAIData2();
        CBowlingAIData l_tier = l_scene.BowlingModuleHandler.m_BowlingAIData[0];

        Assert.DoesNotContain(l_tier.m_listOfBowlerCategories.Find(c => c.m_type == CIGModelPlayer.EBowlerType.OffSpin_RH).m_listOfGridRowData[4].m_listOfGridData, g => g.m_isRegionAvailable);
        Assert.Contains(l_tier.m_listOfBowlerCategories.Find(c => c.m_type == CIGModelPlayer.EBowlerType.Fast_LH).m_listOfGridRowData[4].m_listOfGridData, g => g.m_isRegionAvailable);
    }

    /// <summary>
    /// Each row asks for a preset through the defence, attack or power-play picker, looks it up by
    /// index and checks its name's prefix and its type. For Fast_RH in attack mode, the expected
    /// name begins with PaceDefense.
    /// </summary>
    [Theory]
    [InlineData(CIGModelPlayer.EBowlerType.LegSpin_RH, "defence", "LegSpinDefense", CFieldingPreset.EFieldingPresetType.NONE)]
    [InlineData(CIGModelPlayer.EBowlerType.OffSpin_LH, "attack", "OffSpinAttack", CFieldingPreset.EFieldingPresetType.NONE)]
    [InlineData(CIGModelPlayer.EBowlerType.Fast_RH, "attack", "PaceDefense", CFieldingPreset.EFieldingPresetType.NONE)]
    [InlineData(CIGModelPlayer.EBowlerType.Medium, "powerplay", "Pace", CFieldingPreset.EFieldingPresetType.POWER_PLAY)]
    public void TheFieldPlacingsAssetGivesAPresetForTheBowlersKind(CIGModelPlayer.EBowlerType a_eType, string a_strMode, string a_strPrefix, CFieldingPreset.EFieldingPresetType a_eExpectedType)
    {
        EngineLoop.Reset();
        // Read through LoadAsync's asset at once, where the next test uses Resources.Load; both
        // follow a reset.
        CFielderSetting l_setting = (CFielderSetting)Resources.LoadAsync("Data/AllFielderPositionData").asset;

        // Any mode other than "defence" or "attack" falls through to the power-play picker.
        CFieldingPreset.EFieldingPresetName l_preset = a_strMode == "defence" ? l_setting.SetFieldSettingToDefence(a_eType)
            : a_strMode == "attack" ? l_setting.SetFieldSettingToAttacking(a_eType) : l_setting.SetFieldSettingForPowerPlay(a_eType);

        CFieldingPreset l_chosen = l_setting.m_ListOfFieldingPresets[l_setting.GetIndexInListForPreset(l_preset)];
        Assert.StartsWith(a_strPrefix, l_chosen.m_FieldingPreset.ToString());
        Assert.Equal(a_eExpectedType, l_chosen.m_FieldingPresetType);
    }

    [Fact]
    public void PowerPlayPresetsKeepAtMostTwoFieldersOutsideTheCircle()
    {
        EngineLoop.Reset();
        CFielderSetting l_setting = Resources.Load("Data/AllFielderPositionData") as CFielderSetting;
        // Every POWER_PLAY preset is checked: each of its nine positions must resolve to itself at
        // a non-zero spot.
        foreach (CFieldingPreset l_preset in l_setting.m_ListOfFieldingPresets.FindAll(p => p.m_FieldingPresetType == CFieldingPreset.EFieldingPresetType.POWER_PLAY))
        {
            CFielderSetting.EFieldingPositionName[] l_positions = { l_preset.m_FielderPosition1, l_preset.m_FielderPosition2, l_preset.m_FielderPosition3,
                l_preset.m_FielderPosition4, l_preset.m_FielderPosition5, l_preset.m_FielderPosition6, l_preset.m_FielderPosition7, l_preset.m_FielderPosition8, l_preset.m_FielderPosition9 };
            int l_iOutside = 0;
            foreach (CFielderSetting.EFieldingPositionName l_name in l_positions)
            {
                CFielderSetting.EFieldingPositionName l_out;
                Vector3 l_pos = l_setting.GetFielderPosition(l_name, out l_out);
                Assert.Equal(l_name, l_out);
                Assert.NotEqual(Vector3.zero, l_pos);
                // The z distance is shrunk toward zero by 10, with a floor of 0, before measuring.
                // For example, (20, 0, 35) becomes (20, 0, 25), whose magnitude is about 32.0,
                // above 27, so it counts as outside. (15, 0, -8) becomes (15, 0, 0), magnitude 15,
                // inside. The y value is included in the magnitude.
                l_pos.z = Mathf.Max(0f, Mathf.Abs(l_pos.z) - 10f);
                if (l_pos.magnitude > 27f) l_iOutside++;
            }
            Assert.InRange(l_iOutside, 0, 2);
        }
    }

    /// <summary>
    /// Only the first row stands. Setting any one of the ball type to NO_BALL, the bowling data's
    /// isNoBall or the free-hit flag makes CheckNoBallOrFreeBall return false.
    /// </summary>
    [Theory]
    [InlineData(CGameSettings.EBallType.NORMAL_BALL, false, false, true)]
    [InlineData(CGameSettings.EBallType.NO_BALL, false, false, false)]
    [InlineData(CGameSettings.EBallType.NORMAL_BALL, true, false, false)]
    [InlineData(CGameSettings.EBallType.NORMAL_BALL, false, true, false)]
    public void AWicketStandsOnlyOffALegalBallThatIsNotAFreeHit(CGameSettings.EBallType a_eType, bool a_bBowledNoBall, bool a_bFreeHit, bool a_bStands)
    {
        CGameModuleHandler l_scene = NewScene();
        CGameSettings.m_EBallType = a_eType;
        CGameSettings.m_bIsFreeHit = a_bFreeHit;
        l_scene.BowlingData.isNoBall = a_bBowledNoBall;

        Assert.Equal(a_bStands, CGameFSM.Instance.CheckNoBallOrFreeBall());

        // Restored because these settings are static and would leak into the next test.
        CGameSettings.m_bIsFreeHit = false;
        CGameSettings.m_EBallType = CGameSettings.EBallType.NORMAL_BALL;
    }

    [Theory]
    [InlineData(CFieldingState.StateEvents.FielderCatchingState, true, "fielder_catch_high")]
    [InlineData(CFieldingState.StateEvents.FielderJumpCatchState, false, "fielder_jump_catch")]
    [InlineData(CFieldingState.StateEvents.FielderRunningState, false, "fielder_run")]
    public void TheFielderTheAIChoosesGoesForTheBallAndTheRestStandIdle(CFieldingState.StateEvents a_eState, bool a_bHolds, string a_strClip)
    {
        CGameModuleHandler l_scene = NewScene();
        CFieldingModuleHandler l_fielding = l_scene.FieldingModuleHandler;
        // Near sits about 2.2 m from the AI's target point (-22, 1.2, 11) and Far about 76 m away;
        // both are built as CBowler, a CFielder type.
        CFielder l_near = NewPlayer<CBowler>("Near", new Vector3(-20f, 0f, 10f));
        CFielder l_far = NewPlayer<CBowler>("Far", new Vector3(30f, 0f, -60f));
        l_fielding.ListOfFielder.Add(l_near);
        l_fielding.ListOfFielder.Add(l_far);
        // Init before the change; the assert on the previous state shows Init leaves the FSM idle.
        l_fielding.m_FieldingFSM.Init();

        // The arguments are positional. The catch-hold flag a_bHolds is expected to reach Near's
        // m_IsGonnaCatchAfterProbability, and Far must stay out of it.
        LORROTEC.CFieldingAIData l_data = new LORROTEC.CFieldingAIData(new Vector3(-22f, 1.2f, 11f), 1.5f, 0, true, new System.Collections.SortedList(),
            LORROTEC.BOUNDARY_RUN_TYPE.NONE, true, true, 2f, a_bHolds, false, false, false);
        l_fielding.m_FieldingFSM.ChangeStateTo(a_eState, l_data);

        Assert.Equal(a_eState, CFieldingFSM.Instance.CurrentState.TransitionEvent);
        Assert.Equal(CFieldingState.StateEvents.FielderIdleState, CFieldingFSM.Instance.PreviousState.TransitionEvent);
        Assert.True(l_near.m_amIFieldingTheBall);
        Assert.Equal(a_bHolds, l_near.m_IsGonnaCatchAfterProbability);
        Assert.False(l_far.m_amIFieldingTheBall);
        // The state's clip shows as a bool parameter, hashed from the clip name, set on the chosen
        // fielder's animator.
        Assert.True(l_near.Animator.GetBool(Animator.StringToHash(a_strClip)));
    }

    /// <summary>
    /// Worked numbers: 36 km/h is 10 m/s, and the throw covers 20 m along z. Without a bounce that
    /// takes 20 / 10 = 2 s. With a bounce at z 20, the first 10 m takes 1 s and the second 10 m is
    /// expected at 7 m/s, 1.4286 s, for 2.4286 s in all.
    /// </summary>
    [Theory]
    [InlineData(false, 36f, 20f / 10f)]
    [InlineData(true, 36f, 10f / 10f + 10f / 7f)]
    public void AThrowsFlightTimeIsItsGroundDistanceOverItsSpeedWithTheBounceSlowingTheSecondLeg(bool a_bBounce, float a_fSpeedKmh, float a_fExpected)
    {
        CProjectileDataWithDirectionForce l_throw = new CProjectileDataWithDirectionForce
        {
            m_vecStartPos = new Vector3(0f, 1.5f, 30f),
            m_vecEndPos = new Vector3(0f, 0.2f, 10f),
            m_vecBouncePos = new Vector3(0f, 0.04f, 20f),
            useBounceForThrowing = a_bBounce,
            m_forceMagnitude = a_fSpeedKmh,
        };
        CFielderThrowProjectileSimulation l_sim = new CFielderThrowProjectileSimulation();
        l_sim.InitProjectileValues(l_throw);

        // Compared to three decimal places.
        Assert.Equal(a_fExpected, l_sim.CalculateTimeAndEndPosition(), 3);
    }

    [Fact]
    public void TheKeeperStandsUpToSpinnersBackToPacersAndShufflesToTheLineInTime()
    {
        CGameModuleHandler l_scene = NewScene();
        CWicketKeeper l_keeper = NewPlayer<CWicketKeeper>("Keeper", Vector3.zero);
        l_scene.WicketKeeperModuleHandler.WicketKeeper = l_keeper;
        // Init comes after the keeper is assigned to the handler.
        l_scene.WicketKeeperModuleHandler.WicketKeeperFSM.Init();

        // The spinner flag is read by SetDefaultPosition, so it is set before each call; the
        // pacer's spot must have a larger z than the spinner's.
        CGameSettings.IsBowlerSpinner = true;
        l_keeper.SetDefaultPosition();
        float l_fSpinZ = l_keeper.transform.position.z;
        CGameSettings.IsBowlerSpinner = false;
        l_keeper.SetDefaultPosition();
        Assert.True(l_keeper.transform.position.z > l_fSpinZ);

        // After MoveWicketKeeper(0.4, 0.8), the test expects x to reach 0.4 after one 0.2 s update
        // and 0.8 after the second, a steady shuffle.
        l_keeper.MoveWicketKeeper(0.4f, 0.8f);
        l_keeper.FixGameUpdate(0.2f);
        Assert.Equal(0.4f, l_keeper.transform.position.x, 3);
        l_keeper.FixGameUpdate(0.2f);
        Assert.Equal(0.8f, l_keeper.transform.position.x, 3);
    }
}
