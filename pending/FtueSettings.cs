// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- FTUE / settings / debug
public partial class CFTUEManager { 
        public enum eFTUEStatus { Batting, Splash, MainMenuWorldCupMatch, Bowling, Complete, QuickMatchResult, ResultPageDetails, } // 92x e.g. CBallBatHit.cs:114 CFTUEManager.eFTUEStatus.Batting
        public enum eFTUEState { BattingGround, BattingLoft, BattingGeneralShot, BattingBowlerStartRunning, BattingBallBouncePosition, SplashEnd, BattingBatsmanEntry, WorldTourSelectBowler, BowlingTrajectory, BowlingNoBallControl, WorldTourSelectTeamForMatch, WorldTourRegister, WorldTourTapTeamCardPack, QuickMatchResultEnd, MainMenuWorldTourHighlight, WorldTourBattingOrder, BattingFirstRun, BattingFirstRunSecondTime, BattingCancelRun, Splash1, Splash2, Splash3, WorldTourOpenAllCards, WorldTourSelectTeamLogo, BattingEnd, QuickMatchResult, WorldFixtureHightlight, WorldTrophyHighlight, WorldMapHighlight, } // 74x e.g. CBallBatHit.cs:114 CFTUEManager.eFTUEState.BattingGround
        public enum eFTUEStateStatus { Complete, Executing, } // 74x e.g. CBallBatHit.cs:114 CFTUEManager.eFTUEStateStatus.Complete
    
        public bool TestConditions(global::CFTUEManager.eFTUEStatus batting, global::CFTUEManager.eFTUEState battingGround, global::CFTUEManager.eFTUEStateStatus complete) { throw new System.NotImplementedException(); } // 74x e.g. CBallBowlingProjectile.cs:220 CGameFSM.Instance.FTUEManager.TestConditions(CFTUEM
        public void EventRaiseForShow() { throw new System.NotImplementedException(); } // 20x e.g. CBallBowlingProjectile.cs:379 GameFSM.FTUEManager.EventRaiseForShow()
        public global::CFTUEManager.eFTUEStatus GetStatus() { throw new System.NotImplementedException(); } // 17x e.g. CBattingEntryState.cs:34 GameFSM.FTUEManager.GetStatus()
        public void CompleteFTUE() { throw new System.NotImplementedException(); } // 3x e.g. CBattingEntryState.cs:36 GameFSM.FTUEManager.CompleteFTUE()
        public void CheckFTUEStatus() { throw new System.NotImplementedException(); } // 3x e.g. CBattingEntryState.cs:40 GameFSM.FTUEManager.CheckFTUEStatus()
        public void EventRaiseForRemoval() { throw new System.NotImplementedException(); } // 21x e.g. CBattingEntryState.cs:58 GameFSM.FTUEManager.EventRaiseForRemoval()
        public void SkipFTUESteps(int a0) { throw new System.NotImplementedException(); } // 3x e.g. CFTUEStarterPackState.cs:99 GameFSM.FTUEManager.SkipFTUESteps(2)
        public void SetStatus(global::CFTUEManager.eFTUEStatus quickMatchResult) { throw new System.NotImplementedException(); } // 1x e.g. CMainMenuState.cs:140 GameFSM.FTUEManager.SetStatus(CFTUEManager.eFTUEStatus.Quick
        public string /*concat?*/ GetState() { throw new System.NotImplementedException(); } // 1x e.g. CNetworkLoadingState.cs:23 GameFSM.FTUEManager.GetState()
        public string /*concat?*/ GetStateStatus() { throw new System.NotImplementedException(); } // 1x e.g. CNetworkLoadingState.cs:24 GameFSM.FTUEManager.GetStateStatus()
    }
public partial class CDebugSettings { 
        public static global::CDebugSettings Instance; // 34x e.g. CBallBowlingProjectile.cs:102 CDebugSettings.Instance.isBowlingPointsDebuggingOn
    
        public bool isBowlingPointsDebuggingOn; // 1x e.g. CBallBowlingProjectile.cs:102 if(CDebugSettings.Instance.isBowlingPointsDebuggingO
        public bool UseOnceForFieldingCheat; // 3x e.g. CBallBowlingProjectile.cs:194 if(CDebugSettings.Instance.UseOnceForFieldingCheat) 
        public bool HitSix; // 1x e.g. CBallBatHit.cs:342 CDebugSettings.Instance.HitSix && CGameSettings.IsPlayerBatting
        public bool IsAttributeEditCheatOn; // 1x e.g. CBattingControlState.cs:35 if( CDebugSettings.Instance.IsAttributeEditCheatOn ) { 
        public bool m_bGuruShotModificationCheat; // 3x e.g. CBallBatHit.cs:391 !CDebugSettings.Instance.m_bGuruShotModificationCheat
        public bool m_bCalvevexShotModificationCheat; // 1x e.g. CBallBatHit.cs:423 if (CDebugSettings.Instance.m_bCalvevexShotModificationCheat) {
        public global::CHitRegionTypes.DifficultyLevel CurrentDiffLevel; // 2x e.g. CBatsman.cs:211 CDebugSettings.Instance.CurrentDiffLevel = m_DifficultyLevel
        public bool m_SpeedCheatOn; // 1x e.g. CBowlingModuleHandler.cs:782 if (CDebugSettings.Instance.m_SpeedCheatOn) { DebugUt
        public bool RunningForPCBuild; // 5x e.g. CFTUEStarterPackState.cs:51 if (CDebugSettings.Instance.RunningForPCBuild) SkipLog
        public bool m_bOneBallOver; // 1x e.g. CGameFSM.cs:186 CDebugSettings.Instance.m_bOneBallOver == true
        public int m_iNumberOfBall; // 1x e.g. CGameFSM.cs:188 CGameSettings.MaxBallToLoopAGame = CDebugSettings.Instance.m_iNumb
        public bool m_bLoadOnlyFromLocal; // 6x e.g. CGameFSM.cs:613 CDebugSettings.Instance.m_bLoadOnlyFromLocal && LocalUserLoggedInO
        public bool CheatForEdge; // 2x e.g. CGameModuleHandler.cs:678 if (CDebugSettings.Instance.CheatForEdge) { CGameSetting
        public global::CGameSettings.EdgeType CheatWithBatEdge; // 2x e.g. CGameModuleHandler.cs:681 CGameSettings.m_eEdgeParam = CDebugSettings.Instance.Che
        public bool isBallTrailVisibleWhileBowling; // 1x e.g. CGameModuleHandler.cs:2815 if(CDebugSettings.Instance.isBallTrailVisibleWhileBowli
        public bool showBowlingTranjectoryEndPoint; // 1x e.g. CGameModuleHandler.cs:2851 if (CDebugSettings.Instance.showBowlingTranjectoryEndPo
        public global::UnityEngine.Transform m_transform; // 1x e.g. CGameModuleHandler.cs:2857 unwantedGO.transform.parent = CDebugSettings.Instance.m
        public bool isFieldingAITrailOn; // 1x e.g. CFieldingAI.cs:584 CDebugSettings.Instance.isFieldingAITrailOn && lineRenderer == 
    }


// MAIN-PARTIAL CGameFSM
