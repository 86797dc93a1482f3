/*
 * Manages the bowler in a cricket match. It creates or swaps the bowler avatar and loads bowling
 * animation, AI and pitching-grid data from XML resources. Before each delivery it fills the
 * shared CBowlingData with start position, bounce position, speed and spin angle. Game ticks come
 * in through OnGameUpdate, OnLateGameUpdate and OnFixGameUpdate and are passed on to the bowling
 * state machine and the bowler. A delivery's trajectory arrives through
 * BowlingTrajectoryPointsList, which builds two sorted key lists so that lookups by z or by time
 * can binary-search them. LoadBowlingAnimationData must run before ChangeToNewBowler, and
 * LoadBowlingAIData2 must run before GetRegionRect or GetPitchingGrid read the grids it fills.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class CBowlingModuleHandler : CBaseModuleHandler
{
    #region Variables
    #region public
    /// <summary>
    /// State machine that is ticked from OnGameUpdate, OnLateGameUpdate and OnFixGameUpdate.
    /// OnStart initialises it only in the first innings or when a saved match is resumed.
    /// </summary>
    public CBowlingFSM m_BowlerFSM;
    public CBowlingAIRegionData m_BowlingAIRegionData;
    /// <summary>
    /// Parent transform for every bowler instance placed through SetNewBowlerInstance.
    /// </summary>
    public GameObject m_bowlerHolder;
    /// <summary>
    /// The live bowler object; Bowler reads its CBowler component from here. SetupAvatar clears it
    /// before ChangeToNewBowler, which passes it to SwapToNewBowler.
    /// </summary>
    private GameObject m_bowlerInstance;

    /// <summary>
    /// Lower bound of the player attribute scale. Together with m_MaxAttribute it is the input
    /// range when speed, spin and accuracy attributes are normalised.
    /// </summary>
    public float m_MinAttribute;
    /// <summary>
    /// Lower bound of the spin-angle output range used by GetOutputAngleToUse, paired with
    /// m_MaxSpin.
    /// </summary>
    public float m_MinSpin;
    public float m_BallHeightForWideBall;
    #endregion
    
    #region private
    /// <summary>
    /// Set by SetNewBowlerInstance from the new object's CBowler component; left unchanged when
    /// that object has none.
    /// </summary>
    private CBowler m_CurrentBowlerRef;
    /// <summary>
    /// Position given to each new bowler instance; OnStart resets it to the origin.
    /// </summary>
    private Vector3 m_bowlerDefaultPosition;
    private Vector3 m_bowlerRunningStartPosition;

	/// <summary>
	/// Keys of m_listOfBowlingTrajectoryPoints in the order the dictionary yields them.
	/// GetBallPointInTrajectoryForZ binary-searches this list, so the trajectory must be supplied
	/// with keys in ascending order.
	/// </summary>
	public List<float> m_IndexList;
    private Dictionary<float, CBallPositionNTime> m_listOfBowlingTrajectoryPoints;

	/// <summary>
	/// Distinct m_time values of the trajectory, in the order SetTimeDictionary meets them.
	/// GetBallPointInTrajectoryForTime binary-searches this list, so times must rise along the
	/// trajectory.
	/// </summary>
	public List<float> m_IndexListTime;
    private Dictionary<float, CBallPositionNTime> m_listOfBowlingTrajectoryPointsWithTime;

    #endregion

    #region HideInInspector
    /// <summary>
    /// AI XML asset, loaded from resources by LoadBowlingAIData2 only when BowlingAIXMLdata holds
    /// no XML string, and kept after the first load.
    /// </summary>
    [HideInInspector]
    public TextAsset m_bowlingAIXMLFile;
    /// <summary>
    /// Pitching-region XML asset, loaded from resources once by LoadBowlingAIData2 and kept
    /// afterwards.
    /// </summary>
    [HideInInspector]
    public TextAsset m_bowlingAIPitchingXMLFile;
    #endregion

    #region Serializable
    /// <summary>
    /// Per-tier AI data filled by LoadBowlingAIData2; GetPitchingGrid uses the first entry whose
    /// tier matches.
    /// </summary>
    public List<CBowlingAIData> m_BowlingAIData;
    /// <summary>
    /// Grid of pitching rectangles; GetRegionRect indexes it by row, then column.
    /// </summary>
    public CBowlingAIBallPitchingData m_BallPitchingData;
    #endregion
    #endregion

    #region Custom
    /// <summary>
    /// When true, SetupAIBowlingData takes the ball from m_OverriddingBallData and the fixed grid
    /// cell below instead of asking the AI.
    /// </summary>
    public bool m_bOverriddingBallData;   
    public bool m_bTestMinSpeed;                //Test data with Min Speed else use Max
    public bool m_bTestMinAngle;                //Test data with Min Angle else use Max
    public int m_iOverriddingGridRow;          // for testing purpose
    public int m_iOverriddingGridColumn;       // for testing purpose

    /// <summary>
    /// Created on first read by the BowlingAI property.
    /// </summary>
    private CBowlingAI m_bowlingAI;
    /// <summary>
    /// When m_UseBallBounceObject is set and this object exists, SetupAIBowlingData bounces the
    /// ball at its position with a fixed speed of 80 and spin m_maxDeviation.
    /// </summary>
    public GameObject m_BallBounceObject;
    public bool m_UseBallBounceObject;
    public bool m_ForcePitchDeviation;
    
    #endregion

	#region string

    /// <summary>
    /// Animation entries deserialized by LoadBowlingAnimationData; CurrentBowlingAnimData is picked
    /// from this list by animation type.
    /// </summary>
    public List<CBowlingAnimData> m_bowlingAnimationData;
    /// <summary>
    /// Source XML for the animation data. Callers set it to null so that LoadBowlingAnimationData
    /// reloads from resources, choosing the file by who is batting.
    /// </summary>
    public TextAsset itemXMLFile;

    #endregion

    /// <summary>
    /// Run-up start and release positions for the current bowler. It stays null when no entry
    /// matches the bowler type, and m_UseBowlerAnimationData is then switched off.
    /// </summary>
    public CBowlingAnimData CurrentBowlingAnimData;
    public IEnumerator<KeyValuePair<float, CBallPositionNTime>> BowlingTrajectoryPointsEnumerator;

    /// <summary>
    /// Bounds of the bowling speed range. SetBowlingSpeed overwrites m_maximumSpeed for every
    /// bowler, and also m_minimumSpeed for fast and medium bowlers.
    /// </summary>
    public float m_minimumSpeed = 60f;
    public float m_maximumSpeed = 150f;
    /// <summary>
    /// Master values used by SetAttributeOfBowler when a bowler has no bowling attributes. The
    /// bounce-object test ball also uses m_currentSpeed and m_maxDeviation.
    /// </summary>
    public float m_maxDeviation = 3f;
    public float m_maxAccuracy = 60f;
    public float m_currentSpeed = 80f;
    public bool m_bSwingBothSides = true;
    public float m_RunRateToTest = 7f;
    public float m_MaxDeviationOfSpeedForAI = 5f;
    public float m_MaxAttribute = 150f;
    public float m_MaxSpin = 25f;
    /// <summary>
    /// Pitch deviation bounds. GetOutputAccuracyToUse passes them in swapped order, maximum first.
    /// </summary>
    public float m_MaxPitchDeviation = 1f;
    public float m_MinPitchDeviation = 0.01f;
    /// <summary>
    /// Used only when m_bOverriddingBallData is set: the test ball's speed and angle come from the
    /// min or max fields of this data, and its cell from the row and column fields above.
    /// </summary>
    public CBowlerGridData m_OverriddingBallData = new CBowlerGridData();
    public int m_MaxRow = 10;
    public int m_MaxCol = 7;
    /// <summary>
    /// Last pitch deviation computed for a user ball by SetupUserBowlingData.
    /// </summary>
    public float m_PitchDevaition = 1f;

    public CBowlingModuleHandler()
    {
    }

	/// <summary>
	/// Looks up the CBowler component on every access instead of caching it; returns null when no
	/// bowler instance exists.
	/// </summary>
	public CBowler Bowler
	{
		get
		{
			return m_bowlerInstance != null ? m_bowlerInstance.GetComponent<CBowler>() : null;
		}
	}
    public CBowler CurrentBowlerRef
    {
        get
        {
            return m_CurrentBowlerRef;
        }
        set
        {
            m_CurrentBowlerRef = value;
        }
    }

	/// <summary>
	/// Setter-only property. Replacing the trajectory drops the old dictionary and key list,
	/// rebuilds m_IndexList from the new keys, and then rebuilds the time-keyed copy. The value
	/// must not be null, because its Keys are read straight away.
	/// </summary>
	public Dictionary<float, CBallPositionNTime> BowlingTrajectoryPointsList
	{
        set
        {
            // The old dictionary is cleared before the reference is replaced, so any other holder
            // of that same dictionary will see it empty.
            if (m_listOfBowlingTrajectoryPoints != null)
            {
                m_listOfBowlingTrajectoryPoints.Clear();
                m_listOfBowlingTrajectoryPoints = null;
            }

			if (m_IndexList != null)
			{
				m_IndexList.Clear();
				m_IndexList = null;
			}

            m_listOfBowlingTrajectoryPoints = value;
			m_IndexList = new List<float>(m_listOfBowlingTrajectoryPoints.Keys);

            SetTimeDictionary(value);
		}
	}

    /// <summary>
    /// Builds m_listOfBowlingTrajectoryPointsWithTime keyed by each point's m_time, keeping only
    /// the first point met for each time. For points with times 0, 0.02, 0.02, 0.04, the result
    /// holds three entries and m_IndexListTime is [0, 0.02, 0.04].
    /// </summary>
    private void SetTimeDictionary(Dictionary<float, CBallPositionNTime> aDictionary)
    {
        if (m_listOfBowlingTrajectoryPointsWithTime != null)
        {
            m_listOfBowlingTrajectoryPointsWithTime.Clear();
            m_listOfBowlingTrajectoryPointsWithTime = null;
        }
        
        if (m_IndexListTime != null)
        {
            m_IndexListTime.Clear();
            m_IndexListTime = null;
        }

        m_listOfBowlingTrajectoryPointsWithTime = new Dictionary<float, CBallPositionNTime>();
        m_IndexListTime = new List<float>();

        // The last-time marker starts at -1, so a first point with any other time passes the
        // consecutive-time check.
        float l_fTime = -1f;
        float l_fLastTime = -1f;
        foreach (var item in aDictionary)
        {
            l_fTime = item.Value.m_time;
            // The ContainsKey test also rejects a time that reappears after a different one, which
            // Add would otherwise throw on as a duplicate key.
            if (l_fTime != l_fLastTime && (!m_listOfBowlingTrajectoryPointsWithTime.ContainsKey(l_fTime)))
            {
                m_listOfBowlingTrajectoryPointsWithTime.Add(l_fTime, item.Value);
                l_fLastTime = l_fTime;
                m_IndexListTime.Add(l_fTime);
            }
        }
    }

	public Dictionary<float, CBallPositionNTime> GetBowlingTrajectoryPointsList()
	{
		return m_listOfBowlingTrajectoryPoints;
	}

    /// <summary>
    /// Returns the point at a_zPosition if that key exists; otherwise it returns the first point
    /// with a larger key, clamped to the last point. With keys [0, 1, 2, 3]: 1.5 gives BinarySearch
    /// -3, index 3, key 2; 3.5 gives -5, index 5, clamped to key 3; -1 gives -1, index 1, key 0. It
    /// throws if no trajectory has been set.
    /// </summary>
    public CBallPositionNTime GetBallPointInTrajectoryForZ(float a_zPosition)
    {

        //find the corresponding index at which the ball was positioned
        int index = this.m_IndexList.BinarySearch(a_zPosition);
        if (index >= 0)
        {
            if (index >= m_IndexList.Count)
            {
                index = m_IndexList.Count - 1;
                return m_listOfBowlingTrajectoryPoints[m_IndexList[index]];
            }
            return m_listOfBowlingTrajectoryPoints[m_IndexList[index]];
        }
        else
        {
            // On a miss, BinarySearch returns the bitwise complement of the insertion point.
            // Negating it gives the insertion point plus one, so index - 1 below is the insertion
            // point, which holds the first larger key.
            index = -1 * index;
            if (index >= m_IndexList.Count)
            {
                index = m_IndexList.Count - 1;
                return m_listOfBowlingTrajectoryPoints[m_IndexList[index]];
            }
            return m_listOfBowlingTrajectoryPoints[m_IndexList[index - 1]];
        }
    }

    /// <summary>
    /// Same search as GetBallPointInTrajectoryForZ, but over the distinct times. An exact time
    /// returns its point, any other time returns the next later time, and a time past the end
    /// returns the last point. With times [0, 0.02, 0.04], 0.03 returns the point at 0.04.
    /// </summary>
    public CBallPositionNTime GetBallPointInTrajectoryForTime(float a_Time)
    {   
        //find the corresponding index at which the ball was positioned
        int index = this.m_IndexListTime.BinarySearch(a_Time);
        if (index >= 0)
        {
            if (index >= m_IndexListTime.Count)
            {
                index = m_IndexListTime.Count - 1;
                return m_listOfBowlingTrajectoryPointsWithTime[m_IndexListTime[index]];
            }
            return m_listOfBowlingTrajectoryPointsWithTime[m_IndexListTime[index]];
        }
        else
        {
            index = -1 * index;
            if (index >= m_IndexListTime.Count)
            {
                index = m_IndexListTime.Count - 1;
                return m_listOfBowlingTrajectoryPointsWithTime[m_IndexListTime[index]];
            }
            return m_listOfBowlingTrajectoryPointsWithTime[m_IndexListTime[index - 1]];
        }
    }

	/// <summary>
	/// Creates one CBowlingAI on the first read and returns that same instance on every later read.
	/// </summary>
	public CBowlingAI BowlingAI
	{
		get
		{
			return m_bowlingAI ?? (m_bowlingAI = new CBowlingAI());
		}
	}

    #region Override Methods
    public override void Initialize()
    {
        base.Initialize();
    }

    /// <summary>
    /// Bowler.DoStart runs first, so a bowler instance must already exist. The state machine and
    /// region data are set up in the first innings, and in later innings only when a saved match is
    /// resumed. Animation data is reloaded in every case.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        
        Bowler.DoStart();
        
        if (CGameSettings.ECurrentInning == MatchInnings.FIRST_INNING)
        {
            m_bowlerDefaultPosition = Vector3.zero;
            m_BowlerFSM.Init();
            m_BowlingAIRegionData.DoStart();
            
            // Clearing itemXMLFile makes LoadBowlingAnimationData pick the resource file again for
            // whoever is batting now.
            itemXMLFile = null;
            LoadBowlingAnimationData();
        }
        else
        {
            if (CGameSettings.ResumeMatch)
            {
                m_bowlerDefaultPosition = Vector3.zero;
                m_BowlerFSM.Init();
                m_BowlingAIRegionData.DoStart();
            }

            itemXMLFile = null;
            LoadBowlingAnimationData();
        }
    }

    /// <summary>
    /// Coroutine that reloads animation data for the current batting side and then swaps in the
    /// bowler named in the match data. All of its work happens before its single yield.
    /// </summary>
    public override IEnumerator SetupAvatar()
    {
        base.SetupAvatar();
        CGameSettings.LoadingText = "Bowler Shining the ball";

        if(CGameSettings.ECurrentInning == MatchInnings.FIRST_INNING)
        {
            itemXMLFile = null;
            LoadBowlingAnimationData();
        }
        else
        {
            itemXMLFile = null;
            LoadBowlingAnimationData();
        }
        
        // Dropping the reference before ChangeToNewBowler means SwapToNewBowler receives null
        // rather than the previous instance.
        m_bowlerInstance = null;
        ChangeToNewBowler();

        yield return null;
    }

    /// <summary>
    /// Resume-path counterpart of SetupAvatar, doing the same reload and bowler swap.
    /// </summary>
    public override IEnumerator Resume_SetupAvatar()
    {
        base.Resume_SetupAvatar();
        CGameSettings.LoadingText = "Bowler Shining the ball";
        
        if(CGameSettings.ECurrentInning == MatchInnings.FIRST_INNING)
        {
            itemXMLFile = null;
            LoadBowlingAnimationData();
        }
        else
        {
            itemXMLFile = null;
            LoadBowlingAnimationData();
        }

        m_bowlerInstance = null;
        DebugUtils.Log("&&&&&&&&&&&&&&&&&&&&&& Bowler is null 1");
        ChangeToNewBowler();

        yield return null;
    }

    /// <summary>
    /// Coroutine for net practice. Instead of taking the bowler from match data, it loads a generic
    /// bowler prefab asynchronously and builds a one-player team from the nets settings on
    /// CGameFSM. It then sets that player's data on the new instance and publishes the bowler's
    /// attributes and type.
    /// </summary>
    public override IEnumerator SetupAvatarForNets()
    {
        base.SetupAvatarForNets();
        CGameSettings.LoadingText = "Bowler Shining the ball";
        
        if(CGameSettings.ECurrentInning == MatchInnings.FIRST_INNING)
        {
            itemXMLFile = null;
            LoadBowlingAnimationData();
        }
        else
        {
            itemXMLFile = null;
            LoadBowlingAnimationData();
        }

        m_bowlerInstance = null;
        DebugUtils.Log("&&&&&&&&&&&&&&&&&&&&&& Bowler is null 2");

        CGameSettings.m_UseBowlerAnimationData = true;
        // The yield waits for the asynchronous load, so aRequest.asset is ready when the prefab is
        // instantiated below.
        ResourceRequest aRequest = Resources.LoadAsync("MainCharacters/bowler_generic");
        yield return aRequest;

        CMatchDataVO aData = new CMatchDataVO();
        CIGTeam aIGTeam = CGameFSM.Instance.TeamData.GetTeamByID(CGameFSM.Instance.m_NetsTeamID);
        aData.m_TeamId = CGameFSM.Instance.m_NetsTeamID;
        aData.m_TeamFullName = aIGTeam.m_strTeamName;
        aData.m_strDressName = aIGTeam.m_strAssetExtension;
        aData.m_TeamName = aIGTeam.m_strScroeBoardName;
        aData.m_TeamData = new List<CTeamDataVO>();

        CIGModelPlayer player = CGameFSM.Instance.GetBowlerModelForNets();

        CTeamDataVO a_player = new CTeamDataVO();
        // The nets player is a new CIGModelPlayer built from the base model; hand, tier and level
        // are then overridden on that copy.
        a_player.m_ModelPlayer = new CIGModelPlayer(player);
        aData.m_TeamData.Add(a_player);
        a_player.ModelPlayer.PlayerModelDetail.BowlingHand = CGameFSM.Instance.m_NetsBowlerHanded;
        a_player.ModelPlayer.BowlingTier = CGameFSM.Instance.m_NetsBowlerTier;
        // Level is the tier's integer value times three; a tier with value 2 gives level value 6.
        a_player.ModelPlayer.BowlingLevelType = (CIGModelPlayer.EPlayerLevel)(((int)(CGameFSM.Instance.m_NetsBowlerTier)) * 3);
        // Tier-based batting, bowling and fielding stats are set after tier and level, so they
        // reflect the overrides above.
        a_player.ModelPlayer.SetBatsmanDataBytier();
        a_player.ModelPlayer.SetBowlingDataByTier();
        a_player.ModelPlayer.SetFieldingDataByTier();
        CBowler newFielder = (Instantiate(aRequest.asset) as GameObject).GetComponent<CBowler>();
        newFielder.IGPlayer.m_iID = a_player.m_ModelPlayer.m_iID;
        newFielder.name = a_player.m_ModelPlayer.m_strPlayerName;
        aData.SetFielderData(newFielder, CGameFSM.Instance.IsUserTeam(aData));
        newFielder.MakeBowlerPlayer(aData.m_strDressName, newFielder.IGPlayer.m_eBowlingTier, CGameFSM.Instance.IsUserTeam(aData));
        SetNewBowlerInstance(newFielder.gameObject);

        // Copies the new bowler's attributes into the shared bowling data before any delivery
        // reads them.
        SetAttributeOfBowler(newFielder.IGPlayer.PlayerBowling);
        ApplyShadowBasedOnTheStadiumMode(newFielder);

        CGameSettings.CurrentBowlerType = Bowler.IGPlayer.m_PlayerBowlerType;

        // Animation data is looked up again for the nets bowler's type. If none matches,
        // SetBowlerDataStartPosition falls back to the CGameSettings release points.
        CurrentBowlingAnimData = null;

        if (CGameSettings.m_UseBowlerAnimationData)
        {
            if (CurrentBowlingAnimData == null || CurrentBowlingAnimData == null)
            {
                CurrentBowlingAnimData = GetBowlingAnimationData(ConvertToBowlingAnimationEnum(Bowler.IGPlayer.PlayerBowlerType));
                if (CurrentBowlingAnimData == null || CurrentBowlingAnimData == null)
                {
                    DebugUtils.Log("Data for bowler type : " + Bowler.IGPlayer.PlayerBowlerType + " does not exist currently ");
                    CGameSettings.m_UseBowlerAnimationData = false;
                }
            }
        }

        yield return null;
    }

    /// <summary>
    /// Parents the object under m_bowlerHolder at m_bowlerDefaultPosition. When it carries a
    /// CBowler, that component is recorded as CurrentBowlerRef.
    /// </summary>
    void SetNewBowlerInstance(GameObject gameObject)
    {
        m_bowlerInstance = gameObject;
        m_bowlerInstance.transform.parent = m_bowlerHolder.transform;
        m_bowlerInstance.transform.position = m_bowlerDefaultPosition;
        if (gameObject != null)
        {
            CBowler l_Bowler = gameObject.GetComponent<CBowler>();
            if (l_Bowler != null)
            {
                CurrentBowlerRef = l_Bowler;
            }
        }
    }

    public override void DestroyAvatar()
    {
        base.DestroyAvatar();
        DestroyBowler();
    }

    private void DestroyBowler()
    {
        // Reparent ball to `CGameModuleHandler` to prevent it from disappearing.
        if (CGameFSM.ModuleHandler != null && CGameFSM.ModuleHandler.GetBallModuleHandler() != null)
            CGameFSM.ModuleHandler.GetBallModuleHandler().Reparent();

        if(Bowler != null)
        {
            Bowler.DoStop();
        }
        if (m_bowlerInstance != null && m_bowlerInstance.gameObject != null)
        {            
            Destroy(m_bowlerInstance.gameObject);

            m_bowlerInstance = null;
            DebugUtils.Log("&&&&&&&&&&&&&&&&&&&&&& Bowler is null 3");
        }
    }
    /// <summary>
    /// Keeps only one of two shadow objects: stadium IDs 4 and 5 lose the real-time shadow, and
    /// every other stadium loses the night shadow. A null bowler or a shadow that is already
    /// missing is skipped.
    /// </summary>
    private void ApplyShadowBasedOnTheStadiumMode(CBowler a_Bowler)
    {
        if (CGameSettings.CurrentStadiumID == 4 || CGameSettings.CurrentStadiumID == 5)
        {
            if (a_Bowler != null && a_Bowler.m_RealTimeShadowObject != null)
            {
                GameObject.Destroy(a_Bowler.m_RealTimeShadowObject);
            }
        }
        else
        {
            if (a_Bowler != null && a_Bowler.m_NightShadowObject != null)
            {
                GameObject.Destroy(a_Bowler.m_NightShadowObject);
            }
        }
    }

    /// <summary>
    /// Each tick updates the state machine before the bowler, so the bowler sees state changes made
    /// earlier in the same frame.
    /// </summary>
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        if(m_BowlerFSM != null)
        {
            m_BowlerFSM.GameUpdate(a_fDeltaTime);
        }
        if(Bowler != null)
        {
            Bowler.GameUpdate(a_fDeltaTime);
        }
    }
	
	/// <summary>
	/// While m_bBowlerFielding is set, state events are dropped instead of reaching the bowling
	/// state machine.
	/// </summary>
	internal void ChangeStateTo(CBowlingState.EStateEvents a_stateEvent)
	{
		if (m_bBowlerFielding)
		{
			return;
		}
		m_BowlerFSM.ChangeStateTo(a_stateEvent);
	}

	/// <summary>
	/// Gives the current bowler its bowling attributes and mirrors them into the shared
	/// BowlingData. With null input the master values are used instead: speed m_currentSpeed,
	/// accuracy m_maxAccuracy and spin m_maxDeviation. Nothing is written when there is no bowler.
	/// </summary>
	void SetAttributeOfBowler(CPlayerBowling aBowlingAttributes)
	{
		if (aBowlingAttributes == null)
        {
            //set the attributes based on the current master settings
            aBowlingAttributes = new CPlayerBowling()
            {
                m_fSpeed = m_currentSpeed,
                m_fAccuracy = m_maxAccuracy,
                m_fSpin = m_maxDeviation
            };
        }

        //change the turning and speed range of the bowler
		if (Bowler != null)
        {
			Bowler.IGPlayer.PlayerBowling = aBowlingAttributes;
			// A new CPlayerBowling object is assigned, so later writes such as SetBowlingSpeed
			// setting Speed change the ball's data and not the player's own object. Its spin field
			// is filled from Ability, which GetOutputAngleToUse reads back.
			CGameModuleHandler.Instance.BowlingData.BowlingAttributes = new CPlayerBowling()
			{
				m_fSpeed = this.Bowler.IGPlayer.PlayerBowling.Speed,
				m_fAccuracy = this.Bowler.IGPlayer.PlayerBowling.Accuracy,
				m_fSpin = this.Bowler.IGPlayer.PlayerBowling.Ability
			};
        }
    }

    /// <summary>
    /// Loads the AI data and the pitching regions. The AI XML comes from the string held by
    /// BowlingAIXMLdata when one is set, otherwise from the resource file. The pitching XML always
    /// comes from resources. Both resource assets are kept in fields after the first load.
    /// </summary>
    public void LoadBowlingAIData2()
    {
        string l_strXMLData = string.Empty;
        if (string.IsNullOrEmpty(BowlingAIXMLdata.Instance.BowlingAIXMLFile))
        {
            if (m_bowlingAIXMLFile == null)
            {
                m_bowlingAIXMLFile = Resources.Load(CGameSettings.BowlingAIFilePath, typeof(TextAsset)) as TextAsset;
            }
            l_strXMLData = m_bowlingAIXMLFile.text;
        }
        else
        {
            l_strXMLData = BowlingAIXMLdata.Instance.BowlingAIXMLFile;
        }
        System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(List<CBowlingAIData>));

        using (StringReader l_sRead = new StringReader(l_strXMLData))
        {
            m_BowlingAIData = deserializer.Deserialize(l_sRead) as List<CBowlingAIData>;
            //deserialize all the enum because XML serializer don't to store enums
            for (int l_iAIData = 0; l_iAIData < m_BowlingAIData.Count; l_iAIData++)
            {
                //bowler tier
                m_BowlingAIData[l_iAIData].m_tier = CUtilities.ConvertStringToEnum<CIGModelPlayer.EPlayerTier>(m_BowlingAIData[l_iAIData].m_bowlerCategory);
                for (int l_iBowlerCategory = 0; l_iBowlerCategory < m_BowlingAIData[l_iAIData].m_listOfBowlerCategories.Count; l_iBowlerCategory++)
                {
                    //type of bowler
                    m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l_iBowlerCategory].m_type = CUtilities.ConvertStringToEnum<CIGModelPlayer.EBowlerType>(m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l_iBowlerCategory].m_eBowlerType);
                    // Each grid cell is stamped with its own row and column index, so a cell
                    // chosen later can be turned back into a pitching rectangle through
                    // GetRegionRect.
                    for (int l_iGridDataRow = 0; l_iGridDataRow < m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l_iBowlerCategory].m_listOfGridRowData.Count; l_iGridDataRow++)
                    {
                        for (int l_iGridDataColumn = 0; l_iGridDataColumn < m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l_iBowlerCategory].m_listOfGridRowData[l_iGridDataRow].m_listOfGridData.Count; l_iGridDataColumn++)
                        {
                            m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l_iBowlerCategory].m_listOfGridRowData[l_iGridDataRow].m_listOfGridData[l_iGridDataColumn].m_row = l_iGridDataRow;
                            m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l_iBowlerCategory].m_listOfGridRowData[l_iGridDataRow].m_listOfGridData[l_iGridDataColumn].m_col = l_iGridDataColumn;
                        }
                    }

                }
            }
        }

        if (m_bowlingAIPitchingXMLFile == null)
        {
            m_bowlingAIPitchingXMLFile = Resources.Load(CGameSettings.BowlingAIPitchFilePath, typeof(TextAsset)) as TextAsset;
        }
        deserializer = new System.Xml.Serialization.XmlSerializer(typeof(CBowlingAIBallPitchingData));
        using (StringReader l_sRead1 = new StringReader(m_bowlingAIPitchingXMLFile.text))
        {
            m_BallPitchingData = deserializer.Deserialize(l_sRead1) as CBowlingAIBallPitchingData;
        }
    }


    internal void ResetBowlerToZero()
    {
        Bowler.BowlerPosition = Vector3.zero;
    }

    /// <summary>
    /// Clears the fielding flag so state events are accepted again, then destroys the bowler
    /// object.
    /// </summary>
    protected override void OnStop()
    {
        base.OnStop();
        m_bBowlerFielding = false;
        Destroy(m_bowlerInstance);
    }

    /// <summary>
    /// Moves the bowler to the run-up start for the given side and places the non-striker opposite.
    /// It does nothing without a bowler or animation data, and any other side value keeps the
    /// current position.
    /// </summary>
    internal void SetBowlerSide(CBowlingData.EBowlingSide a_side)
    {
        if (Bowler == null)
        {
            DebugUtils.Log("Bowler is null !!!");
            return;
        }

        if (CurrentBowlingAnimData == null)
        {
            DebugUtils.Log("CurrentBowlingAnimData is null");
            return;
        }

        Vector3 l_bowlerPosition = Bowler.BowlerPosition;
        //set the side of the bowler depending on the region he will be bowling
        if (a_side == CBowlingData.EBowlingSide.RoundTheWicket)
        {
            l_bowlerPosition = CurrentBowlingAnimData.m_StartPositionAroundWicket;
        }
        else if (a_side == CBowlingData.EBowlingSide.OverTheWicket)
        {
            l_bowlerPosition = CurrentBowlingAnimData.m_StartPositionOverWicket;
        }
        Bowler.BowlerPosition = l_bowlerPosition;

        CGameFSM.ModuleHandler.SetNonStrikerPositionOppositeToBowlerBowlingSide();
    }

    /// <summary>
    /// Resets position and rotation, then places the bowler at the start point for the side already
    /// stored in BowlingData. Any side other than over the wicket is treated as round the wicket.
    /// Unlike SetBowlerSide, it does not move the non-striker.
    /// </summary>
    internal void SetBowlerPosition()
    {
        if(Bowler != null)
        {
            Bowler.BowlerPosition = Vector3.zero;
            Bowler.m_Transform.rotation = Quaternion.identity;
            // Without animation data the bowler stays at the default position set above.
            if (CurrentBowlingAnimData == null)
            {
                DebugUtils.Log("CurrentBowlingAnimData is null");
                return;
            }
            if (CGameFSM.ModuleHandler.BowlingData.bowlingSide == CBowlingData.EBowlingSide.OverTheWicket)
            {
                Bowler.BowlerPosition = CurrentBowlingAnimData.m_StartPositionOverWicket;
            }
            else
            {
                Bowler.BowlerPosition = CurrentBowlingAnimData.m_StartPositionAroundWicket;
            }
        }
    }

    /// <summary>
    /// Returns the trajectory position at a_zPosition, or at the next larger z key, as
    /// GetBallPointInTrajectoryForZ chooses.
    /// </summary>
    public Vector3 GetBallPositionAsPerBatingGrid(float a_zPosition)
    {
		Vector3 returnValue = Vector3.zero;

		CBallPositionNTime dBallPositionNTime = GetBallPointInTrajectoryForZ(a_zPosition);
		returnValue = dBallPositionNTime.m_position;
     
		return returnValue;
    }

    /// <summary>
    /// Late tick forwarded to the state machine only; the bowler gets no late update here.
    /// </summary>
    protected override void OnLateGameUpdate(float a_fDeltaTime)
    {
        base.OnLateGameUpdate(a_fDeltaTime);

        if (m_BowlerFSM != null)
        {
            m_BowlerFSM.LateGameUpdate(a_fDeltaTime);
        }
    }

    /// <summary>
    /// Physics-rate tick forwarded to the state machine only.
    /// </summary>
    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);

        if (m_BowlerFSM != null)
        {
            m_BowlerFSM.FixGameUpdate(a_fDeltaTime);
        }
    }
    #endregion

    /// <summary>
    /// Sets the bowler data start position.
    /// </summary>
    public void SetBowlerDataStartPosition()
    {
        // The release point comes from the CGameSettings defaults unless animation data is in use;
        // then the current animation's release point for that side is used.
        // m_UseBowlerAnimationData stays on only when CurrentBowlingAnimData was found. Any other
        // side leaves startPosition unchanged.
        CBowlingData l_BowlingData = CGameModuleHandler.Instance.BowlingData;
        if (l_BowlingData.bowlingSide == CBowlingData.EBowlingSide.OverTheWicket)
        {
            l_BowlingData.startPosition = CGameSettings.m_vecOverWicketStart;
            if (CGameSettings.m_UseBowlerAnimationData) 
            {
                l_BowlingData.startPosition = CurrentBowlingAnimData.m_ReleasePostionOverWicket;
            }
        }
        else if (l_BowlingData.bowlingSide == CBowlingData.EBowlingSide.RoundTheWicket)
        {
            l_BowlingData.startPosition = CGameSettings.m_vecRoundTheWicket;
            if (CGameSettings.m_UseBowlerAnimationData)
            {
                l_BowlingData.startPosition = CurrentBowlingAnimData.m_ReleasePostionAroundWicket;
            }
        }
    }

    /// <summary>
    /// Gets the region rect.
    /// </summary>
    /// <returns>The region rect.</returns>
    /// <param name="aRow">A row.</param>
    /// <param name="aCol">A col.</param>
    public Rect GetRegionRect(int aRow, int aCol)
    {
        // Rect x maps to world x and rect y to world z, since callers build bounce positions as
        // new Vector3(center.x, 0, center.y). A row or column out of range throws.
        return m_BallPitchingData.m_lisOfBallPitchingRegionContainer[aRow].m_lisOfBallPitchingRegion[aCol].m_region;
    }

    /// <summary>
    /// Builds a test ball from fixed settings. Speed and angle come from the min or max fields of
    /// m_OverriddingBallData, as the two flags select. The ball is bowled over the wicket and
    /// bounces at the centre of the chosen grid cell, and its end point is projected from there.
    /// </summary>
    public void SetOverriddingBowlingData()
    {
        CBowlingData l_BowlingData = CGameModuleHandler.Instance.BowlingData;
        l_BowlingData.BowlingAttributes.Speed = m_bTestMinSpeed ? m_OverriddingBallData.m_speedMin : m_OverriddingBallData.m_speedMax;
        l_BowlingData.startPosition = CGameSettings.m_vecOverWicketStart;
        if (CGameSettings.m_UseBowlerAnimationData)
        {
            l_BowlingData.startPosition = CurrentBowlingAnimData.m_ReleasePostionOverWicket;
        }
        Rect aRect = GetRegionRect(m_iOverriddingGridRow, m_iOverriddingGridColumn);
        l_BowlingData.BouncePosition = new Vector3(aRect.center.x, 0, aRect.center.y);
        float l_angle = m_bTestMinAngle ? m_OverriddingBallData.m_angleMin : m_OverriddingBallData.m_angleMax;
        l_BowlingData.SpinAngle = l_angle;

        // Must come after BouncePosition and SpinAngle are set, because the end point is projected
        // from both.
        l_BowlingData.endPosition = CalculationOfExpectedEndPoint(l_BowlingData);
    }

    /// <summary>
    /// Calculations the of expected end point.
    /// </summary>
    /// <returns>The of expected end point.</returns>
    /// <param name="bowlingData">Bowling data.</param>
    public Vector3 CalculationOfExpectedEndPoint(CBowlingData BowlingData)
    {
        // The end point lies a fixed CGameSettings distance from the bounce point along the spin
        // angle; with distance 10 and angle 0 it is 10 units further along z.
        float l_distanceToCover = CGameSettings.m_fDistaceToTestForEndPoint;
        Vector3 finalPoint = RotatedVector(BowlingData.BouncePosition, BowlingData.SpinAngle, l_distanceToCover);

        return finalPoint;

    }

    /// <summary>
    /// Projects aDistance from the root in the horizontal plane, with the angle in degrees measured
    /// from +z towards +x. Angle 0 adds the whole distance to z and angle 90 adds it to x; angle 30
    /// with distance 10 adds 5 to x and about 8.66 to z. Height comes from
    /// CGameSettings.SecondTrajectoryEndPostion, not from the root.
    /// </summary>
    public static Vector3 RotatedVector(Vector3 aRootPostion, float aAngle, float aDistance)
    {
        Vector3  l_rotatedVector = Vector3.zero;
        //degree to radian
        l_rotatedVector.x = aRootPostion.x + (float)Mathf.Sin(aAngle * Mathf.Deg2Rad) * aDistance;
        l_rotatedVector.y = CGameSettings.SecondTrajectoryEndPostion.y;
        l_rotatedVector.z = aRootPostion.z + (float)Mathf.Cos(aAngle * Mathf.Deg2Rad) * aDistance;
        return l_rotatedVector;
    }

    /// <summary>
    /// Gets the bowling speedfrom stats.
    /// </summary>
    /// <returns>The bowling speedfrom stats.</returns>
    /// <param name="BowlingSpeedfromStats">Bowling speedfrom stats.</param>
    public float GetBowlingSpeedfromStats(float BowlingSpeedfromStats)
    {
        // Weighted average of the stat and 150 in a 3 to 1 ratio: a stat of 90 gives (270 + 150) /
        // 4 = 105, and a stat of 150 gives 150.
        return (3 * BowlingSpeedfromStats + 150f) / 4;
    }

    /// <summary>
    /// Turns a 0 to 1 input into the ball's speed in BowlingData. While the speed cheat is on, the
    /// current speed is only logged and left as it is. Bowlers not counted as fast map the input up
    /// to a maximum derived from their speed stat. Fast and medium bowlers work from a range of 80
    /// percent of their speed stat up to the stat itself.
    /// </summary>
    internal void SetBowlingSpeed(float value)
    {
        if (CDebugSettings.Instance.m_SpeedCheatOn)
        {
            DebugUtils.Log("Ball Speed = " + CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed, 8);
            return;
        }
        if (IsCurrentBowlerIsFastBowler() == false)
        {
            // The maximum is recomputed from the stat on every call, and the input is mapped from
            // 0..1 onto m_minimumSpeed up to that maximum.
            m_maximumSpeed = GetBowlingSpeedfromStats(Bowler.IGPlayer.PlayerBowling.Speed);
            float l_fBowlerSpeed = CUtilities.NormaliseInRange(Bowler.IGPlayer.PlayerBowling.Speed, m_MinAttribute, m_MaxAttribute, m_minimumSpeed, m_maximumSpeed);
            float l_fSpeedForBowling = CUtilities.NormaliseInRange(value, 0, 1, m_minimumSpeed, m_maximumSpeed);

            //set the raw speed for the computation
            CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed = l_fSpeedForBowling;
        }
        else
        {
            // With a speed stat of 140, the range becomes 112 to 140.
            m_minimumSpeed = Bowler.IGPlayer.PlayerBowling.Speed - (Bowler.IGPlayer.PlayerBowling.Speed * 0.2f);
            m_maximumSpeed = Bowler.IGPlayer.PlayerBowling.Speed;

            DebugUtils.Log("m_MinAttribute = " + m_MinAttribute + " m_MaxAttribute = " + m_MaxAttribute + " m_minimumSpeed = " + m_minimumSpeed + " m_maximumSpeed" + m_maximumSpeed, 8);
            float l_fBowlerSpeed = CUtilities.NormaliseInRange(Bowler.IGPlayer.PlayerBowling.Speed, m_MinAttribute, m_MaxAttribute, m_minimumSpeed, m_maximumSpeed);
            // Here the upper bound of the mapping is the stat-derived l_fBowlerSpeed, not
            // m_maximumSpeed.
            float l_fSpeedForBowling = CUtilities.NormaliseInRange(value, 0, 1, m_minimumSpeed, l_fBowlerSpeed);

            // A result under 60 is replaced by m_minimumSpeed, the 80 percent value computed
            // above.
            if (l_fSpeedForBowling < 60)
            {
                l_fSpeedForBowling = m_minimumSpeed;
                DebugUtils.Log("->since it is < 60 so setting to finalSpeed = " + l_fSpeedForBowling, 8);
            }

            //set the raw speed for the computation
            CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed = l_fSpeedForBowling;
        }
    }
    
    #region Set Up Bowling Data for AI/User
    /// <summary>
    /// Setups the user bowling data: the bowling page has set line, length, speed, swing and side;
    /// the pitch deviation the bowler's accuracy allows is kept for the ball's record, and the HUD
    /// shows the ball's speed and angle, as for the computer's ball.
    /// </summary>
    public void SetupUserBowlingData()
    {
        CBowlingData l_BowlingData = CGameModuleHandler.Instance.BowlingData;
        // GetOutputAccuracyToUse reads the accuracy that SetAttributeOfBowler copied into
        // BowlingData, so the bowler must be set before this runs.
        m_PitchDevaition = GetOutputAccuracyToUse();
        CNewInGameScoreHud l_hud = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        l_hud.SetSpeedAndAngle(l_BowlingData.BowlingAttributes.Speed, l_BowlingData.SpinAngle);
    }

    /// <summary>
    /// Fills BowlingData for a computer-bowled ball through one of three paths: fixed test data
    /// when m_bOverriddingBallData is set, the test bounce object, or the AI's grid choice. The
    /// chosen row and column are then shown on both HUD pages and stored in the match score
    /// manager. Both stay 0 unless the AI grid path ran.
    /// </summary>
    internal void SetupAIBowlingData()
    {
        int l_iIndexRow = 0;
        int l_iIndexCol = 0;
        if (m_bOverriddingBallData)
        {
            SetOverriddingBowlingData();

            CBowlingData l_BowlingData = CGameModuleHandler.Instance.BowlingData;

            // The bowling marker is moved to the bounce point so the test ball's landing spot is
            // shown.
            CGameFSM.Instance.m_BowlingMarkerObject.transform.position = l_BowlingData.BouncePosition;
        }

        else
        {
            CBowlingData l_BowlingData = CGameModuleHandler.Instance.BowlingData;

            bool l_striker_righthander = CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.IGPlayer.PlayerModelDetail.BattingHand == CPlayerModel.EPlayerHandness.Left ? true :false;
           
           
            BowlingAI.CalculateBowlerSideAI();



            // On this path the release point is the over-the-wicket one, taken from animation data
            // when that is in use.
            l_BowlingData.startPosition = CGameSettings.m_vecOverWicketStart;
            if (CGameSettings.m_UseBowlerAnimationData)
            {
                l_BowlingData.startPosition = CurrentBowlingAnimData.m_ReleasePostionOverWicket;
            }

			Vector3 l_VecBouncePositionToSend = Vector3.zero;
            // Use when testing AI ball.
            if (m_UseBallBounceObject && m_BallBounceObject != null)
            {
                m_currentSpeed = 80;
                l_BowlingData.BouncePosition = m_BallBounceObject.transform.position;
                l_BowlingData.BowlingAttributes.Speed = m_currentSpeed;
                l_BowlingData.SpinAngle = m_maxDeviation;
				l_VecBouncePositionToSend = l_BowlingData.BouncePosition;
            }
            else
            {
                CGameFSM.Instance.LoadBowlingMarker();
                CBowlerGridData l_bowlerAIGridData;

                // SetBowlingLength returns the chosen grid cell. Its m_row and m_col select the
                // pitching rectangle and are kept for the HUD and the match record.
                BowlingAI.SetBowlingLength(CGameFSM.Instance.MatchScoreManager.m_UserMatchData, CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData, out l_bowlerAIGridData);

                Rect aRect = GetRegionRect(l_bowlerAIGridData.m_row, l_bowlerAIGridData.m_col);
                l_iIndexRow = l_bowlerAIGridData.m_row;
                l_iIndexCol = l_bowlerAIGridData.m_col;
                // The bounce point is a random spot inside the chosen rectangle, so balls aimed at
                // the same cell land at different spots.
                l_BowlingData.BouncePosition = new Vector3(UnityEngine.Random.Range(aRect.xMin, aRect.xMax), 0, UnityEngine.Random.Range(aRect.yMin, aRect.yMax));
                CGameFSM.Instance.m_BowlingMarkerObject.transform.position = l_BowlingData.BouncePosition;
                CGameFSM.Instance.m_BowlingMarkerObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.6f);

                l_BowlingData.BowlingAttributes.Speed = BowlingAI.GetSpeedToBowl(CGameFSM.Instance.MatchScoreManager.m_UserMatchData, l_bowlerAIGridData, m_MaxDeviationOfSpeedForAI);
                l_BowlingData.SpinAngle = BowlingAI.GetDeflectionAngle(l_bowlerAIGridData);
                // Until the tutorial has been played, every AI ball is replaced by a fixed
                // straight ball: no spin, speed 70, bouncing at (-0.4, 0, 7).
                if (!CGameSettings.m_userPlayedTutorial)
                {
                    l_BowlingData.SpinAngle = 0;
                    l_BowlingData.BowlingAttributes.Speed = 70;
                    l_BowlingData.BouncePosition = new Vector3(-0.4f, 0.0f, 7.0f);
                    CGameFSM.Instance.m_BowlingMarkerObject.transform.position = l_BowlingData.BouncePosition;
                }

				l_VecBouncePositionToSend = new Vector3(aRect.center.x, 0, aRect.center.y);
            }

            // OVerriding default bouncing.
            if (CGameSettings.m_SetCheatForBowlingToBowlSpecificPosition)
            {
                // When the forced-ball flag is on, the cheat values replace bounce, speed and
                // spin. The return then skips the HUD refresh and the row and column record below.
                // This check runs only on the non-override paths.
                SetBowlingDataExplicitly();
                return;
            }
        }

        #region : AI_UI :
        // Two HUD page systems are updated in turn, and each is skipped when its page is missing.
        CInGameScoreHudPage l_inGameHudPage =  CGameFSM.Instance.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CInGameScoreHudPage;
        if (l_inGameHudPage != null)
        {
            l_inGameHudPage.SetSpeedAndAngle(CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed, CGameModuleHandler.Instance.BowlingData.SpinAngle);
            l_inGameHudPage.SetBowlingAIData(l_iIndexRow.ToString() + ", " + l_iIndexCol.ToString(), Bowler.IGPlayer.PlayerBowlerType.ToString(), CGameModuleHandler.Instance.FieldingModuleHandler.fieldsetID);
        }

        CNewInGameScoreHud newInGameScoreHud = (CNewInGameScoreHud) RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);

        if (newInGameScoreHud != null)
        {
            newInGameScoreHud.SetSpeedAndAngle(CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed, CGameModuleHandler.Instance.BowlingData.SpinAngle);
            newInGameScoreHud.SetBowlingAIData(l_iIndexRow.ToString() + ", " + l_iIndexCol.ToString(), Bowler.IGPlayer.PlayerBowlerType.ToString(), CGameModuleHandler.Instance.FieldingModuleHandler.fieldsetID);
        }

        #endregion

        //setting for the data of the match
        CMatchScoreManager.GetMatchScoreManagerInstance().dmo_row = l_iIndexRow;
        CMatchScoreManager.GetMatchScoreManagerInstance().dmo_col = l_iIndexCol;
    }

    /// <summary>
    /// While true, ChangeStateTo ignores state events; OnStop resets it to false.
    /// </summary>
    public bool m_bBowlerFielding { get; set; }
    /// <summary>
    /// Sets the F.T.U.E forced ball.
    /// </summary>
    /// <param name="a_BouncePos">A_ bounce position.</param>
    /// <param name="a_speed">A_speed.</param>
    /// <param name="a_spingAngle">A_sping angle.</param>
    public void SetFTUEForcedBall(Vector3 a_BouncePos, float a_speed = 60, float a_spingAngle = 1f)
    {
        // Only flags and values are stored here. They take effect when SetupAIBowlingData calls
        // SetBowlingDataExplicitly for a computer-bowled ball not using m_bOverriddingBallData,
        // and they stay in force until DisableFTUEForcedBall clears the flag.
        CGameSettings.m_SetCheatForBowlingToBowlSpecificPosition = true;
        CGameSettings.m_CheatBouncePosition = a_BouncePos;
        CGameSettings.m_CheatBallSpeed = a_speed;
        CGameSettings.m_CheatBallSpin = a_spingAngle;
    }

    /// <summary>
    /// Disables the F.T.U.E forced ball.
    /// </summary>
    public void DisableFTUEForcedBall()
    {
        CGameSettings.m_SetCheatForBowlingToBowlSpecificPosition = false;
    }

    /// <summary>
    /// Sets the bowling data explicitly.
    /// </summary>
    public void SetBowlingDataExplicitly()
    {
        // Re-checks the flag, so a direct call does nothing while forcing is off. Start position
        // and end point are left as they are.
        if (CGameSettings.m_SetCheatForBowlingToBowlSpecificPosition)
        {
            CBowlingData l_BowlingData = CGameModuleHandler.Instance.BowlingData;
            l_BowlingData.BouncePosition = CGameSettings.m_CheatBouncePosition;
            l_BowlingData.BowlingAttributes.Speed = CGameSettings.m_CheatBallSpeed;
            l_BowlingData.SpinAngle = CGameSettings.m_CheatBallSpin;
        }
    }

    /// <summary>
    /// Reorders the team by the sum of ability, accuracy and speed, highest first;
    /// OrderByDescending is stable, so equal sums keep their earlier order. The list is replaced
    /// with a new list rather than sorted in place.
    /// </summary>
    public void SortTeamByBowlingData(CMatchDataVO aMatchData)
    {
        aMatchData.m_TeamData = aMatchData.m_TeamData.OrderByDescending(aPlayer => aPlayer.m_ModelPlayer.PlayerBowling.Ability + aPlayer.m_ModelPlayer.PlayerBowling.Accuracy + aPlayer.m_ModelPlayer.PlayerBowling.Speed).ToList();
    }

    #endregion
    
    /// <summary>
    /// Gets the pitching grid.
    /// </summary>
    /// <returns><c>true</c>, if pitching grid was gotten, <c>false</c> otherwise.</returns>
    /// <param name="ePlayerTier">Player tier.</param>
    /// <param name="eBowlerType">Bowler type.</param>
    /// <param name="eBatsmanHand">Batsman hand.</param>
    /// <param name="aRandom">A random.</param>
    /// <param name="aGrid">A grid.</param>
    internal bool GetPitchingGrid(CIGModelPlayer.EPlayerTier ePlayerTier, CIGModelPlayer.EBowlerType eBowlerType, CPlayerModel.EPlayerHandness eBatsmanHand, int aRandom, out CBowlerGridData aGrid)
    {
        // A negative row index is replaced by row 5; the index selects which grid row of the
        // category is searched.
        if (aRandom < 0)
        {
            aRandom = 5;
        }

        aGrid = null;
        // Only the first AI entry for the tier is used; with no entry there is no grid and the
        // call returns false.
        CBowlingAIData l_BowlingAIData = m_BowlingAIData.FirstOrDefault(aiData => aiData.m_tier == ePlayerTier);
        if (l_BowlingAIData == null)
        {
            return false;
        }
        
        // Based on Batting Hand of Batsman reassign bowlerType.
        switch (eBatsmanHand)
        {
            // Every listed bowler type, handed or unhanded, is rewritten to the variant matching
            // the batsman's hand; for example, a left-handed batsman facing Fast_RH or plain Fast
            // looks up Fast_LH. Types not listed keep their value, and a hand other than left or
            // right skips the remap.
            case CPlayerModel.EPlayerHandness.Left:
                switch (eBowlerType)
                {
                    case CIGModelPlayer.EBowlerType.LegSpin_RH:
                    case CIGModelPlayer.EBowlerType.LegSpin_LH:
                        eBowlerType = CIGModelPlayer.EBowlerType.LegSpin_LH;
                        break;
                    case CIGModelPlayer.EBowlerType.OffSpin_RH:
                    case CIGModelPlayer.EBowlerType.OffSpin_LH:
                        eBowlerType = CIGModelPlayer.EBowlerType.OffSpin_LH;
                        break;
                    case CIGModelPlayer.EBowlerType.Fast_RH:
                    case CIGModelPlayer.EBowlerType.Fast_LH:
                        eBowlerType = CIGModelPlayer.EBowlerType.Fast_LH;
                        break;
                    case CIGModelPlayer.EBowlerType.Medium_RH:
                    case CIGModelPlayer.EBowlerType.Medium_LH:
                        eBowlerType = CIGModelPlayer.EBowlerType.Medium_LH;
                        break;

                    case CIGModelPlayer.EBowlerType.LegSpin:
                        eBowlerType = CIGModelPlayer.EBowlerType.LegSpin_LH;
                        break;
                    case CIGModelPlayer.EBowlerType.OffSpin:
                        eBowlerType = CIGModelPlayer.EBowlerType.OffSpin_LH;
                        break;
                    case CIGModelPlayer.EBowlerType.Fast:
                        eBowlerType = CIGModelPlayer.EBowlerType.Fast_LH;
                        break;

                    case CIGModelPlayer.EBowlerType.Medium:
                        eBowlerType = CIGModelPlayer.EBowlerType.Medium_LH;
                        break;
                }
                break;
            case CPlayerModel.EPlayerHandness.Right:
                switch (eBowlerType)
                {
                    case CIGModelPlayer.EBowlerType.LegSpin_RH:
                    case CIGModelPlayer.EBowlerType.LegSpin_LH:
                        eBowlerType = CIGModelPlayer.EBowlerType.LegSpin_RH;
                        break;
                    case CIGModelPlayer.EBowlerType.OffSpin_RH:
                    case CIGModelPlayer.EBowlerType.OffSpin_LH:
                        eBowlerType = CIGModelPlayer.EBowlerType.OffSpin_RH;
                        break;
                    case CIGModelPlayer.EBowlerType.Fast_RH:
                    case CIGModelPlayer.EBowlerType.Fast_LH:
                        eBowlerType = CIGModelPlayer.EBowlerType.Fast_RH;
                        break;
                    case CIGModelPlayer.EBowlerType.Medium_RH:
                    case CIGModelPlayer.EBowlerType.Medium_LH:
                        eBowlerType = CIGModelPlayer.EBowlerType.Medium_RH;
                        break;

                    case CIGModelPlayer.EBowlerType.LegSpin:
                        eBowlerType = CIGModelPlayer.EBowlerType.LegSpin_RH;
                        break;
                    case CIGModelPlayer.EBowlerType.OffSpin:
                        eBowlerType = CIGModelPlayer.EBowlerType.OffSpin_RH;
                        break;
                    case CIGModelPlayer.EBowlerType.Fast:
                        eBowlerType = CIGModelPlayer.EBowlerType.Fast_RH;
                        break;

                    case CIGModelPlayer.EBowlerType.Medium:
                        eBowlerType = CIGModelPlayer.EBowlerType.Medium_RH;
                        break;
                }
                break;
        }



        // With no category for the remapped type there is no grid, and the call returns false.
        CBowlerCategory l_BowlerCategory = l_BowlingAIData.m_listOfBowlerCategories.FirstOrDefault(aCat => aCat.m_type == eBowlerType);
        if (l_BowlerCategory == null)
        {
            return false;
        }

        // Only cells marked available are candidates; if none are, the call returns false with
        // aGrid left null.
        List<CBowlerGridData> l_GridData = l_BowlerCategory.m_listOfGridRowData[aRandom].m_listOfGridData.FindAll(aTestGrid => aTestGrid.m_isRegionAvailable);
        if (l_GridData.Count == 0)
        {
            return false;
        }

        // Range with int arguments excludes the upper bound, so Count is passed to allow every
        // available cell.
        aGrid = l_GridData[UnityEngine.Random.Range(0, l_GridData.Count)];

        // On success, the match score manager records the remapped type, the current bowler's own
        // bowling hand and the tier, so a current Bowler is needed here.
        CMatchScoreManager.GetMatchScoreManagerInstance().dmo_bowlerType = eBowlerType.ToString();
        CMatchScoreManager.GetMatchScoreManagerInstance().dmo_bowlerHand = Bowler.IGPlayer.m_PlayerModelDetail.BowlingHand.ToString();
        CMatchScoreManager.GetMatchScoreManagerInstance().dmo_bowlerTier = ePlayerTier.ToString();

        return true;
    }

    /// <summary>
    /// Sets the new AI bowler.
    /// </summary>
    internal void SetNewAIBowler()
    {
        // The over-complete state records the outgoing bowler first. The AI then picks the next
        // bowler and ChangeToNewBowler swaps the instance, after which the incoming bowler is
        // recorded.
        COverCompleteIndicatorState l_state = CGameModuleHandler.Instance.InGameModuleHandler.m_InGameFSM.GetStateByTransitionEvent<COverCompleteIndicatorState>(CInGameState.StateEvents.OverCompleteIndicator);
        l_state.SetOldBowlerData(Bowler);
        BowlingAI.GetAIBowlerSelection(CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData);
        ChangeToNewBowler();
        l_state.SetNewBowlerData(Bowler);
    }

    /// <summary>
    /// Swaps in the bowler whose id the bowling team holds as current; when the player bats, the
    /// opponent's data is the bowling team, otherwise the user's. Wicket-keeper checks run before
    /// and after the swap. The new bowler's attributes and type are published to BowlingData and
    /// CGameSettings, and animation data is looked up for the type.
    /// </summary>
    internal void ChangeToNewBowler()
    {
        // Animation data use is switched on again for each new bowler and switched off below only
        // if no entry matches its type.
        CGameSettings.m_UseBowlerAnimationData = true;
        CMatchDataVO l_TeamdataVO = CGameSettings.IsPlayerBatting ? CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData : CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
        CGameModuleHandler.Instance.TestForNewBowlerAsWicketKeeper(l_TeamdataVO.m_CurrentBowlerId, l_TeamdataVO);
        
        SetNewBowlerInstance(CGameModuleHandler.Instance.SwapToNewBowler(l_TeamdataVO.m_CurrentBowlerId, m_bowlerInstance));
        
        SetAttributeOfBowler(Bowler.IGPlayer.PlayerBowling);
        CGameSettings.CurrentBowlerType = Bowler.IGPlayer.m_PlayerBowlerType;
        // IsBowlerSpinner reads Bowler through GameModuleHandler, so the new instance must already
        // be set when this runs.
        CGameSettings.IsBowlerSpinner = IsBowlerSpinner();
        CurrentBowlingAnimData = null;
        if (CGameSettings.m_UseBowlerAnimationData)
        {
            if (CurrentBowlingAnimData == null || CurrentBowlingAnimData == null)
            {
                CurrentBowlingAnimData = GetBowlingAnimationData(ConvertToBowlingAnimationEnum(Bowler.IGPlayer.PlayerBowlerType));
                if (CurrentBowlingAnimData == null || CurrentBowlingAnimData == null)
                {
                    DebugUtils.Log("Data for bowler type : " + Bowler.IGPlayer.PlayerBowlerType + " does not exist currently ");
                    CGameSettings.m_UseBowlerAnimationData = false;
                }
            }
        }
        CGameModuleHandler.Instance.TetForWicketKeeperReset(l_TeamdataVO);
        if (CGameSettings.IsPlayerBatting)
        {
            // The AI is asked for a forced full fielding change each time a new bowler comes on
            // while the player bats.
            TestFieldingChangeForAI(true);
        }
        if (GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper != null)
        {
            GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.SetDefaultPosition();
        }
    }

    /// <summary>
    /// Only the four handed fast and medium types return false; every other type, including the
    /// unhanded Fast and Medium values, returns true.
    /// </summary>
    private bool IsBowlerSpinner()
    {
        switch (GameModuleHandler.BowlingModuleHandler.Bowler.IGPlayer.PlayerBowlerType)
        {
            case CIGModelPlayer.EBowlerType.Fast_RH:
            case CIGModelPlayer.EBowlerType.Fast_LH:
            case CIGModelPlayer.EBowlerType.Medium_RH:
            case CIGModelPlayer.EBowlerType.Medium_LH:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Passes both teams' match data and m_RunRateToTest to the AI's fielding logic.
    /// </summary>
    internal void TestFieldingChangeForAI(bool aForeFullChange = false)
    {
        BowlingAI.SetAIFieldingSetting(CGameFSM.Instance.MatchScoreManager.m_UserMatchData, CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData, m_RunRateToTest, aForeFullChange);
    }

    /// <summary>
    /// Gets the output angle to use.
    /// </summary>
    /// <param name="aMinAngle">A minimum angle.</param>
    /// <param name="aMaxAngle">A max angle.</param>
    public void GetOutputAngleToUse(out float aMinAngle, out float aMaxAngle)
    {
        // Takes the absolute spin ability from BowlingData and scales it from the attribute range
        // to the m_MinSpin..m_MaxSpin range, giving a symmetric range of minus to plus that angle.
        // Leg spinners are then limited to the negative half and off spinners to the positive
        // half. With a scaled value of 12, a leg spinner gets -12 to 0, an off spinner 0 to 12,
        // and pace types keep -12 to 12.
        float l_fSpinValue = CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Ability;
        l_fSpinValue = Mathf.Abs(l_fSpinValue);
        l_fSpinValue = CUtilities.NormaliseInRange(l_fSpinValue, m_MinAttribute, m_MaxAttribute, m_MinSpin, m_MaxSpin);
        aMinAngle = -1 * l_fSpinValue;
        aMaxAngle = l_fSpinValue;
        DebugUtils.Log("Angle of deviation --> " + l_fSpinValue);
        switch (Bowler.IGPlayer.PlayerBowlerType )
        {
            case CIGModelPlayer.EBowlerType.Fast_RH:
            case CIGModelPlayer.EBowlerType.Fast_LH:
            case CIGModelPlayer.EBowlerType.Medium_RH:
            case CIGModelPlayer.EBowlerType.Medium_LH:
            case CIGModelPlayer.EBowlerType.Fast:
            case CIGModelPlayer.EBowlerType.Medium:
                break;
            case CIGModelPlayer.EBowlerType.LegSpin_RH:
            case CIGModelPlayer.EBowlerType.LegSpin_LH:
            case CIGModelPlayer.EBowlerType.LegSpin:
                aMaxAngle = 0;
                break;
            case CIGModelPlayer.EBowlerType.OffSpin_RH:
            case CIGModelPlayer.EBowlerType.OffSpin_LH:
            case CIGModelPlayer.EBowlerType.OffSpin:
                aMinAngle = 0;
                break;
        }
    }

    /// <summary>
    /// Gets the output accuracy to use.
    /// </summary>
    /// <returns>The output accuracy to use.</returns>
    public float GetOutputAccuracyToUse()
    {
        // Scales accuracy from the attribute range to the pitch-deviation range, with the
        // deviation bounds passed maximum first and minimum second.
        float l_fAccValue = CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Accuracy;
        l_fAccValue = CUtilities.NormaliseInRange(l_fAccValue, m_MinAttribute, m_MaxAttribute, m_MaxPitchDeviation, m_MinPitchDeviation);
        return l_fAccValue;
    }

    public List<CBowlingAnimData> BowlingAnimationData
    {
        get
        {
            return m_bowlingAnimationData;
        }
    }

    /// <summary>
    /// Deserializes the animation list from itemXMLFile, loading it first when unset: the AI file
    /// when the user bats, the other file otherwise. Every position is converted to Unity vectors.
    /// Start positions then get y set to 0, while release positions keep their height. The whole
    /// list is replaced on each call.
    /// </summary>
    private void LoadBowlingAnimationData()
    {
        if (itemXMLFile == null)
        {
            if (CGameFSM.Instance.m_isUserBatting)
            {
                itemXMLFile = Resources.Load(CGameSettings.BowlingAnimationDataFilePathAI, typeof(TextAsset)) as TextAsset;
            }
            else
            {
                itemXMLFile = Resources.Load(CGameSettings.BowlingAnimationDataFilePath, typeof(TextAsset)) as TextAsset;
            }
        }

        XmlSerializer deserializer = new XmlSerializer(typeof(List<CBowlingAnimData>));
        using (StringReader l_sRead = new StringReader(itemXMLFile.text))
        {
            List<CBowlingAnimData> lTempList = deserializer.Deserialize(l_sRead) as List<CBowlingAnimData>;
            foreach (var animData in lTempList)
            {
                animData.m_ReleasePostionAroundWicket = CUtilities.ConvertObreVexVectorsToUnityVectors(animData.m_ReleasePostionAroundWicket);
                animData.m_ReleasePostionOverWicket = CUtilities.ConvertObreVexVectorsToUnityVectors(animData.m_ReleasePostionOverWicket);
                animData.m_StartPositionAroundWicket = CUtilities.ConvertObreVexVectorsToUnityVectors(animData.m_StartPositionAroundWicket);
                animData.m_StartPositionAroundWicket.y = 0;
                animData.m_StartPositionOverWicket = CUtilities.ConvertObreVexVectorsToUnityVectors(animData.m_StartPositionOverWicket);
                animData.m_StartPositionOverWicket.y = 0;
            }
            m_bowlingAnimationData = lTempList;
        }
    }

    /// <summary>
    /// With animation data, the fast and medium start, left and right animations all count as fast.
    /// Without it, the bowler type decides, counting Fast and Medium in both handed and unhanded
    /// forms. SetBowlingSpeed uses this to choose its speed range.
    /// </summary>
    public bool IsCurrentBowlerIsFastBowler()
    {
        // Without animation data for the current bowler, the bowler type decides.
        if (CurrentBowlingAnimData == null)
        {
            CIGModelPlayer.EBowlerType l_eType = Bowler.IGPlayer.PlayerBowlerType;
            return l_eType == CIGModelPlayer.EBowlerType.Fast || l_eType == CIGModelPlayer.EBowlerType.Fast_RH ||
                l_eType == CIGModelPlayer.EBowlerType.Fast_LH || l_eType == CIGModelPlayer.EBowlerType.Medium ||
                l_eType == CIGModelPlayer.EBowlerType.Medium_RH || l_eType == CIGModelPlayer.EBowlerType.Medium_LH;
        }
        if (CurrentBowlingAnimData.m_Animation == CAnimationEnums.BowlerAnimation.FAST_START ||
            CurrentBowlingAnimData.m_Animation == CAnimationEnums.BowlerAnimation.Fast_Bowler_Left ||
            CurrentBowlingAnimData.m_Animation == CAnimationEnums.BowlerAnimation.Fast_Bowler_Right ||
            CurrentBowlingAnimData.m_Animation == CAnimationEnums.BowlerAnimation.MEDIUM_START ||
            CurrentBowlingAnimData.m_Animation == CAnimationEnums.BowlerAnimation.Medium_Bowler_Left ||
            CurrentBowlingAnimData.m_Animation == CAnimationEnums.BowlerAnimation.Medium_Bowler_Right
            )
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first entry with the given animation, or null when none matches.
    /// </summary>
    private CBowlingAnimData GetBowlingAnimationData(CAnimationEnums.BowlerAnimation aAnim)
    {
        return BowlingAnimationData.FirstOrDefault(data => data.m_Animation == aAnim);
    }

    /// <summary>
    /// Maps only the eight handed bowler types. Unhanded types such as Fast give NONE, and such a
    /// bowler gets animation data only if an entry is stored under NONE.
    /// </summary>
    private CAnimationEnums.BowlerAnimation ConvertToBowlingAnimationEnum(CIGModelPlayer.EBowlerType eBowlerType)
    {
        switch (eBowlerType)
        {
            case CIGModelPlayer.EBowlerType.Fast_LH:
                return CAnimationEnums.BowlerAnimation.Fast_Bowler_Left;

            case CIGModelPlayer.EBowlerType.Fast_RH:
                return CAnimationEnums.BowlerAnimation.Fast_Bowler_Right;

            case CIGModelPlayer.EBowlerType.Medium_LH:
                return CAnimationEnums.BowlerAnimation.Medium_Bowler_Left;

            case CIGModelPlayer.EBowlerType.Medium_RH:
                return CAnimationEnums.BowlerAnimation.Medium_Bowler_Right;

            case CIGModelPlayer.EBowlerType.OffSpin_LH:
                return CAnimationEnums.BowlerAnimation.Off_Spin_Bowler_Left;

            case CIGModelPlayer.EBowlerType.OffSpin_RH:
                return CAnimationEnums.BowlerAnimation.Off_Spin_Bowler_Right;

            case CIGModelPlayer.EBowlerType.LegSpin_LH:
                return CAnimationEnums.BowlerAnimation.Leg_Spin_Bowler_Left;

            case CIGModelPlayer.EBowlerType.LegSpin_RH:
                return CAnimationEnums.BowlerAnimation.Leg_Spin_Bowler_Right;

            default:
                break;
        }
        return CAnimationEnums.BowlerAnimation.NONE;
    }

    /// <summary>
    /// Tests the max over.
    /// </summary>
    /// <returns><c>true</c>, if max over was tested, <c>false</c> otherwise.</returns>
    /// <param name="aData">A data.</param>
    public bool TestMaxOver(CTeamDataVO aData)
    {
		// Hard Code!
        switch (CGameSettings.MaxBallToLoopAGame/6)
        {
            // Returns true once the bowler's balls reach the limit for the game's length, keyed by
            // MaxBallToLoopAGame / 6. The cases are 50 giving 10 overs, 20 giving 4, 15 giving 3,
            // 10 giving 2 and 5 giving 1. A 120-ball game gives 20, so the limit is 4 *
            // m_ballsPerOver balls. Any other length stops at 6 balls.
            case 50:
                return (aData.m_BallsBowled >= 10 * CGameSettings.m_ballsPerOver);
            case 20:
                return (aData.m_BallsBowled >= 4 * CGameSettings.m_ballsPerOver);
            case 15:
                return (aData.m_BallsBowled >= 3 * CGameSettings.m_ballsPerOver);
            case 10:
                return (aData.m_BallsBowled >= 2 * CGameSettings.m_ballsPerOver);
            case 5:
                return (aData.m_BallsBowled >= 1 * CGameSettings.m_ballsPerOver);
            default:
                return (aData.m_BallsBowled >= 6);
        }
    }

    /// <summary>
    /// Checks the no ball waist line full toss.
    /// </summary>
    /// <param name="a_PositionOfball">Position of the ball.</param>
    public void CheckNoBallWaistLineFullToss(Vector3 a_PositionOfball)
    {
        // Only the ball's height is compared with the waist-line height; x and z are ignored.
        Vector3 l_WaistLinePositionPosition = new Vector3(0,0.976043f,0);
        if (a_PositionOfball.y > l_WaistLinePositionPosition.y) 
        {
            DebugUtils.Log("Ball beyound the waist height = " + a_PositionOfball.y, 8);
            // Above that height, the ball is called a no-ball only when the current pitching
            // region is Full_Toss. The umpire state, the ball type and BowlingData.isNoBall are
            // then set together.
            if (CGameSettings.CurrentBallPitchingRegion == CGameSettings.eBallPitchingRegion.Full_Toss)
            {
                DebugUtils.Log("Full Toss Region selected.", 8);
                DebugUtils.Log("Yes No Ball Delivered.", 8);
                GameModuleHandler.UmpireModuleHandler.ChangeState(CUmpireState.StateEvents.NoBall);

                CGameSettings.m_EBallType = CGameSettings.EBallType.NO_BALL;
                CGameModuleHandler.Instance.BowlingData.isNoBall = true;
            }
            else
            {
                DebugUtils.Log("Region selected = " + CGameSettings.CurrentBallPitchingRegion, 8);
                DebugUtils.Log("No it is not No Ball.", 8);
            }
        }
        else
        {
            DebugUtils.Log("Ball within the waist height", 8);
        }
    }
}
