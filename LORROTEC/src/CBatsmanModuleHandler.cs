using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Module handler of the two batsmen: owns the striker and non-striker and their state machines,
/// loads the batting tables (shots, regions, shot-selection difficulty, hit regions of the
/// computer batsman, perfect regions, batting AI), sets the striker's shot attributes, and runs
/// the per-state set-up the batsman states ask for.
/// </summary>
public class CBatsmanModuleHandler : CBaseModuleHandler
{
    public CBatsman Striker;
    public CBatsman NonStriker;
    public CStrikerFSM m_StrikerFSM;
    public CNonStrikerFSM m_NonStrikerFSM;
    public GameObject m_BatsmanHolder;

    public Vector3 m_StrikerRightHandedPosition = new Vector3(0.4f, 0f, 8.9f);
    public Vector3 m_StrikerLeftHandedPosition = new Vector3(-0.4f, 0f, 8.9f);
    public Vector3 m_NonStrikerONSidePosition = new Vector3(-1.2f, 0f, -10.6f);
    public Vector3 m_NonStrikerOFFSidePosition = new Vector3(1.2f, 0f, -10.6f);

    /// <summary>Shot speed and elevation a batting stat of 0 and of 150 give.</summary>
    public float m_MinShotStrength = 15f;
    public float m_MaxShotStrength = 45f;
    public float m_MinShotElevation = 5f;
    public float m_MaxShotElevation = 35f;
    /// <summary>Share of a perfectly timed shot's speed kept by a tap at the edge of a miss.</summary>
    public float m_MistimedStrengthShare = 0.6f;

    /// <summary>Shot values the debug shot cheat forces.</summary>
    public float m_CalvevexPower;
    public float m_CalvevexElevation;

    public bool m_ShotTapped;
    /// <summary>Runs completed on this ball; odd while the batsmen have crossed ends.</summary>
    public int m_ProvisionalRuns;

    public List<CBatsmanAnimationData> m_LstOfAnimations;
    public List<CBatsmanRegionData> m_BattingRegionData;
    public CPerfectRegionData m_PerfectRegionData;
    public CBatsnmanDifficultyData[] m_BatsmanDifficultyData;
    public List<CBatsmanBattingHitRegionData> m_BatsmanHitRegionData;
    public List<CBatsmanBattingAIHitRegionData> m_BattingAIHitRegionData;
    public List<CBattingAIData> m_BattingAIData;

    public override void Initialize()
    {
        ModuleHandlerType = EModuleHandler.BatsmanModule;
        base.Initialize();
        if (Striker == null && m_BatsmanHolder != null)
        {
            CBatsman[] l_batsmen = m_BatsmanHolder.GetComponentsInChildren<CBatsman>(true);
            if (l_batsmen.Length > 1)
            {
                Striker = l_batsmen[0];
                NonStriker = l_batsmen[1];
            }
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
        CGameSettings.LoadingText = "Batsmen taking guard";
        LoadBattingData();
        m_StrikerFSM.Striker = Striker;
        m_NonStrikerFSM.NonStriker = NonStriker;
        Striker.DoStart();
        NonStriker.DoStart();
        m_StrikerFSM.DoStart();
        m_NonStrikerFSM.DoStart();
    }

    /// <summary>The batting side's current pair take the striker's and non-striker's places.</summary>
    public override IEnumerator SetupAvatar()
    {
        CMatchScoreManager l_score = CGameFSM.Instance.MatchScoreManager;
        CMatchDataVO l_team = CGameSettings.IsPlayerBatting ? l_score.m_UserMatchData : l_score.m_OpponentMatchData;
        SetupBatsman(Striker, l_team, l_team.CurrentStrikerId);
        SetupBatsman(NonStriker, l_team, l_team.CurrentNonStrikerId);
        yield return null;
    }

    public override IEnumerator Resume_SetupAvatar()
    {
        return SetupAvatar();
    }

    private void SetupBatsman(CBatsman a_batsman, CMatchDataVO a_team, int a_iPlayerId)
    {
        a_batsman.IGPlayer.m_iID = a_iPlayerId;
        a_batsman.m_IsBatsmanOut = false;
        a_team.SetBatsmanData(a_batsman, CGameFSM.Instance.IsUserTeam(a_team));
        a_batsman.name = a_batsman.IGPlayer.m_strPlayerName;
    }

    protected override void OnStop()
    {
        base.OnStop();
        m_ProvisionalRuns = 0;
        m_ShotTapped = false;
        if (m_StrikerFSM != null) m_StrikerFSM.DoStop();
        if (m_NonStrikerFSM != null) m_NonStrikerFSM.DoStop();
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        m_StrikerFSM.GameUpdate(a_fDeltaTime);
        m_NonStrikerFSM.GameUpdate(a_fDeltaTime);
    }

    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);
        m_StrikerFSM.FixGameUpdate(a_fDeltaTime);
        m_NonStrikerFSM.FixGameUpdate(a_fDeltaTime);
    }

    #region Data

    /// <summary>Reads every batting table from Resources (the batting AI from the master data when it has it).</summary>
    public void LoadBattingData()
    {
        m_BattingRegionData = ReadXML<List<CBatsmanRegionData>>(CGameSettings.BatsmanRegionFilePath);
        m_LstOfAnimations = ReadXML<List<CBatsmanAnimationData>>(CGameSettings.BatsmanAnimFilePath);
        foreach (CBatsmanAnimationData l_shot in m_LstOfAnimations)
        {
            if (l_shot.m_LstRegion == null || l_shot.m_LstShotType == null)
            {
                l_shot.InitializeList();
            }
        }
        m_PerfectRegionData = ReadXML<CPerfectRegionData>(CGameSettings.BatsmanPerfectRegionFilePath);
        m_BatsmanDifficultyData = ReadXML<CBatsnmanDifficultyData[]>(CGameSettings.BatsmanDifficultyValueFilePath);
        m_BatsmanHitRegionData = ReadXML<List<CBatsmanBattingHitRegionData>>(CGameSettings.BatsmanHitRegionFilePath);
        m_BattingAIHitRegionData = ReadXML<List<CBatsmanBattingAIHitRegionData>>(CGameSettings.BatsmanHitAIRegionFilePath);

        string l_strBattingAI = BattingAIXMLdata.Instance.BattingAIXMLFile;
        m_BattingAIData = string.IsNullOrEmpty(l_strBattingAI)
            ? ReadXML<List<CBattingAIData>>(CGameSettings.BattingAIFilePath)
            : Deserialize<List<CBattingAIData>>(l_strBattingAI);
    }

    private static T ReadXML<T>(string a_strPath)
    {
        TextAsset l_asset = Resources.Load(a_strPath, typeof(TextAsset)) as TextAsset;
        return Deserialize<T>(l_asset.text);
    }

    /// <summary>The shot table leaves out the shot's grid region, an enum with no values yet.</summary>
    private static T Deserialize<T>(string a_strXML)
    {
        XmlAttributeOverrides l_overrides = new XmlAttributeOverrides();
        l_overrides.Add(typeof(CBatsmanAnimationData), "m_GridRegion", new XmlAttributes { XmlIgnore = true });
        XmlSerializer l_serializer = new XmlSerializer(typeof(T), l_overrides);
        using (StringReader l_reader = new StringReader(a_strXML))
        {
            return (T)l_serializer.Deserialize(l_reader);
        }
    }

    /// <summary>Puts the team's best batsmen (by overall batting) first, keeping the order of equals.</summary>
    public void SortTeamByBattingData(CMatchDataVO a_team)
    {
        a_team.m_TeamData = a_team.m_TeamData.OrderByDescending(a_player => a_player.ModelPlayer.PlayerBatting.m_overall).ToList();
    }

    #endregion

    #region Striker's shot

    /// <summary>
    /// Sets the striker's shot attributes from his batting stats: power and elevation (0..150) map
    /// onto shot speed and elevation; accuracy and timing ability stay as they are. Stats tweaked on
    /// the debug batting page (above 0) take the place of his own.
    /// </summary>
    public void SetDefaultResourceForBatsman()
    {
        CPlayerBatting l_stats = Striker.IGPlayer.PlayerBatting;
        CGameFSM l_fsm = CGameFSM.Instance;
        float l_fPower = l_fsm != null && l_fsm._batsmanStrength > 0 ? l_fsm._batsmanStrength : l_stats.Power;
        float l_fElevation = l_fsm != null && l_fsm._batsmanElevation > 0 ? l_fsm._batsmanElevation : l_stats.Elevation;
        Striker.Accuracy = l_fsm != null && l_fsm._batsmanAccuracy > 0 ? l_fsm._batsmanAccuracy : l_stats.Accuracy;
        Striker.Ability = l_fsm != null && l_fsm._batsmanAbility > 0 ? l_fsm._batsmanAbility : l_stats.Ability;
        Striker.Strength = Mathf.Lerp(m_MinShotStrength, m_MaxShotStrength, l_fPower / 150f);
        Striker.Elevation = Mathf.Lerp(m_MinShotElevation, m_MaxShotElevation, l_fElevation / 150f);
    }

    /// <summary>A tap away from perfect costs the shot speed, down to m_MistimedStrengthShare at the edge of a miss.</summary>
    public void ChangeBatsmanAttributesOnTiming(float a_DifferenceInTiming)
    {
        float l_fQuality = CHitRegionInUse.Instance.GetTimingQuality(a_DifferenceInTiming);
        Striker.Strength *= Mathf.Lerp(m_MistimedStrengthShare, 1f, l_fQuality);
    }

    public void SetGroundShot(bool a_isGrounded)
    {
        CGameSettings.ShotType = a_isGrounded ? CGameSettings.EShotType.Grounded : CGameSettings.EShotType.Lofted;
        CGameSettings.loftOn = !a_isGrounded;
    }

    /// <summary>Whether the striker's shot shows its timing regions on the ball.</summary>
    public bool PerfectRegionDataForBallVisibility()
    {
        return Striker.m_currentShotData != null && Striker.GetAnimationIndexForCurrentShotForVisibility() >= 0;
    }

    /// <summary>The player's swipe picks the striker's shot for where the ball is coming.</summary>
    public void SetShotDirection(Vector3 a_vDirectionalSwipe)
    {
        m_ShotTapped = true;
        CGameSettings.m_vDirectionalSwipe = a_vDirectionalSwipe;
        CGameModuleHandler.Instance.SetBallTargetPosition();
        Striker.SetGridAndRegionCalculations();
        Striker.ReceiveShotDirection(a_vDirectionalSwipe);
    }

    /// <summary>The computer striker picks his shot for where the bowled ball is coming.</summary>
    public void InitiateBattingAIShots()
    {
        CGameModuleHandler.Instance.SetBallTargetPosition();
        Striker.SetGridAndRegionCalculations();
        Striker.InitiateBattingAIShots();
    }

    /// <summary>A hittable ball brings the striker across to it and his hands onto it as it arrives.</summary>
    public void CalculateAndHitTheShot(Vector3 a_vBallPosition)
    {
        if (!CGameSettings.BallCanBeHit || Striker.m_currentShotData == null)
        {
            return;
        }
        float l_fTravelTime = Mathf.Max(CHitRegionInUse.Instance.GetTimeToContact(a_vBallPosition.z), 0f);
        Striker.SlideBatsmanTillXContactPosition(l_fTravelTime);
        Striker.ActivateIK(l_fTravelTime);
    }

    public void SetBallTargetPosition(Vector3 a_vPosition)
    {
        Striker.SetBallTargetPosition(a_vPosition);
    }

    /// <summary>Most runs the computer's batsmen set out to take on one ball.</summary>
    public int m_iMaxBattingAIRuns = 3;
    /// <summary>How long a fielder takes from reaching the ball to letting the throw go, and how fast it comes in.</summary>
    public float m_fPickUpTime = 0.35f;
    public float m_fThrowSpeed = 25f;

    /// <summary>
    /// The computer's batsmen judge the runs in the ball from where and when the fielding AI has
    /// the ball fielded (a_data): none for a catch or a boundary, otherwise as many runs as they
    /// can complete, crease to crease, before the fielder's throw reaches the stumps; and set off
    /// on the first.
    /// </summary>
    public void StartBattingAIRunning(LORROTEC.CFieldingAIData a_data)
    {
        if (CGameSettings.IsPlayerBatting || a_data == null)
        {
            return;
        }
        CGameSettings.m_BattingAIRuns = 0;
        if (!a_data.ISBallCatched && !a_data.IsFour && !a_data.IsSix)
        {
            Vector3 l_vThrow = a_data.CollisionPoint - CGameSettings.m_StrikerEndCreasePosition;
            l_vThrow.y = 0f;
            float l_fBallBack = a_data.CollisionTime + m_fPickUpTime + l_vThrow.magnitude / m_fThrowSpeed;
            float l_fRun = (CGameSettings.m_StrikerCreaseZPos - CGameSettings.m_NonStrikerCreaseZPos) / Striker.Speed;
            CGameSettings.m_BattingAIRuns = Mathf.Clamp(Mathf.FloorToInt(l_fBallBack / l_fRun), 0, m_iMaxBattingAIRuns);
        }
        if (CGameSettings.m_BattingAIRuns > 0)
        {
            CGameFSM.Instance.UpRunningControlClicked();
        }
    }

    /// <summary>The computer's batsmen have crossed: they turn for another run when they judged one more in the ball.</summary>
    public void OnBattingAICrossOver()
    {
        if (!CGameSettings.IsPlayerBatting && m_ProvisionalRuns + 1 < CGameSettings.m_BattingAIRuns)
        {
            CGameSettings.m_bStrikerConsecutiveRun = true;
            CGameSettings.m_bNonStrikerConsecutiveRun = true;
        }
    }

    public Transform GetStrikerTransform()
    {
        return Striker.transform;
    }

    public float GetStrikerTimingPercentage()
    {
        return Striker.GetStrikerTimingPercentage();
    }

    public float GetStrikerStrength()
    {
        return Striker.GetStrikerStrength();
    }

    public float GetStrikerElevationAngle()
    {
        return Striker.GetStrikerElevationAngle();
    }

    public CBatsmanTimingData GetBatsmanTimingData()
    {
        return Striker.GetStrikerTiming();
    }

    #endregion

    #region States

    public CStrikerState.StateEvents GetStrikerState()
    {
        return m_StrikerFSM.CurrentState != null ? m_StrikerFSM.CurrentState.m_stateEvent : CStrikerState.StateEvents.None;
    }

    public CNonStrikerState.StateEvents GetNonStrikerState()
    {
        return m_NonStrikerFSM.CurrentState != null ? m_NonStrikerFSM.CurrentState.m_stateEvent : CNonStrikerState.StateEvents.None;
    }

    public void StrikerChangeStateTo(CStrikerState.StateEvents a_event)
    {
        m_StrikerFSM.TransitionTo(a_event);
    }

    public void NonStrikerChangeStateTo(CNonStrikerState.StateEvents a_event)
    {
        m_NonStrikerFSM.TransitionTo(a_event);
    }

    /// <summary>The batsmen change ends: each takes the other's role, machine and animations, and the batting side's striker and non-striker.</summary>
    public void SwapBatsmans()
    {
        CBatsman l_old = Striker;
        Striker = NonStriker;
        NonStriker = l_old;
        m_StrikerFSM.Striker = Striker;
        m_NonStrikerFSM.NonStriker = NonStriker;
        Striker.AssignControllerAndAvatar(true);
        NonStriker.AssignControllerAndAvatar(false);
        CMatchDataVO l_team = CGameFSM.Instance.MatchScoreManager.BattingTeam;
        l_team.CurrentStrikerId = Striker.IGPlayer.m_iID;
        l_team.CurrentNonStrikerId = NonStriker.IGPlayer.m_iID;
    }

    /// <summary>The non-striker stands on the side of the stumps away from the bowler's.</summary>
    public void SetNonStrikerPositionOppositeToBowlerBowlingSide()
    {
        float l_fBowlerX = GameModuleHandler.BowlingData.startPosition.x;
        NonStriker.transform.position = l_fBowlerX >= 0f ? LeftOf(m_NonStrikerONSidePosition, m_NonStrikerOFFSidePosition) : RightOf(m_NonStrikerONSidePosition, m_NonStrikerOFFSidePosition);
    }

    private static Vector3 LeftOf(Vector3 a_first, Vector3 a_second)
    {
        return a_first.x <= a_second.x ? a_first : a_second;
    }

    private static Vector3 RightOf(Vector3 a_first, Vector3 a_second)
    {
        return a_first.x > a_second.x ? a_first : a_second;
    }

    public void OnStrikerNoneStateInitialization()
    {
        Striker.ResetStriker();
        Striker.PlayAnimation(CAnimationEnums.BatsmanAnimation.batsman_alert_1, 0f, true);
    }

    public void OnNonStrikerNoneStateInitialization()
    {
        NonStriker.ResetNonStriker();
        NonStriker.PlayAnimation(CAnimationEnums.BatsmanAnimation.batsman_non_striker_idle, 0f, false);
    }

    public void OnNonStrikerIdleStateInitialization()
    {
        NonStriker.PlayAnimation(CAnimationEnums.BatsmanAnimation.batsman_non_striker_idle, 0f, false);
    }

    public void OnNonStrikerRunAlertStateInitialization()
    {
        NonStriker.PlayAnimation(CAnimationEnums.BatsmanAnimation.batsman_non_striker_alert, 0f, false);
    }

    public void OnNonStrikerRunReadyToRunStateInitialization()
    {
        NonStriker.PlayAnimation(CAnimationEnums.BatsmanAnimation.batsman_non_striker_alert_ready_to_walk, 0f, false);
    }

    public void OnNonStrikerRunReturnToCreaseStateInitialization()
    {
        NonStriker.PlayAnimation(CAnimationEnums.BatsmanAnimation.batsman_non_striker_return_to_crease, 0f, false);
    }

    public void OnNonStrikerEntry()
    {
        NonStrikerChangeStateTo(CNonStrikerState.StateEvents.Entry);
    }

    /// <summary>The new batsman walks in at the end of the one who is out.</summary>
    public void OnBatsmanEntry()
    {
        if (NonStriker.m_IsBatsmanOut)
        {
            OnNonStrikerEntry();
        }
        else
        {
            StrikerChangeStateTo(CStrikerState.StateEvents.Entry);
        }
    }

    /// <summary>The batsman who is out walks off.</summary>
    public void OnBatsmanExit()
    {
        if (NonStriker.m_IsBatsmanOut)
        {
            NonStrikerChangeStateTo(CNonStrikerState.StateEvents.Exit);
        }
        else
        {
            StrikerChangeStateTo(CStrikerState.StateEvents.Exit);
        }
    }

    #endregion
}
