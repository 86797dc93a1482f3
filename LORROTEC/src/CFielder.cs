/*
 * Drives one cricket fielder's animation, facing, hand and head IK, and run to the stumps, in
 * response to calls from the game and fielding state machines and to animation events. Placement
 * helpers start coroutines that move and turn the fielder so an animation's hand frame meets the
 * ball's collision point. The PlayAnimation variants turn enum values into trigger hashes and
 * reset the previous trigger first. Event handlers attach the ball to a hand, settle catch, miss
 * or boundary outcomes, and schedule delayed resets through Invoke by method name. A fixed-step
 * update ramps the IK weight and moves the fielder, and OnAnimatorIK applies the targets;
 * SetFieldingAIDataAndBallTransform must run before any handler that reads the ball transform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CFielder : CIGPlayer
{

	/// <summary>
	/// Marks this fielder as the one playing the ball. The catch and throw event handlers act only
	/// while it is true, and AnimEventCatchBallInAir and AnimEventThrowBall clear it first, so a
	/// repeated animation event does nothing.
	/// </summary>
	public bool m_amIFieldingTheBall;
	public bool m_IsInsideCircle = false;
	public bool m_IKForRightHandOnly;
	public bool m_IKForLeftHandOnly;
	public float m_Dexterity;
	/// <summary>
	/// Filled from the player's Catching attribute in SetFielderAttributes.
	/// </summary>
	public float m_CatchProbability = 0;
	/// <summary>
	/// Copied from the fielding AI data. It decides in AnimEventCatchBallInAir whether the ball
	/// goes into the hand or becomes a missed catch.
	/// </summary>
	public bool m_IsGonnaCatchAfterProbability;
	/// <summary>
	/// Normalised speed from the game module handler. It is also the speed of the run to the
	/// stumps, so that run lasts distance divided by this value.
	/// </summary>
	public float m_RunningSpeed = 0;
	public float m_Throwing;
    
    
	public Vector3 m_StartPos;
	/// <summary>
	/// World point the IK hands reach for when IK is not following the ball transform. Set by
	/// SetFieldingAIDataAndBallTransform, the underarm placement and the catch IK activation.
	/// </summary>
	public Vector3 m_CollisionPoint;

	public CGameModuleHandler GameModuleHandler
	{
		get
		{
			return CGameModuleHandler.Instance;
		}
	}


	/// <summary>
	/// Hash of the trigger last chosen by setCurrentAnimHash. -1 means none, and the PlayAnimation
	/// variants then skip resetting a previous trigger.
	/// </summary>
	private int 				m_currentHash;

	/// <summary>
	/// Name of the last bool parameter set by SetAnimBoolParameter, so ResetAnimBoolParameter can
	/// set it back to false.
	/// </summary>
	private string 				m_CurrentBoolParameter;
	private bool 				m_SmoothLookAtTarget;
	private Transform  			m_TargetTransformToLookAt = null;
	/// <summary>
	/// While true, OnFixGameUpdate moves the fielder along m_FielderNonStrikerDirection on each
	/// fixed step.
	/// </summary>
	public bool  				m_MoveFielderToNonStrikerEndForStumping = false;
	private float 				m_FielderMoveToNonStrikerEndSpeed = 0;
	/// <summary>
	/// Horizontal unit direction toward the chosen stumping spot; it is used for either end.
	/// </summary>
	private Vector3 			m_FielderNonStrikerDirection;
	/// <summary>
	/// End targeted by the current stumping run. The stumping methods and their delayed callbacks
	/// branch on it.
	/// </summary>
	private CFieldingModuleHandler.EStumpingPosition m_StumpingPostion;

	public Transform 			m_Transform;
	public Transform 			m_FielderHandTransform;
	public Transform 			m_FielderLeftHandTransform;
	/// <summary>
	/// When true the IK hands follow the ball transform, or the recorded missed-catch point,
	/// instead of m_CollisionPoint.
	/// </summary>
	private bool 				m_IsIKForBallTransform;
	/// <summary>
	/// Set once a missed catch records m_CollisionPointInMissCatch; ResetIKParameters clears it.
	/// </summary>
	private bool 				m_ChangeCollisionPoint;
	/// <summary>
	/// Length in seconds of the IK weight ramp up. m_ReverseLerpTime is the ramp back down, and the
	/// two timers count fixed-step time against them.
	/// </summary>
	private float 				m_LerpTime;
	private float 				m_ReverseLerpTime;
	private float 				m_TimerForLerp;
	private float 				m_TimerForReverseLerp;
	public bool 				ikActive;
	public bool 				isHeadIKActive;
	/// <summary>
	/// IK position weight applied to both hands, from 0 to 1. The fixed-step ramp writes it and
	/// OnAnimatorIK reads it.
	/// </summary>
	public float 				rightHandWeightPosition;
	public CFielderSetting.EFieldingPositionName m_PositionName;
	/// <summary>
	/// Ball position captured at a missed catch, so the hands stay on that point while the ball
	/// moves away.
	/// </summary>
	private Vector3 			m_CollisionPointInMissCatch = Vector3.zero;

	void Awake()
	{
		// Caches the transform and marks no trigger as current before Start-time setup; OnStart
		// repeats both.
		m_Transform		= 	transform;
		m_currentHash 	= 	-1;
	}



	//---------------------------------------------------------------------------------------//
	//[<summary>To Rotate Fielder to CollisionPoint</summary>

	public void LootAtCollisionPoint(Vector3 a_Position)
	{
		// Only the yaw of the look rotation is kept, so the fielder turns in place and does not
		// tilt toward a point above or below him.
		Vector3 lookVector = Quaternion.LookRotation(a_Position - transform.position).eulerAngles;
		
		lookVector.x = 0f;
		lookVector.z = 0f;
		transform.rotation = Quaternion.Euler(lookVector);
	}
	//--------------------------------------------------------------------------------------//


	//---------------------------------------------------------------------------------------//
	//[<summary>To Rotate the Fielder to Target Transform</summary>


	public void LootAtTarget(Transform target)
	{
		// Find how much fielder to turn left / right   

		float 	l_fHorizontalAngle = GiveMeAngleWithDirection(target.position);
		// The signed yaw difference goes to the Animator's Direction float, so the animator blends
		// a left or right turn. The transform itself is not rotated here.
		SetAnimatorParameter("Direction", l_fHorizontalAngle);
	}
	/// <summary>
	/// Returns the signed horizontal angle in degrees from the fielder's facing to the target, in
	/// the range -180 to 180, positive to the right. Example: facing +Z with the target on +X gives
	/// fromAngle 0 and toAngle 90, so the result is 90.
	/// </summary>
	public float GiveMeAngleWithDirection(Vector3 targetPosition)
	{
		Vector3 fromVector = transform.forward;

		Vector3 toVector = targetPosition - transform.position;

		float fromAngle = Mathf.Atan2(fromVector.x, fromVector.z) * Mathf.Rad2Deg;
		
		
		// Atan2 over x and z alone ignores height, so a ball high overhead still gives a pure
		// ground-plane angle.
		float toAngle = Mathf.Atan2(toVector.x, toVector.z) * Mathf.Rad2Deg;
		
		
		// DeltaAngle wraps the difference. Facing 170 with the target at -170 gives 20 rather than
		// -340.
		float deltaAngle = Mathf.DeltaAngle(fromAngle, toAngle);
		
		
		return deltaAngle;
	}
	//---------------------------------------------------------------------------------------//


	//---------------------------------------------------------------------------------------//



	public void LookSmoothlyAtBall(Transform target)
	{
		// Only stores the target. OnFixGameUpdate does the turning on each fixed step while the
		// flag is set.
		m_TargetTransformToLookAt = target;
		m_SmoothLookAtTarget = true;
	}
	public void StopLookSmoothlyAtBall()
	{

		m_SmoothLookAtTarget = false;
		m_TargetTransformToLookAt = null;
	}
	//---------------------------------------------------------------------------------------//

	public void SendFielderToStumpsForStumping(CFieldingModuleHandler.EStumpingPosition  a_StumpingPosition)
	{
		// Stored because the delayed start and arrival callbacks read the end later.
		m_StumpingPostion = a_StumpingPosition;
		
		if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.NON_STRIKER_END)
		{
			// The run to the non-striker end starts after half a second and the run to the striker
			// end starts at once. Any other value starts no run.
			Invoke("InvokeSendFielderToNonStrikerStumpsAfterWait" , .5f);
			
		}
		else if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END)
		{
			InvokeSendFielderToNonStrikerStumpsAfterWait();
		}
		
	}
	//---------------------------------------------------------------------------------------//
	public void InvokeSendFielderToNonStrikerStumpsAfterWait()
	{
		// Defaults to the non-striker spot; the branch for the chosen end then sets the target.
		Vector3 l_TargetPos = CFieldingSetting.m_FielderNonStrikerEndStumpingPosition;
		
		if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.NON_STRIKER_END)
		{
			l_TargetPos = CFieldingSetting.m_FielderNonStrikerEndStumpingPosition;
			
		}
		else if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END)
		{
			l_TargetPos = CFieldingSetting.m_FielderStrikerEndStumpingPosition;
		}
		
		
		m_FielderNonStrikerDirection = l_TargetPos - m_Transform.position;
		// Flattened so the run and the facing stay on the ground plane.
		m_FielderNonStrikerDirection.y = 0;
		
		
		m_Transform.rotation = Quaternion.LookRotation(m_FielderNonStrikerDirection);
		// Ground distance to the target, used with the running speed to time the arrival.
		float l_FielderMoveCollisionPoint = m_FielderNonStrikerDirection.magnitude;
		
		m_FielderMoveToNonStrikerEndSpeed = m_RunningSpeed;
		// Example: 12 metres at a speed of 6 gives an arrival callback after 2 seconds.
		float l_AnimationWaitTime = l_FielderMoveCollisionPoint / m_FielderMoveToNonStrikerEndSpeed;
		
		// Normalised only after the distance is taken, so each step moves speed times delta time.
		m_FielderNonStrikerDirection.Normalize();
		
		m_MoveFielderToNonStrikerEndForStumping = true;
		
		// Clears the idle and slow-down triggers so neither can override the run state started
		// next.
		ReSetAnimatorTrigger(CGameFSM.Instance.AnimationHashIDs.FL_tfielder_idle);
		
		ResetTriggerInAnimator(CGameFSM.Instance.AnimationHashIDs.FL_tFielder_slow_down);
		PlayAnimationInAnimator(CGameFSM.Instance.AnimationHashIDs.FL_sfielder_run);
		
		
		// Arrival is timed, not detected. The callback snaps the fielder onto the exact spot,
		// which removes any drift left by the per-step movement.
		Invoke("InvokeOnFielderReachesToNonStrikerStumps", l_AnimationWaitTime);     
	}
	//---------------------------------------------------------------------------------------//
	public void CancelNonStrikerStumpingInvokes()
	{
		// Only the scheduled callbacks are cancelled; the movement flag keeps its current value.
		CancelInvoke("InvokeSendFielderToNonStrikerStumpsAfterWait");
		CancelInvoke("InvokeOnFielderReachesToNonStrikerStumps");
	}

	//---------------------------------------------------------------------------------------//
	private void InvokeOnFielderReachesToNonStrikerStumps()
	{
		if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.NON_STRIKER_END)
		{
			// Snaps to the stumping spot and marks a fielder as available at that end in the
			// shared game settings.
			transform.position= CFieldingSetting.m_FielderNonStrikerEndStumpingPosition;
			CGameSettings.m_IsFielderAvailableAtNonStrikerEndForStumping = true;
			
		}
		else if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END)
		{
			transform.position= CFieldingSetting.m_FielderStrikerEndStumpingPosition;
			CGameSettings.m_IsFielderAvailableAtStrikerEndForStumping = true;
		}
		
		
		
		// Sets a yaw of -180 degrees, facing world -Z, before the area is classified. The area
		// angle is therefore measured from this fixed facing.
		m_Transform.rotation = Quaternion.Euler(new Vector3(0f , -180f , 0f));
		
		// Ends the per-step movement before the placement below sets the final position.
		m_MoveFielderToNonStrikerEndForStumping = false;
		
		// The area must be stored before the placement and the animation choice, because both read
		// it back from CGameSettings.
		SetBallAreaFromWhichBallIsComingForNonStrikerStumping();

		SetFielderPositionAsPerAnimationForStumping();

		CGameSettings.ENonStrikerStumpingBallHitArea l_BallHitArea = CGameSettings.m_NonStrikerStumpingBallHitArea;
		
		if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.NON_STRIKER_END)
		{
			l_BallHitArea = CGameSettings.m_NonStrikerStumpingBallHitArea;
			
		}
		else if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END)
		{
			l_BallHitArea = CGameSettings.m_StrikerStumpingBallHitArea;
		}

		// Picks the take-position animation for the area. An unlisted value falls back to the
		// front animation.
		switch(l_BallHitArea)
		{
			
		case CGameSettings.ENonStrikerStumpingBallHitArea.FrontArea:
			
			PlayAnimation(CAnimationEnums.FielderAnimation.fielder_taking_position_for_front);
		
			break;
			
		case CGameSettings.ENonStrikerStumpingBallHitArea.BackArea:
			
			PlayAnimation(CAnimationEnums.FielderAnimation.fielder_taking_position_for_back);

			break;
			
		case CGameSettings.ENonStrikerStumpingBallHitArea.LeftArea:

			PlayAnimation(CAnimationEnums.FielderAnimation.fielder_taking_position_for_left);

			break;
			
		case CGameSettings.ENonStrikerStumpingBallHitArea.RightArea:
			
			PlayAnimation(CAnimationEnums.FielderAnimation.fielder_taking_position_for_right);

			break;

		default:
			
			PlayAnimation(CAnimationEnums.FielderAnimation.fielder_taking_position_for_front);
		
			break;


		}
	}


	//---------------------------------------------------------------------------------------//
	private void SetFielderPositionAsPerAnimationForStumping()
	{
		// Starts from the current pose, so the default case leaves both position and rotation as
		// they are.
		Vector3 l_FielderPos		= transform.position;
		Quaternion l_FielderRot 	= transform.rotation;

		// Defaults to the non-striker stumps; the branch for the end being stumped picks the
		// centre and area together.
		Vector3 l_StumpsCenter      = GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform.position;

		CGameSettings.ENonStrikerStumpingBallHitArea l_BallHitArea = CGameSettings.m_NonStrikerStumpingBallHitArea;
		
		if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.NON_STRIKER_END)
		{
			l_StumpsCenter = GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform.position;
			l_BallHitArea = CGameSettings.m_NonStrikerStumpingBallHitArea;
			
		}
		else if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END)
		{
			l_StumpsCenter = GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform.position;
			l_BallHitArea = CGameSettings.m_StrikerStumpingBallHitArea;
		}

		switch (l_BallHitArea)
		{
		case CGameSettings.ENonStrikerStumpingBallHitArea.FrontArea:


			// Front area stands 0.6 along x and 1.4 along z from the stumps centre, at the stumps'
			// height.
			l_FielderPos = new Vector3(l_StumpsCenter.x + 0.6f ,l_StumpsCenter.y , l_StumpsCenter.z + 1.4f);




			break;
			
		case CGameSettings.ENonStrikerStumpingBallHitArea.BackArea:



			// Back area stands 0.5 along x and 1.95 along z, and also turns the fielder.
			l_FielderPos = new Vector3(l_StumpsCenter.x + 0.5f,l_StumpsCenter.y , l_StumpsCenter.z + 1.95f);

			float 	l_fHorizontalAngle = 0;
			Vector3 l_Axis 			   = Vector3.up;
			transform.rotation.ToAngleAxis(out l_fHorizontalAngle, out l_Axis);

			// The angle from ToAngleAxis is applied again about world up with 90 degrees added.
			// The axis it returns is not used.
			l_FielderRot =  Quaternion.AngleAxis(l_fHorizontalAngle + 90, Vector3.up);

			break;
			
		case CGameSettings.ENonStrikerStumpingBallHitArea.LeftArea:


			l_FielderPos = new Vector3(l_StumpsCenter.x + 0.3f,l_StumpsCenter.y , l_StumpsCenter.z + 1.4f);

			break;
		
		case CGameSettings.ENonStrikerStumpingBallHitArea.RightArea:





			// Right area stands closest to the stumps: 0.25 along x and 0.7 along z.
			l_FielderPos = new Vector3(l_StumpsCenter.x + 0.25f,l_StumpsCenter.y , l_StumpsCenter.z + 0.7f);

			break;
			
		default:

			break;
		}

		transform.position = l_FielderPos;
		transform.rotation = l_FielderRot;
	}

	//---------------------------------------------------------------------------------------//
	private void SetBallAreaFromWhichBallIsComingForNonStrikerStumping()
	{
		// Sorts the ball's collision point into four sectors by its angle from the current facing:
		// -45 to 45 is front, 135 and beyond either way is back, -135 to -45 is left, and the rest
		// is right. Example: 100 gives right, -60 gives left, exactly 45 gives front and exactly
		// -135 gives back.
		CGameSettings.ENonStrikerStumpingBallHitArea m_BallHitArea = CGameSettings.ENonStrikerStumpingBallHitArea.FrontArea;
		
		// The collision point is read from the game module handler's current AI data, not from
		// m_FieldingAIData.
		LORROTEC.CFieldingAIData  l_FieldingAIData = CGameModuleHandler.Instance.GetFieldingAIData();

		float l_FDegree = GiveMeAngleWithDirection(l_FieldingAIData.CollisionPoint);

		if(l_FDegree >= -45 && l_FDegree <= 45)
		{
			m_BallHitArea = CGameSettings.ENonStrikerStumpingBallHitArea.FrontArea;

		}
		else if(l_FDegree >= 135 || l_FDegree <= -135)
		{
			m_BallHitArea = CGameSettings.ENonStrikerStumpingBallHitArea.BackArea;
		}
		else if(l_FDegree > -135 && l_FDegree < -45)
		{





			m_BallHitArea = CGameSettings.ENonStrikerStumpingBallHitArea.LeftArea;
		}
		else
		{
			//RightArea
			m_BallHitArea = CGameSettings.ENonStrikerStumpingBallHitArea.RightArea;
		}



		// Stored per end, so the placement, animation and stumping calls that follow read the same
		// area.
		if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.NON_STRIKER_END)
		{
			CGameSettings.m_NonStrikerStumpingBallHitArea = m_BallHitArea;
			
		}
		else if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END)
		{
			CGameSettings.m_StrikerStumpingBallHitArea = m_BallHitArea;
		}

	}


	public void StartStumping()
	{


		// Once the batsmen have started running, the fielder plays the stumping animation. The
		// back variant is used only when the area at the current end is the back area.
		if(CGameSettings.m_bBatsmanRunningStarted)
		{
			if((m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END ? CGameSettings.m_StrikerStumpingBallHitArea : CGameSettings.m_NonStrikerStumpingBallHitArea) == CGameSettings.ENonStrikerStumpingBallHitArea.BackArea)
			{
				
				
				PlayAnimation(CAnimationEnums.FielderAnimation.fielder_stumping_back);
				
			}
			else
			{
				
				PlayAnimation(CAnimationEnums.FielderAnimation.fielder_stumping_front);
				
				
			}
		}
		else
		{

			// With no run under way, the fielder just gathers the ball casually. Continuous
			// running is cancelled, the running controls are unloaded and the reset follows 1.3
			// seconds later.
			CGameSettings.m_bQueueContinuousRun = false;

			PlayAnimation(CAnimationEnums.FielderAnimation.fielder_casual_catch);

			Invoke("InvokeResetGameAfterFielderCasualCatch", 1.3f);

			CGameFSM.Instance.UnLoadRunningControlPage();
		}

	}


	/// <summary>
	/// Called only through Invoke by name from StartStumping. Renaming it silently stops the
	/// delayed reset.
	/// </summary>
	private void InvokeResetGameAfterFielderCasualCatch()
	{
		DebugUtils.Log("Resetting Game on CFielder.ResetGameAfterFielderCasualCatch()", 0, DebugCategory.ALL);
		DebugUtils.Log("----------------9", 8, DebugCategory.ALL);
		CGameModuleHandler.Instance.SetGameReadyForReset(false);
	}

	public void AnimEventCatchBallForStumping()
	{
		// Fired by the stumping animation as the ball arrives. The running control page is removed
		// before the ball is attached.
		CUIManager.Instance.RemovePage(CUIPage.EUIPageId.RUNNING_CONTROL_PAGE);

		// A back-area take puts the ball in the left hand; every other area uses the right-hand
		// transform. The area is read for the end being stumped.
		if((m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END ? CGameSettings.m_StrikerStumpingBallHitArea : CGameSettings.m_NonStrikerStumpingBallHitArea) == CGameSettings.ENonStrikerStumpingBallHitArea.BackArea)
        {
            GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.FielderInHand,  m_FielderLeftHandTransform);

        }
        else
        {
            GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.FielderInHand,  m_FielderHandTransform);

        }

	}
	//---------------------------------------------------------------------------------------//
	public void AnimEventHandReachesToStumpsOnStumping()
	{
		// Fired when the hand reaches the stumps. Any end other than the striker end, including an
		// unset one, puts the non-striker stumps into the direct-hit state.
		if(m_StumpingPostion == CFieldingModuleHandler.EStumpingPosition.STRIKER_END)
		{
			GameModuleHandler.StumpsModuleHandler.ChangeStrikerStateTo(CStumpsStrikerState.StateEvents.StrikerDirectHitState);
		}
		else
		{
			GameModuleHandler.StumpsModuleHandler.ChangeNonStrikerStateTo(CStumpsNonStrikerState.StateEvents.NonStrikerDirectHitState);
		}
	}










	/// <summary>
	/// Coroutine that turns the fielder from its rotation at start to face target on the ground
	/// plane over timeToRotate seconds, one step per frame.
	/// </summary>
	private IEnumerator RotateToNew(Vector3 target, float timeToRotate)

	{

		var fromQuat = this.transform.rotation;

		var posDifference = target - this.transform.position;

		Vector3 lookVector = Quaternion.LookRotation(posDifference).eulerAngles;

		lookVector.x = 0f;

		lookVector.z = 0f;

		Quaternion toQuat = Quaternion.Euler(lookVector);


		float timer = 0;

		while (timer < timeToRotate)

		{
			// With the time scale at zero it waits for a fixed update. Time.deltaTime is then
			// zero, so the timer does not advance while paused.
			if(Time.timeScale == 0)
			{
				yield return new WaitForFixedUpdate();
			}
			this.transform.rotation = Quaternion.Lerp(fromQuat, toQuat, (timer / timeToRotate));

			yield return 0;
			timer += Time.deltaTime;
		}

	}


	/// <summary>
	/// Does nothing without an Animator. The previous trigger is reset before the new one is set,
	/// so the Animator only sees the latest request. The speed returns to 1, so a speed from
	/// PlayAnimationWithSpeed does not carry over.
	/// </summary>
	public void PlayAnimation( CAnimationEnums.FielderAnimation a_anim )
	{
		if(Animator == null)
		{
			return;
		}

		if ( m_currentHash != -1 )
		{
			ResetTriggerInAnimator( m_currentHash );
			
		}
		
		SetAnimatorSpeed(1f);
		
		// A value with no case in setCurrentAnimHash leaves m_currentHash unchanged, and the
		// previous trigger is set again.
		setCurrentAnimHash(a_anim);
		
		SetAnimatorTrigger(m_currentHash);
		
	}

	/// <summary>
	/// Same as PlayAnimation but with a chosen Animator speed. The speed stays until the next
	/// PlayAnimation or another speed change.
	/// </summary>
	public void PlayAnimationWithSpeed( CAnimationEnums.FielderAnimation a_anim , float a_Speed)
	{
		if(Animator == null)
		{
			return;
		}
		
		if ( m_currentHash != -1 )
		{
			ResetTriggerInAnimator( m_currentHash );
			
		}
		
		SetAnimatorSpeed(a_Speed);
		
		setCurrentAnimHash(a_anim);
		
		SetAnimatorTrigger(m_currentHash);
		
	}






	/// <summary>
	/// Resets the last trigger chosen through setCurrentAnimHash, then hands the hash to the base
	/// class method. m_currentHash is not updated, so the next PlayAnimation resets that same
	/// trigger again.
	/// </summary>
	public void PlayAnimationInAnimator( int aHashValue )
	{
		if(Animator == null)
		{
			return;
		}
		
		if ( m_currentHash != -1 )
		{
			ResetTriggerInAnimator( m_currentHash );
			
		}
		
		base.PlayAnimationInAnimator(aHashValue);
		
	}


	
	/// <summary>
	/// Maps each fielder animation value to its trigger hash in CGameFSM's AnimationHashIDs.
	/// fielder_pick_3 uses the plain pick trigger and fielder_catch_1 uses the high catch trigger;
	/// values with no case leave the hash unchanged.
	/// </summary>
	private void setCurrentAnimHash(CAnimationEnums.FielderAnimation a_anim)
	{



		switch(a_anim)
		{
			
		case CAnimationEnums.FielderAnimation.fielder_empty:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tEmpty_To_Idle;
			
			break;
		case CAnimationEnums.FielderAnimation.fielder_idle:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_idle;

			break;
			
		case CAnimationEnums.FielderAnimation.fielder_alert:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_alert;

			break;
			
		case CAnimationEnums.FielderAnimation.fielder_forward_walk:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_forward_walk;

			break;
		case CAnimationEnums.FielderAnimation.fielder_crouch_alert:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_crouch_alert;

			break;
		case CAnimationEnums.FielderAnimation.fielder_run:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_run;

			break;


		case CAnimationEnums.FielderAnimation.fielder_underarm_throw_pick_left:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_underarm_throw_pick_left;

			break;
		
		case CAnimationEnums.FielderAnimation.fielder_underarm_throw_pick_right:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_underarm_throw_pick_right;

			break;
		
		case CAnimationEnums.FielderAnimation.fielder_underarm_throw_left:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_underarm_throw_left;

			break;
		case CAnimationEnums.FielderAnimation.fielder_underarm_throw_right:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_underarm_throw_right;

			break;
		case  CAnimationEnums.FielderAnimation.fielder_underarm_throw_pick_left_to_idle:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_underarm_throw_pick_left_to_idle;

			break;
		case CAnimationEnums.FielderAnimation.fielder_underarm_throw_pick_right_to_idle:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_underarm_throw_pick_right_to_idle;

			break;


		case CAnimationEnums.FielderAnimation.fielder_pick_3:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_pick;

			break;

		case  CAnimationEnums.FielderAnimation.fielder_run_slow_down:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tFielder_slow_down;

			break;
		case CAnimationEnums.FielderAnimation.fielder_catch_1:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_catch_high;

			break;
		case CAnimationEnums.FielderAnimation.fielder_throw_back_2_pick:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_throw_back_2_pick;

			break;
		case CAnimationEnums.FielderAnimation.Fielder_turn_back_throw:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tFielder_turn_back_throw;

			break;
		case CAnimationEnums.FielderAnimation.Fielder_wait_for_catch:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_wait_for_catch;

			break;
		case CAnimationEnums.FielderAnimation.fielder_bounce_catch_middle:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_bounce_catch_middle;

			break;
		case CAnimationEnums.FielderAnimation.fielder_catch_celebration_1:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_catch_celebration_1;

			break;
		case CAnimationEnums.FielderAnimation.fielder_pick_front:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_pick_front;

			break;
		case CAnimationEnums.FielderAnimation.fielder_pick_front_throw:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_pick_front_throw;

			break;
		case CAnimationEnums.FielderAnimation.fielder_pick_front_throw_back:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_pick_front_throw_back;

			break;
		case CAnimationEnums.FielderAnimation.fielder_skidding_throw_back_pick_left:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_skidding_throw_back_pick_left;

			break;
		case CAnimationEnums.FielderAnimation.fielder_skidding_throw_back_pick_right:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_skidding_throw_back_pick_right;

			break;
		case CAnimationEnums.FielderAnimation.fielder_jump_catch:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_jump_catch;

			break;

		case CAnimationEnums.FielderAnimation.fielder_appeal_op_1:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_appeal_op_1;

			break;

		case CAnimationEnums.FielderAnimation.fielder_celebration:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_celebration;

			break;
		case CAnimationEnums.FielderAnimation.fielder_celebration_op_2:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_celebration_op_2;

			break;

		case CAnimationEnums.FielderAnimation.fielder_celebration_op_3:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_celebration_op_3;

			break;

		case CAnimationEnums.FielderAnimation.fielder_taking_position_for_back:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_taking_position_for_back;

			break;

		case CAnimationEnums.FielderAnimation.fielder_taking_position_for_front:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_taking_position_for_front;

			break;

		case CAnimationEnums.FielderAnimation.fielder_taking_position_for_left:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_taking_position_for_left;

			break;


		case CAnimationEnums.FielderAnimation.fielder_taking_position_for_right:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_taking_position_for_right;

			break;


		case CAnimationEnums.FielderAnimation.fielder_stumping_front:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_stumping_front;

			break;


		case CAnimationEnums.FielderAnimation.fielder_stumping_back:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_stumping_back;

			break;
		case CAnimationEnums.FielderAnimation.fielder_stumping_alert:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_stumping_alert;

			break;

		case CAnimationEnums.FielderAnimation.fielder_casual_catch:
			
			m_currentHash = CGameFSM.Instance.AnimationHashIDs.FL_tfielder_casual_catch;

			break;
		}


	}

	//---------------------------------------------------------------------------------------//
	public void AnimEventCatchBallInAir()
	{
		// Fired at the catch frame of an aerial take. Only the fielder playing the ball acts, and
		// the ball's distance decides between a catch inside the field and runs beyond the
		// boundary check.
		DebugUtils.Log(name + " CFielder : CatchBallInAir : m_amIFieldingTheBall = " + m_amIFieldingTheBall + " : m_IsGonnaCatchAfterProbability = " + m_IsGonnaCatchAfterProbability + " : m_Transform.position.magnitude = " + m_Transform.position.magnitude, 1, DebugCategory.USER2);
		// Restores normal playback in case the catch animation ran at another speed.
		SetAnimatorSpeed(1f);
		if(m_amIFieldingTheBall)
		{
			m_amIFieldingTheBall = false;
			
			
			if(m_IsGonnaCatchAfterProbability)
			{
				GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.FielderInHand,  m_FielderLeftHandTransform);
				
			}
			
			Vector3 l_BallPos = m_BallTransformRef.position;
			// Horizontal distance of the ball from the world origin, compared below with
			// CGameSettings.m_BoundaryCheck.
			l_BallPos.y = 0;
			float l_TotalDistance = l_BallPos.magnitude;

			if(CFieldingFSM.Instance.CurrentState.TransitionEvent == CFieldingState.StateEvents.FielderCatchingState)
			{
				Vector3 l_CatchHandPos_2 = CGameFSM.ModuleHandler.GetCatchFramePosition(CAnimationEnums.FielderAnimation.fielder_catch_1);
				// Adds the catch animation's forward hand reach plus 0.17. Example: a ball 60 m
				// out with a hand frame z of -0.8 gives 60.97.
				l_TotalDistance = l_TotalDistance + Mathf.Abs(l_CatchHandPos_2.z) + 0.17f;
			}
			else if(CFieldingFSM.Instance.CurrentState.TransitionEvent == CFieldingState.StateEvents.FielderJumpCatchState)
			{
				Vector3 l_CatchHandPos_2 = CGameFSM.ModuleHandler.GetCatchFramePosition(CAnimationEnums.FielderAnimation.fielder_jump_catch);
				l_TotalDistance = l_TotalDistance + Mathf.Abs(l_CatchHandPos_2.z) + 0.17f;
			}

			DebugUtils.Log(name+" CFielder : CatchBallInAir : a_BallPos.magnitude = " + l_BallPos.magnitude + " : a_TotalDistance = " + l_TotalDistance + " : CGameSettings.m_BoundaryCheck = " + CGameSettings.m_BoundaryCheck + " : m_IsGonnaCatchAfterProbability = " + m_IsGonnaCatchAfterProbability + " : CGameFSM.Instance.CheckNoBallOrFreeBall() = " + CGameFSM.Instance.CheckNoBallOrFreeBall() + " : CCFieldingFSM.Instance.CurrentState.TransitionEvent = " + CFieldingFSM.Instance.CurrentState.TransitionEvent, 2, DebugCategory.USER2);
			
			if(m_IsGonnaCatchAfterProbability)
			{

				// The catch counts as taken inside the field.
				if(l_TotalDistance < CGameSettings.m_BoundaryCheck)
				{




					// When CheckNoBallOrFreeBall returns true, the striker is marked out caught,
					// both batsmen and the keeper change state, and the reset starts at once.
					if(CGameFSM.Instance.CheckNoBallOrFreeBall())
					{
						CGameFSM.Instance.GetStriker().m_IsBatsmanOut = true;
						

						CGameSettings.WicketType = CGameSettings.EWicketType.CATCH;
						
						CGameFSM.Instance.StrikerChangeStateTo(CStrikerState.StateEvents.Runout);
						CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.OtherGotRunOut);
						GameModuleHandler.WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperCelebrationState);
						
						DebugUtils.Log("----------------10", 8, DebugCategory.ALL);
						CGameModuleHandler.Instance.SetGameReadyForReset(false);
						
					}
					else
					{
						// Otherwise the catch is stored only as a temporary wicket type and the
						// reset waits 0.3 seconds. On a free hit the fielder goes back to idle.
						CGameSettings.TempWicketType = CGameSettings.EWicketType.CATCH;
						
						Invoke("InvokeDelayTheResetAfterCatchOnFreeHitOrNoBall" , .3f);

						if(CGameSettings.m_bIsFreeHit)
						{
							PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
						}
					
					}
				}
				else
				{
					// At or beyond the boundary check, runs are calculated now and the score HUD
					// and umpire follow 0.3 seconds later.
					PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
					CGameFSM.ModuleHandler.CalculateRunScored(true);
					
					Invoke("InvokeCalculateRunScored" , .3f);
					
				}
				
				
				
				
			}
			else
			{
				// Missed catch: the ball enters its missed-catch state. Inside the boundary check
				// the fielding state machine moves to the miss-catch state; otherwise runs are
				// scored as above.
				GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.BallMissCatch,  m_FielderLeftHandTransform);
				
				
				if(l_TotalDistance < CGameSettings.m_BoundaryCheck)
				{
					CGameFSM.ModuleHandler.FieldingChangeStateTo(CFieldingState.StateEvents.FielderMissCatchState);
				}
				else
				{
					
					PlayAnimation(CAnimationEnums.FielderAnimation.fielder_idle);
					CGameFSM.ModuleHandler.CalculateRunScored(true);
					
					Invoke("InvokeCalculateRunScored" , .3f);
					
				}
				
				
			}
			// The head stops following the ball after either outcome.
			DeactivateHeadIK();
		}

	}


	/// <summary>
	/// Called through Invoke by name 0.3 seconds after a catch that did not take the wicket branch.
	/// </summary>
	void InvokeDelayTheResetAfterCatchOnFreeHitOrNoBall()
	{
		DebugUtils.Log ("InvokeDelayTheResetAfterCatchOnFreeHitOrNoBall" , 9, DebugCategory.USER2);
		DebugUtils.Log("----------------11", 8, DebugCategory.ALL);
		CGameModuleHandler.Instance.SetGameReadyForReset(false);

	}
	/// <summary>
	/// Called through Invoke by name 0.3 seconds after runs are calculated for a ball beyond the
	/// boundary check.
	/// </summary>
	void InvokeCalculateRunScored()
	{
		CGameFSM.ModuleHandler.CheckScoreHUDAndShowUmpire();
	}

	//---------------------------------------------------------------------------------------//
	public void AnimEventCatchBall()
	{
		// Fired at the gather frame. Unlike the aerial handler it leaves m_amIFieldingTheBall set,
		// so the later throw event can still act.
		if(m_amIFieldingTheBall)
		{

			if(m_IKForLeftHandOnly)
			{
				GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.FielderInHand,  m_FielderLeftHandTransform);
			}
			else
			{

				// A right-hand take sets the IK weight to full at once, so the hand is already on
				// the ball when it attaches.
				rightHandWeightPosition = 1;
				GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.FielderInHand,  m_FielderHandTransform);
			}
			// Registers the throw position, then turns the Direction parameter toward the throw
			// target.
			CGameFSM.Instance.setThrowPosition(this);
			LootAtTarget(CGameFSM.Instance.getThrowTargetTransform());
			
			DeactivateHeadIK();
		}
	}

	//---------------------------------------------------------------------------------------//
	public void AnimEventCatchMissedBall()
	{
		if(m_amIFieldingTheBall)
		{
			// Records the ball position and switches the IK targets to that fixed point, so the
			// hands stop chasing the ball; the hand choice then matches AnimEventCatchBall.
			m_CollisionPointInMissCatch = m_BallTransformRef.position;
			m_ChangeCollisionPoint = true;
			if(m_IKForLeftHandOnly)
			{
				GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.FielderInHand,  m_FielderLeftHandTransform);
			}
			else
			{
				GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.FielderInHand,  m_FielderHandTransform);
			}
			
			
			CGameFSM.Instance.setThrowPosition(this);
			LootAtTarget(CGameFSM.Instance.getThrowTargetTransform());
			DeactivateHeadIK();
		}
	}

	//---------------------------------------------------------------------------------------//
	public void AnimEventThrowBall()
	{
		// Releases the ball once per fielding: the flag is cleared before the ball changes state,
		// so a second throw event does nothing.
		if(m_amIFieldingTheBall)
		{
			m_amIFieldingTheBall = false;
			GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.Throw);
			// Sets back to false the bool parameter last set for this throw, if any.
			ResetAnimBoolParameter();
		}
	}
	//---------------------------------------------------------------------------------------//

	private void 						AnimEventCatchCelebration()
	{
		
	}
	//---------------------------------------------------------------------------------------//
	private void DeActivakeIK()
	{
		// Only clears the flag; the timers and weight keep their values until the next
		// ResetIKParameters.
		ikActive = false;
		
		
	}
	//---------------------------------------------------------------------------------------//
	private void DeactivateHeadIK()
	{
		isHeadIKActive = false;
		
	}
	//---------------------------------------------------------------------------------------//







	protected override void OnFixGameUpdate(float a_fDeltaTime)
	{
		base.OnFixGameUpdate(a_fDeltaTime);
		// IK ramp: the weight rises from 0 to 1 over m_LerpTime, falls back over
		// m_ReverseLerpTime, and then IK switches off. Example: 0.18 and 0.1 with a 0.02 fixed
		// step give about ten rising steps and six falling ones.
		if ( ikActive )
		{
			if (m_TimerForLerp <= m_LerpTime)
			{
				rightHandWeightPosition = Mathf.Lerp(0, 1, m_TimerForLerp / m_LerpTime);
				// Counts Time.fixedDeltaTime, not the a_fDeltaTime passed in.
				m_TimerForLerp += Time.fixedDeltaTime;
				
			}
			else if (m_TimerForReverseLerp <= m_ReverseLerpTime)
			{
				rightHandWeightPosition = Mathf.Lerp(1, 0, m_TimerForReverseLerp / m_ReverseLerpTime);
				m_TimerForReverseLerp += Time.fixedDeltaTime;
			}
			else
			{
				DeActivakeIK();
			}
			
			
			
		}




		if(m_SmoothLookAtTarget)
		{
			

			// Smooth turn happens only while a target is set; clearing the target stops it even if
			// the flag stays on.
			if(m_TargetTransformToLookAt != null)
			{
				Vector3 	l_PosDiff	= m_TargetTransformToLookAt.position - m_Transform.position;
				
				l_PosDiff.y = 0;
				
				Quaternion l_LookRot    = Quaternion.LookRotation(l_PosDiff);
				
				// A Slerp factor of delta times 20 turns through 40 percent of the remaining angle
				// on a 0.02 second step, so the turn settles quickly without snapping.
				m_Transform.rotation      = Quaternion.Slerp(m_Transform.rotation, l_LookRot, a_fDeltaTime  * 20);
				
				
			}
		}



		if(m_MoveFielderToNonStrikerEndForStumping)
		{


			// Constant-speed run toward the stumps. It stops when the arrival callback clears the
			// flag.
			m_Transform.position += m_FielderNonStrikerDirection * m_FielderMoveToNonStrikerEndSpeed * a_fDeltaTime;
		}





	}





	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate(a_fDeltaTime);

		// While attempts are enabled, each frame checks for a side reported by a trigger.
		if (m_attemptEnabled)
		{
			CheckAttemptTrigger();
		}


	}
	/// <summary>
	/// Unity calls this on each IK pass. While ikActive it gives both hands the ramp weight and
	/// sets the hand and look targets; head look-at weight is set only when isHeadIKActive.
	/// </summary>
	void OnAnimatorIK(int layerIndex)
	{
		if (Animator)
		{
			if(ikActive)
			{
				// The weight stays between 0 and 1 through the ramp; the check skips any larger
				// value.
				if(rightHandWeightPosition <= 1)
				{
					SetIKPositionWeightInAnimator(AvatarIKGoal.RightHand , rightHandWeightPosition);
					SetIKPositionWeightInAnimator(AvatarIKGoal.LeftHand , rightHandWeightPosition);
				}

				// Targets follow the ball, or the missed-catch point once recorded, when IK
				// follows the ball transform; otherwise they use m_CollisionPoint.
				if(m_IsIKForBallTransform)
				{
					
					if(m_ChangeCollisionPoint)
					{
						
						SetIKPositionInAnimator(AvatarIKGoal.RightHand , m_CollisionPointInMissCatch);
					}
					else
					{
						
						SetIKPositionInAnimator(AvatarIKGoal.RightHand , m_BallTransformRef.position);
					}

				}
				else if(!m_IKForLeftHandOnly)
				{
					SetIKPositionInAnimator(AvatarIKGoal.RightHand , m_CollisionPoint);
				}
				
				

				
				// The left hand gets a target unless IK is right-hand only, and the right hand
				// below unless it is left-hand only.
				if(!m_IKForRightHandOnly)
				{
					if(m_IsIKForBallTransform)
					{
						if(m_ChangeCollisionPoint)
						{
							SetIKPositionInAnimator(AvatarIKGoal.LeftHand , m_CollisionPointInMissCatch);
						}
						else
						{
							SetIKPositionInAnimator(AvatarIKGoal.LeftHand , m_BallTransformRef.position);
						}
					}
					else
					{
						
						SetIKPositionInAnimator(AvatarIKGoal.LeftHand , m_CollisionPoint);
					}
				}
				
				if(!m_IKForLeftHandOnly)
				{
					if(m_IsIKForBallTransform)
                    {


						if(m_ChangeCollisionPoint)
						{
							SetIKPositionInAnimator(AvatarIKGoal.RightHand , m_CollisionPointInMissCatch);
						}
						else
						{
							SetIKPositionInAnimator(AvatarIKGoal.RightHand , m_BallTransformRef.position);
						}
                    }
                    else
					{
						SetIKPositionInAnimator(AvatarIKGoal.RightHand , m_CollisionPoint);
					}
				}

				// The look-at point is set during hand IK as well. A visible head turn also needs
				// the look-at weight set in the head IK branch.
				SetLookAtPositionInAnimator(m_BallTransformRef.position);

			}
			if(isHeadIKActive)
			{
				SetLookAtWeightInAnimator(1f , 0.1f , 0.6f , 1 , 0.5f);
				SetLookAtPositionInAnimator(m_BallTransformRef.position);
				
			}
			
			
		}
		
	}

	public void ActivateHeadIK()
	{
		isHeadIKActive = true;
	}
	/// <summary>
	/// Starts a two-hand IK ramp after WaitTime seconds. The ball-transform flag and
	/// m_CollisionPoint keep their previous values.
	/// </summary>
	public void ActivateIKAfterThisTime(float WaitTime , float a_lerpTime , float a_ReverseLerpTime)
	{
		ResetIKParameters();
		m_IKForRightHandOnly = false;
		m_IKForLeftHandOnly = false;
		
		m_LerpTime = a_lerpTime;
		
		m_ReverseLerpTime = a_ReverseLerpTime;
		Invoke("InvokeActivateIKWithoutParameters" , WaitTime);
		
		
	}
	/// <summary>
	/// Two-hand IK aimed at a fixed collision point, not at the ball, starting after WaitTime
	/// seconds.
	/// </summary>
	public void ActivateIKAfterThisTimeForCatch(float WaitTime , float a_lerpTime , float a_ReverseLerpTime , Vector3 a_CollisionPoint)
	{
		ResetIKParameters();
		m_IKForRightHandOnly = false;
		m_IKForLeftHandOnly = false;

		m_IsIKForBallTransform = false;
		
		m_LerpTime = a_lerpTime;
		
		m_ReverseLerpTime = a_ReverseLerpTime;
		
		m_CollisionPoint = a_CollisionPoint;
		Invoke("InvokeActivateIKWithoutParameters" , WaitTime);
		
		
	}
	
	/// <summary>
	/// Right-hand-only IK aimed at m_CollisionPoint, starting after WaitTime seconds.
	/// </summary>
	public void ActivateIKAfterThisTimeForRightHand(float WaitTime , float a_lerpTime , float a_ReverseLerpTime)
	{
		ResetIKParameters();
		
		m_IKForLeftHandOnly = false;

		m_IsIKForBallTransform = false;

		m_IKForRightHandOnly = true;
		
		m_LerpTime = a_lerpTime;
		
		m_ReverseLerpTime = a_ReverseLerpTime;
		Invoke("InvokeActivateIKWithoutParameters" , WaitTime);
		
		
	}
	
	/// <summary>
	/// Left-hand-only IK aimed at m_CollisionPoint, starting after WaitTime seconds.
	/// </summary>
	public void ActivateIKAfterThisTimeForLeftHand(float WaitTime , float a_lerpTime , float a_ReverseLerpTime)
	{
		
		ResetIKParameters();
		m_IKForRightHandOnly = false;
		m_IKForLeftHandOnly = true;

		m_IsIKForBallTransform = false;
		
		m_LerpTime = a_lerpTime;
		
		m_ReverseLerpTime = a_ReverseLerpTime;
		Invoke("InvokeActivateIKWithoutParameters" , WaitTime);
		
		
	}
	
	/// <summary>
	/// Starts the ramp at once. The one-hand flags and the ball-transform flag keep their previous
	/// values.
	/// </summary>
	public void ActivateIK(float a_lerpTime , float a_ReverseLerpTime)
	{
		
		ResetIKParameters();
		
		m_LerpTime = a_lerpTime;
		
		m_ReverseLerpTime = a_ReverseLerpTime;
		ikActive = true;
		
	}
	
	/// <summary>
	/// Called through Invoke by name. It only sets the flag, because the timers were reset when the
	/// delay was scheduled.
	/// </summary>
	private void InvokeActivateIKWithoutParameters()
	{
		ikActive = true;
		
	}
	
	/// <summary>
	/// Restarts the ramp from zero and drops any missed-catch point, so each activation starts
	/// clean.
	/// </summary>
	private void ResetIKParameters()
	{
		m_TimerForLerp							= 0; 
		m_TimerForReverseLerp					= 0;
		rightHandWeightPosition 				= 0; 
		m_ChangeCollisionPoint					= false;
	}
	
	protected override void OnStart()
	{
		base.OnStart();
		m_Transform		= transform;
		
		if(Animator == null)
		{
			// The Animator is found before the controller is assigned to it below.
			Animator = GetComponent<Animator>(); 
		}

		m_currentHash 	= -1;


		CreateControllerAndAvatar();
		
		SetFielderAttributes();

        // Attempt triggers start off, so no catch attempt can play until they are enabled.
        DisableAllAttemptTriggers();




		

	}
	
	private void SetFielderAttributes()
	{
		// Copies the player's fielding attributes into this component. Running speed is normalised
		// by the game module handler first.
		SetFielderRunningSpeed(IGPlayer.PlayerFielding.RunningSpeed);
		
		m_Dexterity         = IGPlayer.PlayerFielding.Dexterity;
		
		m_CatchProbability  = IGPlayer.PlayerFielding.Catching;
		
		m_Throwing          = IGPlayer.PlayerFielding.Throwing;
	}
	
	
	private void SetFielderRunningSpeed( float speed)
	{
		m_RunningSpeed      = CGameModuleHandler.Instance.GetNormalisedFielderRunningSpeed(speed);
	}


	private RuntimeAnimatorController 			m_FielderRunTimeAnimController;
	
	private void CreateControllerAndAvatar()
	{
		
		
        // Needs an object tagged AvatarController in the scene.
        AvatarController = GameObject.FindGameObjectWithTag ("AvatarController").GetComponent< CAvatarController >();
        
        // The AI controller is used while the user is batting. Instantiate gives this fielder its
        // own copy of the loaded controller asset.
        if(CGameFSM.Instance.m_isUserBatting)
        {


            m_FielderRunTimeAnimController =  (RuntimeAnimatorController)Instantiate(Resources.Load("AnimationController/FielderAnimationController_AI"));
        }
        else
        {

			m_FielderRunTimeAnimController =  (RuntimeAnimatorController)Instantiate(Resources.Load("AnimationController/FielderAnimationController"));
        }
			
		SetRuntimeAnimator(m_FielderRunTimeAnimController);
		
		
	}
	
	//---------------------------------------------------------------------------------------//
	
	public void SetFielderPositionAsPerAnimationForThrowBackNew(Vector3 collisionPoint , Vector3 catchPos)
	{
		Vector3 l_dist = collisionPoint - transform.position;
		l_dist.y = 0;
		
		catchPos.y = 0;
		
		float targetMag = l_dist.magnitude - catchPos.magnitude;
		
		Vector3 targetPos = transform.position + (l_dist.normalized * targetMag);
		
		StartCoroutine(TransformToNewPosition(transform.position , targetPos));
		
		
		StartCoroutine(RotateToNew(collisionPoint , CFieldingSetting.m_UniformPickAnimationTime));
		
	}


	//---------------------------------------------------------------------------------------//
	
	public void AnimEventStartCoroutine()
	{
		
	}
	//---------------------------------------------------------------------------------------//
	public void SetFielderPositionAsPerAnimationForunderArmThrow(Vector3 collisionPoint , Vector3 catchPos)
	{


		// Stored so OnAnimatorIK can aim the hands at this point.
		m_CollisionPoint = collisionPoint;

		Vector3 targetPos = Vector3.zero;
		

		Vector3 l_dist = collisionPoint - transform.position;
		l_dist.y = 0;
		
		// Pushes target x away from x = 0 by the size of the catch offset's x, with x = 0 counted
		// as the negative side. Example: collision x 3 and offset x -0.4 give 3.4; collision x -3
		// and offset x 0.4 give -3.4.
		if(collisionPoint.x > 0)
		{
			if(catchPos.x < 0)
			{
				targetPos.x = collisionPoint.x - catchPos.x;
			}
			else
			{
				targetPos.x = collisionPoint.x + catchPos.x;
				
			}
		}
		else
		{
			if(catchPos.x < 0)
			{
				targetPos.x = collisionPoint.x + catchPos.x;

			}
			else
			{
				targetPos.x = collisionPoint.x - catchPos.x;
				
			}
			
			
		}


		// z takes the offset directly and height stays at the fielder's own.
		targetPos.z = collisionPoint.z - catchPos.z ;
		
		targetPos.y = m_Transform.position.y;


		StartCoroutine(TransformToNewPosition(transform.position , targetPos));
		
		StartCoroutine(RotateToNew(collisionPoint , CFieldingSetting.m_UniformPickAnimationTime));
		
		
		
	}

	//---------------------------------------------------------------------------------------//
	public void SetFielderPositionAsPerAnimationForIdleTime(Vector3 collisionPoint , Vector3 offset)
	{
		
		Vector3 targetCollisionPoint = collisionPoint;
		
		collisionPoint.y = 0;
		targetCollisionPoint.y = 0;
		
		
		// Turns at once to face the ball's current position, keeping only the yaw.
		Vector3 lookVector = Quaternion.LookRotation(m_BallTransformRef.position - transform.position).eulerAngles;
		lookVector.x = 0f;
		lookVector.z = 0f;
		transform.rotation = Quaternion.Euler(lookVector);
		
	}
	//---------------------------------------------------------------------------------------//
	public void SetFielderPositionAsPerAnimationForCatch(Vector3 collisionPoint , Vector3 offset)
	{
		// Places the fielder beyond the collision point along the line from the striker's crease,
		// at the offset's horizontal length, at ground height. Example: crease at the origin,
		// collision at (0,0,20) and offset length 1 give (0,0,21).
		Vector3 l_Dist = collisionPoint - CGameSettings.m_StrikerEndCreasePosition;
		l_Dist.y = 0;
		
		l_Dist.Normalize();
		
		offset.y = 0;
		collisionPoint.y = 0;
		
		Vector3 targetPos = collisionPoint + (l_Dist * offset.magnitude);
		
		StartCoroutine(TransformToNewPosition(transform.position , targetPos));
		
		StartCoroutine(RotateToNew(collisionPoint , CFieldingSetting.m_UniformPickAnimationTime));
		
	}
	//---------------------------------------------------------------------------------------//
	public void SetFielderPositionAsPerAnimationForBouncedBall(Vector3 collisionPoint , Vector3 offset)
	{
		// Same approach as SetFielderPositionAsPerAnimation: stop short of the collision point by
		// the offset's ground length.
		Vector3 l_dist = collisionPoint - transform.position;
		l_dist.y = 0;
		
		offset.y = 0;
		
		float targetMag = l_dist.magnitude - offset.magnitude;
		
		Vector3 targetPos = transform.position + (l_dist.normalized * targetMag);
		
		StartCoroutine(TransformToNewPosition(transform.position , targetPos));
		
		StartCoroutine(RotateToNew(collisionPoint , CFieldingSetting.m_UniformPickAnimationTime));
		
	}
	
	//---------------------------------------------------------------------------------------//
	
	public void SetFielderPositionAsPerAnimation(Vector3 collisionPoint , Vector3 catchPos)
	{
		// Moves toward the collision point and stops short by the catch offset's ground length, so
		// the animation's hand frame meets it.
		Vector3 l_dist = collisionPoint - transform.position;
		l_dist.y = 0;
		
		catchPos.y = 0;
		
		float targetMag = l_dist.magnitude - catchPos.magnitude;
		
		Vector3 targetPos = transform.position + (l_dist.normalized * targetMag);
		
		StartCoroutine(TransformToNewPosition(transform.position , targetPos));
		
		StartCoroutine(RotateToNew(collisionPoint , CFieldingSetting.m_UniformPickAnimationTime));
		
	}
	//---------------------------------------------------------------------------------------//
	
	private IEnumerator TransformToNewPosition(Vector3 startPos , Vector3 targetPos)
	{
		
		// Waits one frame before moving, so placement starts on the frame after the call.
		yield return 0;
		float timer = 0;
		while (timer <= CFieldingSetting.m_UniformPickAnimationTime)
		{
			if(Time.timeScale == 0)
			{
				yield return new WaitForFixedUpdate();
			}
			
			transform.position = Vector3.Lerp(startPos, targetPos, timer / CFieldingSetting.m_UniformPickAnimationTime);
			yield return 0;
			// Each pass is one frame but adds Time.fixedDeltaTime, so the move lasts a set number
			// of frames rather than a set number of seconds.
			timer += Time.fixedDeltaTime;
			
		}
		// Ends exactly on the target, whatever fraction the last step reached.
		transform.position = targetPos;
		
	}
	//---------------------------------------------------------------------------------------//

	// sets the field AIData and ballTransform
	private Transform 					m_BallTransformRef;
	private LORROTEC.CFieldingAIData 			m_FieldingAIData;

	/// <summary>
	/// Must run before the IK and catch handlers, which read the ball transform. The collision
	/// point and catch decision are value copies made here.
	/// </summary>
	public void SetFieldingAIDataAndBallTransform( LORROTEC.CFieldingAIData a_FieldingAIData , Transform a_BallTransform )
	{

		m_FieldingAIData 			= a_FieldingAIData;
		m_BallTransformRef 			= a_BallTransform;
		m_CollisionPoint			= m_FieldingAIData.CollisionPoint;
		m_IsGonnaCatchAfterProbability = a_FieldingAIData.IsGonnaCatchAfterProbability;
		
	}


	/// <summary>
	/// Starts the ramp at once, with both hands following the ball. The one-hand flags keep their
	/// previous values.
	/// </summary>
	internal void ActivateIKAfterThisTimeForRightHandAndBallTransform(float waitTime, float a_lerpTime, float a_ReverseLerpTime)
	{
		ResetIKParameters();
		
		m_IsIKForBallTransform = true;
		
		
		m_LerpTime = a_lerpTime;
		
		m_ReverseLerpTime = a_ReverseLerpTime;
		
		ikActive = true;
		

	}


	//---------------------------------------------------------------------------------------//
	private void AnimEventActivateIKForballTransform()
	{
		// Animation-event form with fixed timing: the right hand follows the ball, weight rises
		// over 0.18 s and falls over 0.1 s.
		ResetIKParameters();
		
		m_IsIKForBallTransform = true;
		
		m_IKForRightHandOnly = true;
		
		m_IKForLeftHandOnly = false;
		
		m_LerpTime = 0.18f;
		
		m_ReverseLerpTime = 0.1f;
		
		ikActive = true;
	}
	
	//---------------------------------------------------------------------------------------//
	
	private void AnimEventPrintWeight()
	{
		
	}
	
	//---------------------------------------------------------------------------------------//
	public void SetAnimBoolParameter(string paraname, bool value)
	{
		// Only the latest name is remembered, so ResetAnimBoolParameter does not reset an earlier
		// parameter.
		m_CurrentBoolParameter = paraname;
		
		SetAnimatorParameter(paraname, value);
		
		
	}
	//---------------------------------------------------------------------------------------//
	public void ResetAnimBoolParameter()
	{
		
		// A null or empty name means nothing was set.
		if(m_CurrentBoolParameter != null && m_CurrentBoolParameter != string.Empty)
		{
			SetAnimatorParameter(m_CurrentBoolParameter, false);
		}
		
	}
	
	//---------------------------------------------------------------------------------------//
	
	public void PlayAppealAnimationAfterTime(float a_WaitTime)
	{
		
		
		// Calls InvokePlayAppealAnimation by name after the wait.
		Invoke("InvokePlayAppealAnimation" , a_WaitTime);
	}
	//---------------------------------------------------------------------------------------//
	private void InvokePlayAppealAnimation()
	{
		
		
		// Plays the appeal state by its state hash through the wrapper, which first resets the
		// last trigger from PlayAnimation.
		PlayAnimationInAnimator(CGameFSM.Instance.AnimationHashIDs.FL_fielder_appeal_op_1_StateHash);
	}
	//---------------------------------------------------------------------------------------//

	CFielderTrigger.eSide m_attemptSide;
	/// <summary>
	/// Gate for CheckAttemptTrigger. EnableTestingForAttempts sets it and DisableAllAttemptTriggers
	/// clears it.
	/// </summary>
	public bool m_attemptEnabled;

	internal void BallInAttemptRegion(CFielderTrigger.eSide m_Side)
	{
		// Only records the side; the animation plays on the next game update while attempts are
		// enabled.
		m_attemptSide = m_Side;
	}

	void CheckAttemptTrigger()
	{
		// Plays the attempt for the recorded side, then disables everything so it fires once. A
		// side of None plays nothing and keeps waiting.
		switch (m_attemptSide)
		{
			case CFielderTrigger.eSide.Left:
				PlayAnimationInAnimator(CGameFSM.Instance.AnimationHashIDs.FL_scatch_attempt_left);
				DisableAllAttemptTriggers();
				break;
			case CFielderTrigger.eSide.Right:
				PlayAnimationInAnimator(CGameFSM.Instance.AnimationHashIDs.FL_scatch_attempt_right);
				DisableAllAttemptTriggers();
				break;
		}
	}

	public CFielderTrigger				m_RightTrigger;
	public CFielderTrigger 				m_LeftTrigger;

	public void DisableAllAttemptTriggers()
	{
		m_attemptEnabled = false;
		// Resetting the side to None stops a stale side from firing once attempts are enabled
		// again.
		m_attemptSide = CFielderTrigger.eSide.None;


		if (m_RightTrigger != null)
		{
			m_RightTrigger.DisableCollider();
		}
		if (m_LeftTrigger != null)
		{
			m_LeftTrigger.DisableCollider();
		}
	}

	public void EnableAllAttemptTriggers()
	{
		
		// Enables the colliders only. EnableTestingForAttempts must also be called before
		// CheckAttemptTrigger runs.
		if (m_RightTrigger != null)
		{
			m_RightTrigger.EnableCollider();
		}
		if (m_LeftTrigger != null)
		{
			m_LeftTrigger.EnableCollider();
		}
	}
	public void EnableTestingForAttempts()
	{
		m_attemptEnabled= true;
	}

	//---------------------------------------------------------------------------------------//
	internal void AnimEventFielderGameEntry()
	{
		// The entry animation event defers its work to a coroutine.
		StartCoroutine(BatsmanEntryCompleted());
	}
	//---------------------------------------------------------------------------------------//
	IEnumerator BatsmanEntryCompleted()
	{
		// Waits for the end of the frame. If skip was not pressed, the skip page is removed and
		// gameplay starts; after a skip nothing is done here.
		yield return new WaitForEndOfFrame();

		if (!CGameFSM.Instance.SkipButtonPress)
		{

			CGameFSM.Instance.RemoveSkipPage();

			CGameFSM.Instance.GamePlayStartHandler();
		}

	}
	//---------------------------------------------------------------------------------------//

	internal void AnimEventFielderCupCeremonyCompleted()
	{
		DebugUtils.Log("Fielder Cup Ceremony Completed ", 0, DebugCategory.ALL);

		// Runs the ceremony completion only when skip was not pressed.
		if (!CGameFSM.Instance.SkipButtonPress)
		{


			CGameFSM.Instance.FielderCupCeremonyCompleted();
		}
	}







	//---------------------------------------------------------------------------------------//
	
	
}
