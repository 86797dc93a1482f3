// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- in-game modules
public partial class CInGameFSM : CFSM { 
        public void TransitionTo(global::CInGameState.StateEvents battingSelectionState) { throw new System.NotImplementedException(); } // 5x e.g. CBatsmanExit.cs:53 GetFSM().TransitionTo(StateEvents.BattingSelectionState)
        public static void AddState(global::CInGameState a0) { throw new System.NotImplementedException(); } // 1x e.g. CInGameState.cs:77 CInGameFSM.AddState(this)
        public void AddTransition(global::CInGameState a0, global::CInGameState.StateEvents a_event) { throw new System.NotImplementedException(); } // 1x e.g. CInGameState.cs:125 a_fsm.AddTransition(this, a_event)
    
        public object GetCurrentState() { throw new System.NotImplementedException(); } // 6x e.g. CBeforeResetForNextBall.cs:2021 CGameFSM.ModuleHandler.InGameModuleHandler.m_InGam
        public T0 GetStateByTransitionEvent<T0>(global::CInGameState.StateEvents overCompleteIndicator) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:1112 CGameModuleHandler.Instance.InGameModuleHandler.m_In
    }
public partial class CInGameModuleHandler : CBaseModuleHandler { 
        public global::CInGameFSM m_InGameFSM; // 3x e.g. CBowlingModuleHandler.cs:1112 CGameModuleHandler.Instance.InGameModuleHandler.m_In
        public global::CBeforeResetForNextBall BeforeResetForNextBallstate; // 2x e.g. CGameModuleHandler.cs:1140 InGameModuleHandler.BeforeResetForNextBallstate = a_sta
        public void ChangeStateTo(global::CInGameState.StateEvents a_StateEvents) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1155 InGameModuleHandler.ChangeStateTo(a_StateEvents)
        public void SetStadium(global::CStadiumControl cStadiumControl) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:3134 InGameModuleHandler.SetStadium(cStadiumControl)
        public void RemoveStadium() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:3139 InGameModuleHandler.RemoveStadium()
        public void OverComplete() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:3144 InGameModuleHandler.OverComplete()
    }
public partial class CBall : CObjectBehaviour { 
        public void SetTrailRenderer(bool a0) { throw new System.NotImplementedException(); } // 5x e.g. CBallFielderInHandState.cs:19 GetBall.SetTrailRenderer(false)
        public global::UnityEngine.Behaviour m_projectile; // 3x e.g. CBallFielderInHandState.cs:21 GetBall.m_projectile.enabled
        public global::UnityEngine.Transform m_transform; // 13x e.g. CBallFielderInHandState.cs:22 GetBall.m_transform.parent
        public global::UnityEngine.Rigidbody m_rigidBody; // 15x e.g. CBallFielderInHandState.cs:26 GetBall.m_rigidBody.isKinematic
        public global::UnityEngine.Collider m_collider; // 7x e.g. CBallFielderInHandState.cs:28 GetBall.m_collider.enabled
        public float m_ElevationAngle; // 14x e.g. CBallIdle.cs:35 GetBall.m_ElevationAngle = 0f
        public float m_Magnitude; // 15x e.g. CBallIdle.cs:36 GetBall.m_Magnitude = 0f
        public global::UnityEngine.Vector3 m_SwipeDirection; // 10x e.g. CBallStumpsBowledState.cs:24 lProjectileData.vecDirection = GetBall.m_SwipeDirect
        public void StartProjectileToReachWicketKeeper(global::CProjectileDataWithDirectionElevation lProjectileData) { throw new System.NotImplementedException(); } // 3x e.g. CBallStumpsBowledState.cs:27 GetBall.StartProjectileToReachWicketKeeper(lProjectil
        public void StartProjectileToReachWicketKeeper(global::CProjectileDataWithDirectionForce m_ProjectileData) { throw new System.NotImplementedException(); } // 3x e.g. CBallStumpsBowledState.cs:27 GetBall.StartProjectileToReachWicketKeeper(lProjectil
        public bool m_bBallHitAIDirection; // 3x e.g. CBallBowlingProjectile.cs:49 GetBall.m_bBallHitAIDirection = false
        public bool m_bBallHitAI; // 1x e.g. CBallBowlingProjectile.cs:50 GetBall.m_bBallHitAI = false
        public void EnableCircle() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:136 GetBall.EnableCircle()
        public void DisableCircle() { throw new System.NotImplementedException(); } // 2x e.g. CBallBowlingProjectile.cs:179 GetBall.DisableCircle()
        public void PlayShot() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:286 GetBall.PlayShot()
        public bool AllowColorChange; // 1x e.g. CBallBowlingProjectile.cs:345 if(GetBall.AllowColorChange) GetBall.SetCircleColor(
        public void SetCircleColor(object a0) { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:346 GetBall.SetCircleColor(GameModuleHandler.BallModuleH
        public void PlayShotInitiated() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:394 GetBall.PlayShotInitiated()
    
        public global::UnityEngine.TrailRenderer TrailRenderer; // 1x e.g. CCameraStaticBallBatHitState.cs:98 GameModuleHandler.BallModuleHandler.Ball.TrailR
        public void SetShotDirection(global::UnityEngine.Vector3 m_ShotDirection) { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:1269 BallModuleHandler.Ball.SetShotDirection(BatsmanModuleHa
    }
public partial class CBallFSM : CFSM { 
        public static global::CBallFSM Instance; // 1x e.g. CBallFielderInHandState.cs:22 CBallFSM.Instance.m_ParentTransform
        public void ChangeStateTo(global::CBallState.StateEvents inHand) { throw new System.NotImplementedException(); } // 1x e.g. CBallIdle.cs:46 GetFSM().ChangeStateTo(StateEvents.InHand)
        public static void AddState(global::CBallState a0) { throw new System.NotImplementedException(); } // 1x e.g. CBallState.cs:43 CBallFSM.AddState(this)
        public void TransitionTo(global::CBallState.StateEvents a_stateEvent) { throw new System.NotImplementedException(); } // 2x e.g. CBallState.cs:76 m_fsm.TransitionTo(a_stateEvent)
        public void AddTransition(global::CBallState a0, global::CBallState.StateEvents a_event) { throw new System.NotImplementedException(); } // 1x e.g. CBallState.cs:118 a_fsm.AddTransition(this, a_event)
        public T0 GetStateByTransitionEvent<T0>(global::CBallState.StateEvents ropeBounceState) { throw new System.NotImplementedException(); } // 1x e.g. CThirdProjectileState.cs:82 GetFSM().GetStateByTransitionEvent<CRopeBounceState>(C
    
        public global::UnityEngine.Transform m_ParentTransform; // 1x e.g. CBallFielderInHandState.cs:22 GetBall.m_transform.parent = CBallFSM.Instance.m_Par
        public global::CBallState CurrentState; // 5x e.g. CCameraStaticBallBatHitState.cs:186 GameModuleHandler.BallModuleHandler.BallFSM.Cu
    }
public partial class CBallModuleHandler : CBaseModuleHandler { 
        public global::CBall Ball; // 15x e.g. CBallBatHit.cs:76 GameModuleHandler.BallModuleHandler.Ball.m_transform
        public void ChangeStateTo(global::CBallState.StateEvents idle) { throw new System.NotImplementedException(); } // 18x e.g. CBallBatHit.cs:352 GameModuleHandler.BallModuleHandler.ChangeStateTo(StateEvents.
        public void ChangeStateTo(global::CBallState.StateEvents fielderInHand, global::UnityEngine.Transform m_FielderLeftHandTransform) { throw new System.NotImplementedException(); } // 18x e.g. CBallBatHit.cs:352 GameModuleHandler.BallModuleHandler.ChangeStateTo(StateEvents.
        public void BallInBatZone() { throw new System.NotImplementedException(); } // 5x e.g. CBatsman.cs:1159 GameModuleHandler.BallModuleHandler.BallInBatZone()
        public global::CBallFSM BallFSM; // 4x e.g. CFielderTrigger.cs:40 GameModuleHandler.BallModuleHandler.BallFSM == null
        public void GetProjectileSpeedAndGravity(float distance, bool isRunOutThrow, out float throwSpeed, out float gravity) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:613 BallModuleHandler.GetProjectileSpeedAndGravity(distance,
        public void ShotSelected() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1180 BallModuleHandler.ShotSelected()
        public bool IsBallInBowlingState() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1279 BallModuleHandler.IsBallInBowlingState()
        public void DoStop() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1370 BallModuleHandler.DoStop()
        public void BallTrailWhileBowling(bool a0) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2816 BallModuleHandler.BallTrailWhileBowling(true)
        public void Reparent() { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:2817 BallModuleHandler.Reparent()
        public global::UnityEngine.Vector3 GetVelocityAfterBounce(global::UnityEngine.Vector3 a_startPos, global::UnityEngine.Vector3 a_endPos, global::UnityEngine.Vector3 a_initialVeclocity, float a_friction, float a_restitution) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2952 BallModuleHandler.GetVelocityAfterBounce(a_startPos, a_
        public enum eLBWStates { ContinueAsItIs, NotEvenClose, Close, Out, } // 5x e.g. CGameModuleHandler.cs:3178 CBallModuleHandler.eLBWStates lLBWStates = BallModuleHa
        public global::CBallModuleHandler.eLBWStates CheckForLBW() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:3178 BallModuleHandler.CheckForLBW()
    
        public void EnableShadow() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:138 GameModuleHandler.BallModuleHandler.EnableShadow()
        public void DisableShadow() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:181 GameModuleHandler.BallModuleHandler.DisableShadow()
        public void CheckIfWideBall() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:298 GameModuleHandler.BallModuleHandler.CheckIfWideBall(
        public object GetColorFor(object a0) { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:346 GameModuleHandler.BallModuleHandler.GetColorFor(Sing
        public bool CheckIfBallInBowlersHand() { throw new System.NotImplementedException(); } // 3x e.g. CNewBattingControlPage.cs:319 GameModuleHandler.BallModuleHandler.CheckIfBallInBow
        public global::UnityEngine.AnimationCurve m_BounceFactorThirdProjectile; // 1x e.g. CThirdProjectileState.cs:232 GameModuleHandler.BallModuleHandler.m_BounceFactorThi
        public global::UnityEngine.AnimationCurve m_SpeedFactorThirdProjectile; // 1x e.g. CThirdProjectileState.cs:242 GameModuleHandler.BallModuleHandler.m_SpeedFactorThir
    }
public partial class CBatsmanModuleHandler : CBaseModuleHandler { 
        public object /*?arg-unknown*/ PerfectRegionDataForBallVisibility() { throw new System.NotImplementedException(); } // 2x e.g. CBatsman.cs:189 BatsmanModuleHandler.PerfectRegionDataForBallVisibility()
        public global::System.Collections.Generic.List<global::CBatsmanBattingHitRegionData> m_BatsmanHitRegionData; // 1x e.g. CBatsman.cs:202 foreach (CBatsmanBattingHitRegionData batsmanBattingHitRegionData 
        public global::CBatsnmanDifficultyData[] m_BatsmanDifficultyData; // 3x e.g. CBatsman.cs:215 BatsmanModuleHandler.m_BatsmanDifficultyData[0]
        public global::CBatsman Striker; // 29x e.g. CBallBatHit.cs:408 CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.Stren
        public float m_CalvevexPower; // 1x e.g. CBallBatHit.cs:425 CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.Streng
        public float m_CalvevexElevation; // 1x e.g. CBallBatHit.cs:426 CGameModuleHandler.Instance.BatsmanModuleHandler.Striker.Elevat
        public bool m_ShotTapped; // 2x e.g. CBatsman.cs:945 BatsmanModuleHandler.m_ShotTapped = false
        public global::UnityEngine.Vector3 m_StrikerRightHandedPosition; // 1x e.g. CBatsman.cs:950 l_StrikerPos = BatsmanModuleHandler.m_StrikerRightHandedPosition
        public global::UnityEngine.Vector3 m_StrikerLeftHandedPosition; // 1x e.g. CBatsman.cs:954 l_StrikerPos = BatsmanModuleHandler.m_StrikerLeftHandedPosition
        public global::UnityEngine.Vector3 m_NonStrikerONSidePosition; // 1x e.g. CBatsman.cs:975 transform.position = BatsmanModuleHandler.m_NonStrikerONSidePositi
        public global::System.Collections.Generic.List<global::CBatsmanRegionData> m_BattingRegionData; // 8x e.g. CBatsman.cs:1442 foreach (CBatsmanRegionData batsmanRegionData in BatsmanModuleHan
        public global::System.Collections.Generic.List<global::CBatsmanAnimationData> m_LstOfAnimations; // 4x e.g. CBatsman.cs:1521 foreach (CBatsmanAnimationData shot in BatsmanModuleHandler.m_Lst
        public global::System.Collections.Generic.List<global::CBatsmanBattingAIHitRegionData> m_BattingAIHitRegionData; // 1x e.g. CBatsman.cs:1880 foreach (CBatsmanBattingAIHitRegionData hitRegionData in BatsmanM
        public global::CStrikerState.StateEvents GetStrikerState() { throw new System.NotImplementedException(); } // 3x e.g. CBatsman.cs:2049 BatsmanModuleHandler.GetStrikerState()
        public global::CNonStrikerState.StateEvents GetNonStrikerState() { throw new System.NotImplementedException(); } // 3x e.g. CBatsman.cs:2063 BatsmanModuleHandler.GetNonStrikerState()
        public int m_ProvisionalRuns; // 16x e.g. CBatsman.cs:2112 BatsmanModuleHandler.m_ProvisionalRuns = BatsmanModuleHandler.m_
        public global::UNNAMED_PerfectRegionData m_PerfectRegionData; // 1x e.g. CBatsman.cs:2311 BatsmanModuleHandler.m_PerfectRegionData.m_lstAnimations
        public global::System.Collections.Generic.List<global::CBattingAIData> m_BattingAIData; // 14x e.g. CGameModuleHandler.cs:853 BatsmanModuleHandler.m_BattingAIData.Count
        public float GetStrikerTimingPercentage() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1165 BatsmanModuleHandler.GetStrikerTimingPercentage()
        public void SetDefaultResourceForBatsman() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1170 BatsmanModuleHandler.SetDefaultResourceForBatsman()
        public void ChangeBatsmanAttributesOnTiming(float a_DifferenceInTiming) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1175 BatsmanModuleHandler.ChangeBatsmanAttributesOnTiming(a_
        public void SetGroundShot(bool a_isGrounded) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1181 BatsmanModuleHandler.SetGroundShot(a_isGrounded)
        public float GetStrikerStrength() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1188 BatsmanModuleHandler.GetStrikerStrength()
        public float GetStrikerElevationAngle() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1198 BatsmanModuleHandler.GetStrikerElevationAngle()
        public global::CBatsmanTimingData GetBatsmanTimingData() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1203 BatsmanModuleHandler.GetBatsmanTimingData()
        public void OnNonStrikerIdleStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1208 BatsmanModuleHandler.OnNonStrikerIdleStateInitializatio
        public void OnNonStrikerNoneStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1213 BatsmanModuleHandler.OnNonStrikerNoneStateInitializatio
        public void OnNonStrikerRunAlertStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1218 BatsmanModuleHandler.OnNonStrikerRunAlertStateInitializ
        public void OnNonStrikerRunReadyToRunStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1223 BatsmanModuleHandler.OnNonStrikerRunReadyToRunStateInit
        public void OnNonStrikerRunReturnToCreaseStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1228 BatsmanModuleHandler.OnNonStrikerRunReturnToCreaseState
        public void OnNonStrikerEntry() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1233 BatsmanModuleHandler.OnNonStrikerEntry()
        public void OnBatsmanEntry() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1238 BatsmanModuleHandler.OnBatsmanEntry()
        public void OnBatsmanExit() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1243 BatsmanModuleHandler.OnBatsmanExit()
        public void OnStrikerNoneStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1248 BatsmanModuleHandler.OnStrikerNoneStateInitialization()
        public void SetShotDirection(global::UnityEngine.Vector3 a_vDirectionalSwipe) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1274 BatsmanModuleHandler.SetShotDirection(a_vDirectionalSwi
        public void CalculateAndHitTheShot(global::UnityEngine.Vector3 position) { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:1287 BatsmanModuleHandler.CalculateAndHitTheShot(BallModuleH
        public void StrikerChangeStateTo(global::CStrikerState.StateEvents none) { throw new System.NotImplementedException(); } // 3x e.g. CGameModuleHandler.cs:1338 BatsmanModuleHandler.StrikerChangeStateTo(a_StateEvents
        public void NonStrikerChangeStateTo(global::CNonStrikerState.StateEvents none) { throw new System.NotImplementedException(); } // 3x e.g. CGameModuleHandler.cs:1343 BatsmanModuleHandler.NonStrikerChangeStateTo(a_StateEve
        public global::CBatsman NonStriker; // 11x e.g. CGameModuleHandler.cs:1489 BatsmanModuleHandler.NonStriker.IGPlayer
        public void SwapBatsmans() { throw new System.NotImplementedException(); } // 6x e.g. CGameModuleHandler.cs:2355 BatsmanModuleHandler.SwapBatsmans()
        public void DoStop() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2796 BatsmanModuleHandler.DoStop()
        public global::UnityEngine.Transform GetStrikerTransform() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2972 BatsmanModuleHandler.GetStrikerTransform()
        public void SetBallTargetPosition(global::UnityEngine.Vector3 a0) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2972 BatsmanModuleHandler.SetBallTargetPosition(GetBallPosit
        public void InitiateBattingAIShots() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:3003 BatsmanModuleHandler.InitiateBattingAIShots()
        public void SetNonStrikerPositionOppositeToBowlerBowlingSide() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:3025 BatsmanModuleHandler.SetNonStrikerPositionOppositeToBow
        public global::CStrikerFSM m_StrikerFSM; // 1x e.g. CGameModuleHandler.cs:3089 BatsmanModuleHandler.m_StrikerFSM.CurrentState
        public global::CNonStrikerFSM m_NonStrikerFSM; // 1x e.g. CGameModuleHandler.cs:3094 BatsmanModuleHandler.m_NonStrikerFSM.CurrentState
    
        public global::UnityEngine.GameObject m_BatsmanHolder; // 4x e.g. CDRSState.cs:57 GameModuleHandler.BatsmanModuleHandler.m_BatsmanHolder.SetActive
        public void SortTeamByBattingData(global::CMatchDataVO m_OpponentMatchData) { throw new System.NotImplementedException(); } // 2x e.g. CFirstInningEntryState.cs:176 GameModuleHandler.BatsmanModuleHandler.SortTeamByBat
    }
public partial class CStrikerFSM : CFSM { 
        public void TransitionTo(global::CStrikerState.StateEvents runout) { throw new System.NotImplementedException(); } // 13x e.g. CStrikerConsecutiveRunState.cs:59 m_StrikerFSM.TransitionTo(CStrikerState.StateEv
        public static void AddState(global::CStrikerState a0) { throw new System.NotImplementedException(); } // 1x e.g. CStrikerState.cs:53 CStrikerFSM.AddState(this)
        public static global::CStrikerFSM Instance; // 1x e.g. CStrikerState.cs:60 CStrikerFSM.Instance.Striker
        public void AddTransition(global::CStrikerState a0, global::CStrikerState.StateEvents a_event) { throw new System.NotImplementedException(); } // 1x e.g. CStrikerState.cs:121 a_fsm.AddTransition(this, a_event)
    
        public global::CStrikerState CurrentState; // 1x e.g. CGameModuleHandler.cs:3089 BatsmanModuleHandler.m_StrikerFSM.CurrentState.m_stateE
        public global::CBatsman Striker; // 1x e.g. CStrikerState.cs:60 return CStrikerFSM.Instance.Striker;
    }
public partial class CNonStrikerFSM : CFSM { 
        public void TransitionTo(global::CNonStrikerState.StateEvents runout) { throw new System.NotImplementedException(); } // 13x e.g. CNonStrikerCancelRunState.cs:36 m_NonStrikerFSM.TransitionTo(StateEvents.Run)
        public static global::CNonStrikerFSM Instance; // 1x e.g. CNonStrikerState.cs:69 CNonStrikerFSM.Instance.NonStriker
        public static void AddState(global::CNonStrikerState a0) { throw new System.NotImplementedException(); } // 1x e.g. CNonStrikerState.cs:82 CNonStrikerFSM.AddState(this)
        public void AddTransition(global::CNonStrikerState a0, global::CNonStrikerState.StateEvents a_event) { throw new System.NotImplementedException(); } // 1x e.g. CNonStrikerState.cs:132 a_fsm.AddTransition(this, a_event)
    
        public global::CNonStrikerState CurrentState; // 1x e.g. CGameModuleHandler.cs:3094 BatsmanModuleHandler.m_NonStrikerFSM.CurrentState.m_sta
        public global::CBatsman NonStriker; // 1x e.g. CNonStrikerState.cs:69 return CNonStrikerFSM.Instance.NonStriker;
    }
public partial class CBowlingFSM : CFSM { 
        public void Init() { throw new System.NotImplementedException(); } // 2x e.g. CBowlingModuleHandler.cs:273 m_BowlerFSM.Init()
        public void GameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:487 m_BowlerFSM.GameUpdate(a_fDeltaTime)
        public void ChangeStateTo(global::CBowlingState.EStateEvents a_stateEvent) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:502 m_BowlerFSM.ChangeStateTo(a_stateEvent)
        public void LateGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:670 m_BowlerFSM.LateGameUpdate(a_fDeltaTime)
        public void FixGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:680 m_BowlerFSM.FixGameUpdate(a_fDeltaTime)
    }
public partial class CBowlingState : CState { 
        public enum EStateEvents { BowlingCancelState, BowlingIdleState, BowlingRunupState, BowlingNone, } // 13x e.g. CBowlingModuleHandler.cs:495 CBowlingState.EStateEvents a_stateEvent
    }
public partial class CFieldingFSM : CFSM { 
        public static global::CFieldingFSM Instance; // 7x e.g. CBallThrowState.cs:60 CFieldingFSM.Instance != null
        public void Init() { throw new System.NotImplementedException(); } // 1x e.g. CFieldingModuleHandler.cs:123 m_FieldingFSM.Init()
        public void GameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingModuleHandler.cs:335 m_FieldingFSM.GameUpdate(a_fDeltaTime)
        public void LateGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingModuleHandler.cs:356 m_FieldingFSM.LateGameUpdate(a_fDeltaTime)
        public void FixGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingModuleHandler.cs:377 m_FieldingFSM.FixGameUpdate(a_fDeltaTime)
        public void ChangeStateTo(global::CFieldingState.StateEvents a_StateEvents) { throw new System.NotImplementedException(); } // 2x e.g. CFieldingModuleHandler.cs:399 m_FieldingFSM.ChangeStateTo(a_StateEvents)
        public void ChangeStateTo(global::CFieldingState.StateEvents a_StateEvents, global::LORROTEC.CFieldingAIData a_AIData) { throw new System.NotImplementedException(); } // 2x e.g. CFieldingModuleHandler.cs:399 m_FieldingFSM.ChangeStateTo(a_StateEvents)
        public global::CFieldingState PreviousState; // 1x e.g. CFieldingModuleHandler.cs:955 return m_FieldingFSM.PreviousState;
    
        public global::CFielder[] ListOfFielder; // 1x e.g. CBallThrowState.cs:62 CFieldingFSM.Instance.ListOfFielder[FielderID]
        public global::CFieldingState CurrentState; // 5x e.g. CFielder.cs:868 CFieldingFSM.Instance.CurrentState.TransitionEvent
    }
public partial class CFieldingState : CState { 
        public enum StateEvents { FielderCelebrationState, FielderCatchingState, FielderJumpCatchState, FielderMissCatchState, FielderFieldingState, FielderAlertState, FielderIdleState, FielderEntryState, FielderAppealState, FielderRunCatchState, FielderRunningState, FielderFourSixState, FielderSkidRunState, FielderNormalFieldingState, } // 40x e.g. CFieldingAI.cs:388 CFieldingState.StateEvents a_FieldState
        public global::CFieldingState.StateEvents TransitionEvent; // CFielder.cs:868 CFieldingFSM.Instance.CurrentState.TransitionEvent
    }
public partial class CWicketKeeperFSM : CFSM { 
        public global::CWicketKeeperState CurrentState; // 2x e.g. CFieldingModuleHandler.cs:1397 GameModuleHandler.WicketKeeperModuleHandler.WicketK
        public void Init() { throw new System.NotImplementedException(); } // 2x e.g. CWicketKeeperModuleHandler.cs:63 WicketKeeperFSM.Init()
        public void ChangeStateTo(global::CWicketKeeperState.EStateEvents wicketKeeperCollectFromFielderState) { throw new System.NotImplementedException(); } // 5x e.g. CWicketKeeperModuleHandler.cs:274 WicketKeeperFSM.ChangeStateTo(a_stateEvent)
        public void FixGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CWicketKeeperModuleHandler.cs:284 WicketKeeperFSM.FixGameUpdate(a_fDeltaTime)
    }
public partial class CWicketKeeperState : CState { 
        public virtual void Initialize() { throw new System.NotImplementedException(); } // 2x e.g. CWicketKeeperAlertState.cs:15 [override in CWicketKeeperAlertState]
        public virtual void OnEnter() { throw new System.NotImplementedException(); } // 2x e.g. CWicketKeeperAlertState.cs:23 [override in CWicketKeeperAlertState]
        public virtual void OnExit() { throw new System.NotImplementedException(); } // 2x e.g. CWicketKeeperAlertState.cs:30 [override in CWicketKeeperAlertState]
        public virtual void FixGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CWicketKeeperAlertState.cs:35 [override in CWicketKeeperAlertState]
        public enum EStateEvents { WicketKeeperCelebrationState, WicketKeeperIdleState, WicketKeeperWaitForThrowState, WicketKeeperAlertState, None, WicketKeeperAppealState, WicketKeeperCollectFromFielderState, WicketKeeperRelaxIdleState, WicketKeeperCollectMissBallState, } // 21x e.g. CWicketKeeperModuleHandler.cs:269 CWicketKeeperState.EStateEvents a_stateEvent
        public global::CWicketKeeperState.EStateEvents StateEvent; // 2x e.g. CWicketKeeperAlertState.cs:18 [base from CWicketKeeperAlertState] StateEvent = CWi
        public global::CGameModuleHandler GameModuleHandler; // 2x e.g. CWicketKeeperAlertState.cs:27 [TYPELIKE] [base from CWicketKeeperAlertState] GameM
    }
public partial class CWicketKeeper : CFielder { // (CFielder)wicketKeeper cast in CFieldingModuleHandler:979 
        public void SetDefaultPosition() { throw new System.NotImplementedException(); } // 2x e.g. CBatsman.cs:963 GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.SetDefaul
        public global::CIGModelPlayer IGPlayer; // 21x e.g. CFieldingModuleHandler.cs:996 GameModuleHandler.WicketKeeperModuleHandler.WicketK
        public void ResetCounters() { throw new System.NotImplementedException(); } // 3x e.g. CGameModuleHandler.cs:1826 WicketKeeperModuleHandler.WicketKeeper.ResetCounters()
        public float m_AnimationTargetSpeed; // 5x e.g. CGameModuleHandler.cs:1859 WicketKeeperModuleHandler.WicketKeeper.m_AnimationTarge
        public void SwapData(global::CIGModelPlayer lFirstFielderData) { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:3644 lWicketKeeper.SwapData(lFirstFielderData)
        public void MakeWicketKeeper(string m_strDressName, global::CIGModelPlayer.EPlayerTier m_eBattingTier, bool a2) { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:3647 lWicketKeeper.MakeWicketKeeper(TeamDetails.m_strDressNa
        public void DoStart() { throw new System.NotImplementedException(); } // 2x e.g. CWicketKeeperModuleHandler.cs:59 m_WicketKeeperInstance.DoStart()
        public void PlayAnimation(global::CAnimationEnums.WicketKeeperAnimation wicketkeeper_taking_position_for_stumping_alert_front_backleft_left) { throw new System.NotImplementedException(); } // 8x e.g. CWicketKeeperModuleHandler.cs:75 WicketKeeper.PlayAnimation(CAnimationEnums.Wicket
        public global::UnityEngine.Object m_RealTimeShadowObject; // 2x e.g. CWicketKeeperModuleHandler.cs:206 a_WicketKeeper.m_RealTimeShadowObject != null
        public global::UnityEngine.Object m_NightShadowObject; // 2x e.g. CWicketKeeperModuleHandler.cs:217 a_WicketKeeper.m_NightShadowObject != null
        public void DoStop() { throw new System.NotImplementedException(); } // 2x e.g. CWicketKeeperModuleHandler.cs:230 WicketKeeper.DoStop()
        public void DetroyAnimationControllers() { throw new System.NotImplementedException(); } // 1x e.g. CWicketKeeperModuleHandler.cs:252 WicketKeeper.DetroyAnimationControllers()
        public void GameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CWicketKeeperModuleHandler.cs:264 WicketKeeper.GameUpdate(a_fDeltaTime)
        public void FixGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CWicketKeeperModuleHandler.cs:288 WicketKeeper.FixGameUpdate(a_fDeltaTime)
        public int m_MovementWeight; // 2x e.g. CWicketKeeperModuleHandler.cs:332 WicketKeeper.m_MovementWeight = 0
        public void MoveWicketKeeper(float a_BallTravelTime, float x) { throw new System.NotImplementedException(); } // 2x e.g. CWicketKeeperModuleHandler.cs:333 WicketKeeper.MoveWicketKeeper(a_BallTravelTime, 
        public global::CWicketKeeperAnimationData m_RunoutCatchAnimation; // 7x e.g. CWicketKeeperModuleHandler.cs:372 WicketKeeper.m_RunoutCatchAnimation = dataToFind
        public void PlayAnimationInAnimator(int fL_sfielder_idle) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingAI.cs:396 GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.PlayAn
        public global::UnityEngine.Transform HandTransform; // 1x e.g. CWicketKeeperModuleHandler.cs:433 WicketKeeper.HandTransform.position
        public float m_ShotAnimationWeight; // 2x e.g. CWicketKeeperModuleHandler.cs:546 WicketKeeper.m_ShotAnimationWeight = 0
    }
public partial class CUmpireModuleHandler : CBaseModuleHandler { 
        public delegate void UmpireAnimationForStateCompleted(global::CUmpireState.StateEvents stateEvents); // 2x e.g. CGameModuleHandler.cs:1631 CUmpireModuleHandler.UmpireAnimationForStateCompleted a
        public void ChangeState(global::CUmpireState.StateEvents noBall) { throw new System.NotImplementedException(); } // 4x e.g. CBowlingModuleHandler.cs:1372 GameModuleHandler.UmpireModuleHandler.ChangeState(CU
        public void ChangeState(global::CUmpireState.StateEvents a_StateEvents, global::CUmpireModuleHandler.UmpireAnimationForStateCompleted aCallBack) { throw new System.NotImplementedException(); } // 4x e.g. CBowlingModuleHandler.cs:1372 GameModuleHandler.UmpireModuleHandler.ChangeState(CU
        public void DestroyInstance() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1358 UmpireModuleHandler.DestroyInstance()
        public void DoStop() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1372 UmpireModuleHandler.DoStop()
        public void ResetUmpirePosition() { throw new System.NotImplementedException(); } // 3x e.g. CGameModuleHandler.cs:1861 UmpireModuleHandler.ResetUmpirePosition()
    
        public void PlayInAnimatiorUmpire(int uM_Umpire_State_Alert) { throw new System.NotImplementedException(); } // 1x e.g. CBeforeResetForNextBall.cs:1949 GameModuleHandler.UmpireModuleHandler.PlayInAnimat
        public void SetUmpireToCutSceneCamera() { throw new System.NotImplementedException(); } // 1x e.g. CCameraUmpireState.cs:27 GameModuleHandler.UmpireModuleHandler.SetUmpireToCutScene
    }
public partial class CUmpireState : CState { 
        public enum StateEvents { Four, Six, Out, DeadBall, FreeHit, WideBall, Bye, NoBall, NotOut, Alert, } // 90x e.g. CBeforeResetForNextBall.cs:1937 CUmpireState.StateEvents stateEvents
    }
public partial class CStumpsModuleHandler : CBaseModuleHandler { 
        public global::CStumps NonStrikerStumps; // 8x e.g. CFielder.cs:297 GameModuleHandler.StumpsModuleHandler.NonStrikerStumps.transform
        public global::CStumps StrikerStumps; // 13x e.g. CFielder.cs:309 GameModuleHandler.StumpsModuleHandler.StrikerStumps.transform
        public void ChangeStrikerStateTo(global::CStumpsStrikerState.StateEvents strikerDirectHitState) { throw new System.NotImplementedException(); } // 3x e.g. CFielder.cs:493 GameModuleHandler.StumpsModuleHandler.ChangeStrikerStateTo(CStumps
        public void ChangeNonStrikerStateTo(global::CStumpsNonStrikerState.StateEvents nonStrikerDirectHitState) { throw new System.NotImplementedException(); } // 2x e.g. CFielder.cs:497 GameModuleHandler.StumpsModuleHandler.ChangeNonStrikerStateTo(CStu
        public void DoStop() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1374 StumpsModuleHandler.DoStop()
        public void ResetStumps() { throw new System.NotImplementedException(); } // 4x e.g. CGameModuleHandler.cs:1840 StumpsModuleHandler.ResetStumps()
    }
public partial class CStumpsStrikerState : CState { 
        public enum StateEvents { StrikerDirectHitState, StrikerBowledState, } // 3x e.g. CFielder.cs:493 CStumpsStrikerState.StateEvents.StrikerDirectHitState
    }
public partial class CStumpsNonStrikerState : CState { 
        public enum StateEvents { NonStrikerDirectHitState, } // 2x e.g. CFielder.cs:497 CStumpsNonStrikerState.StateEvents.NonStrikerDirectHitState
    }
public partial class CCameraFSM : CFSM { 
        public global::UnityEngine.Camera m_CameraRef; // 47x e.g. CCameraBatsmanExit.cs:38 m_fsm.m_CameraRef.transform
        public static global::CCameraFSM Instance; // 9x e.g. CCameraBattingState.cs:38 CCameraFSM.Instance.m_CameraRef
        public static void AddState(global::CCameraState a0) { throw new System.NotImplementedException(); } // 1x e.g. CCameraState.cs:72 CCameraFSM.AddState(this)
        public void TransitionTo(global::CCameraState.StateEvents a_stateEvent) { throw new System.NotImplementedException(); } // 2x e.g. CCameraState.cs:110 m_fsm.TransitionTo(a_stateEvent)
        public void AddTransition(global::CCameraState a0, global::CCameraState.StateEvents a_event) { throw new System.NotImplementedException(); } // 1x e.g. CCameraState.cs:137 a_fsm.AddTransition(this, a_event)
    
        public global::CCameraBallHitData m_BatBallHitData; // 1x e.g. CCameraBattingState.cs:39 m_BatBallHitData = CCameraFSM.Instance.m_BatBallHitData
    }
public partial class CCameraModuleHandler : CBaseModuleHandler { 
        public void ChangeStateTo(global::CCameraState.StateEvents cameraIdleState) { throw new System.NotImplementedException(); } // 13x e.g. CBowler.cs:42 GameModuleHandler.CameraModuleHandler.ChangeStateTo(CCameraState.St
        public void CameraBallBatHit(global::CCameraBallHitData a_oBallHitData) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:459 CameraModuleHandler.CameraBallBatHit(a_oBallHitData)
        public void ReParent() { throw new System.NotImplementedException(); } // 5x e.g. CGameModuleHandler.cs:1357 CameraModuleHandler.ReParent()
        public void DoStop() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1362 CameraModuleHandler.DoStop()
        public void SetCameraForUmpire() { throw new System.NotImplementedException(); } // 3x e.g. CGameModuleHandler.cs:1634 CameraModuleHandler.SetCameraForUmpire()
        public void SetCameraForCheerLeader() { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:1764 CameraModuleHandler.SetCameraForCheerLeader()
    
        public global::CCamera GetLoopingCamera(bool m_ISCameraRotatedRight) { throw new System.NotImplementedException(); } // 1x e.g. CCameraStaticBallBatHitState.cs:194 GameModuleHandler.CameraModuleHandler.GetLoopi
        public global::CCamera GetFieldingCameraAsPerBallPositionAndDirectionNew(global::UnityEngine.Vector3 m_vecFieldingCollisionPoint, bool m_ISCameraRotatedRight) { throw new System.NotImplementedException(); } // 1x e.g. CCameraStaticBallBatHitState.cs:223 GameModuleHandler.CameraModuleHandler.GetField
        public global::CCamera GetSlipCamera() { throw new System.NotImplementedException(); } // 1x e.g. CCameraStaticBallBatHitState.cs:403 GameModuleHandler.CameraModuleHandler.GetSlipC
        public void SetCameraForDRS() { throw new System.NotImplementedException(); } // 1x e.g. CDRSState.cs:86 GameModuleHandler.CameraModuleHandler.SetCameraForDRS()
        public void SetCameraForHawkeye() { throw new System.NotImplementedException(); } // 1x e.g. CHawkEyeState.cs:48 GameModuleHandler.CameraModuleHandler.SetCameraForHawkeye()
        public void SetCamera() { throw new System.NotImplementedException(); } // 2x e.g. CNewPauseMenuPage.cs:125 GameModuleHandler.CameraModuleHandler.SetCamera()
    }
public partial class CCamera : CObjectBehaviour { 
        public global::UNNAMED_CameraFOV m_CameraFOV; // 3x e.g. CCameraBattingState.cs:107 m_CameraDetails.m_CameraFOV.m_FOV
        public global::UNNAMED_CameraPosition m_CameraPosition; // 1x e.g. CCameraStaticBallBatHitState.cs:356 a_CameraDetails.m_CameraPosition.Position
        public global::UNNAMED_CameraRotation m_CameraRotation; // 1x e.g. CCameraStaticBallBatHitState.cs:357 a_CameraDetails.m_CameraRotation.Rotation
    }
public partial class CIGPlayer : CObjectBehaviour { 
        public global::UnityEngine.Animator Animator; // 'Animator.applyRootMotion', 'Animator.speed' used unqualified in CBatsman/CBowler/CFielder -> member named like its type
        protected virtual void OnStart() { throw new System.NotImplementedException(); } // 2x e.g. CBatsman.cs:77 [override in CBatsman]
        protected virtual void OnFixGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 2x e.g. CBatsman.cs:726 [override in CBatsman]
        protected virtual void OnGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // 1x e.g. CFielder.cs:1146 [override in CFielder]
        public global::CAvatarController AvatarController; // 2x e.g. CBatsman.cs:97 [base from CBatsman] AvatarController = GameObject.FindGameObjectWi
        public global::CIGModelPlayer IGPlayer; // [VIA CBowler,CFielder,CBatsman] 140x e.g. CBatsman.cs:150 [TYPELIKE] [base from CBatsman] 
        public void SetRuntimeAnimator(global::UnityEngine.RuntimeAnimatorController m_StrikerRunTimeAnimControllerRightHanded) { throw new System.NotImplementedException(); } // 5x e.g. CBatsman.cs:151 [base from CBatsman] SetRuntimeAnimator(m_StrikerRunTimeAnimContro
        public void SetAnimatorSpeed(float a0) { throw new System.NotImplementedException(); } // [VIA CBatsman] 22x e.g. CBowler.cs:57 [base from CBowler] SetAnimatorSpeed(0);
        public global::CIGModelPlayer m_IGPlayer; // [VIA CBowler,CFielder,CBatsman] 34x e.g. CBowlingControlState.cs:35 [via CBowler] CGameMod
        public void DoStart() { throw new System.NotImplementedException(); } // [VIA CBowler,CFielder] 2x e.g. CBowlingModuleHandler.cs:266 [via CBowler] Bowler.DoStart()
        public void MakeBowlerPlayer(string m_strDressName, global::CIGModelPlayer.EPlayerTier m_eBowlingTier, bool a2) { throw new System.NotImplementedException(); } // [VIA CBowler] 2x e.g. CBowlingModuleHandler.cs:389 [via CBowler] newFielder.MakeBowlerPlay
        public void DoStop() { throw new System.NotImplementedException(); } // [VIA CBowler,CFielder] 2x e.g. CBowlingModuleHandler.cs:452 [via CBowler] Bowler.DoStop()
        public global::UnityEngine.Object m_RealTimeShadowObject; // [VIA CBowler,CFielder] 4x e.g. CBowlingModuleHandler.cs:467 [via CBowler] a_Bowler.m_RealT
        public global::UnityEngine.Object m_NightShadowObject; // [VIA CBowler,CFielder] 4x e.g. CBowlingModuleHandler.cs:474 [via CBowler] a_Bowler.m_Night
        public void GameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // [VIA CBowler,CFielder] 2x e.g. CBowlingModuleHandler.cs:491 [via CBowler] Bowler.GameUpdat
        public void PlayAnimationInAnimator(int bT_StateGameEntry) { throw new System.NotImplementedException(); } // [VIA CBatsman] 6x e.g. CBatsman.cs:599 [base from CBatsman] PlayAnimationInAnimator(m_Hash
        public void SetAnimatorParameter(object bT_bTransitionFromIdleToAlert, bool a1) { throw new System.NotImplementedException(); } // 83x e.g. CBatsman.cs:606 [base from CBatsman] SetAnimatorParameter(m_Hash.BT_bTransitionFr
        public void SetAnimatorParameter(int bT_BlendTreeWeight, float m_ShotAnimationWeight) { throw new System.NotImplementedException(); } // 83x e.g. CBatsman.cs:606 [base from CBatsman] SetAnimatorParameter(m_Hash.BT_bTransitionFr
        public void SetAnimatorParameter(int a_AnimationHash, bool a1) { throw new System.NotImplementedException(); } // 83x e.g. CBatsman.cs:606 [base from CBatsman] SetAnimatorParameter(m_Hash.BT_bTransitionFr
        public void SetAnimatorParameter(string a0, float l_fHorizontalAngle) { throw new System.NotImplementedException(); } // 83x e.g. CBatsman.cs:606 [base from CBatsman] SetAnimatorParameter(m_Hash.BT_bTransitionFr
        public void SetAnimatorParameter(string paraname, bool value) { throw new System.NotImplementedException(); } // 83x e.g. CBatsman.cs:606 [base from CBatsman] SetAnimatorParameter(m_Hash.BT_bTransitionFr
        public void SetIKPositionWeightInAnimator(global::UnityEngine.AvatarIKGoal rightHand, float m_BatsmanHandWeight) { throw new System.NotImplementedException(); } // 4x e.g. CBatsman.cs:708 [base from CBatsman] SetIKPositionWeightInAnimator(AvatarIKGoal.Ri
        public void ReSetAnimatorTrigger(int fL_tfielder_idle) { throw new System.NotImplementedException(); } // 1x e.g. CFielder.cs:191 [base from CFielder] ReSetAnimatorTrigger(CGameFSM.Instance.Animat
        public void ResetTriggerInAnimator(int m_currentHash) { throw new System.NotImplementedException(); } // 4x e.g. CFielder.cs:193 [base from CFielder] ResetTriggerInAnimator(CGameFSM.Instance.Anim
        public void LateGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // [VIA CFielder] 1x e.g. CFieldingModuleHandler.cs:365 [via CFielder] fielder.LateGameUpdate
        public void FixGameUpdate(float a_fDeltaTime) { throw new System.NotImplementedException(); } // [VIA CFielder] 1x e.g. CFieldingModuleHandler.cs:386 [via CFielder] fielder.FixGameUpdate(
        public void SetAnimatorTrigger(int m_currentHash) { throw new System.NotImplementedException(); } // 2x e.g. CFielder.cs:566 [base from CFielder] SetAnimatorTrigger(m_currentHash);
        public void SetIKPositionInAnimator(global::UnityEngine.AvatarIKGoal rightHand, global::UnityEngine.Vector3 m_CollisionPointInMissCatch) { throw new System.NotImplementedException(); } // 9x e.g. CFielder.cs:1178 [base from CFielder] SetIKPositionInAnimator(AvatarIKGoal.RightHa
        public void SetLookAtPositionInAnimator(global::UnityEngine.Vector3 position) { throw new System.NotImplementedException(); } // 2x e.g. CFielder.cs:1240 [base from CFielder] SetLookAtPositionInAnimator(m_BallTransformR
        public void SetLookAtWeightInAnimator(float a0, float a1, float a2, int a3, float a4) { throw new System.NotImplementedException(); } // 1x e.g. CFielder.cs:1246 [base from CFielder] SetLookAtWeightInAnimator(1f , 0.1f , 0.6f ,
        public void MakeBatsman(string m_strDressName, global::CIGModelPlayer.EPlayerTier m_eBattingTier, bool a2) { throw new System.NotImplementedException(); } // 2x e.g. CMatchDataVO.cs:173 a_instance.MakeBatsman(m_strDressName, a_instance.IGPlayer.m_e
        public void MakeFielderPlayer(string m_strDressName, global::CIGModelPlayer.EPlayerTier m_eBowlingTier, bool a2) { throw new System.NotImplementedException(); } // [VIA CBowler] 3x e.g. CMatchDataVO.cs:214 a_instance.MakeFielderPlayer(m_strDressName, a_i
        public void MakeWicketKeeper(string m_strDressName, global::CIGModelPlayer.EPlayerTier m_eBattingTier, bool a2) { throw new System.NotImplementedException(); } // 2x e.g. CMatchDataVO.cs:250 a_instance.MakeWicketKeeper(m_strDressName, a_instance.IGPlaye
        public void SwapData(global::CIGModelPlayer iGPlayer) { throw new System.NotImplementedException(); } // [VIA CFielder] 2x e.g. CGameModuleHandler.cs:3641 [via CFielder] lFirstFielder.SwapData(lW
        public void SetRootMotionInAnimator(bool a0) { throw new System.NotImplementedException(); } // [VIA CBatsman] 8x e.g. CNonStrikerEntry.cs:35 [via CBatsman] NonStriker.SetRootMotionInAni
    }
public partial class CPlayer : CObjectBehaviour { 
        public global::CPlayer.EArea Area; // 3x e.g. CPlayerDragDrop.cs:24 _player.Area == CPlayer.EArea.Playing11
        public enum EArea { Playing11, Substitute, } // 3x e.g. CPlayerDragDrop.cs:24 CPlayer.EArea.Playing11
    }
public partial class CAvatarController : UnityEngine.MonoBehaviour { }
public partial class CFielderSetting : global::UnityEngine.ScriptableObject { // loaded via Resources.Load(...) and cast 
        public enum EFieldingPositionName {  } // 10x e.g. CFielder.cs:53 CFielderSetting.EFieldingPositionName m_PositionName
        public global::System.Collections.Generic.List<global::CFieldingPreset> m_ListOfFieldingPresets; // 25x e.g. CFieldingModuleHandler.cs:551 FieldSetting.m_ListOfFieldingPresets.Count
        public global::UnityEngine.Vector3 GetFielderPosition(global::CFielderSetting.EFieldingPositionName m_FielderPosition1, out global::CFielderSetting.EFieldingPositionName m_PositionName) { throw new System.NotImplementedException(); } // 18x e.g. CFieldingModuleHandler.cs:634 FieldSetting.GetFielderPosition(FieldSetting.m_List
        public object /*?arg-unknown*/ SetFieldSettingToDefence(global::CIGModelPlayer.EBowlerType eBowlerType) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingModuleHandler.cs:1011 FieldSetting.SetFieldSettingToDefence(eBowlerType)
        public int GetIndexInListForPreset(object a0) { throw new System.NotImplementedException(); } // 3x e.g. CFieldingModuleHandler.cs:1011 FieldSetting.GetIndexInListForPreset(FieldSetting.S
        public object /*?arg-unknown*/ SetFieldSettingToAttacking(global::CIGModelPlayer.EBowlerType eBowlerType) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingModuleHandler.cs:1026 FieldSetting.SetFieldSettingToAttacking(eBowlerType
        public object /*?arg-unknown*/ SetFieldSettingForPowerPlay(global::CIGModelPlayer.EBowlerType eBowlerType) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingModuleHandler.cs:1041 FieldSetting.SetFieldSettingForPowerPlay(eBowlerTyp
    }
public static partial class CFieldingSetting { 
        public static bool useGroundShotOutsideCircleLegSide; // 1x e.g. CBallBatHit.cs:157 if (CFieldingSetting.useGroundShotOutsideCircleLegSide) { m_sho
        public static bool useGroundShotOutsideCircleOffSide; // 1x e.g. CBallBatHit.cs:164 if (CFieldingSetting.useGroundShotOutsideCircleOffSide) { m_sho
        public static bool useGroundShotFollowBall; // 1x e.g. CBallBatHit.cs:171 if (CFieldingSetting.useGroundShotFollowBall) { m_shot.setvecDi
        public static bool useUnderArmThrowBall; // 1x e.g. CBallBatHit.cs:176 if (CFieldingSetting.useUnderArmThrowBall) { m_shot.setvecDirec
        public static bool UseOnceForRunCatch; // 1x e.g. CBallBatHit.cs:183 if (CFieldingSetting.UseOnceForRunCatch) { // The RunCatch and 
        public static bool UseOnceForSleepCatch; // 1x e.g. CBallBatHit.cs:192 if (CFieldingSetting.UseOnceForSleepCatch) { m_shot.setvecDirec
        public static bool UseOnceForjumpcatch; // 1x e.g. CBallBatHit.cs:198 if (CFieldingSetting.UseOnceForjumpcatch) { m_shot.setvecDirect
        public static bool useBouncedBall; // 1x e.g. CBallBatHit.cs:205 if (CFieldingSetting.useBouncedBall) { m_shot.setvecDirection_X
        public static bool UseOnceForBowlerFielding; // 1x e.g. CBallBatHit.cs:210 if (CFieldingSetting.UseOnceForBowlerFielding) { m_shot.setvecD
        public static bool UseOnceForFourSix; // 1x e.g. CBallBatHit.cs:216 if (CFieldingSetting.UseOnceForFourSix) { m_shot.setvecDirectio
        public static bool UseOnceForCatchbug; // 1x e.g. CBallBatHit.cs:225 if (CFieldingSetting.UseOnceForCatchbug) { m_shot.setvecDirecti
        public static bool UseOnceForSkidding; // 1x e.g. CBallBatHit.cs:231 if (CFieldingSetting.UseOnceForSkidding) { m_shot.setvecDirecti
        public static bool UseOnceForjumpcatchBug; // 1x e.g. CBallBatHit.cs:239 if (CFieldingSetting.UseOnceForjumpcatchBug) { m_shot.setvecDir
        public static bool UseOnceForRunSpeedTest; // 1x e.g. CBallBatHit.cs:246 if (CFieldingSetting.UseOnceForRunSpeedTest) { m_shot.setvecDir
        public static bool UseOnceForMenualShotDataEnterTest; // 1x e.g. CBallBatHit.cs:253 if (CFieldingSetting.UseOnceForMenualShotDataEnterTest) { // Th
        public static float m_AICalculationTime; // 4x e.g. CBallBatHit.cs:359 CFieldingSetting.m_AICalculationTime = Time.timeSinceLevelLoad
        public static float /*numeric?*/ m_BallMagnitudeForBounce; // 2x e.g. CBallThrowState.cs:146 m_ProjectileData.m_DistanceOfBall > CFieldingSetting.m_Ball
        public static bool m_IsFieldingAiCalculationDone; // 6x e.g. CCameraStaticBallBatHitState.cs:88 if (CFieldingSetting.m_IsFieldingAiCalculationD
        public static global::UnityEngine.Vector3 m_FielderNonStrikerEndStumpingPosition; // 4x e.g. CFielder.cs:158 = CFieldingSetting.m_FielderNonStrikerEndStumpingPosition
        public static global::UnityEngine.Vector3 m_FielderStrikerEndStumpingPosition; // 3x e.g. CFielder.cs:167 l_TargetPos = CFieldingSetting.m_FielderStrikerEndStumpingPosition
        public static float m_UniformPickAnimationTime; // 9x e.g. CFielder.cs:1452 CFieldingSetting.m_UniformPickAnimationTime
        public static float m_bounceCutOff; // 1x e.g. CFieldingAI.cs:150 m_vecBallPositionAtT.y <= CFieldingSetting.m_bounceCutOff
        public static float m_AvgTransformInAnimation; // 4x e.g. CFieldingAI.cs:168 a_arrFielderAttributes[i].runningspeed * m_RunAnimationTime + C
        public static float m_MaxTransformInSkid; // 2x e.g. CFieldingAI.cs:183 m_runningTotalDistanceToBeCovered - CFieldingSetting.m_AvgTrans
        public static float m_MaxHeightInCatch; // 1x e.g. CFieldingAI.cs:187 m_vecBallPositionAtT.y <= CFieldingSetting.m_MaxHeightInCatch
        public static float m_MinHeightInCatch; // 1x e.g. CFieldingAI.cs:191 m_vecBallPositionAtT.y > CFieldingSetting.m_MinHeightInCatch
        public static float m_MaxHeightInBounceBall; // 1x e.g. CFieldingAI.cs:217 m_vecBallPositionAtT.y <= CFieldingSetting.m_MaxHeightInBounceB
        public static float m_TimeBufferForSkid; // 1x e.g. CFieldingAI.cs:227 m_Time>CFieldingSetting.m_TimeBufferForSkid
        public static float m_maxHeightInJumpCatch; // 1x e.g. CFieldingAI.cs:241 m_vecBallPositionAtT.y <= CFieldingSetting.m_maxHeightInJumpCat
        public static float m_TimeForJumpcatch; // 1x e.g. CFieldingAI.cs:241 m_Time > CFieldingSetting.m_TimeForJumpcatch
        public static float m_JumpCatchDistanceFromRoot; // 1x e.g. CFieldingAI.cs:249 ballFielderDistanceFlat <= CFieldingSetting.m_JumpCatchDistance
        public static float m_maxAngleToCompareInjumpCatch; // 1x e.g. CFieldingAI.cs:251 angle < CFieldingSetting.m_maxAngleToCompareInjumpCatch
    }
public static partial class CCameraSetting { 
        public static bool m_UseNewBowlingCam; // 2x e.g. CBowler.cs:41 CCameraSetting.m_UseNewBowlingCam == false
        public static global::UnityEngine.Vector3 m_BowlingCamPosOnBallDetached; // 2x e.g. CCameraBowlerFollowState.cs:64 m_CameraTargetPosOnBallDetech = CCameraSetting.m_Bo
        public static global::UnityEngine.Vector3 m_BowlingCamRotOnBallDetached; // 2x e.g. CCameraBowlerFollowState.cs:66 CCameraSetting.m_BowlingCamRotOnBallDetached
        public static global::UnityEngine.Vector3 m_newBowlingCamPos; // 3x e.g. CCameraBowlerFollowState.cs:152 CCameraSetting.m_newBowlingCamPos = new Vector3(0f
        public static global::UnityEngine.Vector3 m_newBowlingCamPosSpinner; // 3x e.g. CCameraBowlerFollowState.cs:153 CCameraSetting.m_newBowlingCamPosSpinner = new Vec
        public static global::UnityEngine.Vector3 m_newBowlingCamRotation; // 1x e.g. CCameraBowlerFollowState.cs:162 CCameraSetting.m_newBowlingCamRotation
        public static float m_newBowlingCamFOV; // 1x e.g. CCameraBowlerFollowState.cs:163 m_fsm.m_CameraRef.fieldOfView = CCameraSetting.m_n
        public static global::UnityEngine.Vector3 m_newBowlingCamRotationSpinner; // 1x e.g. CCameraBowlerFollowState.cs:175 CCameraSetting.m_newBowlingCamRotationSpinner
        public static float m_ZToCompare; // 1x e.g. CCameraBowlerFollowState.cs:263 m_CameraRef.transform.position.z >= CCameraSetting
        public static global::UnityEngine.Vector3 /*cands:Vector3,Quaternion*/ m_UserBowlingOffSet; // 3x e.g. CCameraBowlerFollowState.cs:271 CCameraSetting.m_UserBowlingOffSet.x
        public static float m_BowlingCamFOVOnBallDetached; // 1x e.g. CCameraIdleState.cs:33 m_fsm.m_CameraRef.fieldOfView = CCameraSetting.m_BowlingCam
        public static global::UnityEngine.Vector3 m_CameraUserBattingPositionRightHandBatsman; // 1x e.g. CCameraUserBattingState.cs:24 = CCameraSetting.m_CameraUserBattingPositionRightHan
        public static global::UnityEngine.Vector3 m_CameraUserBattingPositionLeftHandBatsman; // 1x e.g. CCameraUserBattingState.cs:27 vecCameraPosion = CCameraSetting.m_CameraUserBatting
        public static global::UnityEngine.Vector3 m_CameraUserBattingRotation; // 1x e.g. CCameraUserBattingState.cs:30 CCameraSetting.m_CameraUserBattingRotation
        public static bool m_SwitchInGameCamera; // 23x e.g. CCameraStaticBallBatHitState.cs:399 !CCameraSetting.m_SwitchInGameCamera
    }
public partial class CCameraPositionsData { 
        public static global::CCameraPositionsData Load(string id) { throw new System.NotImplementedException(); } // 2x e.g. CCameraBattingState.cs:83 CCameraPositionsData.Load( Id )
        public global::CCamera GetCameraPositionByID(global::CCameraPositionData.ID oN_SIDE) { throw new System.NotImplementedException(); } // 2x e.g. CCameraBattingState.cs:84 l_LocationData.GetCameraPositionByID( CCameraPositionDat
    }
public partial class CCameraPositionData { 
        public enum ID { ON_SIDE, OFF_SIDE, } // 2x e.g. CCameraBattingState.cs:84 CCameraPositionData.ID.ON_SIDE
    }
public partial class CCameraBallHitData { 
        public CCameraBallHitData(object /*?*/ vecDirection, float a1, object /*?*/ forceMagnitude) { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:356 = new CCameraBallHitData(m_shot.vecDirection, 0f, m_shot.forceM
        public global::UnityEngine.Vector3 m_vDirection; // 1x e.g. CCameraBattingState.cs:74 m_BatBallHitData.m_vDirection.x
        public CCameraBallHitData() { } // default ctor kept
    }
public partial class CBallDataVO { 
        public global::CBallPosition m_stratPos; // 3x e.g. CBallBowlingProjectile.cs:58 tempBallDataVO.m_stratPos.m_Position_X
        public global::CBallPosition m_bouncePos; // 7x e.g. CBallBowlingProjectile.cs:59 tempBallDataVO.m_bouncePos.m_Position_X
        public global::CBallPosition m_endPos; // 3x e.g. CBallBowlingProjectile.cs:60 tempBallDataVO.m_endPos.m_Position_X
        public global::CBowlingData.EBowlingSide BowlingData_bowlingSide; // 1x e.g. CBallBowlingProjectile.cs:63 tempBowlingData.bowlingSide = tempBallDataVO.BowlingD
        public float BowlingData_SpinAngle; // 1x e.g. CBallBowlingProjectile.cs:64 tempBowlingData.SpinAngle = tempBallDataVO.BowlingDat
        public float BowlingData__fSpeed; // 1x e.g. CBallBowlingProjectile.cs:66 tempBowlingData.BowlingAttributes.m_fSpeed = tempBall
        public float BowlingData__fSpin; // 1x e.g. CBallBowlingProjectile.cs:67 tempBowlingData.BowlingAttributes.m_fSpin = tempBallD
        public float BowlingData__fAccuracy; // 1x e.g. CBallBowlingProjectile.cs:68 tempBowlingData.BowlingAttributes.m_fAccuracy = tempB
        public float BowlingData__AbilityFactor; // 1x e.g. CBallBowlingProjectile.cs:69 tempBowlingData.BowlingAttributes.m_AbilityFactor= te
        public float BowlingData__SpeedFactor; // 1x e.g. CBallBowlingProjectile.cs:70 tempBowlingData.BowlingAttributes.m_PowerFactor= temp
        public float BowlingData__AccuracyFactor; // 1x e.g. CBallBowlingProjectile.cs:71 tempBowlingData.BowlingAttributes.m_AccuracyFactor= t
        public object /*?assign-to-unknown*/ BowlingData_xMappingFactor; // 1x e.g. CBallBowlingProjectile.cs:72 tempBowlingData.xMappingFactor = tempBallDataVO.Bowli
        public object /*?assign-to-unknown*/ BowlingData_zMappingFactor; // 1x e.g. CBallBowlingProjectile.cs:73 tempBowlingData.zMappingFactor = tempBallDataVO.Bowli
        public bool BowlingData_isNoBall; // 1x e.g. CBallBowlingProjectile.cs:74 tempBowlingData.isNoBall = tempBallDataVO.BowlingData
        public object /*?assign-to-unknown*/ BowlingData_isInswing; // 1x e.g. CBallBowlingProjectile.cs:75 tempBowlingData.isInswing = tempBallDataVO.BowlingDat
        public global::System.Collections.Generic.List<global::CBallPositionInVector3NTime> m_lstOfPoints; // 3x e.g. CBallBowlingProjectile.cs:78 foreach( CBallPositionInVector3NTime obj in tempBallD
        public global::CBallPosition m_vecStartPos; // 6x e.g. CBallBatHit.cs:91 l_ball.m_vecStartPos.m_Position_X
        public global::CBallPosition m_vecDirection; // 6x e.g. CBallBatHit.cs:92 l_ball.m_vecDirection.m_Position_X
        public float m_ShotStrength; // 2x e.g. CBallBatHit.cs:108 GetBall.m_Magnitude = l_ball.m_ShotStrength
        public float m_ShotElevation; // 2x e.g. CBallBatHit.cs:109 GetBall.m_ElevationAngle = l_ball.m_ShotElevation
        public int BT_BlendTreeWeight; // 1x e.g. CBatsman.cs:685 m_Hash.BT_BlendTreeWeight = l_BallData.BT_BlendTreeWeight
        public float m_ShotAnimationWeight; // 1x e.g. CBatsman.cs:686 m_ShotAnimationWeight = l_BallData.m_ShotAnimationWeight
        public int a_AnimationHash; // 1x e.g. CBatsman.cs:687 a_AnimationHash = l_BallData.a_AnimationHash
        public global::CGameSettings.EBallType m_BallType; // 3x e.g. CBeforeResetForNextBall.cs:1988 switch (BallData.m_BallType) { case CGameSettings.
        public global::LORROTEC.BOUNDARY_RUN_TYPE m_BoundaryRunType; // 4x e.g. CBeforeResetForNextBall.cs:1993 BallData.m_BoundaryRunType == LORROTEC.BOUNDARY_RU
        public global::CGameSettings.EWicketType m_Wicket; // 21x e.g. CBeforeResetForNextBall.cs:2000 BallData.m_Wicket == CGameSettings.EWicketType.BO
        public int m_BatsmanId; // 4x e.g. CBeforeResetForNextBall.cs:2023 "drsstate " + BallData.m_BatsmanId
        public global::CBallDataVO.eBallBoundryType m_CurrentBallBoundryType; // 2x e.g. CBeforeResetForNextBall.cs:2100 BallData.m_CurrentBallBoundryType == CBallDataVO.e
        public enum eBallBoundryType { six, } // 2x e.g. CBeforeResetForNextBall.cs:2100 CBallDataVO.eBallBoundryType.six
        public int m_ifieldsetID; // 3x e.g. CFieldingModuleHandler.cs:1017 fieldsetID = ballData.m_ifieldsetID
        public int m_ProvisionalRuns; // 1x e.g. CGameModuleHandler.cs:2700 BatsmanModuleHandler.m_ProvisionalRuns = lballdata.m_Pr
        public bool m_bBatsmanCrossOverDone; // 1x e.g. CGameModuleHandler.cs:2701 CGameSettings.m_bBatsmanCrossOverDone = lballdata.m_bBa
        public int m_RunsScored; // 2x e.g. CGameModuleHandler.cs:2703 CGameSettings.ScoreScored = lballdata.m_RunsScored
        public global::System.Collections.Generic.List<global::runtime> lstofrunTime; // 8x e.g. CNewRunningControlPage.cs:126 lastballdata.lstofrunTime != null
        public int m_BowlerId; // 4x e.g. CNewWinLosePage.cs:678 l_CurBowlwer = la_ListOfBallData[0].m_BowlerId
        public global::CAnimationEnums.BatsmanAnimation BatsmanAnimation; // 1x e.g. CReplayState.cs:50 CGameSettings.CurrentBatsmanAnimation = lastballdata.BatsmanAni
        public float m_fShotTime; // 1x e.g. CReplayState.cs:133 lastballdata.m_fShotTime <= starttime
        public global::CDataDiloging.SBallDeliveryDetails.EShotType m_ShotType; // 1x e.g. CReplayState.cs:149 lastballdata.m_ShotType == CDataDiloging.SBallDeliveryDetails.
        public float m_vDirectionalSwipe_X; // 1x e.g. CReplayState.cs:157 lastballdata.m_vDirectionalSwipe_X
        public float m_vDirectionalSwipe_Y; // 1x e.g. CReplayState.cs:157 lastballdata.m_vDirectionalSwipe_Y
        public float m_vDirectionalSwipe_Z; // 1x e.g. CReplayState.cs:157 lastballdata.m_vDirectionalSwipe_Z
    }
public partial class CBallPositionNTime { 
        public global::UnityEngine.Vector3 m_position; // 5x e.g. CBallBowlingProjectile.cs:81 newPopInter.m_position = new Vector3(obj.m_positionX,
        public float m_time; // 7x e.g. CBallBowlingProjectile.cs:82 newPopInter.m_time = obj.m_time
    }
public partial class CBallPositionInVector3NTime { 
        public float m_positionX; // 6x e.g. CBallBowlingProjectile.cs:81 obj.m_positionX
        public float m_positionY; // 6x e.g. CBallBowlingProjectile.cs:81 obj.m_positionY
        public float m_positionZ; // 7x e.g. CBallBowlingProjectile.cs:81 obj.m_positionZ
        public float m_time; // 5x e.g. CBallBowlingProjectile.cs:82 newPopInter.m_time = obj.m_time
        public float m_key; // 1x e.g. CBallBowlingProjectile.cs:83 obj.m_key
    }
public partial class CBallPosition { 
        public float m_Position_X; // 2x e.g. CBallBowlingProjectile.cs:59 tempBallDataVO.m_bouncePos.m_Position_X
        public float m_Position_Y; // 2x e.g. CBallBowlingProjectile.cs:59 tempBallDataVO.m_bouncePos.m_Position_Y
        public float m_Position_Z; // 2x e.g. CBallBowlingProjectile.cs:59 tempBallDataVO.m_bouncePos.m_Position_Z
    }
public partial class CProjectileDataWithDirectionElevation { 
        public global::UnityEngine.Vector3 vecStartPos; // 8x e.g. CBallStumpsBowledState.cs:22 lProjectileData.vecStartPos = GetBall.transform.posit
        public float elevationAngle; // 37x e.g. CBallStumpsBowledState.cs:23 lProjectileData.elevationAngle = GetBall.m_Elevation
        public global::UnityEngine.Vector3 vecDirection; // 21x e.g. CBallStumpsBowledState.cs:24 lProjectileData.vecDirection = GetBall.m_SwipeDirect
        public float forceMagnitude; // 41x e.g. CBallStumpsBowledState.cs:25 lProjectileData.forceMagnitude = 5
        public void setvecDirection_X(float a0) { throw new System.NotImplementedException(); } // 14x e.g. CBallBatHit.cs:159 m_shot.setvecDirection_X(0.7f)
        public void setvecDirection_Z(float a0) { throw new System.NotImplementedException(); } // 4x e.g. CBallBatHit.cs:235 m_shot.setvecDirection_Z(Z_DirectionVal)
        public void setvecDirection_Y(float y_DirectionVal) { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:236 m_shot.setvecDirection_Y(Y_DirectionVal)
    }
public partial class CProjectileDataWithDirectionForce { 
        public global::UnityEngine.Vector3 m_vecStartPos; // 11x e.g. CBallThrowState.cs:66 m_ProjectileData.m_vecStartPos = GetBall.m_transform.positi
        public global::UnityEngine.Vector3 m_vecEndPos; // 4x e.g. CBallThrowState.cs:141 m_ProjectileData.m_vecEndPos = a_TargetPos
        public float /*numeric?*/ m_DistanceOfBall; // 6x e.g. CBallThrowState.cs:144 m_ProjectileData.m_DistanceOfBall = m_ProjectileData.m_vecS
        public float m_Time; // 3x e.g. CBallThrowState.cs:145 m_ProjectileData.m_Time = m_Time
        public bool useBounceForThrowing; // 5x e.g. CBallThrowState.cs:163 m_ProjectileData.useBounceForThrowing = true
        public global::UnityEngine.Vector3 m_vecBouncePos; // 5x e.g. CBallThrowState.cs:164 m_ProjectileData.m_vecBouncePos = endPosForbounce
        public float m_forceMagnitude; // 5x e.g. CBallThrowState.cs:168 out m_ProjectileData.m_forceMagnitude
        public float m_Gravity; // 4x e.g. CBallThrowState.cs:168 out m_ProjectileData.m_Gravity
        public global::UnityEngine.Vector3 m_RigidBodyVelocityAtBouce; // 1x e.g. CBallThrowState.cs:257 m_ProjectileData.m_RigidBodyVelocityAtBouce = GetBall.GetCo
        public bool isBounced; // 1x e.g. CBallThrowState.cs:262 m_ProjectileData.isBounced = true
    }
public partial class CFielderThrowProjectileSimulation { 
        public void InitProjectileValues(global::CProjectileDataWithDirectionForce m_ProjectileData) { throw new System.NotImplementedException(); } // 2x e.g. CBallThrowState.cs:196 throwSimulation.InitProjectileValues(m_ProjectileData)
        public float CalculateTimeAndEndPosition() { throw new System.NotImplementedException(); } // 2x e.g. CBallThrowState.cs:199 throwSimulation.CalculateTimeAndEndPosition()
    }
public partial class CPredictProjectile { 
        public void SetPredictionParameters(global::CProjectileDataWithDirectionElevation m_Shot) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingAI.cs:124 m_PredictProjectile.SetPredictionParameters(m_Shot)
        public global::UnityEngine.Vector3 GetBallPositionByTime(float m_Time) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingAI.cs:135 m_PredictProjectile.GetBallPositionByTime(m_Time)
    }
public partial class CBowlingData { 
        public enum EBowlingSide { RoundTheWicket, OverTheWicket, } // 11x e.g. CBowlingModuleHandler.cs:605 CBowlingData.EBowlingSide a_side
        public global::UnityEngine.Vector3 startPosition; // 10x e.g. CBallBowlingProjectile.cs:58 tempBowlingData.startPosition = new Vector3(tempBall
        public global::UnityEngine.Vector3 BouncePosition; // 18x e.g. CBallBowlingProjectile.cs:59 tempBowlingData.BouncePosition = new Vector3(tempBal
        public global::UnityEngine.Vector3 endPosition; // 4x e.g. CBallBowlingProjectile.cs:60 tempBowlingData.endPosition = new Vector3(tempBallDat
        public global::CBowlingData.EBowlingSide bowlingSide; // 9x e.g. CBallBowlingProjectile.cs:63 tempBowlingData.bowlingSide = tempBallDataVO.BowlingD
        public float SpinAngle; // 11x e.g. CBallBowlingProjectile.cs:64 tempBowlingData.SpinAngle = tempBallDataVO.BowlingDa
        public global::CPlayerBowling BowlingAttributes; // 32x e.g. CBallBowlingProjectile.cs:65 tempBowlingData.BowlingAttributes = new CPlayerBowli
        public object /*?*/ xMappingFactor; // 1x e.g. CBallBowlingProjectile.cs:72 tempBowlingData.xMappingFactor = tempBallDataVO.Bowli
        public object /*?*/ zMappingFactor; // 1x e.g. CBallBowlingProjectile.cs:73 tempBowlingData.zMappingFactor = tempBallDataVO.Bowli
        public bool isNoBall; // 3x e.g. CBallBowlingProjectile.cs:74 tempBowlingData.isNoBall = tempBallDataVO.BowlingData
        public object /*?*/ isInswing; // 1x e.g. CBallBowlingProjectile.cs:75 tempBowlingData.isInswing = tempBallDataVO.BowlingDat
    }
public partial class CBowlingAnimData { 
        public global::UnityEngine.Vector3 m_StartPositionAroundWicket; // 5x e.g. CBowlingModuleHandler.cs:624 l_bowlerPosition = CurrentBowlingAnimData.m_StartPosi
        public global::UnityEngine.Vector3 m_StartPositionOverWicket; // 5x e.g. CBowlingModuleHandler.cs:628 l_bowlerPosition = CurrentBowlingAnimData.m_StartPosi
        public global::UnityEngine.Vector3 m_ReleasePostionOverWicket; // 5x e.g. CBowlingModuleHandler.cs:696 l_BowlingData.startPosition = CurrentBowlingAnimData.
        public global::UnityEngine.Vector3 m_ReleasePostionAroundWicket; // 3x e.g. CBowlingModuleHandler.cs:704 l_BowlingData.startPosition = CurrentBowlingAnimData.
        public global::CAnimationEnums.BowlerAnimation m_Animation; // 7x e.g. CBowlingModuleHandler.cs:1277 CurrentBowlingAnimData.m_Animation == CAnimationEnum
        public float m_MaximumPitchPositionForBallDelivery; // 2x e.g. CGameModuleHandler.cs:3532 = BowlingModuleHandler.CurrentBowlingAnimData.m_Maximum
        public float m_MinimumPitchPositionForBallDelivery; // 2x e.g. CGameModuleHandler.cs:3533 = BowlingModuleHandler.CurrentBowlingAnimData.m_Minimum
        public float m_Total_No_PitchGrid; // 2x e.g. CGameModuleHandler.cs:3537 lTotalPitchZ / BowlingModuleHandler.CurrentBowlingAnimD
    
        public int m_PercentRegionDeadZone; // 1x e.g. CBowlingNoBallControlState.cs:58 m_percentDeadZone = GameModuleHandler.BowlingModu
    }
public partial class CBowlingAI { 
        public void CalculateBowlerSideAI() { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:851 BowlingAI.CalculateBowlerSideAI()
        public void SetBowlingLength(global::CMatchDataVO m_UserMatchData, global::CMatchDataVO m_OpponentMatchData, out global::CBowlerGridData l_bowlerAIGridData) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:877 BowlingAI.SetBowlingLength(CGameFSM.Instance.MatchSco
        public float GetSpeedToBowl(global::CMatchDataVO m_UserMatchData, global::CBowlerGridData l_bowlerAIGridData, float m_MaxDeviationOfSpeedForAI) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:888 BowlingAI.GetSpeedToBowl(CGameFSM.Instance.MatchScore
        public float GetDeflectionAngle(global::CBowlerGridData l_bowlerAIGridData) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:889 BowlingAI.GetDeflectionAngle(l_bowlerAIGridData)
        public void GetAIBowlerSelection(global::CMatchDataVO m_OpponentMatchData) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:1116 BowlingAI.GetAIBowlerSelection(CGameFSM.Instance.Mat
        public void SetAIFieldingSetting(global::CMatchDataVO m_UserMatchData, global::CMatchDataVO m_OpponentMatchData, float m_RunRateToTest, bool aForeFullChange) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:1176 BowlingAI.SetAIFieldingSetting(CGameFSM.Instance.Mat
    }
public partial class CBowlingAIData { 
        public global::CIGModelPlayer.EPlayerTier m_tier; // 2x e.g. CBowlingModuleHandler.cs:561 m_BowlingAIData[l_iAIData].m_tier = CUtilities.Conver
        public string m_bowlerCategory; // 1x e.g. CBowlingModuleHandler.cs:561 m_BowlingAIData[l_iAIData].m_bowlerCategory
        public global::System.Collections.Generic.List<global::CBowlerCategory> m_listOfBowlerCategories; // 8x e.g. CBowlingModuleHandler.cs:562 m_BowlingAIData[l_iAIData].m_listOfBowlerCategories.C
    }
public partial class CBowlingAIBallPitchingData { 
        public global::System.Collections.Generic.List<global::UNNAMED_BallPitchingRegionContainer> m_lisOfBallPitchingRegionContainer; // 1x e.g. CBowlingModuleHandler.cs:718 m_BallPitchingData.m_lisOfBallPitchingRegionContainer
        public global::UnityEngine.Vector3 m_pointFrom; // 1x e.g. CGameModuleHandler.cs:3111 m_topLeftLimit = BowlingModuleHandler.m_BallPitchingDat
        public global::UnityEngine.Vector3 m_pointTo; // 1x e.g. CGameModuleHandler.cs:3112 m_bottomRightLimit = BowlingModuleHandler.m_BallPitchin
        public global::UnityEngine.Vector3 m_pointSpinFrom; // 1x e.g. CGameModuleHandler.cs:3116 m_topLeftLimit = BowlingModuleHandler.m_BallPitchingDat
        public global::UnityEngine.Vector3 m_pointSpinTo; // 1x e.g. CGameModuleHandler.cs:3117 m_bottomRightLimit = BowlingModuleHandler.m_BallPitchin
    }
public partial class CBowlingAIRegionData { 
        public void DoStart() { throw new System.NotImplementedException(); } // 2x e.g. CBowlingModuleHandler.cs:274 m_BowlingAIRegionData.DoStart()
    }
public partial class CBowlingSimulation { }
public partial class CBowlerGridData { 
        public float m_speedMin; // 1x e.g. CBowlingModuleHandler.cs:724 m_bTestMinSpeed ? m_OverriddingBallData.m_speedMin : 
        public float m_speedMax; // 1x e.g. CBowlingModuleHandler.cs:724 m_bTestMinSpeed ? m_OverriddingBallData.m_speedMin : 
        public float m_angleMin; // 1x e.g. CBowlingModuleHandler.cs:733 m_bTestMinAngle ? m_OverriddingBallData.m_angleMin : 
        public float m_angleMax; // 1x e.g. CBowlingModuleHandler.cs:733 m_bTestMinAngle ? m_OverriddingBallData.m_angleMin : 
        public int m_row; // 2x e.g. CBowlingModuleHandler.cs:879 l_bowlerAIGridData.m_row
        public int m_col; // 2x e.g. CBowlingModuleHandler.cs:879 l_bowlerAIGridData.m_col
    
        public bool m_isRegionAvailable; // 1x e.g. CBowlingModuleHandler.cs:1090 aTestGrid => aTestGrid.m_isRegionAvailable
    }
public partial class CBowlerCategory { 
        public global::System.Collections.Generic.List<global::UNNAMED_BowlerGridRow> m_listOfGridRowData; // 1x e.g. CBowlingModuleHandler.cs:1090 l_BowlerCategory.m_listOfGridRowData[aRandom]
    
        public global::CIGModelPlayer.EBowlerType m_type; // 2x e.g. CBowlingModuleHandler.cs:565 m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l
        public string m_eBowlerType; // 1x e.g. CBowlingModuleHandler.cs:565 m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l
    }
public partial class CWicketKeeperAnimationData { 
        public global::UnityEngine.Vector3 m_vCatchPosition; // 12x e.g. CWicketKeeperModuleHandler.cs:102 item.m_vCatchPosition
        public global::CAnimationEnums.WicketKeeperAnimation m_Animation; // 16x e.g. CWicketKeeperModuleHandler.cs:370 dataToFind.m_Animation == CAnimationEnums.Wicke
        public float m_iCatchFrameNumber; // 2x e.g. CWicketKeeperModuleHandler.cs:753 (float)m_CatchAnimation.m_iCatchFrameNumber
    }
public partial class CBatsmanShotAnimationType { 
        public enum BatsmanShotAnimationType { PowerShot, TimedShot, GuidedShot, } // 4x e.g. CBatsmanAnimationData.cs:9 CBatsmanShotAnimationType.BatsmanShotAnimationType m_eS
    }
public partial class CHitRegionInUse { 
        public object /*?arg-unknown*/ GetRelativeValues(float z) { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:346 Singleton<CHitRegionInUse >.Instance.GetRelativeValu
        public static global::CHitRegionInUse Instance; // 3x e.g. CBatsman.cs:171 CHitRegionInUse.Instance.BatsmanStats
    
        public void BatsmanStats(float plataueValue, float dropAngle) { throw new System.NotImplementedException(); } // 1x e.g. CBatsman.cs:171 CHitRegionInUse.Instance.BatsmanStats(plataueValue, dropAngle)
        public void SetAllRegions(global::CBatsmanAnimationData m_currentShotData, object a1, float ability) { throw new System.NotImplementedException(); } // 2x e.g. CBatsman.cs:189 CHitRegionInUse.Instance.SetAllRegions(m_currentShotData, BatsmanM
    }
public partial class CMarkerAdjustment { }
