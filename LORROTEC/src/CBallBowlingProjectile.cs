/*
 * Moves the ball along a precomputed delivery path one point per fixed update, and uses its z
 * position to judge wides and misses as it passes the striker's stumps. OnEnter builds the path
 * either from the last recorded ball (replay) or from the bowling module's trajectory, resets the
 * per-delivery flags and, when the computer bats, schedules that batsman's shot animation from the
 * ball's arrival time. FixGameUpdate steps the path and places the ball, GameUpdate runs the
 * tutorial pause and the wide and miss checks, and TriggerEnter handles pad contact. OnExit turns
 * kinematic off and drops the path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LORROTEC;
public class CBallBowlingProjectile : CBallState
{
	/// <summary>
	/// Overwritten on every OnEnter with the striker's stumps z. The wide check fires once the ball
	/// passes it, and the miss check fires one unit further on.
	/// </summary>
	private float m_stumpZ = 10f;
	private Transform m_ballTransform;

	private bool m_CheckForBallMissed = true;
	private bool m_bCheckForWide = false;

	private bool m_ftueCalledOnce = false;

	/// <summary>
	/// Walks the copied path in the order the dictionary enumerates it. Each FixGameUpdate takes
	/// exactly one step, so the delivery plays at one point per fixed step.
	/// </summary>
	IEnumerator<KeyValuePair<float, CBallPositionNTime>> m_enumerator;
	/// <summary>
	/// Owned by this state for one delivery and set to null again in OnExit.
	/// </summary>
	private Dictionary<float, CBallPositionNTime> m_TempBallPositionsDicstionary = null;
	/// <summary>
	/// Limits pad handling in TriggerEnter to the first contact of each delivery.
	/// </summary>
	private bool m_bBodyHitOnce;
	private bool m_IsBallHitGround;

	private bool m_IsWicketkeeperInitialized = false;
	
	/// <summary>
	/// Seconds left before the computer batsman's shot animation starts; it counts down in
	/// FixGameUpdate.
	/// </summary>
	private float m_BallTravelTime = 0;
	private bool m_bShotAnimationTriggered = false;

	/// <summary>
	/// Together with pauseTutorialCounter, this drives a single time freeze early in the player's
	/// first, untutored delivery.
	/// </summary>
	bool doOnceTutorial = true;
	float pauseTutorialCounter = 0;
	
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.BowlingProjectile;
	}

	public override void OnEnter()
	{
		base.OnEnter();

		if(CGameSettings.IsPlayerBatting && !CGameSettings.m_userPlayedTutorial)
			doOnceTutorial = true;
		// Read on every entry, so both thresholds use the striker's current stumps.
		m_stumpZ = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position.z;
		GetBall.m_bBallHitAIDirection = false;
		GetBall.m_bBallHitAI = false;

		CBowlingData tempBowlingData;

		// Replay rebuilds the bowling data from the stored float components of the last ball and
		// moves the bowling marker to the recorded bounce point.
		if(CGameSettings.ReplayMode)
		{
			tempBowlingData = new CBowlingData();
			CBallDataVO tempBallDataVO = GameModuleHandler.m_matchdata.GetLastBallData();
			tempBowlingData.startPosition =  	new Vector3(tempBallDataVO.m_stratPos.m_Position_X, tempBallDataVO.m_stratPos.m_Position_Y, tempBallDataVO.m_stratPos.m_Position_Z);
			tempBowlingData.BouncePosition =  	new Vector3(tempBallDataVO.m_bouncePos.m_Position_X, tempBallDataVO.m_bouncePos.m_Position_Y, tempBallDataVO.m_bouncePos.m_Position_Z);
			tempBowlingData.endPosition =  		new Vector3(tempBallDataVO.m_endPos.m_Position_X, tempBallDataVO.m_endPos.m_Position_Y, tempBallDataVO.m_endPos.m_Position_Z);

			CGameFSM.Instance.m_BowlingMarkerObject.transform.position = tempBowlingData.BouncePosition;
			tempBowlingData.bowlingSide = tempBallDataVO.BowlingData_bowlingSide;
			tempBowlingData.SpinAngle = tempBallDataVO.BowlingData_SpinAngle;
			tempBowlingData.BowlingAttributes = new CPlayerBowling();
			tempBowlingData.BowlingAttributes.m_fSpeed = tempBallDataVO.BowlingData__fSpeed;
			tempBowlingData.BowlingAttributes.m_fSpin = tempBallDataVO.BowlingData__fSpin;
			tempBowlingData.BowlingAttributes.m_fAccuracy = tempBallDataVO.BowlingData__fAccuracy;
			tempBowlingData.BowlingAttributes.m_AbilityFactor= tempBallDataVO.BowlingData__AbilityFactor;
			tempBowlingData.BowlingAttributes.m_PowerFactor= tempBallDataVO.BowlingData__SpeedFactor;
			tempBowlingData.BowlingAttributes.m_AccuracyFactor= tempBallDataVO.BowlingData__AccuracyFactor;
			tempBowlingData.xMappingFactor = tempBallDataVO.BowlingData_xMappingFactor;
			tempBowlingData.zMappingFactor = tempBallDataVO.BowlingData_zMappingFactor;
			tempBowlingData.isNoBall = tempBallDataVO.BowlingData_isNoBall;
			tempBowlingData.isInswing = tempBallDataVO.BowlingData_isInswing;

			m_TempBallPositionsDicstionary = new Dictionary<float, CBallPositionNTime>();
			foreach( CBallPositionInVector3NTime obj in tempBallDataVO.m_lstOfPoints)
			{
				CBallPositionNTime newPopInter = new CBallPositionNTime();
				newPopInter.m_position = new Vector3(obj.m_positionX, obj.m_positionY, obj.m_positionZ);
				newPopInter.m_time = obj.m_time;
				// Dictionary.Add throws if a stored key repeats.
				m_TempBallPositionsDicstionary.Add(obj.m_key,newPopInter);
			}
		}
		else
		{
			tempBowlingData = CGameModuleHandler.Instance.BowlingData;
			// A new dictionary is built from the module's points, so this state walks its own
			// collection.
			m_TempBallPositionsDicstionary = new Dictionary<float, CBallPositionNTime>(GameModuleHandler.BowlingModuleHandler.GetBowlingTrajectoryPointsList());
		}



		m_enumerator = m_TempBallPositionsDicstionary.GetEnumerator();
		// Resetting puts the enumerator before the first entry, so the first MoveNext yields the
		// first point.
		m_enumerator.Reset();

		// Debug-only markers of scale 0.1 at the start, bounce and end points; nothing here
		// removes them.
		if(CDebugSettings.Instance.isBowlingPointsDebuggingOn)
		{
			GameObject StartP = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			StartP.name = "_StartPoint";
			GameObject BounceP = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			BounceP.name = "_BouncePoint";
			GameObject EndP= GameObject.CreatePrimitive(PrimitiveType.Sphere);
			EndP.name = "_EndPoint";


			float lScalingValue = 0.1f;
			Vector3 lScalingVector = new Vector3(lScalingValue,lScalingValue,lScalingValue);
			StartP.transform.localScale = lScalingVector;
			BounceP.transform.localScale = lScalingVector;
			EndP.transform.localScale = lScalingVector;

			StartP.transform.position = tempBowlingData.startPosition;
			BounceP.transform.position = tempBowlingData.BouncePosition;
			EndP.transform.position = tempBowlingData.endPosition;
		}
		
		m_ballTransform = GameModuleHandler.BallModuleHandler.Ball.m_transform;

		// Kinematic without gravity keeps physics from fighting the scripted positions, while the
		// enabled collider still lets the pad trigger fire.
		GetBall.m_rigidBody.useGravity = false;
		GetBall.m_rigidBody.isKinematic = true;
		GetBall.m_collider.enabled = true;

		CGameSettings.m_TimeForDelivery = Time.timeSinceLevelLoad;

		m_ftueCalledOnce = false;

		CGameSettings.isBowlingProjectileUpdating = true;

		if(CGameSettings.IsPlayerBatting)
			GetBall.EnableCircle();

		GameModuleHandler.BallModuleHandler.EnableShadow();

		if((!GetBall.m_bBallHitAIDirection)&&(!CGameSettings.IsPlayerBatting))
		{
			// The computer's batsman judges a coming wide from the flight as it leaves the hand, and leaves it.
			GameModuleHandler.BallModuleHandler.CheckIfWideBall();
			GameFSM.InitiateBattingAIShots();
			GetBall.m_bBallHitAIDirection = true;
			// Converts the batsman's contact frame to seconds at 30 frames per second. Example:
			// frame 15 gives 0.5 s. If the ball reaches the contact z at 0.8 s, the travel time is
			// 0.3 s and the animation waits 0.3 s at speed 1. If the ball arrives at 0.4 s
			// instead, the travel time is -0.1 s, so the animation starts at once at speed 0.5/0.4
			// = 1.25 and reaches contact together with the ball.
			float lTargetBatsmanConatactFrame = GameFSM.GetUpdatedBatsmanHitFrameNumber()/30f;
			float lBallTimeAtContactPoint = CGameModuleHandler.Instance.GetBallPointInTrajectoryForZ(CGameSettings.m_ShotWorldContactPoint.z).m_time;

			m_BallTravelTime = (lBallTimeAtContactPoint - lTargetBatsmanConatactFrame);

			if(m_BallTravelTime < 0)
			{
				CGameSettings.m_BatsmanAnimationTargetSpeed = lTargetBatsmanConatactFrame/lBallTimeAtContactPoint; 
			}
			else
			{
				CGameSettings.m_BatsmanAnimationTargetSpeed = 1; 
			}
		}

		// Per-delivery flags are reset here because the same state object is reused for every
		// ball.
		m_bCheckForWide = true;
		m_bBodyHitOnce = false;
		m_IsBallHitGround = false;

		m_bShotAnimationTriggered = false;

		m_IsWicketkeeperInitialized = false;
		m_CheckForBallMissed = true;
	}
	
	public override void OnExit()
	{
		CGameSettings.isBowlingProjectileUpdating = false;
		GetBall.DisableCircle();

		GameModuleHandler.BallModuleHandler.DisableShadow();

		// Hands the ball back to the physics engine. useGravity is not touched here, so the next
		// state decides it.
		GetBall.m_rigidBody.isKinematic = false;
		GetBall.m_collider.enabled = true;

		m_BallTravelTime = 0;
		m_TempBallPositionsDicstionary = null;
		base.OnExit();
	}
	
	/// <summary>
	/// Debug shortcut, active only with the fielding setting on. From z -1 it plays the loft
	/// animation on every call, and it reports a hit once the ball reaches z 6.
	/// </summary>
	bool isBallBatHit_Cheat()
	{
		bool hasHit = false;
		if(CDebugSettings.Instance.UseOnceForFieldingCheat)
		{
			if(m_ballTransform.position.z >= -1)
				GameFSM.GetStriker().PlayAnimation(CAnimationEnums.BatsmanAnimation.H2_FrontFoot_StraightShot_Loft);
			if(m_ballTransform.position.z >= 6)
				hasHit = true;
		}
		return hasHit;
	}
	
	public override void TriggerEnter(Collider aCollider)
	{
		base.TriggerEnter(aCollider);

		// Only colliders on layer 16 are handled, and only while the ball can't be hit and before
		// the first such contact of this delivery.
		if(aCollider.gameObject.layer == 16)
		{
			if(CGameSettings.BallCanBeHit == false)
			{
				if((!m_bBodyHitOnce))
				{
					// During these tutorial steps a pad contact is only logged: no LBW check, no
					// feedback and no sound, and m_bBodyHitOnce stays false.
					if((CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting,CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Complete)))
					{
						DebugUtils.Log("ON PAD HIT>>>> Tutorial is on : CGameSettings.BallCanBeHit : "+CGameSettings.BallCanBeHit+" Ball Hit : "+CGameSettings.m_bBallHit);
					}
					else if(CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting,CFTUEManager.eFTUEState.BattingLoft, CFTUEManager.eFTUEStateStatus.Complete))
					{
						DebugUtils.Log("ON PAD HIT>>>> Tutorial is on : CGameSettings.BallCanBeHit : "+CGameSettings.BallCanBeHit+" Ball Hit : "+CGameSettings.m_bBallHit);
					}
					else if(CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting,CFTUEManager.eFTUEState.BattingGeneralShot, CFTUEManager.eFTUEStateStatus.Complete))
					{
						DebugUtils.Log("ON PAD HIT>>>> Tutorial is on : CGameSettings.BallCanBeHit : "+CGameSettings.BallCanBeHit+" Ball Hit : "+CGameSettings.m_bBallHit);
					}
					else

					{
						DebugUtils.Log("ON PAD HIT>>>> CHECKING FOR LBW : CGameSettings.BallCanBeHit : "+CGameSettings.BallCanBeHit+" Ball Hit : "+CGameSettings.m_bBallHit);
						m_bBodyHitOnce = true;
						// When ball and shot were in different regions, the timing is marked
						// Missed and any Lucky feedback is cleared.
						if(CGameSettings.BallAndShotInSameRegion == false)
						{
							CGameSettings.TimingFeedback = CGameSettings.ETimingFeedback.Missed;
							if(CGameSettings.LuckyFeedback == CGameSettings.EIsLuckyFeedback.Lucky)
								CGameSettings.LuckyFeedback = CGameSettings.EIsLuckyFeedback.None;
						}
						
						// LBW is considered only when the bat has not touched the ball.
						if(CGameSettings.m_bBallHit == false)
						{
							CGameModuleHandler.Instance.CheckForLBW();
						}				
						
						CheckForResetForNets ();
						
						CGameModuleHandler.Instance.TriggerTimingPopup();
						GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_ball_hit_batsman_01, CGameFSM.ModuleHandler.GetStriker().transform.position);
					} 
				}
			}
		}		
	}
	
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate(a_fDeltaTime);

		// While the pause is pending, every call returns early, so the cheat, wide and miss checks
		// don't run. The counter grows by the fixed timestep per call, and once it exceeds 0.1 the
		// game freezes (timeScale 0) and shows the swipe hint.
		if(CGameSettings.IsPlayerBatting && !CGameSettings.m_userPlayedTutorial && doOnceTutorial)
		{
			pauseTutorialCounter+= Time.fixedDeltaTime;
			if(pauseTutorialCounter>0.1f)
			{
				doOnceTutorial = false;
				Time.timeScale = 0;
				CGameFSM.Instance.m_tutorialHandSwipe = true;
			}
			return;
		}

		if(isBallBatHit_Cheat())
		{
			// The cheat hit switches the in-game FSM to Idle and plays the shot only if the ball
			// is still in a bowling state.
			CGameFSM.ModuleHandler.InGameChangeStateTo(CInGameState.StateEvents.Idle);
			if(GameModuleHandler.BallModuleHandler.IsBallInBowlingState())
			{
				CGameSettings.m_bIsShotHit = true;
				GetBall.PlayShot();
			}

			GameFSM.BallHit();
		}

		if(m_bCheckForWide)
		{
			// Runs once per delivery. The ball becomes WIDE only if it was predicted wide, wasn't
			// hit and is still a NORMAL ball, so a ball of another type keeps its type.
			if(m_ballTransform.position.z > m_stumpZ)
			{
				m_bCheckForWide = false;
				GameModuleHandler.BallModuleHandler.CheckIfWideBall();
				if(CGameSettings.m_GoingToBeWideBall && !CGameSettings.m_bBallHit && CGameSettings.m_EBallType == CGameSettings.EBallType.NORMAL_BALL)
					CGameSettings.m_EBallType = CGameSettings.EBallType.WIDE_BALL;
				CheckForResetForNets();
			}
		}


		if (m_CheckForBallMissed)
		{
			// If the ball was hit, the flag stays set and this test repeats each frame without
			// effect. If it wasn't hit, the circle hides and the swoosh plays once.
			if(m_ballTransform.position.z > m_stumpZ+1)
			{
				if((!CGameSettings.m_bBallHit))
				{
					GetBall.DisableCircle();
					GameFSM.p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_inGame_missball_swoosh, 1.0f, 1.0f);
					m_CheckForBallMissed = false;
				}
			}

		}
	}

	/// <summary>
	/// In Nets mode this shows the timing popup and marks the game as not ready for reset.
	/// </summary>
	void CheckForResetForNets()
	{
		if(GameFSM.CurrentGameMode == CGameFSM.EGameMode.Nets)
		{
			CGameModuleHandler.Instance.TriggerTimingPopup();
			GameModuleHandler.SetGameReadyForReset(false);
		}
	}
	public override void FixGameUpdate(float a_fDeltaTime)
	{
		base.FixGameUpdate(a_fDeltaTime);

		// Runs only while the flag set in OnEnter stays on. OnExit clears it.
		if(CGameSettings.isBowlingProjectileUpdating)
		{
			// The result of MoveNext is not checked. Placement relies on the null test that
			// follows, so the ball stays at the last point it was given.
			m_enumerator.MoveNext();
			if( m_enumerator.Current.Value != null)
			{
				Vector3 lCurrentBallPosition = m_enumerator.Current.Value.m_position;
				m_ballTransform.position = lCurrentBallPosition;

				// The circle colour follows how far along the hit region the ball's z is.
				if(GetBall.AllowColorChange)
				GetBall.SetCircleColor(GameModuleHandler.BallModuleHandler.GetColorFor(Singleton<CHitRegionInUse >.Instance.GetRelativeValues(lCurrentBallPosition.z)));

				if(! m_IsBallHitGround)
				{
					// The first point at or below height 0.1 plays the pitch sound. The flag stops
					// it from repeating.
					if(lCurrentBallPosition.y <= 0.1f)
					{
						CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_ball_hit_pitch_01);
						m_IsBallHitGround = true; // this will be used to play the ball hit ground sound
					}
				}
			}

			// During these three tutorial steps, once the ball crosses z 0, the shot buttons are
			// enabled with no tween and the tutorial is told to show. This happens at most once
			// per delivery, and only if the page exists.
			if(!m_ftueCalledOnce)
			{
				if((GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting,CFTUEManager.eFTUEState.BattingBowlerStartRunning,CFTUEManager.eFTUEStateStatus.Complete)) ||
				   (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting,CFTUEManager.eFTUEState.BattingBallBouncePosition,CFTUEManager.eFTUEStateStatus.Complete)) ||
				   (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting,CFTUEManager.eFTUEState.BattingLoft,CFTUEManager.eFTUEStateStatus.Complete)))
				{
					if(m_ballTransform.position.z > 0)
					{
						CUIPage lPage = GameFSM.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.BATTING_CONTROL_PAGE); 
						if(lPage != null)
						{
							m_ftueCalledOnce = true;
							var lBattingControlPage = lPage as  CBattingControlPage;
							
							lBattingControlPage.m_ShotTween.duration = 0;
							lBattingControlPage.EnableShotButtons();
							
							GameFSM.FTUEManager.EventRaiseForShow();
						}
					}
				}
			}


			if((!CGameSettings.IsPlayerBatting) && (!m_bShotAnimationTriggered))
			{
				// Counts down by the fixed-step delta. A negative start value from OnEnter
				// triggers the shot on the first step.
				m_BallTravelTime -= a_fDeltaTime;
				if(m_BallTravelTime <= 0)
				{
					m_bShotAnimationTriggered = true;
					GetBall.PlayShotInitiated();
				}
			}
			
			if(!m_IsWicketkeeperInitialized)
			{
				// In Nets mode the wicketkeeper is never started, so this test repeats on every
				// step.
				if(CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.Nets)
				{
					m_IsWicketkeeperInitialized = true;
					GameModuleHandler.WicketKeeperModuleHandler.InitiateWicketkeeping();
				}
			}
		}
	}
}
