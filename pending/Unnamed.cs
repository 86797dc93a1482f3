// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- types whose names are not known (inferred from usage)
public partial class ScoreManager { public static global::ScoreManager Instance; 
        public void SaveScore() { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:725 ScoreManager.Instance.SaveScore()
    } // ScoreManager.Instance used in StorageManager
public static partial class BattingHand { public static global::CPlayerModel.EPlayerHandness emumRIGHT; } // CGameEntryPage: PlayerModelDetail.BattingHand (EPlayerHandness) == BattingHand.emumRIGHT; must be constants of EPlayerHandness to compile
public static partial class EBattingHand { public static global::CPlayerModel.EPlayerHandness RH; } // CHawkEye: PlayerModelDetail.BattingHand (EPlayerHandness) == EBattingHand.RH
public enum eShotDirectionAndType { eShotLoft, eShotGround, } // CNewBattingControlPage: (int)eShotDirectionAndType.eShotLoft
public partial class UNNAMED_TeamData { 
        public global::CIGTeam GetTeamByID(int m_team1ID) { throw new System.NotImplementedException(); } // 125x e.g. CBowlingModuleHandler.cs:366 CGameFSM.Instance.TeamData.GetTeamByID(CGameFSM.Ins
        public global::System.Collections.Generic.List<global::CCardLevel> m_lstOfAIDifficulty; // 3x e.g. CIGModelPlayer.cs:1001 foreach (CCardLevel cl in CGameFSM.Instance.TeamData.m_lstO
        public global::CIGTeam GetTeamByPlayerID(int playerId) { throw new System.NotImplementedException(); } // 2x e.g. CLiveScenarios.cs:561 GameFSM.m_TeamData.GetTeamByPlayerID(playerId)
        public global::System.Collections.Generic.List<global::CIGTeam> ListOfTeams; // 3x e.g. CNewOpponetSelectionAndLocationPage.cs:37 CGameFSM.Instance.TeamData.ListOfTeams.C
    } // type of CGameFSM.m_TeamData / TeamData (name unknown)
public partial class UNNAMED_UserObjectivesData { 
        public void CreateDefaultDailyObjective() { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:483 CUserProfileRC.Instance.UserObjectivesData.CreateDefaultDail
        public string DaliyObjectiveObjectToCSVJSON() { throw new System.NotImplementedException(); } // 5x e.g. StorageManager.cs:484 CUserProfileRC.Instance.UserObjectivesData.DaliyObjectiveObj
        public string LocalStorageObjectToCSVJSON() { throw new System.NotImplementedException(); } // 5x e.g. StorageManager.cs:485 CUserProfileRC.Instance.UserObjectivesData.LocalStorageObjec
        public string AchivementObjectToCSVJSON() { throw new System.NotImplementedException(); } // 5x e.g. StorageManager.cs:486 CUserProfileRC.Instance.UserObjectivesData.AchivementObjectT
    } // type of CUserProfileRC.UserObjectivesData
public partial class UNNAMED_InventoryUserProfile { 
        public int Gold; // 3x e.g. CDynamicPopupPurchaseHandler.cs:157 Singleton<CUserInventory>.Instance.UserProfile
        public void DeductGold(int a0) { throw new System.NotImplementedException(); } // 1x e.g. CDynamicPopupPurchaseHandler.cs:288 Singleton<CUserInventory>.Instance.UserProfile
        public bool IsCardBattleInventoryGiven; // 1x e.g. CMainMenuState.cs:34 !Singleton<CUserInventory>.Instance.UserProfile.IsCardBattleI
        public float Dust; // 1x e.g. CMultiplayerLeaderBoardRecord.cs:49 CMultiplayerPage.Instance.MatchFee <= Singleto
    
        public string GetString() { throw new System.NotImplementedException(); } // 6x e.g. StorageManager.cs:476 CUserInventory.Instance.UserProfile.GetString()
    } // type of CUserInventory.UserProfile
public partial class UNNAMED_Inventory { 
        public object PurchasedInventorySlotCount; // 3x e.g. CDynamicPopupPurchaseHandler.cs:204 Singleton<CUserInventory>.Instance.Inventory.P
    } // type of CUserInventory.Inventory
public partial class UNNAMED_PerfectRegionData { 
        public global::System.Collections.Generic.List<global::PerfectRegionAnimationElement> m_lstAnimations; // 1x e.g. CBatsman.cs:2311 = BatsmanModuleHandler.m_PerfectRegionData.m_lstAnimations
    } // type of CBatsmanModuleHandler.m_PerfectRegionData
public partial class UNNAMED_CameraFOV { 
        public string m_FOV; // 3x e.g. CCameraBattingState.cs:107 m_CameraDetails.m_CameraFOV.m_FOV
    } // type of CCamera.m_CameraFOV
public partial class UNNAMED_CameraPosition { 
        public global::UnityEngine.Vector3 Position; // 1x e.g. CCameraStaticBallBatHitState.cs:356 m_CameraRef.transform.position = a_CameraDetai
    } // type of CCamera.m_CameraPosition
public partial class UNNAMED_CameraRotation { 
        public global::UnityEngine.Vector3 Rotation; // 1x e.g. CCameraStaticBallBatHitState.cs:357 m_CameraRef.transform.eulerAngles = a_CameraDe
    } // type of CCamera.m_CameraRotation



public partial class UNNAMED_TourData { public global::CWorldTour Tour; } // type of CGameFSM.WorldCupData / WorldTourData / m_CurrentTourData (wrapper exposing .Tour)
public partial class UNNAMED_BallPitchingRegionContainer { 
        public global::System.Collections.Generic.List<global::UNNAMED_BallPitchingRegion> m_lisOfBallPitchingRegion; // 1x e.g. CBowlingModuleHandler.cs:718 m_BallPitchingData.m_lisOfBallPitchingRegionContainer
    } // element of CBowlingAIBallPitchingData.m_lisOfBallPitchingRegionContainer
public partial class UNNAMED_BowlerGridRow { 
        public global::System.Collections.Generic.List<global::CBowlerGridData> m_listOfGridData; // 4x e.g. CBowlingModuleHandler.cs:568 m_BowlingAIData[l_iAIData].m_listOfBowlerCategories[l
    } // element of CBowlerCategory.m_listOfGridRowData

public partial class UNNAMED_BallPitchingRegion { 
        public global::UnityEngine.Rect m_region; // 1x e.g. CBowlingModuleHandler.cs:718 return m_BallPitchingData.m_lisOfBallPitchingRegionCo
    } // element of UNNAMED_BallPitchingRegionContainer.m_lisOfBallPitchingRegion
public partial class UNNAMED_PendingGiftCards { public string GetString() { throw new System.NotImplementedException(); } } // type of CUserInventory.PendingGiftCards
public partial class UNNAMED_OfferDataSales { public string GetString() { throw new System.NotImplementedException(); } } // type of CUserInventory.OfferDataSales
