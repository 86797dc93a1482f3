/*
 * Builds, places and drives the fielding side for a match. SetupAvatar (or Resume_SetupAvatar)
 * spawns one fielder per non-keeper member of the fielding team and loads the preset table.
 * OnStart then loads animation timing data and places the fielders. Each frame the update hooks
 * tick the fielding FSM before the fielders. When the fielding AI picks a fielder, this handler
 * stores its data and works out the catch timing, which end to throw at, and which spare fielders
 * run to the stumps. Every fielder is addressed by its index in ListOfFielder, and the AI data
 * refers to fielders by the same indexes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using LORROTEC;

[System.Serializable]
public class CFieldingModuleHandler : CBaseModuleHandler
{
	#region NESTED CLASSES
	/// <summary>
	/// Tells a fielder sent by SendFielderToStumpsForStumping which end's stumps to run to; the
	/// NONE value is not used here.
	/// </summary>
	public enum EStumpingPosition
	{
		NONE,
		STRIKER_END, 
		NON_STRIKER_END
	}
	#endregion 
	
	#region PUBLIC_MEMBERS

	/// <summary>
	/// Fielding state machine. OnStart calls Init on it, the update hooks tick it before the
	/// fielders, and ChangeStateTo forwards to it.
	/// </summary>
	public CFieldingFSM m_FieldingFSM;
	/// <summary>
	/// Parent transform for every fielder instantiated in SetupAvatar and Resume_SetupAvatar.
	/// </summary>
	public GameObject m_FielderHolder;
	/// <summary>
	/// Seconds into the chosen catch or pick animation at which the ball is taken.
	/// SetCatchTimeOfAnimationFromXML sets it, and it keeps its last value if no row in the
	/// animation data matches.
	/// </summary>
	public float m_CatchTime;
	#endregion

	#region PROTECTED_MEMBERS

	#endregion

	#region PRIVATE_MEMBERS

	/// <summary>
	/// Value of m_Distance on the fielder_run row of the animation data, set by
	/// SetRunAnimationTransform.
	/// </summary>
	private float m_TransformInRunAnimation;
	/// <summary>
	/// Fielders in spawn order. Both FielderID and NearestFieldersList in the AI data are indexes
	/// into this list, so inserting or reordering entries changes which fielder they refer to.
	/// </summary>
	private List<CFielder> m_listOfFielders;
	private CFielderSetting m_fieldSetting;
	/// <summary>
	/// Index into FieldSetting.m_ListOfFieldingPresets; read and written only through the
	/// fieldsetID property.
	/// </summary>
	private int m_ifieldsetID;
	/// <summary>
	/// AI result for the current ball. Stored by SetFieldingAIData and read by the stumping and
	/// idle logic, so those calls need ChangeStateTo with data to have run first.
	/// </summary>
	private LORROTEC.CFieldingAIData m_FieldingAIData;
	public GameObject dummyBall;
	[SerializeField]
	private CFieldingAI m_fieldingAI;
	public TextAsset itemXMLFile;
	/// <summary>
	/// Rows parsed from the fielder animation XML, searched by animation name for catch frames,
	/// catch positions and run distance.
	/// </summary>
	private List<FielderAnimationsData> m_listOfFielderAnimations;

	/// <summary>
	/// Fielder currently sent to the non-striker stumps. It is cleared by
	/// CancelNonStrikerStumpingInvokes and left out of the fielders sent to idle.
	/// </summary>
	private CFielder m_FielderGoingToNonStrikerStumpsForStumping;
	private float m_TimeForBallToReachNonStrikerEndFielder;

	/// <summary>
	/// Fielder currently sent to the striker stumps; it has the same lifetime as the non-striker
	/// one.
	/// </summary>
	public CFielder m_FielderGoingToStrikerStumpsForStumping;
	private float m_TimeForBallToReachStrikerEndFielder;

	/// <summary>
	/// Reset to 5 by Initialize and OnStart. ChangeFieldingPositions then cycles it 5 → 1 → 2 → 1.
	/// </summary>
	private int m_iFieldingID = 5;
	/// <summary>
	/// Running speeds in world units, the output range of GetNormalisedFielderRunningSpeed and the
	/// input range of GetNormalisedFielderRunningAnimationSpeed.
	/// </summary>
	private float m_minimumRunningSpeed = 7.0f;
	private float m_maximumRunningSpeed = 11.0f;
	/// <summary>
	/// Bounds of the running-speed stat that GetNormalisedFielderRunningSpeed maps onto the minimum
	/// and maximum running speeds.
	/// </summary>
	private float m_minimumRunningSpeedInStat = 40.0f;
	private float m_maximumRunningSpeedInStat = 100.0f;

	#endregion

	#region GETTER/SETTERS
	public float RunTransform
	{
		get { return m_TransformInRunAnimation; }
	}

	/// <summary>
	/// Creates the list on first access, so this property never returns null. The update hooks read
	/// the raw field instead and check it for null.
	/// </summary>
	public List<CFielder> ListOfFielder
	{
		get
		{
			if (m_listOfFielders == null)
				m_listOfFielders = new List<CFielder>();

			return m_listOfFielders;
		}
	}

	public LORROTEC.CFieldingAIData FieldingAIData
	{
		get
		{
			return m_FieldingAIData;
		}
	}

	public CFieldingAI FieldingAI
	{
		get { return m_fieldingAI; }
	}

	#endregion


	#region MONOBEHAVIOUR_METHODS
	#endregion

	#region DELEGATE_CALLBACKS
	#endregion

	#region PUBLIC_METHODS


	/// <summary>
	/// The handler type has to be set before base.Initialize runs, which may depend on it.
	/// </summary>
	public override void Initialize()
	{
		ModuleHandlerType = EModuleHandler.FieldingModule;

		base.Initialize();
        m_iFieldingID = 5;
    }

	/// <summary>
	/// Starts every spawned fielder and the FSM, then loads the animation data. The run distance is
	/// read in the first innings, and in the second innings only when resuming. A second innings
	/// that is not a resume keeps whatever m_listOfFielderAnimations already holds. Finally it
	/// resets to preset 0 and places the fielders, which needs FieldSetting to be loaded already by
	/// SetupAvatar.
	/// </summary>
	protected override void OnStart()
	{
		base.OnStart();

		CGameSettings.LoadingText = "Fielders forming the Death Circle";
        m_iFieldingID = 5;
        foreach ( CFielder fielder in ListOfFielder )
		{
			fielder.DoStart();
		}
		m_FieldingFSM.Init();

		if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
		{
			LoadFielderAnimationsData();
			SetRunAnimationTransform();
		}
		else if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)
		{
			if (CGameSettings.ResumeMatch)
			{
				LoadFielderAnimationsData();
				SetRunAnimationTransform();
			}
		}

		fieldsetID = 0;
		SetFielderPosition();
	}

	/// <summary>
	/// Coroutine that spawns the fielding team. The fielding team is the opponent when the player
	/// bats and the user's own team otherwise. It loads the generic prefab, makes sure one member
	/// is marked as wicket keeper, and instantiates one fielder for every other member. It yields a
	/// frame after each fielder so spawning is spread out. The preset asset is loaded last, so
	/// FieldSetting is null until the coroutine finishes.
	/// </summary>
	public override IEnumerator SetupAvatar()
	{
		base.SetupAvatar();
		CGameSettings.LoadingText = "Fielders Dressing Up";
		CMatchDataVO teamData;
		if (CGameSettings.IsPlayerBatting)
		{
			teamData = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
		}
		else
		{
			teamData = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
		}

        ResourceRequest aRequest;
        // The prefab carries a CBowler component, which is stored as a CFielder.
        aRequest = Resources.LoadAsync("MainCharacters/bowler_generic");
        yield return aRequest;

		// If no member is already a keeper, GetWicketKeeperFromTheList picks one and marks it.
		// That member is then skipped below and is not added to ListOfFielder.
		bool bWicketKeeperFound = false;
		foreach (CTeamDataVO data in teamData.m_TeamData)
		{
			if (data.ModelPlayer.PlayerType == CIGModelPlayer.EPlayerType.WicketKeeper)
			{
				bWicketKeeperFound = true;
				break;
			}
		}
		if (bWicketKeeperFound == false)
		{
			CTeamDataVO wicketKeeper = CGameFSM.Instance.MatchScoreManager.GetWicketKeeperFromTheList(teamData.m_TeamData);
			if(wicketKeeper != null)
				wicketKeeper.m_ModelPlayer.PlayerType = CIGModelPlayer.EPlayerType.WicketKeeper;
		}

		// Fielders are added in the order of m_TeamData with keepers skipped; that order fixes the
		// indexes used by the AI data.
		foreach (CTeamDataVO data in teamData.m_TeamData)
		{
			if (data.ModelPlayer.PlayerType != CIGModelPlayer.EPlayerType.WicketKeeper)
			{
				CFielder fielder = (GameObject.Instantiate(aRequest.asset) as GameObject).GetComponent<CBowler>();
                fielder.IGPlayer.m_iID = data.m_ModelPlayer.m_iID;
				fielder.name = data.m_ModelPlayer.m_strPlayerName;
				// Copies the member's data onto the new fielder; the second argument tells whether
				// this team belongs to the user.
				teamData.SetFielderData(fielder, CGameFSM.Instance.IsUserTeam(teamData));
				fielder.IGPlayer.m_strPlayerName = fielder.IGPlayer.m_strPlayerName;
				fielder.m_IGPlayer.m_strPlayerDisplayName = fielder.IGPlayer.m_strPlayerDisplayName;
				fielder.m_Transform.parent = m_FielderHolder.transform;
				this.ListOfFielder.Add(fielder);
				// Applied right after spawning so each fielder keeps only one of its two shadow
				// objects.
				ApplyShadowBasedOnTheStadiumMode(fielder);
                yield return null;

            }
        }

		ResourceRequest fielding;
		
		fielding = Resources.LoadAsync("Data/AllFielderPositionData");
		yield return fielding;

		FieldSetting = (CFielderSetting)fielding.asset;
	}

	/// <summary>
	/// Runs the same steps as SetupAvatar when a saved match is resumed: choose the fielding team,
	/// ensure a keeper, spawn the non-keepers in team order, then load the presets.
	/// </summary>
	public override IEnumerator Resume_SetupAvatar()
	{
		base.Resume_SetupAvatar();
		CGameSettings.LoadingText = "Fielders Dressing Up";
		CMatchDataVO teamData;
		if (CGameSettings.IsPlayerBatting)
		{
			teamData = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
		}
		else
		{
			teamData = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
		}


        ResourceRequest aRequest;
        aRequest = Resources.LoadAsync("MainCharacters/bowler_generic");
        yield return aRequest;
        bool bWicketKeeperFound = false;
		foreach (CTeamDataVO data in teamData.m_TeamData)
		{
			if (data.ModelPlayer.PlayerType == CIGModelPlayer.EPlayerType.WicketKeeper)
			{
				bWicketKeeperFound = true;
				break;
			}
		}
		if (bWicketKeeperFound == false)
		{
			CTeamDataVO wicketKeeper = CGameFSM.Instance.MatchScoreManager.GetWicketKeeperFromTheList(teamData.m_TeamData);
			if (wicketKeeper != null)
				wicketKeeper.m_ModelPlayer.PlayerType = CIGModelPlayer.EPlayerType.WicketKeeper;
		}

		foreach (CTeamDataVO data in teamData.m_TeamData)
		{
			if (data.ModelPlayer.PlayerType != CIGModelPlayer.EPlayerType.WicketKeeper)
			{
				
				CFielder fielder = (GameObject.Instantiate(aRequest.asset) as GameObject).GetComponent<CBowler>();
                fielder.IGPlayer.m_iID = data.m_ModelPlayer.m_iID;
				fielder.name = data.m_ModelPlayer.m_strPlayerName;
				teamData.SetFielderData(fielder, CGameFSM.Instance.IsUserTeam(teamData));
				fielder.IGPlayer.m_strPlayerName = fielder.IGPlayer.m_strPlayerName;
				fielder.IGPlayer.m_strPlayerDisplayName = fielder.IGPlayer.m_strPlayerDisplayName;
				fielder.m_Transform.parent = m_FielderHolder.transform;
				this.ListOfFielder.Add(fielder);
				ApplyShadowBasedOnTheStadiumMode(fielder);
                yield return null;

            }
        }


		ResourceRequest fielding;
		fielding = Resources.LoadAsync("Data/AllFielderPositionData");
		yield return fielding;

		FieldSetting = (CFielderSetting)fielding.asset;
	}

	/// <summary>
	/// For stadium IDs 4 and 5 the fielder's m_RealTimeShadowObject is destroyed and
	/// m_NightShadowObject kept; for any other stadium the reverse. Null fielders or already
	/// missing objects are ignored.
	/// </summary>
	private void ApplyShadowBasedOnTheStadiumMode(CFielder a_Fielder)
    {
		if (CGameSettings.CurrentStadiumID == 4 || CGameSettings.CurrentStadiumID == 5)
		{
			if (a_Fielder != null && a_Fielder.m_RealTimeShadowObject != null)
			{
				Destroy(a_Fielder.m_RealTimeShadowObject);
			}
		}
		else
		{
			if (a_Fielder != null && a_Fielder.m_NightShadowObject != null)
			{
				Destroy(a_Fielder.m_NightShadowObject);
			}
		}
	}

	public override void DestroyAvatar()
	{
		base.DestroyAvatar();
		DestroyFielders();
	}

	/// <summary>
	/// Stops each fielder before destroying its GameObject, then empties the list so later lookups
	/// by index cannot reach destroyed objects.
	/// </summary>
	private void DestroyFielders()
	{
		if (ListOfFielder != null)
		{
			foreach (CFielder fielder in ListOfFielder)
			{
				fielder.DoStop();

				Destroy(fielder.gameObject);
			}

			ListOfFielder.Clear();
		}
	}

	/// <summary>
	/// Loads the XML from CGameSettings.FielderAnimFilePath only when no TextAsset was assigned in
	/// the inspector, then deserialises the whole file as a list of FielderAnimationsData rows.
	/// </summary>
	private void LoadFielderAnimationsData()
	{
		if (itemXMLFile == null)
		{
			this.itemXMLFile = (Resources.Load(CGameSettings.FielderAnimFilePath, typeof(TextAsset)) as TextAsset);
		}

		XmlSerializer serializer = new XmlSerializer(typeof(List<FielderAnimationsData>));
		using (StringReader reader = new StringReader(this.itemXMLFile.text))
		{
			this.m_listOfFielderAnimations = serializer.Deserialize(reader) as List<FielderAnimationsData>;
		}
	}

	/// <summary>
	/// The FSM is ticked before the fielders, so state changes made this frame are seen by the
	/// fielders in the same frame. Null entries in the list are skipped.
	/// </summary>
	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate(a_fDeltaTime);

		if (m_FieldingFSM != null)
		{
			m_FieldingFSM.GameUpdate(a_fDeltaTime);
		}

		if (m_listOfFielders != null)
		{
			foreach (CFielder fielder in m_listOfFielders)
			{
				if (fielder != null)
				{
					fielder.GameUpdate(a_fDeltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Late update in the same order as OnGameUpdate: FSM first, then every non-null fielder.
	/// </summary>
	protected override void OnLateGameUpdate(float a_fDeltaTime)
	{
		base.OnLateGameUpdate(a_fDeltaTime);

		if (m_FieldingFSM != null)
		{
			m_FieldingFSM.LateGameUpdate(a_fDeltaTime);
		}

		if (m_listOfFielders != null)
		{
			foreach (CFielder fielder in m_listOfFielders)
			{
				if (fielder != null)
				{
					fielder.LateGameUpdate(a_fDeltaTime);
				}
			}
		}
	}

	/// <summary>
	/// Fixed-step update in the same order: FSM first, then every non-null fielder.
	/// </summary>
	protected override void OnFixGameUpdate(float a_fDeltaTime)
	{
		base.OnFixGameUpdate(a_fDeltaTime);

		if (m_FieldingFSM != null)
		{
			m_FieldingFSM.FixGameUpdate(a_fDeltaTime);
		}

		if (m_listOfFielders != null)
		{
			foreach (CFielder fielder in m_listOfFielders)
			{
				if (fielder != null)
				{
					fielder.FixGameUpdate(a_fDeltaTime);
				}
			}
		}
	}

	protected override void OnStop()
	{
		base.OnStop(); 
	}

	internal void ChangeStateTo(CFieldingState.StateEvents a_StateEvents)
	{
		m_FieldingFSM.ChangeStateTo(a_StateEvents);
	}

	/// <summary>
	/// The AI data is stored and handed to the chosen fielder before the FSM changes state, so the
	/// new state already sees the fielder's data and an updated m_CatchTime.
	/// </summary>
	internal void ChangeStateTo(CFieldingState.StateEvents a_StateEvents, LORROTEC.CFieldingAIData a_AIData)
	{
		this.SetFieldingAIData(a_AIData);
		m_FieldingFSM.ChangeStateTo(a_StateEvents, a_AIData);
	}

	/// <summary>
	/// FielderID indexes ListOfFielder. Besides the data, the fielder receives the live ball
	/// transform, and the catch time is recomputed for the new ball.
	/// </summary>
	private void SetFieldingAIData(LORROTEC.CFieldingAIData a_AIData)
	{
		m_FieldingAIData = a_AIData;
		CFielder Instance = this.ListOfFielder[m_FieldingAIData.FielderID];
		Instance.SetFieldingAIDataAndBallTransform(m_FieldingAIData, GameModuleHandler.BallModuleHandler.Ball.m_transform);
		SetCatchTimeOfAnimationFromXML();
	}

	/// <summary>
	/// Returns m_CatchFrameVector of the first row whose name equals the enum name, or Vector3.zero
	/// if no row matches.
	/// </summary>
	internal Vector3 GetCatchFramePosition(CAnimationEnums.FielderAnimation a_AnimName)
	{
		Vector3 l_vecToReturn = Vector3.zero;
		foreach (var row in m_listOfFielderAnimations)
		{
			if (row.m_animationName == a_AnimName.ToString())
			{
				l_vecToReturn = row.m_CatchFrameVector;
				break;
			}
		}
		return l_vecToReturn;
	}

	/// <summary>
	/// Returns m_CatchFrame of the first row whose name equals the enum name, or 0 if none matches,
	/// which makes the frame offsets computed by callers zero.
	/// </summary>
	internal int GetCatchFrame(CAnimationEnums.FielderAnimation a_AnimName)
	{
		int l_vecToReturn = 0;
		foreach (var row in m_listOfFielderAnimations)
		{
			if (row.m_animationName == a_AnimName.ToString())
			{
				l_vecToReturn = row.m_CatchFrame;
				break;
			}
		}
		return l_vecToReturn;
	}

	/// <summary>
	/// Picks the animation row for this ball and turns its catch frame into seconds by dividing by
	/// 30; a catch frame of 45 gives 1.5. A caught ball uses fielder_catch_1. Otherwise a collision
	/// point within 30 units of the world origin uses fielder_underarm_throw_pick, and one further
	/// out uses fielder_pick_3.
	/// </summary>
	private void SetCatchTimeOfAnimationFromXML()
	{
		foreach (var row in m_listOfFielderAnimations)
		{
			
				if (FieldingAIData.ISBallCatched)
				{
					if (row.m_animationName == CAnimationEnums.FielderAnimation.fielder_catch_1.ToString())
					{
						m_CatchTime = (float)row.m_CatchFrame / 30;
						break;
					}
				}
				else
				{
					if (FieldingAIData.CollisionPoint.magnitude <= 30.0f)
					{
						if (row.m_animationName == CAnimationEnums.FielderAnimation.fielder_underarm_throw_pick.ToString())
						{
							m_CatchTime = (float)row.m_CatchFrame / 30;
							break;
						}
					}
					else
					{
						if (row.m_animationName == CAnimationEnums.FielderAnimation.fielder_pick_3.ToString())
						{
							m_CatchTime = (float)row.m_CatchFrame / 30;
							break;
						}
					}
				}
			
				
		}
    }

	/// <summary>
	/// There is no break, so if several rows are named fielder_run, the last one sets the value.
	/// </summary>
	private void SetRunAnimationTransform()
    {
		foreach (var row in m_listOfFielderAnimations)
		{
			if (row.m_animationName == CAnimationEnums.FielderAnimation.fielder_run.ToString())
			{
				m_TransformInRunAnimation = row.m_Distance;				
			}
		}
	}

	public float GetCatchTimeOfAnimation()
	{
		return m_CatchTime;
	}

	public float GetTransformInRunAnimation()
	{
		return m_TransformInRunAnimation;
	}

	/// <summary>
	/// Steps m_iFieldingID and wraps any value above 2 back to 1. From the starting value of 5 the
	/// sequence is 1, 2, 1, 2.
	/// </summary>
	internal void ChangeFieldingPositions()
	{
		m_iFieldingID++;
		if (m_iFieldingID > 2)
		{
			m_iFieldingID = 1;
		}
	}

	#region FIELDING_SETTINGS_CHANGED
	/// <summary>
	/// Steps the preset index backwards, wrapping from 0 to the last preset. During a power play it
	/// keeps stepping until it hits a POWER_PLAY preset or returns to the starting index, so the
	/// loop always ends. With five presets and index 0, outside a power play, the result is 4.
	/// </summary>
	public void SetPreviouseFieldingPosition()
	{
		int l_iOriginalFieldsetID = this.fieldsetID;

		bool bIsNewPresetFound = false;

		while(!bIsNewPresetFound)
		{
			fieldsetID --;

			if (fieldsetID < 0)
			{
				fieldsetID = FieldSetting.m_ListOfFieldingPresets.Count - 1;
			}

			if (CGameModuleHandler.Instance.IsPowerPlayOn())
			{
				if (IsPowerPlayFielding(fieldsetID))
				{
					bIsNewPresetFound = true;
				}
				if (fieldsetID == l_iOriginalFieldsetID) //Same field setting reached.
				{
					bIsNewPresetFound = true;
				}
			}
			else
			{
				bIsNewPresetFound = true;
			}
		}

		SetFielderPosition();
	}

	/// <summary>
	/// Mirror of SetPreviouseFieldingPosition going forwards, wrapping past the last preset to 0.
	/// With five presets, index 4 becomes 0 outside a power play. During a power play it stops on
	/// the first POWER_PLAY preset found, or on the starting index if there is none.
	/// </summary>
	public void SetNextFieldingPosition()
	{
		int l_iOriginalFieldsetID = this.fieldsetID;

		bool bIsNewPresetFound = false;

		while (!bIsNewPresetFound)
		{
			fieldsetID++;

			if (fieldsetID >= FieldSetting.m_ListOfFieldingPresets.Count)
			{
				fieldsetID = 0;
			}

			if (CGameModuleHandler.Instance.IsPowerPlayOn())
			{
				if (IsPowerPlayFielding(fieldsetID))
				{
					bIsNewPresetFound = true;
				}
				if(fieldsetID == l_iOriginalFieldsetID) //Same field setting reached.
				{
					bIsNewPresetFound = true;
				}
			}
			else
			{
				bIsNewPresetFound = true;
			}
		}

		SetFielderPosition();
	}

	/// <summary>
	/// Moves up to the first nine fielders to the nine positions of the current preset;
	/// GetFielderPosition also writes each fielder's position name. Fielders past index 8 are not
	/// moved here. Then every fielder is turned to face the striker stumps and its inside-circle
	/// flag is refreshed. Needs FieldSetting to be loaded and fieldsetID to be a valid index.
	/// </summary>
	public void SetFielderPosition()
	{
		if (ListOfFielder.Count == 0)
			return;

		if (FieldSetting.m_ListOfFieldingPresets[fieldsetID] != null)
		{
			// Falls back to right-handed when there is no striker, so without a batsman the preset
			// is used unmirrored.
			CPlayerModel.EPlayerHandness striker = CPlayerModel.EPlayerHandness.Right;
			if (CGameModuleHandler.Instance.GetStriker() != null)
			{
				striker = CGameModuleHandler.Instance.GetStriker().IGPlayer.PlayerModelDetail.BattingHand;
			}

			if (striker == CPlayerModel.EPlayerHandness.Right)
			{
				if (ListOfFielder.Count > 0)
					if (ListOfFielder[0] != null)
						ListOfFielder[0].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition1, out ListOfFielder[0].m_PositionName);

				if (ListOfFielder.Count > 1)
					if (ListOfFielder[1] != null)
						ListOfFielder[1].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition2, out ListOfFielder[1].m_PositionName);

				if (ListOfFielder.Count > 2)
					if (ListOfFielder[2] != null)
						ListOfFielder[2].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition3, out ListOfFielder[2].m_PositionName);

				if (ListOfFielder.Count > 3)
					if (ListOfFielder[3] != null)
						ListOfFielder[3].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition4, out ListOfFielder[3].m_PositionName);

				if (ListOfFielder.Count > 4)
					if (ListOfFielder[4] != null)
						ListOfFielder[4].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition5, out ListOfFielder[4].m_PositionName);

				if (ListOfFielder.Count > 5)
					if (ListOfFielder[5] != null)
						ListOfFielder[5].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition6, out ListOfFielder[5].m_PositionName);

				if (ListOfFielder.Count > 6)
					if (ListOfFielder[6] != null)
						ListOfFielder[6].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition7, out ListOfFielder[6].m_PositionName);

				if (ListOfFielder.Count > 7)
					if (ListOfFielder[7] != null)
						ListOfFielder[7].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition8, out ListOfFielder[7].m_PositionName);

				if (ListOfFielder.Count > 8)
					if (ListOfFielder[8] != null)
						ListOfFielder[8].transform.position = FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition9, out ListOfFielder[8].m_PositionName);
			}


			else
			{
				// For any striker who is not right-handed, each preset position is mirrored across
				// x = 0, so the field switches sides.
				if (ListOfFielder.Count > 0)
					if (ListOfFielder[0] != null)
						ListOfFielder[0].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition1, out ListOfFielder[0].m_PositionName));

				if (ListOfFielder.Count > 1)
					if (ListOfFielder[1] != null)
						ListOfFielder[1].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition2, out ListOfFielder[1].m_PositionName));

				if (ListOfFielder.Count > 2)
					if (ListOfFielder[2] != null)
						ListOfFielder[2].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition3, out ListOfFielder[2].m_PositionName));

				if (ListOfFielder.Count > 3)
					if (ListOfFielder[3] != null)
						ListOfFielder[3].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition4, out ListOfFielder[3].m_PositionName));

				if (ListOfFielder.Count > 4)
					if (ListOfFielder[4] != null)
						ListOfFielder[4].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition5, out ListOfFielder[4].m_PositionName));

				if (ListOfFielder.Count > 5)
					if (ListOfFielder[5] != null)
						ListOfFielder[5].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition6, out ListOfFielder[5].m_PositionName));

				if (ListOfFielder.Count > 6)
					if (ListOfFielder[6] != null)
						ListOfFielder[6].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition7, out ListOfFielder[6].m_PositionName));

				if (ListOfFielder.Count > 7)
					if (ListOfFielder[7] != null)
						ListOfFielder[7].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition8, out ListOfFielder[7].m_PositionName));

				if (ListOfFielder.Count > 8)
					if (ListOfFielder[8] != null)
						ListOfFielder[8].transform.position = getMirroredFielderPosition(FieldSetting.GetFielderPosition(FieldSetting.m_ListOfFieldingPresets[fieldsetID].m_FielderPosition9, out ListOfFielder[8].m_PositionName));
			
			
			}
		}

		// Only the yaw of LookRotation is kept, so fielders turn on the spot without tilting even
		// when the stumps are at a different height.
		if(GameModuleHandler.StumpsModuleHandler.StrikerStumps != null)
		{
			Vector3 strikerStumpPosition = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position;
			foreach (CFielder a_Fielder in ListOfFielder)
			{
				if (a_Fielder != null)
				{
					Vector3 rotation = Quaternion.LookRotation(strikerStumpPosition - a_Fielder.m_Transform.position).eulerAngles;
					rotation.x = 0.0f;
					rotation.z = 0.0f;

					a_Fielder.m_Transform.rotation = Quaternion.Euler(rotation);

					a_Fielder.m_IsInsideCircle = IsFielderInsideCircle(a_Fielder.m_Transform.position);
				}
			}
		}
	}

	/// <summary>
	/// Collects each fielder's transform in list order; null entries in the list are not guarded
	/// here.
	/// </summary>
	public List<Transform> getFieldersTransform()
    {
		List<Transform> aListOfFielderTransform = new List<Transform>();

		for (int i = 0; i < ListOfFielder.Count; i++)
		{
			aListOfFielderTransform.Add(ListOfFielder[i].transform);
			
        }

		return aListOfFielderTransform;
    }

	/// <summary>
	/// Negates x only. A preset point at (12, 0, 30) becomes (-12, 0, 30).
	/// </summary>
	private Vector3 getMirroredFielderPosition(Vector3 pos)
	{
		return new Vector3(-pos.x, pos.y, pos.z);
	}

	/// <summary>
	/// Tests against radius 27. Past the striker stumps in z, it measures distance to those stumps;
	/// past the non-striker stumps in the other direction, distance to those; in between, only |x|
	/// counts. A fielder between the ends at x = 20 is inside and one at x = 30 is outside. A
	/// fielder 28 units beyond the striker stumps is outside.
	/// </summary>
	private bool IsFielderInsideCircle(Vector3 a_PlayerPos)
	{
		Vector3 l_StrikerEnd = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position;
		Vector3 l_NonStrikerEnd = GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform.position;

		bool l_IsInsideCircle = false;
		float l_fTempDist;

		if (a_PlayerPos.z > l_StrikerEnd.z)
		{
			l_fTempDist = Vector3.Distance(a_PlayerPos, l_StrikerEnd);
			if (l_fTempDist <= 27.0f)
			{
				l_IsInsideCircle = true;
			}
			else
			{
				l_IsInsideCircle = false;
			}
		}
		else if (a_PlayerPos.z < l_NonStrikerEnd.z)
		{
			l_fTempDist = Vector3.Distance(a_PlayerPos, l_NonStrikerEnd);
			if (l_fTempDist <= 27.0f)
			{
				l_IsInsideCircle = true;
			}
			else
			{
				l_IsInsideCircle = false;
			}
		}
		else
		{
			l_fTempDist = Mathf.Abs(a_PlayerPos.x);
			if (l_fTempDist <= 27.0f)
			{
				l_IsInsideCircle = true;
			}
			else
			{
				l_IsInsideCircle = false;
			}
		}
		return l_IsInsideCircle;
	}

	/// <summary>
	/// Throws if the index is outside the preset list; callers pass indexes already wrapped into
	/// range.
	/// </summary>
	public bool IsPowerPlayFielding(int a_ifieldsetID)
	{
		if (FieldSetting.m_ListOfFieldingPresets[a_ifieldsetID].m_FieldingPresetType == CFieldingPreset.EFieldingPresetType.POWER_PLAY)
		{
			return true;
		}
		return false;
	}

	public CFielderSetting FieldSetting
	{
		get { return m_fieldSetting; }
		set { m_fieldSetting = value; }
	}

	/// <summary>
	/// Every write is copied into CGameSettings.m_ifieldsetID, so code reading the shared setting
	/// sees the same preset.
	/// </summary>
	public int fieldsetID
	{
		get { return this.m_ifieldsetID; }
		set { this.m_ifieldsetID = value; CGameSettings.m_ifieldsetID = value; }
	}

	#endregion

	#region FIELDING STATE METHODS

	public void ResetFielderPositions()
	{
		SetFielderPosition();
	}

	internal void StopFieldersLookAtBall()
	{
		foreach (CFielder fielder in ListOfFielder)
		{
			fielder.StopLookSmoothlyAtBall();
		}
	}

	/// <summary>
	/// Adds the keeper to the fielder list before the AI runs, so the keeper can be picked as a
	/// fielder. While the FTUE is incomplete, the second argument to StartAICalculations is 5.0 or
	/// 3.5 depending on which batting step is complete or running; otherwise it is 0.
	/// </summary>
	internal void GetBallValuesInSimulationForFieldingAI(CProjectileDataWithDirectionElevation a_shot)
	{
		CGameModuleHandler.Instance.AddWicketKeeperToFieldingList();
		if (CGameFSM.Instance.FTUEManager.GetStatus() != CFTUEManager.eFTUEStatus.Complete)
		{
			if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Complete)
				|| CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingFirstRun, CFTUEManager.eFTUEStateStatus.Executing))
			{
				FieldingAI.StartAICalculations(a_shot, 5.0f, false);
			}
			else if (CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGeneralShot, CFTUEManager.eFTUEStateStatus.Complete)
				|| CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingFirstRunSecondTime, CFTUEManager.eFTUEStateStatus.Executing))
			{
				FieldingAI.StartAICalculations(a_shot, 3.5f, false);
			}
			else
			{
				FieldingAI.StartAICalculations(a_shot, 0.0f, false);
			}
		}
		else
		{
			FieldingAI.StartAICalculations(a_shot, 0.0f, false);
		}
	}
	
	/// <summary>
	/// Runs the AI with no shot data and the final flag set, after adding the keeper to the list as
	/// for a normal shot.
	/// </summary>
	internal void GetBallValuesInSimulationForFieldingAIWhenWKMissTheBall()
	{
		CGameModuleHandler.Instance.AddWicketKeeperToFieldingList();
		FieldingAI.StartAICalculations(null, 0.0f, true);
	}

	/// <summary>
	/// Any earlier dummy ball is destroyed first, so at most one exists through this field. The new
	/// one is put on layer 9 and given its own CFieldingAI component.
	/// </summary>
	public GameObject CreateDummyBall()
	{
		if (dummyBall != null)
		{
			Destroy(dummyBall);
		}
		dummyBall = (GameObject)GameObject.Instantiate(Resources.Load("dummyBall"));
		dummyBall.layer = 9;
		dummyBall.AddComponent<CFieldingAI>();
		return dummyBall;
	}

	/// <summary>
	/// Each fielder is tried on its own, so a bad index or a failing fielder is logged and the
	/// others still play the animation.
	/// </summary>
	internal void PlayFielderAnimation(CAnimationEnums.FielderAnimation a_FielderAnimation, List<int> a_FielderIDs)
	{
		foreach (int a_fielderID in a_FielderIDs)
		{
			try
			{
				ListOfFielder[a_fielderID].PlayAnimation(a_FielderAnimation);
			}
			catch (System.Exception e)
			{
				DebugUtils.Error(" PlayFielderAnimation ::::  " + e);
			}
		}
	}

	internal void PlayFielderAnimation(CAnimationEnums.FielderAnimation a_FielderAnimation, List<int> a_FielderIDs, float a_Speed)
	{
		foreach (int a_fielderID in a_FielderIDs)
		{
			try
			{
				ListOfFielder[a_fielderID].PlayAnimationWithSpeed(a_FielderAnimation,a_Speed);
			}
			catch (System.Exception e)
			{
				DebugUtils.Error(" PlayFielderAnimation ::::  " + e);
			}
		}
	}

	/// <summary>
	/// Same per-fielder isolation as PlayFielderAnimation, but it drives the Animator by hash,
	/// accepts a null ID list, and logs failures only as warnings.
	/// </summary>
	internal void PlayFielderAnimationInAnimator(int a_hashvalue, List<int> a_FielderIDs)
	{
		if (a_FielderIDs != null)
		{
			foreach (int a_fielderID in a_FielderIDs)
			{
				try
				{
					
					if(ListOfFielder[a_fielderID] != null)
                    {
						ListOfFielder[a_fielderID].PlayAnimationInAnimator(a_hashvalue);
                    }
					
				}
				catch (System.Exception e)
				{
					DebugUtils.Warning(" PlayFielderAnimation ::::  " + e);
				}
			}
		}
	}

	public CFieldingState GetPreviousFieldingState()
	{
		return m_FieldingFSM.PreviousState;
	}

	/// <summary>
	/// Appends at the end, so the indexes of fielders already in the list stay the same.
	/// </summary>
	internal void AddBowlerToFieldingList(CBowler cBowler)
	{
		ListOfFielder.Add(cBowler);
	}

	/// <summary>
	/// Removes the first fielder whose ID matches and hands back its GameObject, or returns null if
	/// no fielder has that ID.
	/// </summary>
	internal GameObject RemoveBowlerFromList(int aBowlerID)
	{
		CFielder findBowler = ListOfFielder.FirstOrDefault(fielder => fielder.IGPlayer.m_iID == aBowlerID);
		if (findBowler != null || findBowler != null)
		{
			ListOfFielder.Remove(findBowler);
			return findBowler.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Appends the keeper at the end of the list; RemoveWicketKeeperFromList takes it out again by
	/// ID.
	/// </summary>
	internal void AddWicketKeeperToFieldingList()
	{
		ListOfFielder.Add(GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper);
	}

	internal GameObject RemoveWicketKeeperFromList(int aWicketKeeperID)
	{
		CFielder findWicketKeeper = ListOfFielder.FirstOrDefault(fielder => fielder.IGPlayer.m_iID == aWicketKeeperID);
		if (findWicketKeeper != null || findWicketKeeper != null)
		{
			ListOfFielder.Remove(findWicketKeeper);
			return findWicketKeeper.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Compares IDs of the fielder the AI chose and the keeper, so it needs m_FieldingAIData to be
	/// set for the current ball.
	/// </summary>
	internal bool IsWicketKeeperFielding()
	{
		CFielder fielder = ListOfFielder[m_FieldingAIData.FielderID];
		if (fielder.IGPlayer.m_iID == GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.IGPlayer.m_iID)
			return true;
		return false;
	}
	#endregion

	#region SET FIELD SETTINGS
	/// <summary>
	/// In replay mode the preset recorded with the last ball is reused, so the replay shows the
	/// same field. Otherwise FieldSetting picks a defensive preset for the bowler type and it is
	/// converted to a list index. Either way the fielders are then moved.
	/// </summary>
	internal void SetFieldSettingToDefence(CIGModelPlayer.EBowlerType eBowlerType)
	{
		if (CGameSettings.ReplayMode == false)
		{
			fieldsetID = FieldSetting.GetIndexInListForPreset(FieldSetting.SetFieldSettingToDefence(eBowlerType));
		}
		else
		{
			CMatchData matchdata = CGameModuleHandler.Instance.m_matchdata;
			CBallDataVO ballData = matchdata.GetLastBallData();
			fieldsetID = ballData.m_ifieldsetID;
		}
		SetFielderPosition();
	}

	/// <summary>
	/// Same flow as SetFieldSettingToDefence but with an attacking preset; the recorded preset is
	/// still used in replays.
	/// </summary>
	internal void SetFieldSettingToAttacking(CIGModelPlayer.EBowlerType eBowlerType)
	{
		if (CGameSettings.ReplayMode == false)
		{
			fieldsetID = FieldSetting.GetIndexInListForPreset(FieldSetting.SetFieldSettingToAttacking(eBowlerType));
		}
		else
		{
			CMatchData matchdata = CGameModuleHandler.Instance.m_matchdata;
			CBallDataVO ballData = matchdata.GetLastBallData();
			fieldsetID = ballData.m_ifieldsetID;
		}
		SetFielderPosition();
	}

	/// <summary>
	/// Same flow with a power-play preset chosen for the bowler type.
	/// </summary>
	internal void SetFieldSettingForPowerPlay(CIGModelPlayer.EBowlerType eBowlerType)
	{
		if (CGameSettings.ReplayMode == false)
		{
			fieldsetID = FieldSetting.GetIndexInListForPreset(FieldSetting.SetFieldSettingForPowerPlay(eBowlerType));
		}
		else
		{
			CMatchData matchdata = CGameModuleHandler.Instance.m_matchdata;
			CBallDataVO ballData = matchdata.GetLastBallData();
			fieldsetID = ballData.m_ifieldsetID;
		}
		SetFielderPosition();
	}

	#endregion

    /// <summary>
    /// Maps a running-speed stat in the 40–100 range onto a running speed in the 7–11 range.
    /// </summary>
    internal float GetNormalisedFielderRunningSpeed(float speed)
    {
        return CUtilities.NormaliseInRange(speed, m_minimumRunningSpeedInStat, m_maximumRunningSpeedInStat, m_minimumRunningSpeed, m_maximumRunningSpeed);
    }

    /// <summary>
    /// Maps a running speed in the 7–11 range onto an animation playback speed between 1 and 1.3.
    /// </summary>
    internal float GetNormalisedFielderRunningAnimationSpeed(float transform_speed)
    {
        float l_runningAnimSpeed = CUtilities.NormaliseInRange(transform_speed, m_minimumRunningSpeed, m_maximumRunningSpeed, 1, 1.3f);

        return l_runningAnimSpeed;
    }


    /// <summary>
    /// Schedules the stumping action so the catch frame lines up with the ball's arrival. The delay
    /// is the flight time minus catch frame / 30: a 2.0 s throw and frame 15 give a 1.5 s delay. A
    /// zero or negative delay starts stumping at once. Only the stored time is updated when no
    /// fielder is heading to these stumps.
    /// </summary>
    internal void SetBallThrowTimeToReachNonStrikerEndFielder(float a_Time)
	{
		m_TimeForBallToReachNonStrikerEndFielder = a_Time;

		if (m_FielderGoingToNonStrikerStumpsForStumping != null)
		{
			int l_iFrame;

			if (CGameSettings.m_NonStrikerStumpingBallHitArea == CGameSettings.ENonStrikerStumpingBallHitArea.BackArea)
			{
				l_iFrame = CGameFSM.ModuleHandler.GetCatchFrame(CAnimationEnums.FielderAnimation.fielder_stumping_back);
			}
			else
			{
				l_iFrame = CGameFSM.ModuleHandler.GetCatchFrame(CAnimationEnums.FielderAnimation.fielder_stumping_front);
			}

			float time = m_TimeForBallToReachNonStrikerEndFielder - (l_iFrame / 30.0f);

			if (time <= 0)
			{
				InvokePlayFielderNonStrikerStumpingAnimation();
			}
			else
			{
				// The string has to match the method name exactly; CancelNonStrikerStumpingInvokes
				// cancels it by the same name.
				Invoke("InvokePlayFielderNonStrikerStumpingAnimation", time);
			}
		}
	}

	/// <summary>
	/// Striker-end counterpart of SetBallThrowTimeToReachNonStrikerEndFielder: the delay is the
	/// flight time minus catch frame / 30, and the stumping starts at once when that is not
	/// positive.
	/// </summary>
	internal void SetBallThrowTimeToReachStrikerEndFielder(float a_Time)
	{
		m_TimeForBallToReachStrikerEndFielder = a_Time;

		if (m_FielderGoingToStrikerStumpsForStumping != null)
		{
			int l_iFrame;

			// The hit area setting is compared against the non-striker enum type, so the back and
			// front choice uses the same values as the non-striker end.
			if (CGameSettings.m_StrikerStumpingBallHitArea == CGameSettings.ENonStrikerStumpingBallHitArea.BackArea)
			{
				l_iFrame = CGameFSM.ModuleHandler.GetCatchFrame(CAnimationEnums.FielderAnimation.fielder_stumping_back);
			}
			else
			{
				l_iFrame = CGameFSM.ModuleHandler.GetCatchFrame(CAnimationEnums.FielderAnimation.fielder_stumping_front);
			}

			float time = m_TimeForBallToReachStrikerEndFielder - (l_iFrame / 30.0f);

			if (time <= 0)
			{
				InvokePlayFielderStrikerEndStumpingAnimation();
			}
			else
			{
				Invoke("InvokePlayFielderStrikerEndStumpingAnimation", time);
			}
		}
	}

	private void InvokePlayFielderNonStrikerStumpingAnimation()
	{
		m_FielderGoingToNonStrikerStumpsForStumping.StartStumping();
	}

	private void InvokePlayFielderStrikerEndStumpingAnimation()
	{
		m_FielderGoingToStrikerStumpsForStumping.StartStumping();
	}

	/// <summary>
	/// Sends the bowler to the non-striker stumps only when the bowler is neither the current
	/// fielder nor one of the AI's nearest fielders. The target is the stumps' position, or the
	/// stored crease position if the stumps are missing, shifted 1.4 along z.
	/// </summary>
	public void SendBowlerToNonStrikerStumps(LORROTEC.CFieldingAIData a_FieldingAIData)
	{
		CFielder m_Bowler = GameModuleHandler.BowlingModuleHandler.Bowler;

		if (IsFielderInvolvedInFielding(m_Bowler) == false)
		{
			m_FielderGoingToNonStrikerStumpsForStumping = m_Bowler;
			if (m_FielderGoingToNonStrikerStumpsForStumping != null)
			{
				Vector3 l_NonStrikerEndPosition = CGameSettings.m_NonStrikerEndCreasePosition;
				if (GameModuleHandler.StumpsModuleHandler.NonStrikerStumps != null)
				{
					l_NonStrikerEndPosition = GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform.position;
				}
				CFieldingSetting.m_FielderNonStrikerEndStumpingPosition = new Vector3(l_NonStrikerEndPosition.x, l_NonStrikerEndPosition.y, l_NonStrikerEndPosition.z + 1.4f);

				m_FielderGoingToNonStrikerStumpsForStumping.SendFielderToStumpsForStumping(EStumpingPosition.NON_STRIKER_END);
			}
		}
	}

	/// <summary>
	/// Picks the nearest free fielder, excluding the bowler and any fielder already involved, and
	/// sends it to the striker stumps. The stand-by point is again 1.4 along z from the stumps or
	/// the crease. Nothing happens if no fielder qualifies.
	/// </summary>
	public void SendFielderToStrikerStumps(LORROTEC.CFieldingAIData a_FieldingAIData)
	{
		CFielder l_Fielder = GetFielderNearToStrikerStumps();

		if (l_Fielder != null)
		{
			m_FielderGoingToStrikerStumpsForStumping = l_Fielder;

			Vector3 l_StrikerEndPosition = CGameSettings.m_StrikerEndCreasePosition;
			if (GameModuleHandler.StumpsModuleHandler.StrikerStumps != null && GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform != null)
			{
				l_StrikerEndPosition = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position;
			}
			CFieldingSetting.m_FielderStrikerEndStumpingPosition = new Vector3(l_StrikerEndPosition.x, l_StrikerEndPosition.y, l_StrikerEndPosition.z + 1.4f);

			m_FielderGoingToStrikerStumpsForStumping.SendFielderToStumpsForStumping(EStumpingPosition.STRIKER_END);
		}
	}

	/// <summary>
	/// A fielder counts as involved if its ID matches CGameSettings.CurrentFielderId, or if it sits
	/// at one of the indexes in the AI's nearest-fielders list. Reads m_FieldingAIData directly, so
	/// that must be set for the ball.
	/// </summary>
	private bool IsFielderInvolvedInFielding(CFielder a_Fielder)
	{
		CFielder fielder = GetFielderByiID(CGameSettings.CurrentFielderId);
		if (a_Fielder != null && fielder != null && a_Fielder.IGPlayer.m_iID == fielder.IGPlayer.m_iID)
		{
			return true;
		}

		for (int i = 0; i < m_FieldingAIData.NearestFieldersList.Count; i++)
		{
			// Each entry is turned into an int through its string form and then used as an index
			// into ListOfFielder.
			int a_iID = int.Parse(m_FieldingAIData.NearestFieldersList.GetByIndex(i).ToString());

			int l_id = ListOfFielder[a_iID].IGPlayer.m_iID;
			if (a_Fielder != null && a_Fielder.IGPlayer.m_iID == l_id)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Distance is measured on the ground plane only, with height dropped. Bowler, involved
	/// fielders and null entries are skipped before the counter is advanced, so the counter counts
	/// eligible fielders only.
	/// </summary>
	private CFielder GetFielderNearToStrikerStumps()
	{
		CFielder l_ClosestFielder = null;
		float l_MinimumMagnitude = -1.0f;
		int i = 0;
		if (ListOfFielder == null)
		{
			return null;
		}

		foreach (CFielder fielder in ListOfFielder)
		{
			if (fielder == null)
				continue;

			//Exclude bowler.
			if ((GameModuleHandler.BowlingModuleHandler.Bowler != null && fielder.IGPlayer.m_iID == GameModuleHandler.BowlingModuleHandler.Bowler.IGPlayer.m_iID)
				|| IsFielderInvolvedInFielding(fielder))
			{
				continue;
			}

			Vector3 l_StrikerEndPosition = CGameSettings.m_StrikerEndCreasePosition;
			if (GameModuleHandler.StumpsModuleHandler.StrikerStumps != null && GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform != null)
			{
				l_StrikerEndPosition = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position;
			}

			Vector3 l_MiddlePoint = fielder.transform.position - l_StrikerEndPosition;
			l_MiddlePoint.y = 0.0f;

			// The first eligible fielder seeds the minimum and is assigned as the closest. So
			// he is returned unless a later fielder is strictly nearer.
			if (i == 0)
			{
				l_MinimumMagnitude = l_MiddlePoint.magnitude;
				l_ClosestFielder = fielder;
			}
			if (l_MiddlePoint.magnitude < l_MinimumMagnitude)
			{
				l_MinimumMagnitude = l_MiddlePoint.magnitude;
				l_ClosestFielder = fielder;
			}
			++i;
		}

		return l_ClosestFielder;
	}

	/// <summary>
	/// Undoes both stumping runs. Each assigned fielder stops moving to the stumps and plays a
	/// slow-down run if no fielder is available at that end, or idle if one is. Its own pending
	/// invokes are also cancelled. Then this handler's scheduled stumping calls are cancelled and
	/// both references are cleared, so the next ball starts with none.
	/// </summary>
	public void CancelNonStrikerStumpingInvokes()
	{
		if (m_FielderGoingToNonStrikerStumpsForStumping != null)
		{
			m_FielderGoingToNonStrikerStumpsForStumping.m_MoveFielderToNonStrikerEndForStumping = false;
			if (CGameSettings.m_IsFielderAvailableAtNonStrikerEndForStumping == false)
			{
				m_FielderGoingToNonStrikerStumpsForStumping.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_run_slow_down);
			}
			else
			{
				m_FielderGoingToNonStrikerStumpsForStumping.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
			}
			m_FielderGoingToNonStrikerStumpsForStumping.CancelInvoke();
		}
		if (m_FielderGoingToStrikerStumpsForStumping != null)
		{
			m_FielderGoingToStrikerStumpsForStumping.m_MoveFielderToNonStrikerEndForStumping = false;
			if (CGameSettings.m_IsFielderAvailableAtStrikerEndForStumping == false)
			{
				m_FielderGoingToStrikerStumpsForStumping.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_run_slow_down);
			}
			else
			{
				m_FielderGoingToStrikerStumpsForStumping.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
			}
			m_FielderGoingToStrikerStumpsForStumping.CancelInvoke();
		}

		CancelInvoke("InvokePlayFielderNonStrikerStumpingAnimation");
		CancelInvoke("InvokePlayFielderStrikerEndStumpingAnimation");

		m_FielderGoingToStrikerStumpsForStumping = null;
		m_FielderGoingToNonStrikerStumpsForStumping = null;
	}

	/// <summary>
	/// Every fielder that is not busy plays idle and turns smoothly towards the live ball.
	/// </summary>
	internal void PutFieldersNotFieldingInIdleAndMakeThemLookAtTheBall(LORROTEC.CFieldingAIData a_FieldingAIData)
	{
		List<CFielder> listOfFieldersToPutInIdle = GetFieldersNotInvolvedInFieldingOrStumping(a_FieldingAIData);

		foreach (CFielder fielder in listOfFieldersToPutInIdle)
		{
			fielder.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
			fielder.LookSmoothlyAtBall(GameModuleHandler.BallModuleHandler.Ball.m_transform);
		}
	}

	/// <summary>
	/// Works on a copy of ListOfFielder. The busy set is the bowler, both stumping fielders if
	/// assigned, the AI's chosen fielder and every nearest-fielder index. The idle list is every
	/// other fielder. An entry that is in the busy set more than once does no harm.
	/// </summary>
	private List<CFielder> GetFieldersNotInvolvedInFieldingOrStumping(LORROTEC.CFieldingAIData a_FieldingAIData)
	{
		List<CFielder> a_list = new List<CFielder>(ListOfFielder);
		List<CFielder> a_listOfFieldersDoingStuffs = new List<CFielder>();

		CFielder a_Bowler = GameModuleHandler.BowlingModuleHandler.Bowler;

		if (a_Bowler != null)
		{
			a_listOfFieldersDoingStuffs.Add(a_Bowler);
		}
		if (m_FielderGoingToStrikerStumpsForStumping != null)
		{
			a_listOfFieldersDoingStuffs.Add(m_FielderGoingToStrikerStumpsForStumping);
		}
		if (m_FielderGoingToNonStrikerStumpsForStumping != null)
		{
			a_listOfFieldersDoingStuffs.Add(m_FielderGoingToNonStrikerStumpsForStumping);
		}

		a_listOfFieldersDoingStuffs.Add(a_list[a_FieldingAIData.FielderID]);

		foreach (int fielderID in a_FieldingAIData.NearestFieldersList.Values)
		{
			a_listOfFieldersDoingStuffs.Add(a_list[fielderID]);
		}

		List<CFielder> listOfFieldersToPutInIdle = new List<CFielder>();
		foreach (CFielder fielder in a_list)
		{
			if (!a_listOfFieldersDoingStuffs.Contains(fielder))
				listOfFieldersToPutInIdle.Add(fielder);
		}

		return listOfFieldersToPutInIdle;
	}

	/// <summary>
	/// Unlike the busy-set version, this puts every fielder in idle; the Unity bool check skips
	/// null or destroyed fielders.
	/// </summary>
	internal void SendFieldersToIdleStateAfterMissBall()
	{
		foreach (CFielder fielder in ListOfFielder)
		{
			if(fielder)
			{
				fielder.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
			}
		}
	}

	/// <summary>
	/// Chooses the throw target, then adjusts it to the fielders who are ready. In replay mode the
	/// stored target replaces the computed one; otherwise the computed one is stored for replay. A
	/// keeper target with the keeper not waiting for a throw and no one at the striker end becomes
	/// BowlerEndInHand if someone is at the non-striker end, else StrikerEndDirectHit. A
	/// BowlerEndInHand target with no one at the non-striker end becomes WicketkeeperInHand if the
	/// keeper is waiting, else NonStrikerEndDirectHit.
	/// </summary>
	internal void setThrowPosition(CFielder a_Fielder)
	{
		CGameSettings.m_eThrowAt = getThrowPosition(a_Fielder);

		if (CGameSettings.ReplayMode == true)
		{
			CGameSettings.m_eThrowAt = CGameSettings.replayThrowEnd;
		}
		else
		{
			CGameSettings.replayThrowEnd = CGameSettings.m_eThrowAt;
		}

		if ((CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand)
			&& GameModuleHandler.WicketKeeperModuleHandler.WicketKeeperFSM.CurrentState.StateEvent != CWicketKeeperState.EStateEvents.WicketKeeperWaitForThrowState
			&& (CGameSettings.m_IsFielderAvailableAtStrikerEndForStumping == false))
		{
			if (CGameSettings.m_IsFielderAvailableAtNonStrikerEndForStumping == true)
			{
				CGameSettings.m_eThrowAt = CGameSettings.EFielderThrowAtEnd.BowlerEndInHand;
			}
			else
			{
				CGameSettings.m_eThrowAt = CGameSettings.EFielderThrowAtEnd.StrikerEndDirectHit;
			}
		}

		if (CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.BowlerEndInHand
			&& (CGameSettings.m_IsFielderAvailableAtNonStrikerEndForStumping == false))
		{
			if (GameModuleHandler.WicketKeeperModuleHandler.WicketKeeperFSM.CurrentState.StateEvent == CWicketKeeperState.EStateEvents.WicketKeeperWaitForThrowState)
			{
				CGameSettings.m_eThrowAt = CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand;
			}
			else
			{
				CGameSettings.m_eThrowAt = CGameSettings.EFielderThrowAtEnd.NonStrikerEndDirectHit;
			}
		}

		DebugUtils.Log("After If Stumping Guy is Ready Checked : setThrowPosition : CGameSettings.m_eThrowAt = " + CGameSettings.m_eThrowAt, 9, DebugCategory.ALL);
	}

	/// <summary>
	/// Defaults to the keeper. A direct hit at the striker end aims at the striker stumps.
	/// WicketkeeperInHand aims at the striker stumps when the keeper is the one fielding, so the
	/// throw does not go to the fielder himself. Both non-striker targets aim at the non-striker
	/// stumps.
	/// </summary>
	internal Transform getThrowTargetTransform()
	{
		Transform a_target = GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.transform;

		if (CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.StrikerEndDirectHit)
		{
			a_target = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform;
		}
		else if (CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand)
		{
			if (CGameModuleHandler.Instance.FieldingModuleHandler.IsWicketKeeperFielding() == true)
			{
				a_target = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform;
			}
			else
			{
				a_target = GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.transform;
			}
		}
		else if (CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.NonStrikerEndDirectHit)
		{
			a_target = GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform;
		}
		else if (CGameSettings.m_eThrowAt == CGameSettings.EFielderThrowAtEnd.BowlerEndInHand)
		{
			a_target = GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform;
		}

		return a_target;
	}

	/// <summary>
	/// Returns WicketkeeperInHand unless the batsmen have started running and a fielder is given.
	/// Otherwise it rolls for a direct hit, which replays reuse, and works out each batsman's time
	/// to his target crease from z distance and speed. It then compares those times with the ball's
	/// flight time to each set of stumps.
	/// </summary>
	private CGameSettings.EFielderThrowAtEnd getThrowPosition(CFielder a_Fielder)
	{
		if (CGameSettings.m_bBatsmanRunningStarted == true)
		{
			bool a_IsDirectHit = false;
			if (a_Fielder != null)
			{
				a_IsDirectHit = GetIsDirectHitThrow(a_Fielder.m_Throwing, a_Fielder);

				if (CGameSettings.ReplayMode == true)
				{
					a_IsDirectHit = CGameSettings.replayIsDirectHit;
				}
				else
				{
					CGameSettings.replayIsDirectHit = a_IsDirectHit;
				}

				//Calculate time taken by striker to reach the nonstriker end crease. Distance between the batsmen could change based on the batsman interaction
				float a_BatsmanTime = 0.0f;
				float a_NonStrikerBatsmanTime = 0.0f;

				CBatsman a_Striker = CGameFSM.Instance.GetStriker();
				CBatsman a_NonStrikerBatsman = CGameFSM.Instance.GetNonStriker();

				// Which crease each batsman is heading for depends on whether the provisional runs
				// are even and whether the run is being cancelled. With even runs and no cancel,
				// the striker heads for the non-striker crease and the non-striker for the striker
				// crease; a cancel or odd runs swap the two.
				if (CGameModuleHandler.Instance.BatsmanModuleHandler.m_ProvisionalRuns % 2 == 0)
				{
					if (CGameSettings.m_bCancelTheRunNow)
					{
						// Absolute z values are compared, so the distance is the gap in |z|
						// between the bat tip and the crease. A bat tip at z -8 and a crease at z
						// 10 give 2.
						float dist = Mathf.Abs(Mathf.Abs(a_Striker.m_BatBoneTip.transform.position.z) - Mathf.Abs(CGameSettings.m_StrikerEndCreasePosition.z));
						a_BatsmanTime = dist / a_Striker.Speed;
						dist = Mathf.Abs(Mathf.Abs(a_NonStrikerBatsman.m_BatBoneTip.transform.position.z) - Mathf.Abs(CGameSettings.m_NonStrikerEndCreasePosition.z));
						a_NonStrikerBatsmanTime = dist / a_NonStrikerBatsman.Speed;
					}
					else
					{
						float dist = Mathf.Abs(Mathf.Abs(a_Striker.m_BatBoneTip.transform.position.z) - Mathf.Abs(CGameSettings.m_NonStrikerEndCreasePosition.z));
						a_BatsmanTime = dist / a_Striker.Speed;
						dist = Mathf.Abs(Mathf.Abs(a_NonStrikerBatsman.m_BatBoneTip.transform.position.z) - Mathf.Abs(CGameSettings.m_StrikerEndCreasePosition.z));
						a_NonStrikerBatsmanTime = dist / a_NonStrikerBatsman.Speed;
					}
				}
				else
				{
					if (CGameSettings.m_bCancelTheRunNow)
					{
						float dist = Mathf.Abs(Mathf.Abs(a_Striker.m_BatBoneTip.transform.position.z) - Mathf.Abs(CGameSettings.m_NonStrikerEndCreasePosition.z));
						a_BatsmanTime = dist / a_Striker.Speed;
						dist = Mathf.Abs(Mathf.Abs(a_NonStrikerBatsman.m_BatBoneTip.transform.position.z) - Mathf.Abs(CGameSettings.m_StrikerEndCreasePosition.z));
						a_NonStrikerBatsmanTime = dist / a_NonStrikerBatsman.Speed;
					}
					else
					{
						float dist = Mathf.Abs(Mathf.Abs(a_Striker.m_BatBoneTip.transform.position.z) - Mathf.Abs(CGameSettings.m_StrikerEndCreasePosition.z));
						a_BatsmanTime = dist / a_Striker.Speed;
						dist = Mathf.Abs(Mathf.Abs(a_NonStrikerBatsman.m_BatBoneTip.transform.position.z) - Mathf.Abs(CGameSettings.m_NonStrikerEndCreasePosition.z));
						a_NonStrikerBatsmanTime = dist / a_NonStrikerBatsman.Speed;
					}
				}

				float l_TimeForBallToReachStrikerEnd = GetTimeForBallToReachTarget(a_Fielder, GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position);
				float l_TimeForBallToReachNonStrikerEnd = GetTimeForBallToReachTarget(a_Fielder, GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform.position);

				//Return target
				if (l_TimeForBallToReachStrikerEnd < a_BatsmanTime)
				{
					if (a_IsDirectHit)
					{
						return CGameSettings.EFielderThrowAtEnd.StrikerEndDirectHit;
					}
					else
					{
						return CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand;
					}
				}
				else if (l_TimeForBallToReachNonStrikerEnd < a_NonStrikerBatsmanTime)
				{
					if (a_IsDirectHit)
					{
						return CGameSettings.EFielderThrowAtEnd.NonStrikerEndDirectHit;
					}
					else
					{
						return CGameSettings.EFielderThrowAtEnd.BowlerEndInHand;
					}
				}
				else if (l_TimeForBallToReachNonStrikerEnd < l_TimeForBallToReachStrikerEnd)
				{
					if (a_IsDirectHit)
					{
						return CGameSettings.EFielderThrowAtEnd.NonStrikerEndDirectHit;
					}
					else
					{
						return CGameSettings.EFielderThrowAtEnd.BowlerEndInHand;
					}
				}
				else
				{
					if (a_IsDirectHit)
					{
						return CGameSettings.EFielderThrowAtEnd.StrikerEndDirectHit;
					}
					else
					{
						return CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand;
					}
				}
			}
		}

		return CGameSettings.EFielderThrowAtEnd.WicketkeeperInHand;
	}

	/// <summary>
	/// Predicts flight time by running a throw simulation without moving any object. Start distance
	/// is the fielder's distance from the world origin, and the seed time is 3.2 s. Beyond
	/// CFieldingSetting.m_BallMagnitudeForBounce a bounce point is added m_BounceAt percent along
	/// the horizontal path, at ball-radius height. For example, a 40-unit throw with m_BounceAt 75
	/// bounces 30 units out.
	/// </summary>
	private float GetTimeForBallToReachTarget(CFielder a_Fielder, Vector3 a_TargetPos)
	{
		CProjectileDataWithDirectionForce l_ProjectileData = new CProjectileDataWithDirectionForce();
		l_ProjectileData.m_vecStartPos = a_Fielder.m_Transform.position;
		l_ProjectileData.m_vecEndPos = a_TargetPos;
		l_ProjectileData.m_DistanceOfBall = l_ProjectileData.m_vecStartPos.magnitude;
		l_ProjectileData.m_Time = 3.2f;

		bool l_bUseBounceForThrowing = false;

		if (l_ProjectileData.m_DistanceOfBall > CFieldingSetting.m_BallMagnitudeForBounce)
		{
			l_bUseBounceForThrowing = true;
		}

		if (l_bUseBounceForThrowing)
		{
			Vector3 l_vecDisplacement = (l_ProjectileData.m_vecEndPos - l_ProjectileData.m_vecStartPos);
			Vector3 l_vecDisplacementTemp = l_vecDisplacement;
			l_vecDisplacementTemp.y = 0.0f;
			float maxDist = l_vecDisplacementTemp.magnitude;
			maxDist = maxDist * (CGameSettings.m_BounceAt / 100.0f);


			Vector3 l_bouncePos = l_ProjectileData.m_vecStartPos + maxDist * l_vecDisplacementTemp.normalized;
			l_bouncePos.y = CGameSettings.m_ballRadius;

			l_ProjectileData.useBounceForThrowing = true;
			l_ProjectileData.m_vecBouncePos = l_bouncePos;
		}

		// Throw speed and gravity come from the start distance, so they have to be filled in
		// before the simulation is set up.
		CGameFSM.ModuleHandler.GetProjectileSpeedAndGravity(l_ProjectileData.m_DistanceOfBall, false, out l_ProjectileData.m_forceMagnitude, out l_ProjectileData.m_Gravity);

		CFielderThrowProjectileSimulation l_ProjectileSimulation = new CFielderThrowProjectileSimulation();
		l_ProjectileSimulation.InitProjectileValues(l_ProjectileData);
		float l_ProjectileTime = l_ProjectileSimulation.CalculateTimeAndEndPosition();

		return l_ProjectileTime;
	}

	/// <summary>
	/// Random.Range(0, 100) with ints yields 0–99, so the hit chance is throwing / 4 percent. A
	/// throwing stat of 80 gives values 0–19, a 20% chance; a stat of 0 never hits.
	/// </summary>
	private bool GetIsDirectHitThrow(float a_Throwing, CFielder a_Fielder)
	{
		int l_RandomValue = UnityEngine.Random.Range(0, 100);

		float l_thresholdPerceentage = a_Throwing / 4.0f;
		if (l_RandomValue < l_thresholdPerceentage)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only the non-striker stumping fielder is sent to idle here; the striker-end one is
	/// untouched.
	/// </summary>
	internal void SendStumpingFielderToIdle()
	{
		if (m_FielderGoingToNonStrikerStumpsForStumping != null)
		{
			m_FielderGoingToNonStrikerStumpsForStumping.PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
		}
	}

	/// <summary>
	/// Returns the first fielder with the given ID, or null when there is none; a null entry in the
	/// list would throw in the predicate.
	/// </summary>
	internal CFielder GetFielderByiID(int m_ID)
	{
		CFielder selectedFielder = ListOfFielder.Find(item => item.IGPlayer.m_iID == m_ID);
		return selectedFielder;
	}

	#endregion

}
