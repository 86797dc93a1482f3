/*
 * Drives one batsman during a match. It chooses the animator controller for the batsman's role
 * (striker or non-striker) and batting hand. It turns a ball position and a shot direction, or an
 * AI request, into a shot animation with a blended contact point, and it raises animator
 * parameters for shots, running and dismissals. Each ball follows one path: SetBallTargetPosition,
 * then SetGridAndRegionCalculations to classify the ball, then ReceiveShotDirection (player) or
 * InitiateBattingAIShots (AI) to fill m_currentShotData, then PlayShotAnimation. Results pass
 * between stages through static CGameSettings fields, which the ball, scoring and replay logic
 * also read. Animation events on the clips drive contact timing, run counting and the entry and
 * exit flow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BatHand = CPlayerModel.EPlayerHandness;

public class CBatsman : CIGPlayer
{
    [HideInInspector]
    public Vector3 m_ShotDirection;
    public Transform m_BatBoneTip;
    /// <summary>
    /// These five bat colliders are switched on and off together by EnableAllColliders and
    /// DisableAllColliders, so all five must be assigned in the Inspector.
    /// </summary>
    public BoxCollider m_Box1 = null;
    public BoxCollider m_Box2 = null;
    public BoxCollider m_Box3 = null;
    public BoxCollider m_Box4 = null;
    public BoxCollider m_Box5 = null;
    /// <summary>
    /// Holds the shot chosen for the current ball, which is a reference to an entry in the
    /// handler's animation list. PlayShotAnimation, AssignAnimationEdgeType,
    /// GetStrikerElevationAngle and the visibility lookup all read it. It can be null after
    /// GetAnimationFor finds no matching shot, and only PlayShotAnimation and
    /// GetStrikerElevationAngle check for that.
    /// </summary>
    public CBatsmanAnimationData m_currentShotData = null;
    public Transform m_FootSteps = null;

    public bool m_IsBatsmanOut;

    /// <summary>
    /// Tracks which end a batsman is running to or has reached. A Running* value becomes the
    /// matching Reached* value when a leg completes, and it switches between the two Running*
    /// values on a consecutive run. AssignControllerAndAvatar, ResetStriker and ResetNonStriker all
    /// return it to Idle.
    /// </summary>
    public enum m_eRunningStatus { Idle = 0, ReachedNonStrikerEnd = 1, ReachedStrikerEnd = 2, RunningForNonStrikerEnd = 3, RunningForStrikerEnd = 4 }

    public m_eRunningStatus ERunningStatus;

    #region Properties
    /// <summary>
    /// Nothing is cached here: each read returns the current CGameModuleHandler singleton, so a
    /// replaced singleton is picked up at once.
    /// </summary>
    public CGameModuleHandler GameModuleHandler
    {
        get
        {
            return CGameModuleHandler.Instance;
        }
    }

    public bool ShotPlayed
    {
        get { return m_bShotPlayed; }
        set { m_bShotPlayed = value; }
    }

    /// <summary>
    /// These are the shot attributes. SetBatsmanAIShotAttribute sets Strength and Elevation
    /// together. SetInlineDifficultyforThisShot adjusts Accuracy, which GetStrikerInLine returns.
    /// Ability sizes the timing window in GetStrikerTiming and is passed to CHitRegionInUse when
    /// the hit regions are built.
    /// </summary>
    public float Strength
    {
        get { return m_Strength; }
        set { m_Strength = value; }
    }

    public float Elevation
    {
        get { return m_Elevation; }
        set { m_Elevation = value; }
    }

    public float Accuracy
    {
        get { return m_Accuracy; }
        set { m_Accuracy = value; }
    }

    public float Ability
    {
        get { return m_Ability; }
        set { m_Ability = value; }
    }

    public float TimingDropAngle
    {
        get { return m_TimingDropAngle; }
        set { m_TimingDropAngle = value; }
    }

    /// <summary>
    /// Reaches the batsman handler through CGameFSM.ModuleHandler rather than through
    /// GameModuleHandler. Nearly every table this class reads comes from this handler: region
    /// angles, the animation list, difficulty data, hit-region data and crease positions.
    /// </summary>
    public CBatsmanModuleHandler BatsmanModuleHandler
    {
        get { return CGameFSM.ModuleHandler.BatsmanModuleHandler; }
    }
    #endregion

    #region UnityFunctions
    /// <summary>
    /// The transform and animator are cached before the four controllers are loaded.
    /// AssignControllerAndAvatar picks from those controllers, so it must not run before this hook
    /// or Manually_CreateControllerAndAvatar.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        m_transform = transform;
        // An Animator assigned in advance is kept; the component on this GameObject is fetched
        // only when none is set.
        if (Animator == null)
        {
            Animator = GetComponent<Animator>();
        }
        CreateControllerAndAvatar();
    }
    #endregion

    #region Animation
    /// <summary>
    /// Lets outside code load the four controllers and the hash table without waiting for OnStart,
    /// for example to rebuild a role after DetroyAnimationControllers has destroyed its pair.
    /// </summary>
    public void Manually_CreateControllerAndAvatar()
    {
        CreateControllerAndAvatar();
    }

    /// <summary>
    /// Loads the striker and non-striker controllers for both hands and caches the shared hash
    /// table. FindGameObjectWithTag returns null when no object carries the tag, and the chained
    /// GetComponent call would then throw, so the scene needs an object tagged AvatarController.
    /// </summary>
    void CreateControllerAndAvatar()
    {
        AvatarController = GameObject.FindGameObjectWithTag("AvatarController").GetComponent<CAvatarController>();
        string Path = "AnimationController/StrikerAnimControllerNew_1";
        m_StrikerRunTimeAnimControllerRightHanded = GetAnimationController(Path);
        Path = "AnimationController/StrikerAnimControllerNewLeftHanded_1";
        m_StrikerRunTimeAnimControllerLeftHanded = GetAnimationController(Path);
        Path = "AnimationController/NonStrikerAnimControllerNew";
        m_NonStrikerRunTimeAnimControllerRightHanded = GetAnimationController(Path);
        Path = "AnimationController/NonStrikerAnimControllerNewLeftHanded";
        m_NonStrikerRunTimeAnimControllerLeftHanded = GetAnimationController(Path);
        // m_Hash supplies every animator parameter and state ID used below, so no animation call
        // works until this line has run. It is taken from CGameFSM rather than built per batsman.
        m_Hash = CGameFSM.Instance.AnimationHashIDs;
    }

    /// <summary>
    /// Each controller is an instantiated copy of the resource, so changes and Destroy calls affect
    /// only this batsman's copy.
    /// </summary>
    RuntimeAnimatorController GetAnimationController(string a_Path)
    {
        // The path must name a RuntimeAnimatorController inside a Resources folder. Any other
        // asset type makes the cast fail.
        return (RuntimeAnimatorController)Instantiate(Resources.Load(a_Path));
    }

    /// <summary>
    /// True destroys the striker controllers and false the non-striker ones; each role is destroyed
    /// separately.
    /// </summary>
    public void DetroyAnimationControllers(bool a_Bool = true)
    {
        if (a_Bool)
        {
            Destroy(m_StrikerRunTimeAnimControllerRightHanded);
            Destroy(m_StrikerRunTimeAnimControllerLeftHanded);
        }
        else
        {
            Destroy(m_NonStrikerRunTimeAnimControllerRightHanded);
            Destroy(m_NonStrikerRunTimeAnimControllerLeftHanded);
        }
    }
    #endregion

    #region PublicFunctions
    /// <summary>
    /// Reflects the role last passed to AssignControllerAndAvatar and starts as true.
    /// AnimEventOnCompleteRun uses the same flag to pick which running counters to raise.
    /// </summary>
    public bool IsStriker { get { return m_bIsStriker; } }
    /// <summary>
    /// These are tuning values set in the Inspector. SetBasicValues passes both to CHitRegionInUse,
    /// and every CBatsmanTimingData built by GetStrikerTiming carries m_DropAngle.
    /// </summary>
    public float m_PlataueValue = 10;
    public float m_DropAngle = 30;

    /// <summary>
    /// Picks the controller for the role and batting hand and resets the running status.
    /// </summary>
    public void AssignControllerAndAvatar(bool a_IsStriker)
    {
        // The role is stored before the controller is chosen. Calling this again with the other
        // role swaps the controller and resets the running status, but it does not clear the
        // animator parameters already set.
        m_bIsStriker = a_IsStriker;
        if (a_IsStriker)
        {
            // The controller is chosen by an exact match on Right. Every other hand value falls
            // through to the left-handed copy.
            if (CPlayerModel.EPlayerHandness.Right == IGPlayer.PlayerModelDetail.m_eBattingHand)
                SetRuntimeAnimator(m_StrikerRunTimeAnimControllerRightHanded);
            else
                SetRuntimeAnimator(m_StrikerRunTimeAnimControllerLeftHanded);
        }
        else
        {
            if (CPlayerModel.EPlayerHandness.Right == IGPlayer.PlayerModelDetail.m_eBattingHand)
                SetRuntimeAnimator(m_NonStrikerRunTimeAnimControllerRightHanded);
            else
                SetRuntimeAnimator(m_NonStrikerRunTimeAnimControllerLeftHanded);
        }

        ERunningStatus = m_eRunningStatus.Idle;
    }

    /// <summary>
    /// Pushes the two Inspector values to the hit-region singleton. The locals are plain copies, so
    /// later edits to the fields need another call.
    /// </summary>
    internal void SetBasicValues()
    {
        float plataueValue = m_PlataueValue;
        float dropAngle = m_DropAngle;

        CHitRegionInUse.Instance.BatsmanStats(plataueValue, dropAngle);
    }

    /// <summary>
    /// This is the player's batting path. It uses the input direction to pick the shot through
    /// GetAnimationFor, rates the shot selection, stores the contact points, builds the hit regions
    /// and sets the edge type. SetGridAndRegionCalculations must already have run for this ball so
    /// that m_Region and m_Grid describe the current delivery.
    /// </summary>
    internal void ReceiveShotDirection(Vector3 aDirection)
    {
        m_ShotDirection = aDirection;
        // Order matters: GetAnimationFor sets RegionSeleted, which SetInlineDifficultyforThisShot
        // reads. M_currentShotData is dereferenced right after, so a null shot from
        // GetAnimationFor throws here.
        m_currentShotData = GetAnimationFor(m_ShotDirection, m_Region);
        SetInlineDifficultyforThisShot();

        //Store Batsman  Contact data;
        CGameSettings.m_ShotLocalContactPoint = transform.TransformPoint(m_currentShotData.m_HitPosition);
        CGameSettings.m_ShotWorldContactPoint = m_currentShotData.m_HitPosition;

        // The hit regions are set up after the contact points are stored, using the shot chosen
        // above and the current Ability.
        CHitRegionInUse.Instance.SetAllRegions(m_currentShotData, BatsmanModuleHandler.PerfectRegionDataForBallVisibility(), Ability);
        // The edge type is set last, from the shot chosen above. It goes to
        // CGameSettings.m_eEdgeParam and its backup for the shot outcome logic.
        AssignAnimationEdgeType();
    }

    /// <summary>
    /// Looks up this grid and region in the hit-region data to rate shot choice. The match uses
    /// m_Grid and "r"+RegionSeleted, so GetAnimationFor must run first to set RegionSeleted.
    /// </summary>
    private void SetInlineDifficultyforThisShot()
    {
        // Despite the m_ prefix, this is a local variable. It only holds a value inside a region
        // match, and it is read only there.
        CHitRegionTypes.DifficultyLevel m_DifficultyLevel;
        bool foundInGrid = false;
        int DiffValue = 0;
        // The outer loop finds the entry whose grid enum name equals m_Grid, for example "B2". The
        // inner loop finds the region named "r" plus RegionSeleted, for example "r5" when
        // RegionSeleted is 5. A grid that is null or empty matches nothing, and the accuracy step
        // below then runs on the old feedback.
        foreach (CBatsmanBattingHitRegionData batsmanBattingHitRegionData in BatsmanModuleHandler.m_BatsmanHitRegionData)
        {
            if (batsmanBattingHitRegionData.m_GridType.ToString() == m_Grid)
            {
                for (int m = 0; m < batsmanBattingHitRegionData.m_RegionType.Count; m++)
                {
                    if (batsmanBattingHitRegionData.m_RegionType[m].ToString() == ("r" + RegionSeleted))
                    {
                        // m_DifficultyLevel is index-parallel to m_RegionType, so index m gives
                        // the level for the region matched at m.
                        m_DifficultyLevel = batsmanBattingHitRegionData.m_DifficultyLevel[m];
                        CDebugSettings.Instance.CurrentDiffLevel = m_DifficultyLevel;
                        CGameFSM.Instance.SetRegionAndGridInfo("r" + RegionSeleted.ToString(), m_Grid);
	                    // The difficulty value comes only from the first entry of
	                    // m_BatsmanDifficultyData, matched by level.
	                    for (int k = 0; k < BatsmanModuleHandler.m_BatsmanDifficultyData[0].m_DifficultyLevel.Count; k++)
                        {
	                        // If the level found above is missing from the difficulty list,
	                        // neither the same-region flag nor the feedback is touched here. The
	                        // search still ends as found.
	                        if (BatsmanModuleHandler.m_BatsmanDifficultyData[0].m_DifficultyLevel[k] == m_DifficultyLevel)
                            {
	                            DiffValue = BatsmanModuleHandler.m_BatsmanDifficultyData[0].m_DifficultyValue[k];
	                            // The cheat forces a perfect, zero-cost selection whatever level
	                            // was found.
	                            if (CDebugSettings.Instance.m_bGuruShotModificationCheat)
	                            {
	                                DiffValue = 0;
	                                CGameSettings.BallAndShotInSameRegion = true;
	                                CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Perfect_Shot_Selection;
                                    m_DifficultyLevel = CHitRegionTypes.DifficultyLevel.L0;
	                            }

	                            // This method only ever sets BallAndShotInSameRegion to true. A
	                            // false value must be in place before the call for the accuracy
	                            // change below to run.
	                            if (DiffValue == 0)
	                            {
	                                CGameSettings.BallAndShotInSameRegion = true;
	                            }

	                            // Each level gives one feedback grade, from L0 (perfect) to L4
	                            // (bad). A level outside L0 to L4 leaves InlineFeedback as it was.
	                            switch (m_DifficultyLevel)
	                            {
	                                case CHitRegionTypes.DifficultyLevel.L0:
	                                    CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Perfect_Shot_Selection;
	                                    break;
	                                case CHitRegionTypes.DifficultyLevel.L1:
	                                    CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Good_Shot_Selection;
	                                    break;
	                                case CHitRegionTypes.DifficultyLevel.L2:
	                                    CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Fair_Shot_Selection;
	                                    break;
	                                case CHitRegionTypes.DifficultyLevel.L3:
	                                    CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Poor_Shot_Selection;
	                                    break;
	                                case CHitRegionTypes.DifficultyLevel.L4:
	                                    CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Bad_Shot_Selection;
	                                    break;
	                            }
                                // This break leaves only the k loop. The break after foundInGrid
                                // leaves the region loop, and the foundInGrid test below leaves
                                // the grid loop.
                                break;
                            }
                        }
	                    foundInGrid = true;
                        break;
                    }
                }
                if (foundInGrid)
                    break;
            }
        }

        // Accuracy moves only for an off-region shot. Perfect sets 150 and bad sets 0; otherwise
        // DiffValue is added and capped at 150. For example, 120 + 40 gives 150. With no
        // grid/region match, DiffValue stays 0 and feedback keeps its previous value.
        if (!CGameSettings.BallAndShotInSameRegion)
        {
            if (CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Perfect_Shot_Selection)
            {
                Accuracy = 150;
            }
            else if (CGameSettings.InlineFeedback == CGameSettings.EInlineFeedback.Bad_Shot_Selection)
            {
                Accuracy = 0;
            }
            else
            {
                Accuracy += DiffValue;
                if (Accuracy > 150)
                    Accuracy = 150;
            }
        }
    }

    /// <summary>
    /// The shot is chosen by region, grid and tier rather than direction. Region and grid info are
    /// reported even when no shot is returned.
    /// </summary>
    internal void InitiateBattingAIShots()
    {
        // m_Region and m_Grid come from SetGridAndRegionCalculations for this ball. The AI shot is
        // chosen from them, not from any direction.
        m_currentShotData = GetBattingAIAnimationFor(m_Region, m_Grid);
        // For left-handers the hit position is mirrored in x on the shot object itself. That
        // object is the shared entry in the handler's animation list, so the change stays on the
        // entry.
        if (m_currentShotData != null && BatHand.Left == IGPlayer.PlayerModelDetail.m_eBattingHand)
            m_currentShotData.m_HitPosition = new Vector3(-1 * m_currentShotData.m_HitPosition.x, m_currentShotData.m_HitPosition.y, m_currentShotData.m_HitPosition.z);
        // The AI path reports the grid as "region,grid", for example "H2,B2". This call runs after
        // GetBattingAIAnimationFor has already reported, so this text is the one that remains. The
        // shot's grid is also copied to the match score manager.
        CGameFSM.Instance.SetRegionAndGridInfo("r" + RegionSeleted.ToString(), m_Region + "," + m_Grid);
        CMatchScoreManager.GetMatchScoreManagerInstance().dmo_batsmanGrid = m_Grid.ToString();
        if (m_currentShotData != null)
        {
            m_ShotDirection = m_currentShotData.m_vShotDirection;
            m_ShotDirection.Normalize();
            // The contact points are stored the same way as on the player path: the transformed
            // position goes into the local field and the raw position into the world field.
            CGameSettings.m_ShotLocalContactPoint = transform.TransformPoint(m_currentShotData.m_HitPosition);
            CGameSettings.m_ShotWorldContactPoint = m_currentShotData.m_HitPosition;

            if (BatHand.Left == IGPlayer.PlayerModelDetail.m_eBattingHand)
            {
                // For left-handers both stored contact points are then mirrored in x about the
                // world origin, after the transform has been applied.
                CGameSettings.m_ShotLocalContactPoint = new Vector3(-1 * CGameSettings.m_ShotLocalContactPoint.x, CGameSettings.m_ShotLocalContactPoint.y, CGameSettings.m_ShotLocalContactPoint.z);
                CGameSettings.m_ShotWorldContactPoint = new Vector3(-1 * CGameSettings.m_ShotWorldContactPoint.x, CGameSettings.m_ShotWorldContactPoint.y, CGameSettings.m_ShotWorldContactPoint.z);
            }
            //Assign Animation Parameter
            CHitRegionInUse.Instance.SetAllRegions(m_currentShotData, BatsmanModuleHandler.PerfectRegionDataForBallVisibility(), Ability);
            AssignAnimationEdgeType();
        }
    }

    /// <summary>
    /// Plays the chosen shot and records it in CurrentBatsmanAnimation, which replay mode uses in
    /// place of every shot request in PlayAnimation. It sets m_bShotAnimationPlayed only when a
    /// shot exists; with no shot it does nothing at all.
    /// </summary>
    internal void PlayShotAnimation()
    {
        if (m_currentShotData != null)
        {
            CGameSettings.m_bShotAnimationPlayed = true;
            CGameSettings.CurrentBatsmanAnimation = m_currentShotData.m_Animation;
            PlayAnimation(m_currentShotData.m_Animation);
        }
    }

    
    /// <summary>
    /// Animations not listed keep the previous edge type.
    /// </summary>
    private void AssignAnimationEdgeType()
    {
        // m_currentShotData must be set before this runs. Both callers reach it only after a shot
        // has been chosen, and the player path has already dereferenced that shot.
        switch (m_currentShotData.m_Animation)
        {
            case CAnimationEnums.BatsmanAnimation.H3_CoverDrive:
            case CAnimationEnums.BatsmanAnimation.H2_Backfoot_CoverShot:
            case CAnimationEnums.BatsmanAnimation.H1_FrontfootStraightDrive:
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_CoverDrive_Ground:
                SetAnimationEdgeType(CGameSettings.EdgeType.InsideEdge);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_StraightDrive:

            case CAnimationEnums.BatsmanAnimation.H3_FrontfootFlick:
            case CAnimationEnums.BatsmanAnimation.H3_ThirdMan:
            case CAnimationEnums.BatsmanAnimation.H3_LegGlance:

            case CAnimationEnums.BatsmanAnimation.H2_BackfootStraightDrive:
            case CAnimationEnums.BatsmanAnimation.H2_SlogShotOnDrive:

            case CAnimationEnums.BatsmanAnimation.H1_BackfootStraightCoverDrive:
            case CAnimationEnums.BatsmanAnimation.H3_StraightShot_Loft:
            case CAnimationEnums.BatsmanAnimation.H3_CoverShot_Loft:
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_OnDrive_Ground:
                SetAnimationEdgeType(CGameSettings.EdgeType.OutsideEdge);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_OnDrive:
            case CAnimationEnums.BatsmanAnimation.H2_BackfootLegGlance:
                SetAnimationEdgeType(CGameSettings.EdgeType.ElevatedMistimedShot);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_SquareCut:
            case CAnimationEnums.BatsmanAnimation.H2_FrontfootPull:

            case CAnimationEnums.BatsmanAnimation.H1_FrontfootStraightSquareCut:
            case CAnimationEnums.BatsmanAnimation.H1_FrontfootPull:
            case CAnimationEnums.BatsmanAnimation.H2_FrontFoot_StraightShot_Loft:
            case CAnimationEnums.BatsmanAnimation.H1_BackfootPull:
                SetAnimationEdgeType(CGameSettings.EdgeType.UpperOrInsideEdge);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_Sweep:
            case CAnimationEnums.BatsmanAnimation.H2_FrontfootSquareCut:
            case CAnimationEnums.BatsmanAnimation.H2_LateCut:
            case CAnimationEnums.BatsmanAnimation.H1_Uppercut:
            case CAnimationEnums.BatsmanAnimation.H3_Slog_Onside_Loft:
            case CAnimationEnums.BatsmanAnimation.H2_Vintage_SquareDrive_Ground:
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_Pull_Ground:
            case CAnimationEnums.BatsmanAnimation.H3_Sweep_Loft:
            case CAnimationEnums.BatsmanAnimation.H1_FrontFoot_CoverShot_Loft:
                SetAnimationEdgeType(CGameSettings.EdgeType.UpperEdge);
                break;
        }
    }

    /// <summary>
    /// The backup is kept equal to the edge parameter each time it is set.
    /// </summary>
    private void SetAnimationEdgeType(CGameSettings.EdgeType edgeType)
    {
        CGameSettings.m_eEdgeParam = edgeType;
        CGameSettings.m_eEdgeParamBackup = CGameSettings.m_eEdgeParam;
    }

    /// <summary>
    /// All triggers are cleared first so only the one set below is active. The shot speed applied
    /// here is overridden to 1 (or 2) by the non-shot cases.
    /// </summary>
    public void PlayAnimation(CAnimationEnums.BatsmanAnimation a_Anim, float weight = 0, bool a_IsStriker = true)
    {
        // Only the parameters of the role named by a_IsStriker are cleared, so flags set earlier
        // for the other role stay set.
        ResetAllAnimations(a_IsStriker);
        SetAnimatorSpeed(CGameSettings.m_BatsmanAnimationTargetSpeed);
        // In replay, every shot request is swapped for the recorded CurrentBatsmanAnimation. Only
        // idle, alert, running, run-out, miss and non-striker states play as asked.
        if (CGameSettings.ReplayMode &&
            a_Anim != CAnimationEnums.BatsmanAnimation.batsman_alert_1 &&
            a_Anim != CAnimationEnums.BatsmanAnimation.batsman_alert_2 &&
            a_Anim != CAnimationEnums.BatsmanAnimation.batsman_alert_transition_1_to_2 &&
            a_Anim != CAnimationEnums.BatsmanAnimation.Run &&
            a_Anim != CAnimationEnums.BatsmanAnimation.CompleteRun &&
            a_Anim != CAnimationEnums.BatsmanAnimation.ConsecutiveRun &&
            a_Anim != CAnimationEnums.BatsmanAnimation.CancelRun &&
            a_Anim != CAnimationEnums.BatsmanAnimation.Runout &&
            a_Anim != CAnimationEnums.BatsmanAnimation.OtherGotRunout &&
            a_Anim != CAnimationEnums.BatsmanAnimation.MissedBall &&
            a_Anim != CAnimationEnums.BatsmanAnimation.batsman_non_striker_idle &&
            a_Anim != CAnimationEnums.BatsmanAnimation.batsman_non_striker_alert &&
            a_Anim != CAnimationEnums.BatsmanAnimation.batsman_non_striker_alert_ready_to_walk &&
            a_Anim != CAnimationEnums.BatsmanAnimation.batsman_non_striker_return_to_crease)
            a_Anim = CGameSettings.CurrentBatsmanAnimation;


        // The shot cases raise their trigger through SetBatsmanAnimation, which also applies the
        // blend weight. Eleven shots choose a lofted or ground trigger from
        // CGameSettings.ShotType, and any ShotType other than Lofted gives the ground trigger.
        switch (a_Anim)
        {
            case CAnimationEnums.BatsmanAnimation.H3_CoverDrive:
                SetBatsmanAnimation(m_Hash.BT_bGround_H3_CoverDriveBlending);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_StraightDrive:
                SetBatsmanAnimation(m_Hash.BT_bGround_H3_StraightDriveBlending);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_OnDrive:
                SetBatsmanAnimation(m_Hash.BT_bGround_H3_OnDriveBlending);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_FrontfootFlick:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H3_FrontfootFlick);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H3_FrontfootFlickBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H3_SquareCut:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H3_SquareCut);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H3_OnKneeSquareCutBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H3_ThirdMan:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H3_ThirdMan);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H3_ThirdManBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H3_LegGlance:

                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H3_LegGlance);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H3_LegGlanceBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H3_Sweep:
                SetBatsmanAnimation(m_Hash.BT_bGround_H3_SweepShotBlending);
                break;
            // Several shots set one trigger whatever the ShotType. For example,
            // H2_Backfoot_CoverShot always sets its loft trigger, and H2_BackfootStraightDrive
            // always sets its ground trigger.
            case CAnimationEnums.BatsmanAnimation.H2_Backfoot_CoverShot:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H2_Backfoot_CoverShot);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackfootStraightDrive:
                SetBatsmanAnimation(m_Hash.BT_bGround_H2_BackfootStraightDriveBlending);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_FrontfootSquareCut:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H2_FrontfootSquareCutBlending);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_LateCut:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H2_LateCut);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H2_LateCutBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackfootLegGlance:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H2_BackfootLegGlance);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H2_BackfootLegGlanceBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H2_FrontfootPull:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H2_FrontfootPullBlending);
                break;

            case CAnimationEnums.BatsmanAnimation.H2_SlogShotOnDrive:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H2_SlogShotOnDriveBlending);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_FrontfootStraightDrive:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H1_FrontfootStraightDrive);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H1_FrontfootStraightDriveBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H1_BackfootStraightCoverDrive:
                SetBatsmanAnimation(m_Hash.BT_bGround_H1_BackfootStraightCoverDriveBlending);
                break;

            case CAnimationEnums.BatsmanAnimation.H1_FrontfootStraightSquareCut:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H1_FrontfootStraightSquareCut);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H1_FrontfootStraightSquareCutBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H1_Uppercut:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H1_UpperCut);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H1_UpperCutBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H1_FrontfootPull:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H1_FrontfootPull);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H1_FrontfootPullBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H1_BackfootPull:
                if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
                {
                    SetBatsmanAnimation(m_Hash.BT_bLoft_H1_BackfootPull);
                }
                else
                {
                    SetBatsmanAnimation(m_Hash.BT_bGround_H1_BackfootPullBlending);
                }
                break;
            case CAnimationEnums.BatsmanAnimation.H3_StraightShot_Loft:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H3_StraightShot_Loft);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_CoverShot_Loft:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H3_CoverShot_Loft);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_Sweep_Loft:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H3_Sweep_Loft);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_Slog_Onside_Loft:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H3_Slog_Onside_Loft);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_FrontFoot_StraightShot_Loft:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H2_FrontFoot_StraightShot_Loft);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_CoverDrive_Ground:
                SetBatsmanAnimation(m_Hash.BT_bGround_H2_BackFoot_CoverDrive_Ground);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_Vintage_SquareDrive_Ground:
                SetBatsmanAnimation(m_Hash.BT_bGround_H2_Vintage_SquareDrive_Ground);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_Pull_Ground:
                SetBatsmanAnimation(m_Hash.BT_bGround_H2_BackFoot_Pull_Ground);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_OnDrive_Ground:
                SetBatsmanAnimation(m_Hash.BT_bGround_H2_BackFoot_OnDrive_Ground);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_FrontFoot_CoverShot_Loft:
                SetBatsmanAnimation(m_Hash.BT_bLoft_H1_FrontFoot_CoverShot_Loft);
                break;
            // Alert 1 jumps straight to the striker start state with PlayAnimationInAnimator
            // instead of setting a flag. Alert 2 only restores normal speed and sets no parameter.
            case CAnimationEnums.BatsmanAnimation.batsman_alert_1:
                SetAnimatorSpeed(1.0f);
                PlayAnimationInAnimator(m_Hash.BT_StateStart);
                break;
            case CAnimationEnums.BatsmanAnimation.batsman_alert_2:
                SetAnimatorSpeed(1.0f);
                break;
            case CAnimationEnums.BatsmanAnimation.batsman_alert_transition_1_to_2:
                SetAnimatorSpeed(1.0f);
                SetAnimatorParameter(m_Hash.BT_bTransitionFromIdleToAlert, true);
                break;


            // The non-striker idle also plays its start state directly. The other non-striker
            // cases set flags that ResetAllAnimations(false) clears on the next call.
            case CAnimationEnums.BatsmanAnimation.batsman_non_striker_idle:
                SetAnimatorSpeed(1.0f);
                PlayAnimationInAnimator(m_Hash.BT_StateNSStart);
                break;
            case CAnimationEnums.BatsmanAnimation.batsman_non_striker_alert:
                SetAnimatorSpeed(1.0f);
                SetAnimatorParameter(m_Hash.BT_bNSAlert, true);
                break;
            case CAnimationEnums.BatsmanAnimation.batsman_non_striker_alert_ready_to_walk:
                SetAnimatorSpeed(1.0f);
                SetAnimatorParameter(m_Hash.BT_bNSReadyToRun, true);
                break;
            case CAnimationEnums.BatsmanAnimation.batsman_non_striker_return_to_crease:
                SetAnimatorSpeed(1.0f);
                SetAnimatorParameter(m_Hash.BT_bNSReturnBack, true);
                break;

            // The running cases pick the striker or non-striker flag from a_IsStriker. The value
            // passed must match the controller this batsman has, because each controller only
            // defines its own flags.
            case CAnimationEnums.BatsmanAnimation.Run:
                SetAnimatorSpeed(1.0f);
                if (a_IsStriker)
                    SetAnimatorParameter(m_Hash.BT_bShotToRun, true);
                else SetAnimatorParameter(m_Hash.BT_bNSRun, true);
                break;
            case CAnimationEnums.BatsmanAnimation.CancelRun:
                SetAnimatorSpeed(1.0f);
                if (a_IsStriker)
                    SetAnimatorParameter(m_Hash.BT_bCancelRun, true);
                else SetAnimatorParameter(m_Hash.BT_bNSCancelRun, true);
                break;
            case CAnimationEnums.BatsmanAnimation.CompleteRun:
                SetAnimatorSpeed(1.0f);
                if (a_IsStriker)
                    SetAnimatorParameter(m_Hash.BT_bCompleteRun, true);
                else SetAnimatorParameter(m_Hash.BT_bNSCompleteRun, true);
                break;
            case CAnimationEnums.BatsmanAnimation.ConsecutiveRun:
                // A consecutive run plays at double speed.
                SetAnimatorSpeed(2.0f);
                if (a_IsStriker)
                    SetAnimatorParameter(m_Hash.BT_bConsecutiveRun, true);
                else SetAnimatorParameter(m_Hash.BT_bNSConsecutiveRun, true);
                break;
            case CAnimationEnums.BatsmanAnimation.Runout:
                SetAnimatorSpeed(1.0f);
                if (a_IsStriker)
                    SetAnimatorParameter(m_Hash.BT_bRunout, true);
                else SetAnimatorParameter(m_Hash.BT_bNSRunout, true);
                break;

            case CAnimationEnums.BatsmanAnimation.OtherGotRunout:
                SetAnimatorSpeed(1.0f);
                if (a_IsStriker)
                    SetAnimatorParameter(m_Hash.BT_bOtherGotRunout, true);
                else
                    SetAnimatorParameter(m_Hash.BT_bNSOtherGotRunout, true);

                break;

            // MissedBall has only a striker flag, so it sets the striker parameter whatever
            // a_IsStriker is.
            case CAnimationEnums.BatsmanAnimation.MissedBall:
                SetAnimatorSpeed(1.0f);
                SetAnimatorParameter(m_Hash.BT_bMissedBall, true);
                break;
            // Any other animation, including the blend-tree extreme clips, leaves every trigger
            // cleared and the animator running at the shot speed.
            default:
                break;
        }
    }

    void SetBatsmanAnimation(int a_AnimationHash)
    {
        // Replay restores the recorded blend weight and trigger from the last ball. Live play
        // stores them so a replay can restore them.
        if (CGameSettings.ReplayMode)
        {
            // In replay the recorded ball supplies the trigger hash, the weight and the blend
            // parameter ID. Whatever a_AnimationHash was passed in is replaced, so the shot that
            // plays is always the recorded one.
            CMatchData l_MatchData = CGameModuleHandler.Instance.m_matchdata;
            CBallDataVO l_BallData = l_MatchData.GetLastBallData();
            m_Hash.BT_BlendTreeWeight = l_BallData.BT_BlendTreeWeight;
            m_ShotAnimationWeight = l_BallData.m_ShotAnimationWeight;
            a_AnimationHash = l_BallData.a_AnimationHash;
        }
        else
        {
            CGameSettings.BlendTreeWeight = m_Hash.BT_BlendTreeWeight;
            CGameSettings.ShotAnimationWeight = m_ShotAnimationWeight;
            CGameSettings.AnimationHash = a_AnimationHash;
        }
        // The blend weight is set before the trigger so the blend tree has the right mix when the
        // state begins.
        SetAnimatorParameter(m_Hash.BT_BlendTreeWeight, m_ShotAnimationWeight);
        SetAnimatorParameter(a_AnimationHash, true);
    }

    /// <summary>
    /// Only position weights are set; the IK targets themselves are not set here.
    /// </summary>
    private void OnAnimatorIK(int layerIndex)
    {
        // Unity calls this during the IK pass of a layer that has IK enabled. The weight comes
        // from the ramp in OnFixGameUpdate, and both hands share it.
        if(m_IsActiveIK)
        {
            SetIKPositionWeightInAnimator(AvatarIKGoal.RightHand, m_BatsmanHandWeight);
            SetIKPositionWeightInAnimator(AvatarIKGoal.LeftHand, m_BatsmanHandWeight);
        }
    }

    #region IKSetup
    /// <summary>
    /// This is the blend position within the current shot's blend tree, from 0 to 1.
    /// BlendTreeContactPointCalculation and the AI fallback write it, and SetBatsmanAnimation sends
    /// it to the animator. It is public so the AI fallback can set it on the handler's Striker.
    /// </summary>
    public float m_ShotAnimationWeight = 0.0f;
    /// <summary>
    /// These fields hold the IK ramp state: the current hand weight, the active flag, and two
    /// timers advanced in fixed steps. SetIKLerpTime sets m_LerpTime for each ball, and the
    /// ramp-out length stays at 0.1 s.
    /// </summary>
    private float m_BatsmanHandWeight = 0.0f;
    private bool m_IsActiveIK = false;
    private float m_TimerForLerp = 0;
    private float m_TimerForReverseLerp = 0;
    private float m_ReverseLerpTime = 0.1f;
    private float m_LerpTime = 0;

    /// <summary>
    /// The IK hand weight ramps 0→1 over m_LerpTime, then 1→0 over 0.1 s, then IK switches off and
    /// resets.
    /// </summary>
    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);
        if (m_IsActiveIK)
        {
            if (m_TimerForLerp <= m_LerpTime)
            {
                m_BatsmanHandWeight = Mathf.Lerp(0, 1, (m_TimerForLerp / m_LerpTime));
                // The timers advance by Time.fixedDeltaTime rather than by a_fDeltaTime, so the
                // ramp follows the physics step length.
                m_TimerForLerp += Time.fixedDeltaTime;
            }
            else if(m_TimerForReverseLerp <= m_ReverseLerpTime)
            {
                m_BatsmanHandWeight = Mathf.Lerp(1, 0, (m_TimerForReverseLerp / m_ReverseLerpTime));
                m_TimerForReverseLerp += Time.fixedDeltaTime;
            }
            else
            {
                // When the ramp-out ends, IK switches off and both timers return to zero, so the
                // next ActivateIK starts again from weight 0.
                DeActivakeIK();
            }
        }
    }

    /// <summary>
    /// The ramp-in lasts 10% of the ball travel time, and negative times clamp to 0.
    /// </summary>
    private void SetIKLerpTime(float a_BallTravelTime)
    {
        m_LerpTime = a_BallTravelTime * 0.1f;
        if (m_LerpTime < 0)
        {
            m_LerpTime = 0;
        }
    }

    private void ResetIKParameters()
    {
        m_TimerForLerp = 0;
        m_TimerForReverseLerp = 0;
        m_BatsmanHandWeight = 0;
    }

    /// <summary>
    /// IK starts one ramp-length before the ball arrives so the weight peaks at contact. For travel
    /// 0.8 s: start at 0.72 s, full weight at 0.8 s, off around 0.9 s.
    /// </summary>
    public void ActivateIK(float a_BallTravelTime)
    {
        SetIKLerpTime(a_BallTravelTime);
        // Invoke finds the target method by its name, so InvokeActivateIKNow must keep this exact
        // name. A negative delay is handled by Invoke like a zero delay.
        Invoke("InvokeActivateIKNow", a_BallTravelTime - m_LerpTime);
    }

    void InvokeActivateIKNow()
    {
        m_IsActiveIK = true;
    }

    /// <summary>
    /// This is also reached at the end of the ramp. It does not cancel a pending
    /// InvokeActivateIKNow, so IK can still switch on later for that ball.
    /// </summary>
    public void DeActivakeIK()
    {
        m_IsActiveIK = false;
        ResetIKParameters();
    }

    #endregion

    #endregion

    #region PrivateFunctions

    /// <summary>
    /// Striker and non-striker parameters are cleared separately; each controller only has its own
    /// set.
    /// </summary>
    private void ResetAllAnimations(bool a_IsStriker = true)
    {
        if (a_IsStriker)
        {
            SetAnimatorParameter(m_Hash.BT_bIdle, false);
            SetAnimatorParameter(m_Hash.BT_bTransitionFromIdleToAlert, false);
            // The blend weight parameter is zeroed together with the striker triggers, so
            // SetBatsmanAnimation has to set it again after every reset.
            SetAnimatorParameter(m_Hash.BT_BlendTreeWeight, 0.0f);
            
            SetAnimatorParameter(m_Hash.BT_bGround_H3_CoverDriveBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H3_StraightDriveBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H3_OnDriveBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H3_FrontfootFlickBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H3_OnKneeSquareCutBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H3_ThirdManBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H3_LegGlanceBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H3_SweepShotBlending, false);

            SetAnimatorParameter(m_Hash.BT_bGround_H2_BackfootStraightDriveBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H2_BackFoot_CoverDrive_Ground, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H2_LateCutBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H2_BackfootLegGlanceBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H2_Vintage_SquareDrive_Ground, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H2_BackFoot_Pull_Ground, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H2_BackFoot_OnDrive_Ground, false);

            SetAnimatorParameter(m_Hash.BT_bGround_H1_BackfootPullBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H1_FrontfootPullBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H1_BackfootStraightCoverDriveBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H1_FrontfootStraightDriveBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H1_FrontfootStraightSquareCutBlending, false);
            SetAnimatorParameter(m_Hash.BT_bGround_H1_UpperCutBlending, false);

            SetAnimatorParameter(m_Hash.BT_bLoft_H3_ThirdMan, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H3_LegGlance, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H3_Sweep_Loft, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H3_CoverShot_Loft, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H3_StraightShot_Loft, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H3_SquareCut, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H3_FrontfootFlick, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H3_Slog_Onside_Loft, false);

            SetAnimatorParameter(m_Hash.BT_bLoft_H2_FrontfootPullBlending, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H2_SlogShotOnDriveBlending, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H2_FrontFoot_StraightShot_Loft, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H2_Backfoot_CoverShot, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H2_FrontfootSquareCutBlending, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H2_LateCut, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H2_BackfootLegGlance, false);

            SetAnimatorParameter(m_Hash.BT_bLoft_H1_FrontfootStraightSquareCut, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H1_FrontfootStraightDrive, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H1_FrontfootPull, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H1_FrontFoot_CoverShot_Loft, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H1_BackfootPull, false);
            SetAnimatorParameter(m_Hash.BT_bLoft_H1_UpperCut, false);

            SetAnimatorParameter(m_Hash.BT_bShotToRun, false);
            SetAnimatorParameter(m_Hash.BT_bCancelRun, false);
            SetAnimatorParameter(m_Hash.BT_bCompleteRun, false);
            SetAnimatorParameter(m_Hash.BT_bConsecutiveRun, false);

            SetAnimatorParameter(m_Hash.BT_bRunout, false);
            SetAnimatorParameter(m_Hash.BT_bOtherGotRunout, false);
            SetAnimatorParameter(m_Hash.BT_bMissedBall, false);

        }
        else
        {
            SetAnimatorParameter(m_Hash.BT_bNSAlert, false);
            SetAnimatorParameter(m_Hash.BT_bNSRun, false);
            SetAnimatorParameter(m_Hash.BT_bNSReadyToRun, false);
            SetAnimatorParameter(m_Hash.BT_bNSReturnBack, false);
            SetAnimatorParameter(m_Hash.BT_bNSCancelRun, false);
            SetAnimatorParameter(m_Hash.BT_bNSCompleteRun, false);
            SetAnimatorParameter(m_Hash.BT_bNSConsecutiveRun, false);

            SetAnimatorParameter(m_Hash.BT_bNSRunout, false);
            SetAnimatorParameter(m_Hash.BT_bNSOtherGotRunout, false);
        }
    }

    /// <summary>
    /// Both are plain reads. InLine returns Accuracy as last set, which is capped at 150 whenever
    /// SetInlineDifficultyforThisShot changes it.
    /// </summary>
    internal float GetStrikerStrength()
    {
        return Strength;
    }

    internal float GetStrikerInLine()
    {
        return Accuracy;
    }

    /// <summary>
    /// Maps Ability 0..100 onto a timing window of 5..30 degrees. For example, Ability 40 gives
    /// 0.4*25+5 = 15.
    /// </summary>
    internal CBatsmanTimingData GetStrikerTiming()
    {
        // Ability is not clamped here, so values outside 0 to 100 give windows beyond 5 to 30
        // degrees. For example, Ability 120 gives 120*25/100+5 = 35, and Ability -20 gives 0.
        float timingMinAngle = 5.0f;
        float timingMaxAngle = 30.0f;
        
        float timing = ((Ability * (timingMaxAngle - timingMinAngle)) / 100) + timingMinAngle;
        CBatsmanTimingData batsmanData = new CBatsmanTimingData(timing, m_DropAngle);
        return batsmanData;
    }

    /// <summary>
    /// Rescales Ability from the 5 to 30 range onto 0 to 100, with a floor at 5. Ability 20 gives
    /// (20-5)*100/25 = 60, Ability 3 is raised to 5 and gives 0, and Ability 30 gives 100. There is
    /// no upper clamp, so Ability 80 gives 300.
    /// </summary>
    internal float GetStrikerTimingPercentage()
    {
        float timingMinAngle = 5.0f;
        float timingMaxAngle = 30.0f;

        float percentageForDropAngle = Ability;
        if (Ability < timingMinAngle)
            percentageForDropAngle = timingMinAngle;
        percentageForDropAngle = ((percentageForDropAngle - timingMinAngle) * 100) / (timingMaxAngle - timingMinAngle);
        return percentageForDropAngle;
    }

    /// <summary>
    /// For these deflection shots, an Elevation above 7 is stored back as -7, so the change
    /// persists on later calls.
    /// </summary>
    internal float GetStrikerElevationAngle()
    {
        // For example, Elevation 10 becomes -7 and stays -7 on later calls. Elevation 5 and any
        // negative value pass through unchanged, and any other shot returns Elevation untouched.
        if (m_currentShotData != null)
        {
            switch (m_currentShotData.m_Animation)
            {
                case CAnimationEnums.BatsmanAnimation.H3_ThirdMan:
                case CAnimationEnums.BatsmanAnimation.H3_LegGlance:
                case CAnimationEnums.BatsmanAnimation.H2_LateCut:
                case CAnimationEnums.BatsmanAnimation.H2_BackfootLegGlance:
                case CAnimationEnums.BatsmanAnimation.H1_Uppercut:

                    if (Elevation > 7)
                        Elevation = -1 * 7;
                    break;
            }
        }
        return Elevation;
    }

    /// <summary>
    /// Batsman position comes from the handler per batting hand, and the literal default is always
    /// overwritten. Position and rotation are zeroed first and then set.
    /// </summary>
    internal void ResetStriker()
    {
        // Clearing m_ShotTapped and ShotPlayed re-arms both the per-delivery tap and the one-time
        // ball-in-bat-zone handling for the next ball.
        BatsmanModuleHandler.m_ShotTapped = false;
        ShotPlayed = false;
        Vector3 l_StrikerPos = new Vector3(0.4f, 0, 8.9f);
        if (BatHand.Right == IGPlayer.PlayerModelDetail.m_eBattingHand)
        {
            l_StrikerPos = BatsmanModuleHandler.m_StrikerRightHandedPosition;
        }
        else
        {
            l_StrikerPos = BatsmanModuleHandler.m_StrikerLeftHandedPosition;
        }
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.position = l_StrikerPos;
        transform.rotation = new Quaternion(0, -180, 0, 0);
        ERunningStatus = m_eRunningStatus.Idle;

        // The wicketkeeper is put back to its default position alongside the striker whenever one
        // exists.
        if (null != GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper)
            GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.SetDefaultPosition();

    }

    /// <summary>
    /// After the reset, the handler moves the non-striker to the side opposite the bowler's.
    /// </summary>
    internal void ResetNonStriker()
    {
        transform.localPosition = Vector3.zero;
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;
        transform.position = BatsmanModuleHandler.m_NonStrikerONSidePosition;
        transform.rotation = new Quaternion(0, 0, 0, 0);
        ERunningStatus = m_eRunningStatus.Idle;
        CGameModuleHandler.Instance.SetNonStrikerPositionOppositeToBowlerBowlingSide();
    }

    /// <summary>
    /// Sets the grid and region calculations.
    /// </summary>
    public void SetGridAndRegionCalculations(bool a_BatsmanPos = true)
    {
        // M_Grid (column letter plus height, e.g. "B2") is computed and published before m_Region.
        // M_Region uses the horizontal mode and so is always "H1".."H3" or empty.
        m_Grid = CheckBallsGridHit(a_BatsmanPos, false);
        CGameSettings.m_ExpectedGridPosition = m_Grid;
        CGameModuleHandler.Instance.UpdateExpectedGridPosition();
        m_Region = CheckBallsGridHit(a_BatsmanPos, true);
    }

    /// <summary>
    /// Classifies m_BallTargetPosition relative to this batsman's x. It returns a column letter (A,
    /// B or C) plus a height from 1 to 3, or, in horizontal mode, "H" plus a height. It returns an
    /// empty string when nothing applies. The columns differ in width: C spans 0.356, B spans 0.512
    /// and A spans 0.895 units along x.
    /// </summary>
    private string CheckBallsGridHit(bool a_BatsmanPos = true, bool a_HorizontalGrid = true)
    {
        // SetBallTargetPosition must have stored this ball's target first, because every test
        // below reads it.
        Vector3 actualPos = m_BallTargetPosition;
        float cellWidth = 0.895f;
        float cellY = 0.512f;
        float cellX = 0.356f;
        // The columns are measured from the batsman's current x, so they move with the batsman,
        // including during SlideBatsmanXDirection.
        float externalPitch = transform.position.x; //Center
        if (!a_BatsmanPos)
        {
            // When called with a_BatsmanPos false, the ball is tested 1.1 further along z.
            actualPos = new Vector3(actualPos.x, actualPos.y, actualPos.z + 1.1f);
        }
        if (BatHand.Right == IGPlayer.PlayerModelDetail.m_eBattingHand)
        {
            cellWidth *= -1;
            cellX *= -1;
            cellY *= -1;
        }

        // Column edges around the batsman's x. For a left-hander at x 0: C starts at -0.237, B at
        // 0.119, A at 0.631, and A ends at 1.526. For a right-hander every width is negated, so
        // the edges become 0.237, -0.119, -0.631 and -1.526, and the comparisons below are
        // mirrored.
        float boundaryVal21 = externalPitch - (cellX * 2) / 3;
        float boundaryValC1 = externalPitch + (cellX * 1) / 3;
        float boundaryValC3 = boundaryValC1 + cellY;
        float boundaryVal11 = boundaryValC3 + cellWidth;

        float verticalSep = 0.6f;

        string grid = string.Empty;
        // Balls at or above 1.8 (three 0.6 rows) get no column here. Only the horizontal mode
        // below can still name a grid for them.
        if (actualPos.y < verticalSep * 3)
        {
            if (BatHand.Left == IGPlayer.PlayerModelDetail.m_eBattingHand)
            {
                // For left-handers each column includes its lower edge and excludes its upper
                // edge. The right-handed branch mirrors this with <= on the upper side and > on
                // the lower side.
                if (actualPos.x >= boundaryVal21 && actualPos.x < boundaryValC1)
                {
                    grid = "C";
                }
                else if (actualPos.x >= boundaryValC1 && actualPos.x < boundaryValC3)
                {
                    grid = "B";
                }
                else if (actualPos.x >= boundaryValC3 && actualPos.x < boundaryVal11)
                {
                    grid = "A";
                }
                else if (actualPos.x < boundaryVal21)
                {
                    // A ball outside all three columns is given the nearest outer column only
                    // while the player is batting. For the AI the column stays empty, which leads
                    // to an empty grid unless horizontal mode replaces it.
                    if (CGameSettings.IsPlayerBatting)
                    {
                        grid = "C";
                    }
                }
                else if (actualPos.x > boundaryVal11 && CGameSettings.IsPlayerBatting)
                {
                    grid = "A";
                }
            }
            else
            {
                if (actualPos.x <= boundaryVal21 && actualPos.x > boundaryValC1)
                {
                    grid = "C";
                }
                else if (actualPos.x <= boundaryValC1 && actualPos.x > boundaryValC3)
                {
                    grid = "B";
                }
                else if (actualPos.x <= boundaryValC3 && actualPos.x > boundaryVal11)
                {
                    grid = "A";
                }
                else if (actualPos.x > boundaryVal21)
                {
                    if (CGameSettings.IsPlayerBatting)
                    {
                        grid = "C";
                    }
                }
                else if (actualPos.x < boundaryVal11 && CGameSettings.IsPlayerBatting)
                {
                    grid = "A";
                }
            }
        }

        // Horizontal mode ignores the column result and only keeps the height, so the result is
        // always "H" plus a height.
        if (a_HorizontalGrid)
        {
            grid = "H";
        }

        if (grid != string.Empty)
        {
            // With height 0 (below ground, exactly 1.8, or above 1.8 for the AI) the AI is given
            // "H1" and the player gets an empty grid.
            int height = CheckHeight(actualPos.y, verticalSep);

            if (height != 0)
            {
                grid += height;
            }
            else
            {
                if (!CGameSettings.IsPlayerBatting)
                {
                    grid = "H1";
                }
                else
                {
                    grid = string.Empty;
                }
            }
        }
        return grid;
    }

    private int CheckHeight(float a_YPos, float a_CellHeight)
    {
        // Rows count downward. For example, y 0.3 gives 3, y 0.9 gives 2 and y 1.5 gives 1. Above
        // 1.8 gives 1 only while the player is batting. Exactly 1.8 falls through to 0 because the
        // last test is strict.
        if (a_YPos >= 0 && a_YPos < a_CellHeight)
        {
            return 3;
        }
        else if (a_YPos >= a_CellHeight && a_YPos < 2 * a_CellHeight)
        {
            return 2;
        }
        else if (a_YPos >= 2 * a_CellHeight && a_YPos < 3 * a_CellHeight)
        {
            return 1;
        }
        else if (a_YPos > 3 * a_CellHeight && CGameSettings.IsPlayerBatting)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// ShotPlayed makes this act once per delivery; ResetStriker clears it.
    /// </summary>
    internal void AnimEventBallInBatZone()
    {
        // This is an animation event. It returns straight away while the FSM singleton is absent,
        // so firing it outside a match has no effect.
        if (CGameFSM.Instance == null)
            return;

        // Speed goes back to 1 at contact, replacing the shot speed that PlayAnimation set, for
        // the rest of the clip.
        SetAnimatorSpeed(1.0f);

        // we are disabling animation feedback for FTUE as player is not able to see on which beat to tap kind of thing
        if (CGameSettings.m_userPlayedTutorial == false)
        {
            // While m_userPlayedTutorial is false, every delivery becomes a perfect hit: the ball
            // can be hit, timing and selection are rated perfect, there is no luck feedback, and
            // the ball is passed on once.
            if (!ShotPlayed)
            {
                ShotPlayed = true;
                CGameSettings.BallCanBeHit = true;
                CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.Perfectly_Timed;
                CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Perfect_Shot_Selection;
                CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
                GameModuleHandler.BallModuleHandler.BallInBatZone();
            }
        }
        else
        {
            if (!ShotPlayed)
            {
                ShotPlayed = true;
                // While the FTUE manager reports the batting stage, hittability is decided here
                // rather than from the timing feedback. The AI batsman can always hit in this
                // stage.
                if (CGameFSM.Instance.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Batting)
                {
                    if (CGameSettings.IsPlayerBatting)
                    {
                        if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Complete) ||                           
                            CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingLoft, CFTUEManager.eFTUEStateStatus.Complete) ||
							CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGeneralShot, CFTUEManager.eFTUEStateStatus.Complete))
                        {
                            // Once the ground, loft or general batting step is complete, the
                            // player gets a perfect hit on every ball for the rest of this stage.
                            CGameSettings.BallCanBeHit = true;
                            CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.Perfectly_Timed;
                            CGameSettings.InlineFeedback = CGameSettings.EInlineFeedback.Perfect_Shot_Selection;
                            CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;

                        }
                        else
                        {
                            // During the batting tutorial, a ball more than 1 unit past the
                            // contact z counts as too late and cannot be hit.
                            if (GameModuleHandler.BallModuleHandler.Ball.transform.position.z > CGameSettings.m_ShotWorldContactPoint.z + 1)
                            {
                                CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.Too_Late;
                                CGameSettings.BallCanBeHit = false;
                            }
                            else
                            {
                                CGameSettings.BallCanBeHit = true;
                            }
                        }
                    }
                    else
                    {
                        CGameSettings.BallCanBeHit = true;
                    }
                    // When the ball cannot be hit, BallInBatZone is simply not called.
                    if (CGameSettings.BallCanBeHit)
                        GameModuleHandler.BallModuleHandler.BallInBatZone();
                    else
                    {
                        //Don't show any animation as the ball missed 
                    }
                }
                else
                {
                    // Outside the batting tutorial, the current TimingFeedback decides the
                    // player's outcome. The AI hits whenever BallCanBeHit is set.
                    if (CGameSettings.BallCanBeHit && CGameSettings.IsPlayerBatting)
                    {
                        // A hittable ball with bad timing is turned into a miss, and unlucky
                        // feedback is rated first.
                        if (CGameSettings.TimingFeedback == CGameSettings.ETimingFeedback.Too_Early ||
                             CGameSettings.TimingFeedback == CGameSettings.ETimingFeedback.Too_Late ||
                             CGameSettings.TimingFeedback == CGameSettings.ETimingFeedback.Missed)
                        {
                            SetUnluckyFeedback();
                            CGameSettings.BallCanBeHit = false;
                        }
                        else
                        {
                            GameModuleHandler.BallModuleHandler.BallInBatZone();
                        }
                    }
                    else if (CGameSettings.BallCanBeHit && !CGameSettings.IsPlayerBatting)
                    {
                        GameModuleHandler.BallModuleHandler.BallInBatZone();
                    }
                    else if (CGameSettings.m_GoingToBeWideBall)
                    {
                        // This branch is reached only when BallCanBeHit is false and a wide was
                        // expected. The wide check runs once more. If the ball is still wide, the
                        // player is shown Missed with luck feedback; otherwise the ball becomes
                        // hittable and is passed on.
                        CGameModuleHandler.Instance.CheckIfWideBall();
                        if (CGameSettings.m_GoingToBeWideBall)
                        {
                            CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.Missed;
                            SetUnluckyFeedback();
                        }
                        else
                        {
                            //Was Wide ball moved to GoodLength
                            CGameSettings.BallCanBeHit = true;
                            GameModuleHandler.BallModuleHandler.BallInBatZone();
                        }
                    }
                }
            }
        }
    }

    private void SetUnluckyFeedback()
    {
        // Only misses get luck feedback. Good or fair selection is unlucky; perfect selection is
        // unlucky only on a wide.
        if (CGameSettings.TimingFeedback == CGameSettings.ETimingFeedback.Missed ||
            CGameSettings.TimingFeedback == CGameSettings.ETimingFeedback.Too_Early ||
            CGameSettings.TimingFeedback == CGameSettings.ETimingFeedback.Too_Late)
        {
            switch (CGameSettings.InlineFeedback)
            {
                case CGameSettings.EInlineFeedback.Perfect_Shot_Selection:
                    CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
                    if (CGameSettings.m_GoingToBeWideBall)
                    {
                        CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.Unlucky;
                    }
                    break;
                case CGameSettings.EInlineFeedback.Fair_Shot_Selection:
                case CGameSettings.EInlineFeedback.Good_Shot_Selection:
                    CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.Unlucky;
                    break;
                // Poor and bad selections, and any other grade, get no luck feedback.
                default:
                    CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
                    break;
            }
        }

    }

    /// <summary>
    /// This handler is empty. Clips that fire this event reach it, and nothing happens.
    /// </summary>
    internal void AnimEventOnBatHitGround()
    {
    }

    /// <summary>
    /// This must be called for each ball before SetGridAndRegionCalculations, because the grid and
    /// height tests read the value stored here.
    /// </summary>
    internal void SetBallTargetPosition(Vector3 a_Vec)
    {
        m_BallTargetPosition = a_Vec;
    }

    /// <summary>
    /// These are the backing fields of the shot attribute properties, and all start at 0. Accuracy
    /// changes only through its property, from SetInlineDifficultyforThisShot or outside code.
    /// </summary>
    private float m_Strength = 0;
    private float m_Elevation = 0;
    private float m_Accuracy = 0;
    private float m_Ability = 0;
    private float m_TimingDropAngle = 0;

    /// <summary>
    /// Moves the batsman sideways during the delivery so that the stored contact point meets the
    /// ball. It samples the ball's position at the contact z and compares it with the local contact
    /// x. It then starts a coroutine that slides to the resulting x over the travel time. The
    /// contact points for this ball must be stored first by ReceiveShotDirection or
    /// InitiateBattingAIShots.
    /// </summary>
    internal void SlideBatsmanTillXContactPosition(float a_BallTravelTime)
    {
        Vector3 l_Returnpos = CGameFSM.Instance.GetBallPositionAsPerBatingGrid(CGameSettings.m_ShotWorldContactPoint.z);
        var localX = l_Returnpos.x;
        float localContactPointX, shotContactPointX, finalXPoint = 0;

        localContactPointX = CGameSettings.m_ShotLocalContactPoint.x;
        // This is the x gap between the ball at the contact depth and the stored contact point. It
        // is added to or subtracted from the batsman x depending on which side the world contact
        // lies.
        shotContactPointX = localX - localContactPointX;
        //Calculating finalXPoint based on location of shotworldContact point and ballintersectioncontact point in global XZ-Axis.
        if (CGameSettings.m_ShotWorldContactPoint.x <= this.transform.position.x) //checks if shotworldonPoint is towards offside
        {
            // For example, with the batsman at x 0, the ball at 0.3 and the local contact at 0.1,
            // the gap is 0.2. With the world contact at or left of the batsman, the target x is
            // 0.2.
            finalXPoint = this.transform.position.x + shotContactPointX; //distance of ball contact from batsman is added in direction of where batsman should move
        }
        else if (localX <= localContactPointX) //checks if shotworldonPoint is towards legside
        {
            finalXPoint = this.transform.position.x + shotContactPointX; //distance of ball contact from batsman is added in direction of where batsman should move
        }
        else
        {
            // This branch is reached when the world contact lies right of the batsman and the ball
            // is beyond the local contact x. With ball 0.3, contact 0.1 and batsman 0, the target
            // is -0.2. The branch above, with ball 0.1 and contact 0.3, also gives -0.2.
            finalXPoint = this.transform.position.x - shotContactPointX; //distance of ball contact from batsman is added in direction of where batsman should move
        }

        // The slide runs as a coroutine, so it stops if this GameObject becomes inactive. A second
        // call while a slide is still running starts another coroutine alongside the first.
        StartCoroutine(SlideBatsmanXDirection(a_BallTravelTime, finalXPoint));
    }

    /// <summary>
    /// Lerps x from the start position toward a_FinalX over the ball travel time, advancing by the
    /// fixed step once per yielded frame. Y and z are left alone.
    /// </summary>
    IEnumerator SlideBatsmanXDirection(float a_BallTravelTime, float a_FinalX)
    {
        float timer = 0;
        float xPos = this.transform.position.x;
        while (timer < a_BallTravelTime)
        {
            var _pos = Mathf.Lerp(xPos, a_FinalX, timer / a_BallTravelTime);
            transform.position = new Vector3(_pos, transform.position.y, transform.position.z);
            // yield return 0 waits one frame, but the timer grows by the fixed step, so the
            // slide's real duration depends on the frame rate. With a 0.02 s step, a 0.8 s travel
            // takes 40 frames, which is about 0.67 s at 60 frames per second.
            yield return 0;
            timer += Time.fixedDeltaTime;
        }
    }

    /// <summary>
    /// This is the row index into the tier tables and the region number reported as "r" plus its
    /// value. GetAnimationFor and GetBattingAIAnimationFor write it, and
    /// SetInlineDifficultyforThisShot reads it. It keeps its value between balls.
    /// </summary>
    public int RegionSeleted
    {
        get { return m_RegionSeleted; }
        set { m_RegionSeleted = value; }
    }
    //DON'T EDIT : One row per shot region; the columns are H1, H2 and H3, each with the ground shot first and the lofted shot second.

    //Bronze
    private string[,] _bronzeAnimData = new string[,]  {
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    },
        {"H1_FrontfootStraightDrive"        , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightDrive"        },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_StraightDrive"        },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_Vintage_SquareDrive_Ground"   , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_BackfootLegGlance"            , "H3_LegGlance"            , "H3_LegGlance"            },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_FrontfootPull"                , "H3_LegGlance"            , "H3_LegGlance"            }, 
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_FrontfootPull"                , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       }, 
        {"H1_FrontfootStraightDrive"        , "H1_FrontFoot_CoverShot_Loft"     , "H2_FrontFoot_StraightShot_Loft"      , "H2_FrontFoot_StraightShot_Loft"  , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    }
    };

    //Silver
    private string[,] _silverAnimData = new string[,]  {
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    },
        {"H1_BackfootStraightCoverDrive"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_CoverDrive_Ground"       , "H2_Backfoot_CoverShot"           , "H3_StraightDrive"        , "H3_StraightDrive"        },
        {"H1_BackfootStraightCoverDrive"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_CoverDrive_Ground"       , "H2_Backfoot_CoverShot"           , "H3_SquareCut"            , "H3_StraightDrive"        },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_Vintage_SquareDrive_Ground"   , "H3_ThirdMan"             , "H3_ThirdMan"             },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_BackfootLegGlance"            , "H3_LegGlance"            , "H3_LegGlance"            },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_FrontfootPull"                , "H3_LegGlance"            , "H3_LegGlance"            }, 
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_FrontfootPull"                , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       }, 
        {"H1_FrontfootStraightDrive"        , "H1_FrontFoot_CoverShot_Loft"     , "H2_FrontFoot_StraightShot_Loft"      , "H2_FrontFoot_StraightShot_Loft"  , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    }
    };

    //Gold
    private string[,] _goldAnimData = new string[,]  {
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    },
        {"H1_BackfootStraightCoverDrive"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_CoverDrive_Ground"       , "H2_Backfoot_CoverShot"           , "H3_StraightDrive"        , "H3_CoverShot_Loft"        },
        {"H1_BackfootStraightCoverDrive"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_CoverDrive_Ground"       , "H2_Backfoot_CoverShot"           , "H3_SquareCut"            , "H3_CoverShot_Loft"         },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_Uppercut"                      , "H1_Uppercut"                     , "H2_LateCut"                          , "H2_LateCut"                      , "H3_ThirdMan"             , "H3_ThirdMan"             },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_BackfootLegGlance"            , "H3_LegGlance"            , "H3_LegGlance"            },       
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackFoot_Pull_Ground"             , "H2_FrontfootPull"                , "H3_LegGlance"            , "H3_LegGlance"            },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackFoot_Pull_Ground"             , "H2_FrontfootPull"                , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       },   
        {"H1_FrontfootStraightDrive"        , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_Pull_Ground"             , "H2_FrontFoot_StraightShot_Loft"  , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    }
    };

    //Platinum
    private string[,] _platinumAnimData = new string[,]  {
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"   },
        {"H1_BackfootStraightCoverDrive"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_CoverDrive_Ground"       , "H2_FrontFoot_StraightShot_Loft"  , "H3_CoverDrive"           , "H3_CoverShot_Loft"       },
        {"H1_BackfootStraightCoverDrive"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_CoverDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_CoverDrive"           , "H3_CoverShot_Loft"       },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_Uppercut"                      , "H1_Uppercut"                     , "H2_LateCut"                          , "H2_LateCut"                      , "H3_ThirdMan"             , "H3_ThirdMan"             },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_BackfootLegGlance"            , "H3_LegGlance"            , "H3_LegGlance"            },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackFoot_Pull_Ground"             , "H2_FrontfootPull"                , "H3_LegGlance"            , "H3_Sweep_Loft"           },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackFoot_Pull_Ground"             , "H2_FrontfootPull"                , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       },
        {"H1_FrontfootStraightDrive"        , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_Pull_Ground"             , "H2_FrontFoot_StraightShot_Loft"  , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_OnDrive"              , "H3_StraightShot_Loft"    },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    }   
    };

    //Legendary
    private string[,] _legendaryAnimData = new string[,]  {
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    },
        {"H1_BackfootStraightCoverDrive"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_CoverDrive_Ground"       , "H2_FrontFoot_StraightShot_Loft"  , "H3_CoverDrive"           , "H3_CoverShot_Loft"       },
        {"H1_BackfootStraightCoverDrive"    , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_CoverDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_CoverDrive"           , "H3_CoverShot_Loft"       },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_FrontfootStraightSquareCut"    , "H1_FrontfootStraightSquareCut"   , "H2_Vintage_SquareDrive_Ground"       , "H2_FrontfootSquareCut"           , "H3_SquareCut"            , "H3_SquareCut"            },
        {"H1_Uppercut"                      , "H1_Uppercut"                     , "H2_LateCut"                          , "H2_LateCut"                      , "H3_ThirdMan"             , "H3_ThirdMan"             },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackfootLegGlance"                , "H2_BackfootLegGlance"            , "H3_LegGlance"            , "H3_LegGlance"            },
        {"H1_FrontfootPull"                 , "H1_FrontfootPull"                , "H2_BackFoot_Pull_Ground"             , "H2_FrontfootPull"                , "H3_LegGlance"             , "H3_Sweep_Loft"           },
        {"H1_FrontfootPull"                 , "H1_BackfootPull"                 , "H2_BackFoot_Pull_Ground"             , "H2_FrontfootPull"                , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       },
        {"H1_FrontfootStraightDrive"        , "H1_FrontFoot_CoverShot_Loft"     , "H2_BackFoot_Pull_Ground"             , "H2_FrontFoot_StraightShot_Loft"  , "H3_FrontfootFlick"       , "H3_FrontfootFlick"       },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackFoot_OnDrive_Ground"          , "H2_SlogShotOnDrive"              , "H3_OnDrive"              , "H3_Slog_Onside_Loft"     },
        {"H1_FrontfootStraightDrive"        , "H1_FrontfootStraightDrive"       , "H2_BackfootStraightDrive"            , "H2_FrontFoot_StraightShot_Loft"  , "H3_StraightDrive"        , "H3_StraightShot_Loft"    }
    };


    /// <summary>
    /// Picks the shot on the player's path. The direction becomes an angle, the angle picks a
    /// region row, a_Grid and the loft flag pick a column, and the striker's tier table gives a
    /// shot name. Shots with that name are collected from the animation list, and one is chosen by
    /// shot type. Inside this method the parameter m_ShotDirection hides the field of the same
    /// name. The method returns null when no listed shot carries the table name.
    /// </summary>
    internal CBatsmanAnimationData GetAnimationFor(Vector3 m_ShotDirection, string a_Grid)
    {
        float SSAngle = m_ShotDirection.x;
        if (BatHand.Left == IGPlayer.PlayerModelDetail.m_eBattingHand)
        {
            SSAngle *= -1;
        }
        // This maps the shot direction to 0..360 degrees for the region table. (0,0,1) gives 0+180
        // = 180 and (0,0,-1) gives 180+180 = 360. X is negated first for left-handers so both
        // hands share one table.
        float angle = Mathf.Atan2(SSAngle, m_ShotDirection.z) * Mathf.Rad2Deg + 180;

        //Set Region 
        int Region = 0;
        // The first region whose inclusive [min,max] holds the angle wins. If none matches,
        // RegionSeleted keeps its value from the previous ball.
        foreach (CBatsmanRegionData batsmanRegionData in BatsmanModuleHandler.m_BattingRegionData)
        {
            float fMax = batsmanRegionData.m_MaxAngle;
            float fMin = batsmanRegionData.m_MinAngle;
            if (angle <= fMax && angle >= fMin)
            {
                Region = batsmanRegionData.m_RegionId;
                RegionSeleted = Region;
                break;
            }
        }

        //Setting the GridType
        int GridType = 0;
        // The column uses CGameSettings.loftOn, while the final pick below uses
        // CGameSettings.ShotType; the two are read separately. Each height has a ground column and
        // then a loft column: "H1" gives 0 or 1, "H2" gives 2 or 3, and "H3" gives 4 or 5. Any
        // other a_Grid, including null or empty, leaves column 0.
        bool bLoft = CGameSettings.loftOn;
        //True ..then add +1
        if (a_Grid == "H1")
        {
            if (bLoft)
            {
                GridType = 1;
            }
            else
            {
                GridType = 0;
            }
        }
        if (a_Grid == "H2")
        {
            if (bLoft)
            {
                GridType = 3;
            }
            else
            {
                GridType = 2;
            }
        }
        if (a_Grid == "H3")
        {
            if (bLoft)
            {
                GridType = 5;
            }
            else
            {
                GridType = 4;
            }
        }
        string animName;

        // The player level picks the tier table. Level_1 to Level_4 map to bronze to platinum, and
        // any other value uses the legendary table. RegionSeleted is the row index, so it must lie
        // in 0..11 for these 12-row tables.
        if (CGameSettings.GetPlayerSH(CGameFSM.Instance.GetStriker().m_IGPlayer.m_iID) == (int)CCreatePlayerDataVo.PlayerLevel.Level_1)
        {
            // The tier is read for the FSM's current striker, not for this instance's own player,
            // so a non-striker calling this still reads the striker's tier.
            animName = _bronzeAnimData[RegionSeleted, GridType];
        }
        else if (CGameSettings.GetPlayerSH(CGameFSM.Instance.GetStriker().m_IGPlayer.m_iID) == (int)CCreatePlayerDataVo.PlayerLevel.Level_2)
        {
            animName = _silverAnimData[RegionSeleted, GridType];
        }
        else if (CGameSettings.GetPlayerSH(CGameFSM.Instance.GetStriker().m_IGPlayer.m_iID) == (int)CCreatePlayerDataVo.PlayerLevel.Level_3)
        {
            animName = _goldAnimData[RegionSeleted, GridType];
        }
        else if (CGameSettings.GetPlayerSH(CGameFSM.Instance.GetStriker().m_IGPlayer.m_iID) == (int)CCreatePlayerDataVo.PlayerLevel.Level_4)
        {
            animName = _platinumAnimData[RegionSeleted, GridType];
        }
        else
        {
            animName = _legendaryAnimData[RegionSeleted, GridType];
        }
        // This debug text shows m_Grid rather than the a_Grid argument, for example "R5 : B2 :
        // H2_LateCut".
        CGameFSM.Instance.animText = "R" + RegionSeleted + " : " + m_Grid+" : "+animName;
        // A shot is added once per entry in its m_LstRegion whenever its name matches. Matching
        // shots can therefore appear several times, and a shot with an empty region list never
        // appears.
        List<CBatsmanAnimationData> m_arrShots = new List<CBatsmanAnimationData>();
        foreach (CBatsmanAnimationData shot in BatsmanModuleHandler.m_LstOfAnimations)
        {
            for (int j = 0; j < shot.m_LstRegion.Count; j++)
            {
                // The table strings are compared with the enum's ToString, so a table entry must
                // spell the enum member exactly to find any shot.
                if (shot.m_Animation.ToString() == animName)
                {
                    m_arrShots.Add(shot);
                }
            }
        }

        // Each call rewrites that shot's m_HitPosition and m_ShotAnimationWeight. The values that
        // count are those left by the call on the chosen shot below.
        foreach (CBatsmanAnimationData shot in m_arrShots)
        {
            CBatsmanAnimationData newShot = BlendTreeContactPointCalculation(shot);
        }

        CBatsmanAnimationData m_SelectedShot = null;
        if (m_arrShots.Count > 0)
        {
            CBatsmanAnimationData aList = m_arrShots[0];
            // BallCanBeHit is set true only when at least one candidate shot exists.
            CGameSettings.BallCanBeHit = true;
            // A grounded shot takes the first candidate flagged ground (index 0) and a lofted
            // shot the first flagged loft (index 1). Otherwise, or with no flagged candidate, the
            // first candidate is used.
            if (CGameSettings.ShotType == CGameSettings.EShotType.Grounded)
            {
                foreach (CBatsmanAnimationData shot in m_arrShots)
                {
                    // Each candidate's m_LstShotType needs at least two entries, or these index
                    // reads throw.
                    if (shot.m_LstShotType[0])
                    {
                        aList = shot;
                        break;
                    }
                }
            }
            else if (CGameSettings.ShotType == CGameSettings.EShotType.Lofted)
            {
                foreach (CBatsmanAnimationData shot in m_arrShots)
                {
                    if (shot.m_LstShotType[1])
                    {
                        aList = shot;
                        break;
                    }
                }
            }
            m_SelectedShot = BlendTreeContactPointCalculation(aList);
        }
        else
        {
            DebugUtils.Log("aList is null!!!!!!!", 0, DebugCategory.ALL);
        }

        //Validating Anim .............
        if (m_SelectedShot != null)
        {
            // Left-handers get the hit position mirrored in x, matching the mirrored direction
            // used to choose the region.
            if (BatHand.Left == IGPlayer.PlayerModelDetail.m_eBattingHand)
            {
                m_SelectedShot.m_HitPosition = new Vector3(-1 * m_SelectedShot.m_HitPosition.x, m_SelectedShot.m_HitPosition.y, m_SelectedShot.m_HitPosition.z);
            }
        }
        else
        {
            DebugUtils.Log("SHOT IS NULL!!!!!!", 0, DebugCategory.ALL);
        }
        return m_SelectedShot;
    }

    /// <summary>
    /// Returns true when the animation name contains a_GridName as a case-sensitive substring,
    /// unless the name holds both "_el_" and "_er_". With the region text "H2" it matches names
    /// such as "H2_LateCut", but it does not match names that spell the region in lower case.
    /// </summary>
    private bool IsAnimationFromBlendTree(string a_AnimationName, string a_GridName)
    {
        bool isBlendTree = false;
        if (a_AnimationName.Contains(a_GridName))
        {
            if (!a_AnimationName.Contains("_el_") || !a_AnimationName.Contains("_er_"))
            {
                isBlendTree = true;
            }
        }
        return isBlendTree;
    }

    private void GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation a_LeftAnim, CAnimationEnums.BatsmanAnimation a_RightAnim, out Vector3 a_LeftExtreamContact, out Vector3 a_RightExtreamContact, out bool a_bIsInSwitchCase)
    {
        // The search stops once both extremes are found. If a clip is missing from
        // m_LstOfAnimations, its contact stays Vector3.zero.
        int found = 0;
        // a_bIsInSwitchCase is set to true unconditionally, so any shot that reaches this method
        // takes the blend path, even when neither extreme clip is found.
        a_bIsInSwitchCase = true;
        a_LeftExtreamContact = Vector3.zero;
        a_RightExtreamContact = Vector3.zero;

        foreach (CBatsmanAnimationData g_shot in BatsmanModuleHandler.m_LstOfAnimations)
        {
            // For left-handers the clips swap sides, so the left clip feeds the right extreme and
            // the reverse. This keeps left/right in world terms after the x mirror in
            // GetContactPosition.
            if (g_shot.m_Animation == a_LeftAnim && IGPlayer.PlayerModelDetail.BattingHand == BatHand.Right)
            {
                a_LeftExtreamContact = GetContactPosition(g_shot.m_HitPosition);
                found++;
            }
            else if (g_shot.m_Animation == a_LeftAnim && IGPlayer.PlayerModelDetail.BattingHand == BatHand.Left)
            {
                a_RightExtreamContact = GetContactPosition(g_shot.m_HitPosition);
                found++;
            }
            else if (g_shot.m_Animation == a_RightAnim && IGPlayer.PlayerModelDetail.BattingHand == BatHand.Right)
            {
                a_RightExtreamContact = GetContactPosition(g_shot.m_HitPosition);
                found++;
            }
            else if (g_shot.m_Animation == a_RightAnim && IGPlayer.PlayerModelDetail.BattingHand == BatHand.Left)
            {
                a_LeftExtreamContact = GetContactPosition(g_shot.m_HitPosition);
                found++;
            }
            if (found == 2)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Get A ShotPosition,:Based on a given Ball Position
    /// Calculated Hit position Is CUSTOM SCOPED only for Blend Tree
    /// </summary>
    /// <param name="a_Shot"></param>
    /// <returns></returns>
    private CBatsmanAnimationData BlendTreeContactPointCalculation(CBatsmanAnimationData a_Shot)
    {
        // The weight is cleared first, so shots without blend-tree extremes leave it at 0.
        // A_Shot.m_HitPosition is rewritten in place only for the listed shots.
        m_ShotAnimationWeight = 0.0f;
        Vector3 leftExtreamContact = Vector3.zero, rightExtreamContact = Vector3.zero;
        bool isInSwitchCase = false;
        // Each case names the left (el) and right (er) extreme clips of one blend tree. A shot not
        // listed here keeps its stored hit position and a weight of 0.
        switch (a_Shot.m_Animation)
        {
            case CAnimationEnums.BatsmanAnimation.H3_CoverDrive:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r3_o1_el_c3_frontfoot_coverdrive_vb,
                    CAnimationEnums.BatsmanAnimation.h3_r3_o1_er_a3_frontfoot_coverdrive_vb, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_StraightDrive:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r1_o1_el_c3_frontfoot_straightdrive_vb,
                    CAnimationEnums.BatsmanAnimation.h3_r1_o1_er_a3_frontfoot_straightdrive_vb, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_OnDrive:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r9_o2_el_c3_ondrive,
                    CAnimationEnums.BatsmanAnimation.h3_r9_o2_er_a3_ondrive, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_FrontfootFlick:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r9_o3_el_c3_frontfoot_flick,
                    CAnimationEnums.BatsmanAnimation.h3_r9_o3_er_a3_frontfoot_flick, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_SquareCut:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r4_o1_el_c3_on_knee_squarecut,
                    CAnimationEnums.BatsmanAnimation.h3_r4_o1_er_a3_on_knee_squarecut, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_ThirdMan:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r6_o1_el_c3_deflect_towards_thirdman,
                    CAnimationEnums.BatsmanAnimation.h3_r6_o1_er_a3_deflect_towards_thirdman, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_LegGlance:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r7_o2_el_c3_legglance,
                    CAnimationEnums.BatsmanAnimation.h3_r7_o2_er_a3_legglance, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_Sweep:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r8_o2_el_c3_sweep,
                    CAnimationEnums.BatsmanAnimation.h3_r8_o2_er_a3_sweep, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_Backfoot_CoverShot:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r2_o2_el_c2_backfoot_covershot_hb,
                    CAnimationEnums.BatsmanAnimation.h2_r2_o2_er_a2_backfoot_covershot_hb, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackfootStraightDrive:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r1_o1_el_c2_backfoot_straightdrive,
                    CAnimationEnums.BatsmanAnimation.h2_r1_o1_er_a2_backfoot_straightdrive, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_FrontfootSquareCut:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r5_o1_el_c2_frontfoot_squarecut_hb,
                    CAnimationEnums.BatsmanAnimation.h2_r5_o1_er_a2_frontfoot_squarecut_hb, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_LateCut:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r6_o1_el_c2_latecut,
                    CAnimationEnums.BatsmanAnimation.h2_r6_o1_er_a2_latecut, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackfootLegGlance:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r7_o4_el_c2_backfoot_legglance,
                    CAnimationEnums.BatsmanAnimation.h2_r7_o4_er_a2_backfoot_legglance, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_FrontfootPull:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r9_o1_el_c2_frontfoot_pull,
                    CAnimationEnums.BatsmanAnimation.h2_r9_o1_er_a2_frontfoot_pull, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_SlogShotOnDrive:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r10_o1_el_c2_slog_hb,
                    CAnimationEnums.BatsmanAnimation.h2_r10_o1_er_a2_slog_hb, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_FrontfootStraightDrive:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h1_r1_o1_el_c1_frontfoot_straightshot_hb,
                    CAnimationEnums.BatsmanAnimation.h1_r1_o1_er_a1_frontfoot_straightshot_hb, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_BackfootStraightCoverDrive:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h1_r1_o2_el_c1_backfoot_covershot_hb,
                    CAnimationEnums.BatsmanAnimation.h1_r1_o2_er_a1_backfoot_covershot_hb, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_FrontfootStraightSquareCut:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h1_r4_o1_el_c1_frontfoot_squarecut_hb,
                    CAnimationEnums.BatsmanAnimation.h1_r4_o1_er_a1_frontfoot_squarecut_hb, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_Uppercut:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h1_r6_o1_el_c1_uppercut,
                    CAnimationEnums.BatsmanAnimation.h1_r6_o1_er_a1_uppercut, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_FrontfootPull:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h1_r7_o2_el_c1_front_foot_pull,
                    CAnimationEnums.BatsmanAnimation.h1_r7_o2_er_a1_front_foot_pull, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_BackfootPull:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h1_r11_o1_el_c1_backfoot_pull,
                    CAnimationEnums.BatsmanAnimation.h1_r11_o1_er_a1_backfoot_pull, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_StraightShot_Loft:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r1_o2_el_c3_straightshot_hb_loft,
                    CAnimationEnums.BatsmanAnimation.h3_r1_o2_er_a3_straightshot_hb_loft, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_CoverShot_Loft:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r3_o2_el_c3_covershot_hb_loft,
                    CAnimationEnums.BatsmanAnimation.h3_r3_o2_er_a3_covershot_hb_loft, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_Sweep_Loft:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r9_o2_el_c3_sweep_loft,
                    CAnimationEnums.BatsmanAnimation.h3_r9_o2_er_a3_sweep_loft, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H3_Slog_Onside_Loft:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h3_r9_o2_el_c3_slog_onside_loft,
                    CAnimationEnums.BatsmanAnimation.h3_r9_o2_er_a3_slog_onside_loft, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_FrontFoot_StraightShot_Loft:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r1_o1_el_c2_frontfoot_straightshot_hb_loft,
                    CAnimationEnums.BatsmanAnimation.h2_r1_o1_er_a2_frontfoot_straightshot_hb_loft, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_CoverDrive_Ground:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r3_o2_el_c2_backfoot_coverdrive_ground,
                    CAnimationEnums.BatsmanAnimation.h2_r3_o2_er_a2_backfoot_coverdrive_ground, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_Vintage_SquareDrive_Ground:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r5_o2_el_c2_vintage_squaredrive_ground,
                    CAnimationEnums.BatsmanAnimation.h2_r5_o2_er_a2_vintage_squaredrive_ground, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_Pull_Ground:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r9_o2_el_c2_backfoot_pull_ground,
                    CAnimationEnums.BatsmanAnimation.h2_r9_o2_er_a2_backfoot_pull_ground, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H2_BackFoot_OnDrive_Ground:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h2_r9_o6_el_c2_backfoot_ondrive_ground,
                    CAnimationEnums.BatsmanAnimation.h2_r9_o6_er_a2_backfoot_ondrive_ground, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.BatsmanAnimation.H1_FrontFoot_CoverShot_Loft:
                GetLeftAndRightExtreamPosition(CAnimationEnums.BatsmanAnimation.h1_r1_o1_el_c1_frontfoot_covershot_hb_loft,
                    CAnimationEnums.BatsmanAnimation.h1_r1_o1_er_a1_frontfoot_covershot_hb_loft, out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;

        }

        if (isInSwitchCase)
        {
            // Blend-tree contact point. The ball's path is sampled at the z midway between the two
            // extreme contacts. For example, contacts at z 1.0 and 1.4 sample the path at z 1.2.
            float fXPos = (leftExtreamContact.z + rightExtreamContact.z) / 2.0f;
            Vector3 l_LastBallPositionAsPerGrid = CGameFSM.Instance.GetBallPositionAsPerBatingGrid(fXPos);
            Vector3 l_ShotPosAsBallPos = l_LastBallPositionAsPerGrid;

            float xlen = Mathf.Abs(leftExtreamContact.x - rightExtreamContact.x);
            float ylen = Mathf.Abs(leftExtreamContact.y - rightExtreamContact.y);
            float zlen = Mathf.Abs(leftExtreamContact.z - rightExtreamContact.z);
            // A zero span is replaced by 0.001 so the divisions below never divide by zero. This
            // happens when both extreme clips share an x, y or z.
            if (xlen == 0)
            {
                xlen = 0.001f;
            }
            if (ylen == 0)
            {
                ylen = 0.001f;
            }
            if (zlen == 0)
            {
                zlen = 0.001f;
            }
            // Each component is divided by the extreme span and then multiplied back by it, so
            // batsmanContactPos equals the sampled ball position. The spans only matter for the
            // weight below.
            float retx = l_ShotPosAsBallPos.x / xlen;
            float rety = l_ShotPosAsBallPos.y / ylen;
            float retz = l_ShotPosAsBallPos.z / zlen;
            Vector3 batsmanContactPos = new Vector3(xlen * retx, ylen * rety, zlen * retz);

            GameObject GO = new GameObject();
            GO.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            GO.transform.position = batsmanContactPos;
            // CBatsmanAnimationData is a reference type, so this writes the shared entry in the
            // handler's list. The new hit position stays on that entry until the next calculation
            // for the same shot or the left-hand mirror.
            a_Shot.m_HitPosition = batsmanContactPos;
            // The blend weight is how far the ball sits from the right extreme toward the left, as
            // a fraction of the x span. For example, left x -0.5, right x 0.5 and ball x 0.25 give
            // |0.5-0.25|/1 = 0.25, so the weight is 1-0.25 = 0.75.
            m_ShotAnimationWeight = Mathf.Abs((rightExtreamContact.x - l_ShotPosAsBallPos.x) / xlen);
            m_ShotAnimationWeight = 1.0f - m_ShotAnimationWeight;

            // The weight is clamped to 0..1 because a ball outside the two extremes would
            // otherwise push the blend tree parameter past its ends.
            if (m_ShotAnimationWeight < 0)
            {
                m_ShotAnimationWeight = 0;
            }
            else if (m_ShotAnimationWeight > 1)
            {
                m_ShotAnimationWeight = 1;
            }

            //Miss Ball
            if (CGameSettings.m_eMissedProbability)
            {
                // When a miss is rolled and the ball and shot are not in the same region, the
                // weight is pinned to the middle of the blend tree whatever the ball position.
                if (!CGameSettings.BallAndShotInSameRegion)
                {
                    m_ShotAnimationWeight = 0.5f;
                }
            }
            Destroy(GO);
        }
        return a_Shot;
    }

    private Vector3 GetContactPosition(Vector3 a_HitPosition)
    {
        // The x of the authored contact is mirrored for left-handers before it is moved into world
        // space. The clips are stored right-handed.
        if (IGPlayer.PlayerModelDetail.BattingHand == BatHand.Left)
        {
            a_HitPosition = new Vector3(-1 * a_HitPosition.x, a_HitPosition.y, a_HitPosition.z);
        }
        return transform.TransformPoint(a_HitPosition);
    }

    /// <summary>
    /// Picks the AI shot. It collects the active region indices for the grid and the batsman's
    /// BattingTier, and it collects the candidate shots whose names contain a_Region. It pairs
    /// shots with regions, picks one pair at random and builds a random direction inside that
    /// region's angle range. With no pair, it falls back to the first name match (or an empty
    /// shot), a random one of the first 12 regions, and BallCanBeHit set to false. The returned
    /// shot always has m_vShotDirection set.
    /// </summary>
    internal CBatsmanAnimationData GetBattingAIAnimationFor(string a_Region, string a_Grid)
    {
        //Get the TypeOfBatsman, Grid To Hit and Region To hit Data
        List<int> lstTypeOfRegion = new List<int>();
        // Collects the region indices marked active for this grid and the batsman's tier. Only the
        // first grid entry and the first tier entry that match are read.
        foreach (CBatsmanBattingAIHitRegionData hitRegionData in BatsmanModuleHandler.m_BattingAIHitRegionData)
        {
            // a_Grid is compared with the grid enum's name, for example "B2". An empty grid
            // matches nothing, leaving no active regions and sending the call to the fallback.
            if (hitRegionData.m_GridType.ToString() == a_Grid)
            {
                foreach (CBatsmanAITypeRegions typeRegion in hitRegionData.m_BatsmanTypeRegions)
                {
                    if (typeRegion.m_eBatsmanType == IGPlayer.BattingTier)
                    {
                        // rIndex is the position in m_RegionType. For example, the flags [false,
                        // true, true] add the regions 1 and 2.
                        int rIndex = 0;
                        foreach (bool isRegionActive in typeRegion.m_RegionType)
                        {                            
                            if(isRegionActive == true)
                            {
                                lstTypeOfRegion.Add(rIndex);
                            }
                            rIndex++;
                        }
                        break;
                    }
                }
                break;
            }
        }
        // BallCanBeHit is set to true before the search, and only the fallback below sets it back
        // to false.
        CGameSettings.BallCanBeHit = true;

        //Find All Animation From The Blend Tree And Collect It In A List
        List<CBatsmanAnimationData> lstRegionWiseShot = new List<CBatsmanAnimationData>();
        // Candidates are filtered by m_Region text within the animation name, such as "h2" inside
        // "h2_r5_...".
        foreach (CBatsmanAnimationData shot in BatsmanModuleHandler.m_LstOfAnimations)
        {
            if (IsAnimationFromBlendTree(shot.m_Animation.ToString(), a_Region))
            {
                lstRegionWiseShot.Add(shot);
            }
        }

        //Collect All the animation name based on the List of regions 
        float minAngle = 0.0f;
        float maxAngle = 0.0f;
        List<CBatsmanAnimationData> lstRegionAnimation = new List<CBatsmanAnimationData>();
        List<int> lstTypeOfMatchingRegion = new List<int>();
        // If either list is empty, the pairing is skipped, lstRegionAnimation stays empty and the
        // fallback runs.
        if (lstRegionWiseShot.Count >= 1 && lstTypeOfRegion.Count >= 1)
        {
            //Get Matching Shot..If Not Get Random shot  as per Grid
            for (int l = 0; l < lstTypeOfRegion.Count; l++)
            {
                for (int k = 0; k < lstRegionWiseShot.Count; k++)
                {
                    // A shot is added once for each active region it covers, so shots covering
                    // several active regions are more likely to be picked at random. The two lists
                    // stay index-parallel.
                    for (int j = 0; j < lstRegionWiseShot[k].m_LstRegion.Count; j++)
                    {
                        // A shot's m_LstRegion is read by the same index as the tier's region
                        // flags, so both lists must use one region order.
                        if (lstRegionWiseShot[k].m_LstRegion[j] && lstTypeOfRegion[l] == j)
                        {
                            lstRegionAnimation.Add(lstRegionWiseShot[k]);
                            lstTypeOfMatchingRegion.Add(lstTypeOfRegion[l]);
                        }
                    }
                }
            }
        }

        //custom Random All Available
        int animIndex = 0;
        if (lstRegionAnimation.Count >= 1)
        {
            // The int Random.Range excludes its upper bound, so any candidate index is valid.
            animIndex = Random.Range(0, lstRegionAnimation.Count);
            CBatsmanAnimationData selectedShot = lstRegionAnimation[animIndex];
            selectedShot = BlendTreeContactPointCalculation(selectedShot);

            //Load the Particular Angle (Min and Max)
            for (int i = 0; i < BatsmanModuleHandler.m_BattingRegionData.Count; i++)
            {
                // The stored region is a position in m_BattingRegionData, not a region id. The id
                // is read from that entry.
                if (i == lstTypeOfMatchingRegion[animIndex])
                {
                    // These limits bound the random direction below. The float Random.Range
                    // includes its upper end and 1 is added to it, so a region from 30 to 60
                    // yields an angle between 30 and 61.
                    minAngle = BatsmanModuleHandler.m_BattingRegionData[i].m_MinAngle;
                    maxAngle = BatsmanModuleHandler.m_BattingRegionData[i].m_MaxAngle;
                    RegionSeleted = BatsmanModuleHandler.m_BattingRegionData[i].m_RegionId;
                    break;
                }
            }
            // From InitiateBattingAIShots, a_Grid and m_Grid are the same string, so this reports
            // text such as "B2,B2". The caller then reports again and replaces this text.
            CGameFSM.Instance.SetRegionAndGridInfo("r" + RegionSeleted.ToString(), a_Grid + "," + m_Grid);
            //Finally Create a Directional Shot Vector
            float startAngle = Random.Range(minAngle, maxAngle + 1);          
            // Angle 0 gives (0,0,-1) and 90 gives (-1,0,0). X is mirrored afterwards for
            // left-handers.
            Vector3 direction = Quaternion.Euler(0, startAngle, 0) * Vector3.back;
            //Flip Flop in case of Left
            if (BatHand.Left == IGPlayer.PlayerModelDetail.m_eBattingHand)
            {
                direction = new Vector3(-1 * direction.x, direction.y, direction.z);
            }
            // The direction is stored on the shared shot entry, where InitiateBattingAIShots reads
            // it and normalizes it.
            selectedShot.m_vShotDirection = direction;

            return selectedShot;
        }
        else
        {
            DebugUtils.Log("Animation Not found ..Setting Default Animation ..Shot won't be hit. DEBUG DATA : REGION : "+m_Region+" GRID : "+m_Grid, 0, DebugCategory.ALL);
            //Setting a Default Animation
            CBatsmanAnimationData animationToBe = new CBatsmanAnimationData();

            // If no animation matches, the fallback plays a fresh, empty CBatsmanAnimationData.
            foreach (CBatsmanAnimationData shot in BatsmanModuleHandler.m_LstOfAnimations)
            {
                if (IsAnimationFromBlendTree(shot.m_Animation.ToString(), a_Region))
                {
                    animationToBe = shot;
                    break;
                }
            }
            animationToBe = BlendTreeContactPointCalculation(animationToBe);
            // The fallback picks any of 12 regions, so m_BattingRegionData needs at least 12
            // entries. The shot is still animated, but BallCanBeHit is false and the blend sits
            // mid-tree.
            int r = Random.Range(0,12);
            
                minAngle = BatsmanModuleHandler.m_BattingRegionData[r].m_MinAngle;
                maxAngle = BatsmanModuleHandler.m_BattingRegionData[r].m_MaxAngle;
                RegionSeleted = BatsmanModuleHandler.m_BattingRegionData[r].m_RegionId;
            
             CGameFSM.Instance.SetRegionAndGridInfo("r" + RegionSeleted.ToString(), a_Grid + "," + m_Grid);
            //Finally Create a Directional Shot Vector
            float g_startAngle = Random.Range(minAngle, maxAngle + 1);
            Vector3 g_direction = Quaternion.Euler(0, g_startAngle, 0) * Vector3.back;
            //Flip Flop in case of Left
            if (BatHand.Left == IGPlayer.PlayerModelDetail.m_eBattingHand)
            {
                g_direction = new Vector3(-1 * g_direction.x, g_direction.y, g_direction.z);
            }
            animationToBe.m_vShotDirection = g_direction;

            CGameSettings.BallCanBeHit = false;
            // The weight is set on the handler's Striker rather than on this instance. The two are
            // the same object when this batsman is the striker.
            if (BatsmanModuleHandler.Striker)
            {
                BatsmanModuleHandler.Striker.m_ShotAnimationWeight = 0.5f;
            }

            return animationToBe;
        }
    }

    /// <summary>
    /// Sets the AI shot's power and elevation for this ball. GetStrikerElevationAngle may later
    /// rewrite Elevation for the deflection shots.
    /// </summary>
    internal void SetBatsmanAIShotAttribute(float a_Strength, float a_Elevation)
    {
        Strength = a_Strength;
        Elevation = a_Elevation;
    }

    /// <summary>
    /// Animation event fired when each batsman finishes a run leg.
    /// M_iBothBatsmanRunCompletedCounter reaches 2 once both have arrived.
    /// </summary>
    internal void AnimEventOnCompleteRun()
    {
        // During a run-out the completed leg is not counted.
        if (CGameSettings.WicketType == CGameSettings.EWicketType.RUNOUT)
            return;

        if (!CGameSettings.m_bCancelTheRunNow)
        {
            // Each batsman's event adds one to the shared counter, and the striker and non-striker
            // running scores are kept apart.
            CGameSettings.m_iBothBatsmanRunCompletedCounter++;
            if (m_bIsStriker)
            {
                CGameSettings.m_iStrikerScoreForRunning++;
                // On a normal run the batsman is marked as having completed and arrived. On a
                // consecutive run the target end is flipped instead.
                if (BatsmanModuleHandler.GetStrikerState() != CStrikerState.StateEvents.ConsecutiveRun)
                {
                    CGameSettings.m_bStrikerARunCompleted = true;
                    ChangedRunningToReachedStatus();
                }

                if (BatsmanModuleHandler.GetStrikerState() == CStrikerState.StateEvents.ConsecutiveRun)
                {
                    ChangeConsecutiveRunStatus();
                }
            }
            else
            {
                CGameSettings.m_iNonStrikerScoreForRunning++;
                if (BatsmanModuleHandler.GetNonStrikerState() != CNonStrikerState.StateEvents.ConsecutiveRun)
                {
                    CGameSettings.m_bNonStrikerARunCompleted = true;
                    ChangedRunningToReachedStatus();
                }

                if (BatsmanModuleHandler.GetNonStrikerState() == CNonStrikerState.StateEvents.ConsecutiveRun)
                {
                    ChangeConsecutiveRunStatus();
                }
            }
        }
        else
        {
            // A cancel is cleared only on its second event, once both batsmen have turned back.
            // Both batsmen are then marked as having completed.
            if (CGameSettings.m_bCancelTheRunNow)
            {
                CGameSettings.m_CancelRunCounter++;
                if (CGameSettings.m_CancelRunCounter > 1)
                {
                    CGameSettings.m_CancelRunCounter = 0;
                    CGameSettings.m_bCancelTheRunNow = false;
                    CGameSettings.m_bBatsmanCrossOverDone = false;
                    CGameSettings.m_bStrikerARunCompleted = true;
                    CGameSettings.m_bNonStrikerARunCompleted = true;
                }
            }

            // Every event that arrives during a cancel also marks running as stopped, whether or
            // not the cancel has cleared yet.
            CGameSettings.m_bBatsmanRunningStarted = false;
        }

        // When both legs are done, and not on a stumping, the run is scored, the counters reset,
        // and a queued continuous run is started.
        if (CGameSettings.m_iBothBatsmanRunCompletedCounter > 1 && !CGameSettings.m_bOnWKStumped)
        {
            // CheckBoundaryHit may add one to ScoreScored, and m_ProvisionalRuns is raised
            // separately below, so each completed run updates both.
            CheckBoundaryHit();
            // Checking if either of them are in running state
            if (BatsmanModuleHandler.GetStrikerState() == CStrikerState.StateEvents.ConsecutiveRun ||
                BatsmanModuleHandler.GetNonStrikerState() == CNonStrikerState.StateEvents.ConsecutiveRun)
            {
                // Running stays flagged while either batsman is already in a consecutive run, so
                // the next leg continues without restarting.
                CGameSettings.m_bBatsmanRunningStarted = true;
            }
            else
            {
                CGameSettings.m_bBatsmanRunningStarted = false;
            }
            CGameSettings.m_bBatsmanCrossOverDone = false;
            CGameSettings.m_iBothBatsmanRunCompletedCounter = 0;
            BatsmanModuleHandler.m_ProvisionalRuns = BatsmanModuleHandler.m_ProvisionalRuns + 1;

            // OnStartQueuedContinuousRun reads m_bQueueContinuousRun, so the flag is cleared only
            // after that call.
            OnStartQueuedContinuousRun();
            CGameSettings.m_bQueueContinuousRun = false;
        }
        else if (CGameSettings.m_bOnWKStumped)
        {
            // On a stumping the counter is only reset, and no run is scored or counted as
            // provisional.
            CGameSettings.m_iBothBatsmanRunCompletedCounter = 0;
        }
    }

    /// <summary>
    /// Only a running status becomes a reached status; other values stay unchanged.
    /// </summary>
    private void ChangedRunningToReachedStatus()
    {
        switch (ERunningStatus)
        {
            case m_eRunningStatus.RunningForNonStrikerEnd:
                ERunningStatus = m_eRunningStatus.ReachedNonStrikerEnd;
                break;
            case m_eRunningStatus.RunningForStrikerEnd:
                ERunningStatus = m_eRunningStatus.ReachedStrikerEnd;
                break;

        }
    }

    /// <summary>
    /// On a consecutive run the target end flips and the batsman keeps running.
    /// </summary>
    private void ChangeConsecutiveRunStatus()
    {
        switch (ERunningStatus)
        {
            case m_eRunningStatus.RunningForNonStrikerEnd:
                ERunningStatus = m_eRunningStatus.RunningForStrikerEnd;
                break;
            case m_eRunningStatus.RunningForStrikerEnd:
                ERunningStatus = m_eRunningStatus.RunningForNonStrikerEnd;
                break;
        }
    }

    private void CheckBoundaryHit()
    {
        Transform ball = GameModuleHandler.BallModuleHandler.Ball.transform;
        // The distance is the ball's length from the world origin across all three axes, so height
        // counts toward the boundary test.
        float distance = ball.position.magnitude;

        // A run counts only while the ball lies within m_BoundaryCheck of the origin, with no
        // run-out and no cancel pending.
        if (distance < CGameSettings.m_BoundaryCheck && CGameSettings.WicketType != CGameSettings.EWicketType.RUNOUT && !CGameSettings.m_bCancelTheRunNow)
        {
            CGameSettings.ScoreScored += 1;
        }
    }

    /// <summary>
    /// When a continuous run was queued, both batsmen are switched to Run together through the FSM.
    /// Otherwise nothing happens.
    /// </summary>
    internal void OnStartQueuedContinuousRun()
    {
        if (CGameSettings.m_bQueueContinuousRun)
        {
            CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.Run);
            CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.Run);
        }
    }



    #endregion

    #region GetAndSet
    /// <summary>
    /// Returns the column grid from SetGridAndRegionCalculations, for example "B2". It is null
    /// before the first calculation and empty when the ball fits no cell.
    /// </summary>
    public string GridToHit
    {
        get
        {
            return m_Grid;
        }
    }

    #region ColliderFunctions
    /// <summary>
    /// All five colliders must be assigned; a null one throws here.
    /// </summary>
    public void EnableAllColliders()
    {
        m_Box1.enabled = true;
        m_Box2.enabled = true;
        m_Box3.enabled = true;
        m_Box4.enabled = true;
        m_Box5.enabled = true;
    }


    public void DisableAllColliders()
    {
        m_Box1.enabled = false;
        m_Box2.enabled = false;
        m_Box3.enabled = false;
        m_Box4.enabled = false;
        m_Box5.enabled = false;
    }
    #endregion
    #endregion

    #region GameEvents

    /// <summary>
    /// Animation event at the end of the entry clip. It does nothing when SkipButtonPress is set;
    /// otherwise it removes the skip page and hands over to the batting-or-bowling check.
    /// </summary>
    internal void AnimEventOnBatsmanEntryCompleted()
    {
        if (!CGameFSM.Instance.SkipButtonPress)
        {
            CGameFSM.Instance.RemoveSkipPage();
            CGameModuleHandler.Instance.CheckBattingOrBowling();
        }
    }

    /// <summary>
    /// At the end of the exit clip, the player's batting side goes to batting selection. Otherwise
    /// the first two batsmen are assigned and the entry state starts.
    /// </summary>
    internal void AnimEventOnBatsmanExitCompleted()
    {
        if (!CGameFSM.Instance.SkipButtonPress)
        {
            CGameFSM.Instance.RemoveSkipPage();
            if (CGameSettings.IsPlayerBatting)
            {
                CGameModuleHandler.Instance.InGameChangeStateTo(CInGameState.StateEvents.BattingSelectionState);
            }
            else
            {
                CGameModuleHandler.Instance.AssignStrikerAndNonStriker(0, 0, true);
                CGameModuleHandler.Instance.InGameChangeStateTo(CInGameState.StateEvents.BatsmanEntry);
            }
        }
    }

    /// <summary>
    /// Runs BatsmanEntryCompleted as a coroutine, so it only runs on to completion while this
    /// GameObject stays active.
    /// </summary>
    internal void AnimEventStrikerBatsmanGameEntry()
    {
        StartCoroutine(BatsmanEntryCompleted());
    }

    /// <summary>
    /// Waits one frame end before starting play, so entry work done this frame finishes first.
    /// </summary>
    IEnumerator BatsmanEntryCompleted()
    {
        yield return new WaitForEndOfFrame();
        if (!CGameFSM.Instance.SkipButtonPress)
        {
            CGameFSM.Instance.RemoveSkipPage();
            // When skip is not pressed, both checks pass, so RemoveSkipPage runs twice before
            // GamePlayStartHandler.
            if (!CGameFSM.Instance.SkipButtonPress)
            {
                CGameFSM.Instance.RemoveSkipPage();
                CGameFSM.Instance.GamePlayStartHandler();
            }
        }
    }

    /// <summary>
    /// This handler is empty. Clips that fire this event reach it, and nothing happens.
    /// </summary>
    internal void AnimEventNonStrikerBatsmanGameEntry()
    {
    }

    /// <summary>
    /// Hides the loading page when the entry begins and then adds the skip page. The exit version
    /// only adds the skip page.
    /// </summary>
    internal void AnimEventAddEntrySkipPage()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.Loading_PAGE);
        CGameFSM.Instance.AddSkippage();
    }

    internal void AnimEventAddExitSkipPage()
    {
        CGameFSM.Instance.AddSkippage();
    }

    #endregion

    /// <summary>
    /// These are the instantiated controllers for each role and hand. CreateControllerAndAvatar
    /// creates them, and DetroyAnimationControllers destroys them one role at a time. After a
    /// destroy, Manually_CreateControllerAndAvatar must run before AssignControllerAndAvatar picks
    /// from that role again.
    /// </summary>
    private UnityEngine.RuntimeAnimatorController m_StrikerRunTimeAnimControllerRightHanded = null;
    private UnityEngine.RuntimeAnimatorController m_StrikerRunTimeAnimControllerLeftHanded = null;
    private UnityEngine.RuntimeAnimatorController m_NonStrikerRunTimeAnimControllerRightHanded = null;
    private UnityEngine.RuntimeAnimatorController m_NonStrikerRunTimeAnimControllerLeftHanded = null;

    /// <summary>
    /// The default is the striker role until AssignControllerAndAvatar is called. m_Hash stays null
    /// until CreateControllerAndAvatar runs.
    /// </summary>
    private bool m_bIsStriker = true;
    private CHashId m_Hash = null;

    /// <summary>
    /// These hold the state for each ball. SetBallTargetPosition sets the ball target. The region
    /// ("H1" to "H3") and the grid (for example "B2") are computed from it, and either one can be
    /// empty. Both strings start as null.
    /// </summary>
    private Vector3 m_BallTargetPosition;
    private string m_Region = null;
    private string m_Grid = null;

    /// <summary>
    /// This is the public backing field of RegionSeleted, so the Inspector and other code can
    /// change the table row directly.
    /// </summary>
    public int m_RegionSeleted = 0;

    private Transform m_transform = null;
    private bool m_bShotPlayed = false;

    public GameObject m_RightHandBone;
    public GameObject m_LeftHandBone;

    public float Speed = 7.5f;

    /// <summary>
    /// Returns -1 when the current shot is not in the perfect-region list. M_currentShotData must
    /// be set.
    /// </summary>
    internal int GetAnimationIndexForCurrentShotForVisibility()
    {
        List<PerfectRegionAnimationElement> list = BatsmanModuleHandler.m_PerfectRegionData.m_lstAnimations;
        // The first matching index is returned, so a duplicate of the same animation later in the
        // list is never returned.
        for (int i = 0; i < list.Count; i++)
        {
            if (m_currentShotData.m_Animation == list[i].m_BatsmanAnimations)
            {
                return i;
            }
        }
        return -1;
    }
}
