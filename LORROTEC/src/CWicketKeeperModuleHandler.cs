/*
 * Owns the wicket-keeper avatar and drives its fielding behaviour. Setup coroutines spawn the
 * keeper from Resources, copy its identity and visuals from the fielding side's match data and
 * destroy one of its two shadow objects. Once a keeper exists, OnStart initialises the state
 * machine and loads the XML animation table that the catch and stumping lookups search. Frame
 * updates go to the keeper, and fixed updates go to the state machine and then the keeper. Per
 * delivery, InitiateWicketkeeping picks a catch animation and times the side-step from the ball
 * trajectory; after a throw, SetBallThrowTime picks a stumping animation and schedules or speeds
 * up the collect.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CWicketKeeperModuleHandler : CBaseModuleHandler
{
    /// <summary>
    /// State machine that receives the keeper's state changes; OnFixGameUpdate ticks it, and
    /// ChangeStateTo forwards to it unless the keeper is fielding.
    /// </summary>
    public CWicketKeeperFSM WicketKeeperFSM;
    /// <summary>
    /// Parent transform for the spawned keeper; both setup coroutines reparent the new instance
    /// under it.
    /// </summary>
    public GameObject m_WicketKeeperrHolder;
    /// <summary>
    /// ID the keeper had at avatar setup; -1 means no setup has recorded one, which
    /// IsOriginalKeeperKeeping treats as the original keeper still keeping.
    /// </summary>
    public int m_OriginalWicketkeeperID = -1;

    /// <summary>
    /// Spawned keeper component; null until a setup coroutine finishes, and OnStart, cleanup and
    /// the update forwards check it before use.
    /// </summary>
    private CWicketKeeper m_WicketKeeperInstance;

    public CWicketKeeper WicketKeeper
    {
        get { return m_WicketKeeperInstance; }
        set { m_WicketKeeperInstance = value; }
    }

    /// <summary>
    /// Seconds the fielder's throw takes to reach the keeper, stored by SetBallThrowTime and
    /// compared against the stumping animation's catch time.
    /// </summary>
    public float m_ThrowTimeToReachWicketKeeper;
    /// <summary>
    /// Only the x component is used, as the lateral target passed to the keeper's own
    /// MoveWicketKeeper.
    /// </summary>
    public Vector3 m_vPositionToMove = Vector3.zero;
    /// <summary>
    /// Catch animation chosen per delivery by SetAnimationForWicketkeeper; its catch frame and
    /// catch position time both the side-step and the missed-ball collect.
    /// </summary>
    public CWicketKeeperAnimationData m_CatchAnimation;

    /// <summary>
    /// Grid name matched case-insensitively as a substring of animation names when choosing the
    /// catch animation.
    /// </summary>
    public string m_Grid;
    /// <summary>
    /// XML source of the animation table; when not assigned, LoadAnimationsData loads it from the
    /// Resources path in game settings.
    /// </summary>
    public TextAsset itemXMLFile;
    /// <summary>
    /// Deserialised animation table, null until LoadAnimationsData runs; the catch-animation
    /// fallback reads element 0, so the table must not be empty.
    /// </summary>
    public List<CWicketKeeperAnimationData> m_LstOfAnimations = null;
    /// <summary>
    /// While true, ChangeStateTo drops requests, but paths that call WicketKeeperFSM.ChangeStateTo
    /// directly are not blocked; OnStop resets it to false.
    /// </summary>
    public bool m_bWicketKeeperFielding { get; set; }

    protected override void OnStart()
    {
        base.OnStart();

        CGameSettings.LoadingText = "Wicketkeeper Tightening the pads";

        // Nothing in OnStart runs until a setup coroutine has created the keeper.
        if (m_WicketKeeperInstance != null)
        {
            m_WicketKeeperInstance.DoStart();

            // The state machine and animation table are set up in the first innings and in a
            // resumed second innings; a second innings that is not a resume skips both.
            if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
            {
                WicketKeeperFSM.Init();
                LoadAnimationsData();
            }
            else if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)
            {
                if (CGameSettings.ResumeMatch)
                {
                    WicketKeeperFSM.Init();
                    LoadAnimationsData();
                }
            }

            // The idle pose is applied whichever innings branch ran.
            WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicket_keeper_idle);

            if (WicketKeeper != null)
            {
                WicketKeeper.DoStart();
            }
        }
    }

    public void LoadAnimationsData()
    {
        // An inspector-assigned file takes priority over the Resources lookup.
        if (itemXMLFile == null)
            itemXMLFile = Resources.Load(CGameSettings.WicketkeeperAnimDataFilePath, typeof(TextAsset)) as TextAsset;

        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<CWicketKeeperAnimationData>));

        using (StringReader reader = new StringReader(itemXMLFile.text))
        {
            List<CWicketKeeperAnimationData> animData = xmlSerializer.Deserialize(reader) as List<CWicketKeeperAnimationData>;

            // Each catch position is converted in place by the utility before the list is stored,
            // so every m_vCatchPosition read later is already in Unity coordinates.
            foreach (CWicketKeeperAnimationData item in animData)
            {
                Vector3 v = CUtilities.ConvertMartinThomasVectorsToUnityVectors(item.m_vCatchPosition);
                item.m_vCatchPosition = v;

            }
            // Replaces any earlier table, so calling this again reloads and reconverts everything
            // from the text.
            m_LstOfAnimations = animData;

        }
    }

    public override IEnumerator SetupAvatar()
    {
        base.SetupAvatar();

        CGameSettings.LoadingText = "WicketKeeper Warming Up";

        // Yielding on the async request lets loading run across frames; the asset is instantiated
        // only after the request completes.
        ResourceRequest aRequest = Resources.LoadAsync("MainCharacters/wicketkeeper_generic");
        yield return aRequest;

        GameObject aInstance = Instantiate(aRequest.asset) as GameObject;
        // The prefab must carry a CWicketKeeper component, since the following lines use it
        // without a null check; the team data below is the side not batting, the opponent's when
        // the player bats, otherwise the user's.
        m_WicketKeeperInstance = aInstance.GetComponent<CWicketKeeper>();

        // retrieving and populating the match data
        CMatchDataVO aTeamData = CGameSettings.IsPlayerBatting ? CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData : CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

        //fetching the saved ids from the match data, the userselected catcher ids are required for resume matches
        m_WicketKeeperInstance.IGPlayer.m_iID = aTeamData.GetWicketKeeperId();
        // Recording the ID here lets IsOriginalKeeperKeeping later detect that a different
        // player's ID has been put on the keeper.
        m_OriginalWicketkeeperID = m_WicketKeeperInstance.IGPlayer.m_iID;

        // setting up the visual data - if then the playerid is 0, sets up generic visuals for the current player role.
        aTeamData.SetWicketkeeperData(m_WicketKeeperInstance, CGameFSM.Instance.IsUserTeam(aTeamData));

        // assigning a name to the game object
        m_WicketKeeperInstance.name = m_WicketKeeperInstance.IGPlayer.m_strPlayerName;

        // assigning to the holder transform
        m_WicketKeeperInstance.transform.parent = m_WicketKeeperrHolder.transform;

        // shadow enabling and destroying to set realtime or night shadows 
        ApplyShadowBasedOnTheStadiumMode(m_WicketKeeperInstance);
    }

    /// <summary>
    /// Repeats SetupAvatar step for step for resumed matches; keep the two in step when editing
    /// either.
    /// </summary>
    public override IEnumerator Resume_SetupAvatar()
    {
        base.Resume_SetupAvatar();

        CGameSettings.LoadingText = "WicketKeeper Warming Up";

        ResourceRequest aRequest = Resources.LoadAsync("MainCharacters/wicketkeeper_generic");
        yield return aRequest;

        GameObject aInstance = Instantiate(aRequest.asset) as GameObject;
        m_WicketKeeperInstance = aInstance.GetComponent<CWicketKeeper>();

        // retrieving and populating the match data
        CMatchDataVO aTeamData = CGameSettings.IsPlayerBatting ? CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData : CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

        //fetching the saved ids from the match data, the userselected catcher ids are required for resume matches
        m_WicketKeeperInstance.IGPlayer.m_iID = aTeamData.GetWicketKeeperId();
        m_OriginalWicketkeeperID = m_WicketKeeperInstance.IGPlayer.m_iID;

        // setting up the visual data - if then the playerid is 0, sets up generic visuals for the current player role.
        aTeamData.SetWicketkeeperData(m_WicketKeeperInstance, CGameFSM.Instance.IsUserTeam(aTeamData));

        // assigning a name to the game object
        m_WicketKeeperInstance.name = m_WicketKeeperInstance.IGPlayer.m_strPlayerName;

        // assigning to the holder transform
        m_WicketKeeperInstance.transform.parent = m_WicketKeeperrHolder.transform;

        // shadow enabling and destroying to set realtime or night shadows 
        ApplyShadowBasedOnTheStadiumMode(m_WicketKeeperInstance);
    }


    public override void DestroyAvatar()
    {
        base.DestroyAvatar();
        // Unlike the OnStop cleanup, this path does not destroy the keeper's animation controllers
        // before stopping it.
        DestroyWicketkeeper();
    }

    /// <summary>
    /// Destroys one shadow object and keeps the other: stadium IDs 4 and 5 destroy
    /// m_RealTimeShadowObject, and any other ID destroys m_NightShadowObject. A null keeper or an
    /// already missing object is skipped.
    /// </summary>
    private void ApplyShadowBasedOnTheStadiumMode(CWicketKeeper a_WicketKeeper)
    {
        // take the values from game settings-> stadium id to determine wether to apply "real time shadows" or "night shadows"
        if ((CGameSettings.CurrentStadiumID == 4) || (CGameSettings.CurrentStadiumID == 5))
        {
            // if use real time shadows - destroying the night shadows
            if (a_WicketKeeper != null)
            {
                if (a_WicketKeeper.m_RealTimeShadowObject != null)
                {
                    Destroy(a_WicketKeeper.m_RealTimeShadowObject);
                }
            }
        }
        else
        {
            // if use night shadows - destroying the real time shadows
            if (a_WicketKeeper != null)
            {
                if (a_WicketKeeper.m_NightShadowObject != null)
                {
                    Destroy(a_WicketKeeper.m_NightShadowObject);
                }
            }
        }
    }

    // method to destroy the wicketkeeper player
    void DestroyWicketkeeper()
    {
        // The field is not cleared here; Unity's null comparison reports the keeper as null only
        // after the deferred Destroy runs at the end of the frame.
        if (WicketKeeper != null)
        {
            WicketKeeper.DoStop();
            Destroy(WicketKeeper.gameObject);
        }
    }

    // module stop event call
    protected override void OnStop()
    {
        // Cleared before cleanup so that a later run of the module starts with state changes
        // unblocked.
        m_bWicketKeeperFielding = false;
        CleanupWicketKeeperModule();
        base.OnStop();
    }

    // cleans up all the resources associated with the Wicketkeeper module handler
    void CleanupWicketKeeperModule()
    {
        if (m_WicketKeeperInstance == null)

            return;

        // Animation controllers are torn down before DoStop and destruction; DestroyAvatar's path
        // skips this step.
        WicketKeeper.DetroyAnimationControllers();
        WicketKeeper.DoStop();
        Destroy(WicketKeeper.gameObject);
    }

    // module game update call
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        if (WicketKeeper != null)
        {
            // Only the keeper gets the frame update; the state machine is ticked in
            // OnFixGameUpdate instead.
            WicketKeeper.GameUpdate(a_fDeltaTime);
        }
    }

    // module change state call
    internal void ChangeStateTo(CWicketKeeperState.EStateEvents a_stateEvent)
    {
        // Requests made while the keeper is fielding are dropped, not queued.
        if (m_bWicketKeeperFielding == true) return;

        WicketKeeperFSM.ChangeStateTo(a_stateEvent);
    }

    // module fix game update call
    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);

        if (WicketKeeperFSM != null)
        {
            // The state machine ticks before the keeper, and the keeper's fixed update is skipped
            // entirely when no state machine is assigned.
            WicketKeeperFSM.FixGameUpdate(a_fDeltaTime);

            if (WicketKeeper != null)
            {
                WicketKeeper.FixGameUpdate(a_fDeltaTime);
            }
        }
    }

    /// <summary>
    /// Plays the positioning clip for the area the ball was hit to. Back-left, right side,
    /// front-right and front-left share one clip, and back-right and left side share the other; any
    /// other area leaves the current animation playing.
    /// </summary>
    internal void OnWicketKeeperWaitForThrowState()
    {
        switch (CGameSettings.m_eWKBallHitArea)
        {
            case CGameSettings.EWKBallHitArea.BackLeftArea:
                WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_taking_position_for_stumping_alert_front_backleft_left);
                break;
            case CGameSettings.EWKBallHitArea.RightSideArea:
                WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_taking_position_for_stumping_alert_front_backleft_left);
                break;
            case CGameSettings.EWKBallHitArea.FrontRightArea:
                WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_taking_position_for_stumping_alert_front_backleft_left);
                break;
            case CGameSettings.EWKBallHitArea.FrontLeftArea:
                WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_taking_position_for_stumping_alert_front_backleft_left);
                break;
            case CGameSettings.EWKBallHitArea.BackRightArea:
                WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_taking_position_for_stumping_alert_backright_right);
                break;
            case CGameSettings.EWKBallHitArea.LeftSideArea:
                WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_taking_position_for_stumping_alert_backright_right);
                break;
        }
    }

    internal void MoveWicketKeeper(float a_BallTravelTime)
    {
        // No side-step starts when the keeper is set to miss the ball.
        if (!CGameSettings.m_bWicketkeeperMissTheBall)
        {
            switch (CGameSettings.m_eWKSideMovement)
            {
                case CGameSettings.EWicketkeeperMovement.LeftSideMovement:
                    // Weight 0 for left and 1 for right selects the direction; DoNotMove and any
                    // other value leave the keeper in place.
                    WicketKeeper.m_MovementWeight = 0;
                    WicketKeeper.MoveWicketKeeper(a_BallTravelTime, m_vPositionToMove.x);

                    // The delay is a fixed 0.01 s; the ball travel time only goes to the keeper's
                    // own move.
                    StartCoroutine(InitiateWKMovement(0.01f));

                    break;
                case CGameSettings.EWicketkeeperMovement.RightSideMovement:
                    WicketKeeper.m_MovementWeight = 1;
                    WicketKeeper.MoveWicketKeeper(a_BallTravelTime, m_vPositionToMove.x);

                    StartCoroutine(InitiateWKMovement(0.01f));
                    break;
                case CGameSettings.EWicketkeeperMovement.DoNotMove:
                    break;
            }
        }
    }


    private IEnumerator InitiateWKMovement(float a_BallTravelTime1)
    {
        yield return new WaitForSeconds(a_BallTravelTime1);
        WicketKeeper.PlayAnimation(CAnimationEnums.WicketKeeperAnimation.wicket_keeper_moving);
    }

    /// <summary>
    /// Picks the stumping clip for the hit area, then compares the throw's arrival time with the
    /// time the clip takes to reach its catch frame. The result decides when the collect plays and
    /// how fast.
    /// </summary>
    internal void SetBallThrowTime(float a_Time)
    {
        m_ThrowTimeToReachWicketKeeper = a_Time;

        // Back-left, back-right and left side each have their own stumping clip, while
        // front-right, front-left and right side share the front/right clip. With no match,
        // m_RunoutCatchAnimation keeps whatever it held before.
        foreach (CWicketKeeperAnimationData dataToFind in m_LstOfAnimations)
        {
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.BackLeftArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_backleftside)
            {
                WicketKeeper.m_RunoutCatchAnimation = dataToFind;
                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.BackRightArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_backrightside)
            {
                WicketKeeper.m_RunoutCatchAnimation = dataToFind;
                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.FrontRightArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_frontside_n_rightside)
            {
                WicketKeeper.m_RunoutCatchAnimation = dataToFind;
                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.FrontLeftArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_frontside_n_rightside)
            {
                WicketKeeper.m_RunoutCatchAnimation = dataToFind;
                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.RightSideArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_frontside_n_rightside)
            {
                WicketKeeper.m_RunoutCatchAnimation = dataToFind;
                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.LeftSideArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_leftside)
            {
                WicketKeeper.m_RunoutCatchAnimation = dataToFind;
                break;
            }
        }
        // Catch frame converted to seconds at 30 frames per second; for example, frame 24 gives
        // 0.8 s.
        float forIng = (WicketKeeper.m_RunoutCatchAnimation.m_iCatchFrameNumber / 30f);
        float throwCatchGap = m_ThrowTimeToReachWicketKeeper - forIng;
        // Reset to normal speed on each throw; only the early-throw collect branch changes it.
        CGameSettings.m_WicketkeeperAnimationTargetSpeed = 1f;

        // The throw arrives before the catch frame: 0.5 s against 0.8 s sets speed 0.8 / 0.5 =
        // 1.6, so the clip reaches its catch frame as the ball arrives, and the state changes at
        // once. When a throw-at end is set, the keeper goes to relax idle instead at speed 1.
        if (m_ThrowTimeToReachWicketKeeper < forIng)
        {
            if (CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.None)
            {
                CGameSettings.m_WicketkeeperAnimationTargetSpeed = forIng / m_ThrowTimeToReachWicketKeeper;
                WicketKeeperFSM.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperCollectFromFielderState);
            }
            else
            {
                WicketKeeperFSM.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperRelaxIdleState);
            }
        }
        else
        {
            // The throw arrives after the catch frame: 1.2 s against 0.8 s fires the trigger 0.4 s
            // later at normal speed. Invoke resolves the method by name, so renaming
            // InvokeCatchAnimationTrigger breaks this without a compile error.
            Invoke("InvokeCatchAnimationTrigger", throwCatchGap);
        }
    }

    /// <summary>
    /// Returns where the keeper collects the throw: the hand's current position when no stumping
    /// clip matches the hit area. Otherwise it is a ground-level point at the clip's catch distance
    /// toward the fielding collision point.
    /// </summary>
    internal Vector3 GetWicketKeeperThrowCatchPosition()
    {
        Vector3 catchPosition = WicketKeeper.HandTransform.position;

        foreach (CWicketKeeperAnimationData dataToFind in m_LstOfAnimations)
        {
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.BackLeftArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_backleftside)
            {
                catchPosition = GetWorldCatchPosition(dataToFind.m_vCatchPosition);
                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.BackRightArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_backrightside)
            {
                catchPosition = GetWorldCatchPosition(dataToFind.m_vCatchPosition);
                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.FrontRightArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_frontside_n_rightside)
            {
                catchPosition = GetWorldCatchPosition(dataToFind.m_vCatchPosition);
                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.FrontLeftArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_frontside_n_rightside)
            {
                catchPosition = GetWorldCatchPosition(dataToFind.m_vCatchPosition);

                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.RightSideArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_frontside_n_rightside)
            {
                catchPosition = GetWorldCatchPosition(dataToFind.m_vCatchPosition);

                break;
            }
            if (CGameSettings.m_eWKBallHitArea == CGameSettings.EWKBallHitArea.LeftSideArea && dataToFind.m_Animation == CAnimationEnums.WicketKeeperAnimation.wicketkeeper_stumping_leftside)
            {
                catchPosition = GetWorldCatchPosition(dataToFind.m_vCatchPosition);
                break;
            }
        }
        return catchPosition;
    }

    Vector3 ConvertToWorldCooardinates(Vector3 a_LocalPos)
    {
        // A temporary child of the keeper converts the local offset to world space; Destroy is
        // deferred, so the helper object lingers until the end of the frame.
        GameObject giantBrick = new GameObject();  // Build raw GameObject
        giantBrick.transform.parent = WicketKeeper.transform;

        giantBrick.transform.localPosition = a_LocalPos;

        Vector3 v = giantBrick.transform.position;

        Destroy(giantBrick);

        return v;
    }

    /// <summary>
    /// Only the length of a_CatchPos matters: the result lies that far from the keeper along the
    /// flattened direction to the fielding AI's collision point, at height 1. For example, a keeper
    /// at the origin, a collision point at (3, 2, 4) and an offset of length 2 give direction (0.6,
    /// 0, 0.8) and result (1.2, 1, 1.6).
    /// </summary>
    Vector3 GetWorldCatchPosition(Vector3 a_CatchPos)
    {
        Vector3 v = new Vector3();
        Transform t = WicketKeeper.transform;
        Vector3 position = CGameFSM.ModuleHandler.GetFieldingAIData().CollisionPoint - t.transform.position;

        position.y = 0;
        // If the collision point is at or directly above the keeper, the flattened vector is too
        // short, Normalize yields zero, and the result is the keeper's position at height 1.
        position.Normalize();

        float magnitude = a_CatchPos.magnitude;
        v = t.transform.position + (position * magnitude);
        v.y = 1;

        return v;
    }

    /// <summary>
    /// Fired through Invoke from SetBallThrowTime; it re-reads the throw-at end when it fires, so a
    /// change during the delay selects the other state.
    /// </summary>
    private void InvokeCatchAnimationTrigger()
    {
        if (CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.None)
        {
            WicketKeeperFSM.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperCollectFromFielderState);
        }
        else
        {
            WicketKeeperFSM.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperRelaxIdleState);
        }
    }

    /// <summary>
    /// Takes the first table entry whose name contains both the grid name and the current bowler's
    /// pacer/spinner tag, falling back to entry 0. Either way, the blend weight is computed for it
    /// and it becomes m_CatchAnimation.
    /// </summary>
    internal void SetAnimationForWicketkeeper()
    {
        foreach (CWicketKeeperAnimationData animationDataItem in m_LstOfAnimations)
        {
            if (IsAnimationFromBlendTree(animationDataItem.m_Animation.ToString(), m_Grid))
            {
                m_CatchAnimation = animationDataItem;
                m_CatchAnimation = BlendTreeContactPointCalculation(m_CatchAnimation);
                return;
            }
        }
        m_CatchAnimation = BlendTreeContactPointCalculation(m_LstOfAnimations[0]);
    }

    /// <summary>
    /// Sets the keeper's blend weight for a shot. Each of the twelve H-grid catch animations blends
    /// between two neighbouring extreme clips of the same row and bowler type: Hn1 between a and b,
    /// Hn2 between b and c. Any other animation leaves the weight at 0 and is returned unchanged.
    /// </summary>
    CWicketKeeperAnimationData BlendTreeContactPointCalculation(CWicketKeeperAnimationData a_Shot)
    {
        WicketKeeper.m_ShotAnimationWeight = 0;
        Vector3 leftExtreamContact = Vector3.zero;
        Vector3 rightExtreamContact = Vector3.zero;
        bool isInSwitchCase = false;
        switch (a_Shot.m_Animation)
        {
            case CAnimationEnums.WicketKeeperAnimation.H11_Wicketkeeper_Spinner_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_a1_spinner_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b1_spinner_catch,
                                                out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H12_Wicketkeeper_Spinner_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b1_spinner_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_c1_spinner_catch,
                                                out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H21_Wicketkeeper_Spinner_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_a2_spinner_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b2_spinner_catch,
                                                   out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H22_Wicketkeeper_Spinner_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b2_spinner_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_c2_spinner_catch,
                                                   out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H31_Wicketkeeper_Spinner_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_a3_spinner_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b3_spinner_catch,
                                                   out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H32_Wicketkeeper_Spinner_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b3_spinner_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_c3_spinner_catch,
                                                   out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H11_Wicketkeeper_Pacer_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_a1_pacer_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b1_pacer_catch,
                                               out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H12_Wicketkeeper_Pacer_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b1_pacer_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_c1_pacer_catch,
                                               out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H21_Wicketkeeper_Pacer_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_a2_pacer_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b2_pacer_catch,
                                               out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H22_Wicketkeeper_Pacer_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b2_pacer_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_c2_pacer_catch,
                                               out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H31_Wicketkeeper_Pacer_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_a3_pacer_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b3_pacer_catch,
                                               out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
            case CAnimationEnums.WicketKeeperAnimation.H32_Wicketkeeper_Pacer_Catch:
                GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation.wicketkeeper_b3_pacer_catch, CAnimationEnums.WicketKeeperAnimation.wicketkeeper_c3_pacer_catch,
                                               out leftExtreamContact, out rightExtreamContact, out isInSwitchCase);
                break;
        }

        if (isInSwitchCase)
        {
            // The ball position is sampled at the depth midway between the two extreme contacts.
            float zParameter = ((leftExtreamContact.z + rightExtreamContact.z) / 2);
            Vector3 ballImpact = CGameFSM.Instance.GetBallPositionAsPerBatingGrid(zParameter);

            // Setting the world position before parenting keeps that position, so the temporary
            // object's localPosition is the impact point in the keeper's local space.
            GameObject giantBrick = new GameObject();
            giantBrick.transform.position = ballImpact;
            giantBrick.transform.parent = WicketKeeper.transform;
            ballImpact = giantBrick.transform.localPosition;
            Destroy(giantBrick);

            float xDiff = Mathf.Abs(leftExtreamContact.x - rightExtreamContact.x);
            float yDiff = Mathf.Abs(leftExtreamContact.y - rightExtreamContact.y);
            float zDiff = Mathf.Abs(leftExtreamContact.z - rightExtreamContact.z);

            // Zero spans become 0.001 so that extremes sharing a coordinate cannot cause a
            // division by zero.
            if (xDiff == 0)
                xDiff = 0.001f;

            if (yDiff == 0)
                yDiff = 0.001f;

            if (zDiff == 0)
                zDiff = 0.001f;

            // The weight is the impact's lateral local offset divided by the lateral span between
            // the extremes, with no clamping. For example, a span of 0.5 with local x 0.2 gives
            // 0.4, and local x -0.7 gives 1.4.
            WicketKeeper.m_ShotAnimationWeight = (Mathf.Abs((ballImpact.x / xDiff)));
        }
        return a_Shot;
    }

    /// <summary>
    /// Looks up the world contact points of the two extreme clips. The flag is set true up front,
    /// so it reports that a blend case was taken, not that both clips were found; a missing clip
    /// leaves its contact at zero. The hit count tallies matches, so two entries for one clip also
    /// end the search.
    /// </summary>
    void GetLeftAndRightExtreamPosition(CAnimationEnums.WicketKeeperAnimation a_LeftAnim, CAnimationEnums.WicketKeeperAnimation a_RightAnim, out Vector3 a_LeftExtreamContact, out Vector3 a_RightExtreamContact, out bool a_bIsInSwitchCase)
    {
        int hit = 0;
        a_bIsInSwitchCase = true;
        a_LeftExtreamContact = Vector3.zero;
        a_RightExtreamContact = Vector3.zero;

        foreach (CWicketKeeperAnimationData data in m_LstOfAnimations)
        {
            if (data.m_Animation == a_LeftAnim)
            {
                a_LeftExtreamContact = GetContactPosition(data.m_vCatchPosition);
                hit++;
            }
            else if (data.m_Animation == a_RightAnim)
            {
                a_RightExtreamContact = GetContactPosition(data.m_vCatchPosition);
                hit++;
            }
            if (hit == 2)
                break;
        }
    }

    /// <summary>
    /// Converts a catch offset in the keeper's local space to world space through a temporary child
    /// object.
    /// </summary>
    Vector3 GetContactPosition(Vector3 a_HitPosition)
    {
        GameObject giantBrick = new GameObject();
        giantBrick.transform.parent = WicketKeeper.transform;
        giantBrick.transform.localPosition = Vector3.zero;
        giantBrick.transform.localPosition += a_HitPosition;

        Vector3 a = giantBrick.transform.position;
        Destroy(giantBrick);
        return (a);
    }

    /// <summary>
    /// True when the animation name contains both the grid name and the bowler tag, ignoring case.
    /// Fast and medium bowlers map to pacer, while the spin types and any unlisted type map to
    /// spinner. For example, grid H21 with a fast bowler matches H21_Wicketkeeper_Pacer_Catch.
    /// </summary>
    bool IsAnimationFromBlendTree(string a_AnimationName, string a_GridName)
    {
        bool check = false;
        string bowlerType = string.Empty;

        switch (GameModuleHandler.BowlingModuleHandler.Bowler.IGPlayer.PlayerBowlerType)
        {
            case CIGModelPlayer.EBowlerType.Fast_LH:
                bowlerType = "pacer";
                break;
            case CIGModelPlayer.EBowlerType.Fast_RH:
                bowlerType = "pacer";
                break;
            case CIGModelPlayer.EBowlerType.Medium_LH:
                bowlerType = "pacer";
                break;
            case CIGModelPlayer.EBowlerType.Medium_RH:
                bowlerType = "pacer";
                break;
            case CIGModelPlayer.EBowlerType.LegSpin_LH:
                bowlerType = "spinner";
                break;
            case CIGModelPlayer.EBowlerType.LegSpin_RH:
                bowlerType = "spinner";
                break;
            case CIGModelPlayer.EBowlerType.OffSpin_LH:
                bowlerType = "spinner";
                break;
            case CIGModelPlayer.EBowlerType.OffSpin_RH:
                bowlerType = "spinner";
                break;
            default:
                bowlerType = "spinner";
                break;
        }

        string name = a_AnimationName.ToString().ToLower();
        if (name.Contains(a_GridName.ToLower()) && name.Contains(bowlerType.ToLower()))
        {
            check = true;
        }
        return check;
    }

    /// <summary>
    /// Per-delivery entry point; the catch animation must be chosen first because the move timing
    /// and the missed-ball logic both read m_CatchAnimation.
    /// </summary>
    internal void InitiateWicketkeeping()
    {
        SetAnimationForWicketkeeper();

        SetWicketKeeperToMove();

        if (CGameSettings.m_bBallHit == false)
        {
            // ball missed 
            // setting the catch timer - to enable the catch within catch time. If then wicketkeeper missed the ball what he was suppose to catch eventhough he was there
            // give wide, contiue with the normal flow
            SetCatchMissedBallLogic();
        }
    }

    /// <summary>
    /// Starts the side-step so that the catch clip's catch frame lines up with the ball reaching
    /// the catch point.
    /// </summary>
    void SetWicketKeeperToMove()
    {
        float forIng = 0f;
        if (m_CatchAnimation != null)
        {
            forIng = (float)m_CatchAnimation.m_iCatchFrameNumber / 30f;
        }

        Vector3 ballPos = GameModuleHandler.BallModuleHandler.Ball.transform.position;
        Vector3 catchPoint = m_CatchAnimation.m_vCatchPosition;

        //find ball point.
        float ballRunTime = CGameModuleHandler.Instance.GetBallPointInTrajectoryForZ(ballPos.z).m_time;

        GameObject parentObj = new GameObject();
        parentObj.transform.parent = WicketKeeper.transform;
        parentObj.transform.localPosition = Vector3.zero;
        parentObj.transform.localPosition += catchPoint;

        //find catch point
        float catchRunTime = CGameModuleHandler.Instance.GetBallPointInTrajectoryForZ(parentObj.transform.position.z).m_time;
        Destroy(parentObj);

        //total ball runtime.
        float ballTravelTime = catchRunTime - ballRunTime;
        // Calculate the final time to reach to the ball catching position
        float finalTime = ballTravelTime - forIng;

        // Just to see if there is negative diff
        if (finalTime < 0)
        {
            // For example, a ball at trajectory time 0.3 s and a catch point at 1.1 s give 0.8 s
            // of travel. A 15-frame catch (0.5 s) leaves 0.3 s, while a 30-frame catch (1.0 s)
            // would give -0.2 s and is clamped to 0.
            finalTime = 0;
        }

        MoveWicketKeeper(finalTime);
    }

    /// <summary>
    /// Times the collect of a ball the batter did not hit, using the same trajectory times as
    /// SetWicketKeeperToMove. It writes the keeper's own m_AnimationTargetSpeed, not the
    /// game-settings speed used for throws.
    /// </summary>
    void SetCatchMissedBallLogic()
    {
        Vector3 ballPos = GameModuleHandler.BallModuleHandler.Ball.transform.position;
        float ballRunTime = CGameModuleHandler.Instance.GetBallPointInTrajectoryForZ(ballPos.z).m_time;

        GameObject parentObj = new GameObject();
        parentObj.transform.parent = WicketKeeper.transform;
        parentObj.transform.localPosition = Vector3.zero;
        parentObj.transform.localPosition += m_CatchAnimation.m_vCatchPosition;

        float catchRunTime = CGameModuleHandler.Instance.GetBallPointInTrajectoryForZ(parentObj.transform.position.z).m_time;
        Destroy(parentObj);

        float ballTravelTime = catchRunTime - ballRunTime;
        float forIng = (float)m_CatchAnimation.m_iCatchFrameNumber / 30f;
        float throwCatchGap = ballTravelTime - forIng;

        // The ball reaches the catch point before the clip's catch frame: 0.4 s of travel against
        // an 18-frame (0.6 s) catch sets speed 1.5 and triggers at once. Otherwise the speed is 1
        // and the trigger fires after the gap.
        if (throwCatchGap < 0)
        {
            GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.m_AnimationTargetSpeed = forIng / ballTravelTime;
            InvokeCollectMissedBallAnimationTrigger();
        }
        else
        {
            GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.m_AnimationTargetSpeed = 1;

            // Invoked by method name, so renaming the target breaks this without a compile error.
            Invoke("InvokeCollectMissedBallAnimationTrigger", throwCatchGap);
        }
    }

    /// <summary>
    /// Goes through ChangeStateTo, so unlike the throw triggers it is dropped while
    /// m_bWicketKeeperFielding is true.
    /// </summary>
    void InvokeCollectMissedBallAnimationTrigger()
    {
        // animation
        ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperCollectMissBallState);
    }

    /// <summary>
    /// True when no ID was recorded at setup (-1) or the current keeper still has the recorded ID;
    /// false once a different player's ID is on the keeper.
    /// </summary>
    public bool IsOriginalKeeperKeeping()
    {
        if (m_OriginalWicketkeeperID == -1)
            return true;

        if (m_OriginalWicketkeeperID == WicketKeeper.IGPlayer.m_iID)
            return true;

        return false;
    }
}
