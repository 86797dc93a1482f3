// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- the other half of CGameFSM
public partial class CGameFSM
{
    public new void OnStart() { throw new System.NotImplementedException(); } // CGameFSMController calls CGameFSM.Instance.OnStart(): must be accessible (base CObjectBehaviour.OnStart is protected)
    public new void OnStop() { throw new System.NotImplementedException(); } // idem OnStop()
    public global::CStrikerState.StateEvents GetStrikerFSMCurrentState() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:29 [self-partial from CGameFSM] GetStrikerFSMCurrentState() == CStrike
    public global::CNonStrikerState.StateEvents GetNonStrikerFSMCurrentState() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:29 [self-partial from CGameFSM] GetNonStrikerFSMCurrentState() == CNon
    public void SetQueuedRunning() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:31 [self-partial from CGameFSM] SetQueuedRunning();
    public void StrikerChangeStateTo(global::CStrikerState.StateEvents cancelRun) { throw new System.NotImplementedException(); } // 2x e.g. CGameFSM.cs:46 [self-partial from CGameFSM] StrikerChangeStateTo(CStrikerState.Sta
    public void NonStrikerChangeStateTo(global::CNonStrikerState.StateEvents cancelRun) { throw new System.NotImplementedException(); } // 2x e.g. CGameFSM.cs:47 [self-partial from CGameFSM] NonStrikerChangeStateTo(CNonStrikerSta
    public global::CFTUEManager FTUEManager; // 8x e.g. CGameFSM.cs:52 [TYPELIKE] [self-partial from CGameFSM] FTUEManager.TestConditions(
    public global::CGameSoundManager p_SoundManagerInstance; // 17x e.g. CGameFSM.cs:89 [self-partial from CGameFSM] p_SoundManagerInstance.StopSound(last
    public global::SoundType lastplayed; // 2x e.g. CGameFSM.cs:89 [self-partial from CGameFSM] (lastplayed)
    public global::CMatchScoreManager MatchScoreManager; // 10x e.g. CGameFSM.cs:130 [TYPELIKE] [self-partial from CGameFSM] MatchScoreManager.ResumeM
    public int UserTeamID; // 1x e.g. CGameFSM.cs:172 [self-partial from CGameFSM] UserTeamID = a_UserTeamID;
    public int OppositionTeamID; // 1x e.g. CGameFSM.cs:173 [self-partial from CGameFSM] OppositionTeamID = a_OppentTeamID;
    public bool ResumeMatch; // 1x e.g. CGameFSM.cs:197 [self-partial from CGameFSM] if (!ResumeMatch) { TransitionTo(CGam
    public global::CGameSoundManager m_SoundManager; // 3x e.g. CGameFSM.cs:222 [self-partial from CGameFSM] if (m_SoundManager == null) { m_Sound
    public void ChangeStateToMainMenu() { throw new System.NotImplementedException(); } // 8x e.g. CGameFSM.cs:268 [self-partial from CGameFSM] ChangeStateToMainMenu();
    public global::UNNAMED_TourData m_CurrentTourData; // 7x e.g. CGameFSM.cs:301 [self-partial from CGameFSM] m_CurrentTourData != null && m_Curren
    public void ReinstantiateAllShephertzManager() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:528 [self-partial from CGameFSM] ReinstantiateAllShephertzManager();
    public void OnLoginAccount(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:540 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnL
    public void OnLoginAccountInternetConnectionLost(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:546 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnL
    public int m_ErrorCodeLogin; // 1x e.g. CGameFSM.cs:568 [self-partial from CGameFSM] m_ErrorCodeLogin = error_code;
    public void OnLoginAccountError(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:580 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnL
    public bool isComingFromLogin; // 1x e.g. CGameFSM.cs:586 [self-partial from CGameFSM] isComingFromLogin = true;
    public static bool skipStadiumdownload; // 1x e.g. CGamePlayState.cs:125 if (CGameFSM.skipStadiumdownload) { if (CGameSettings.Curren
    public bool LocalUserLoggedInOrNot() { throw new System.NotImplementedException(); } // 2x e.g. CGameFSM.cs:613 [self-partial from CGameFSM] CDebugSettings.Instance.m_bLoadOnlyFr
    public static bool ignorecalls; // 1x e.g. CGameFSM.cs:615 CGameFSM.ignorecalls == true
    public void PostUserDataLoadedCallback(string empty, bool a1) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:617 [self-partial from CGameFSM] PostUserDataLoadedCallback(string.Emp
    public void SetUserDaliyObjective(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:640 [self-partial from CGameFSM] SetUserDaliyObjective(responseGameSpe
    public void SetUserProfile(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:641 [self-partial from CGameFSM] SetUserProfile(responseGameSpecificOb
    public void setUserStorage(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:642 [self-partial from CGameFSM] setUserStorage(responseGameSpecificOb
    public void setAchievement(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:643 [self-partial from CGameFSM] setAchievement(responseGameSpecificOb
    public void setWorldTourSeasonData(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:644 [self-partial from CGameFSM] setWorldTourSeasonData(responseGameSp
    public void setWorldTourFixtureData(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:645 [self-partial from CGameFSM] setWorldTourFixtureData(responseGameS
    public void setWorldTourTeamData(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:646 [self-partial from CGameFSM] setWorldTourTeamData(responseGameSpec
    public void setWorldCupInfo(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:647 [self-partial from CGameFSM] setWorldCupInfo(responseGameSpecificO
    public void setWorldCupGroupStageData(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:648 [self-partial from CGameFSM] setWorldCupGroupStageData(responseGam
    public void setWorldCupQualifierStageData(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:649 [self-partial from CGameFSM] setWorldCupQualifierStageData(respons
    public void setWorldCupSemiFinalStageData(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:650 [self-partial from CGameFSM] setWorldCupSemiFinalStageData(respons
    public void setWorldCupFinalStageData(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:651 [self-partial from CGameFSM] setWorldCupFinalStageData(responseGam
    public void setRemoveAdInfo(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:652 [self-partial from CGameFSM] setRemoveAdInfo(responseGameSpecificO
    public void setOnlyBattingInfo(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:653 [self-partial from CGameFSM] setOnlyBattingInfo(responseGameSpecif
    public void setPlayerCountryLevelInfo(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:656 [self-partial from CGameFSM] setPlayerCountryLevelInfo(responseGam
    public void setOnlyBattingLevelInfo(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:657 [self-partial from CGameFSM] setOnlyBattingLevelInfo(responseGameS
    public void setQuickMatch_Over2(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:658 [self-partial from CGameFSM] setQuickMatch_Over2(responseGameSpeci
    public void setQuickMatch_Over5(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:659 [self-partial from CGameFSM] setQuickMatch_Over5(responseGameSpeci
    public void setQuickMatch_Over20(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:660 [self-partial from CGameFSM] setQuickMatch_Over20(responseGameSpec
    public void setMultiplayerLeagueMatchCount(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:661 [self-partial from CGameFSM] setMultiplayerLeagueMatchCount(respon
    public void setMultiplayerRewadDetails(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:662 [self-partial from CGameFSM] setMultiplayerRewadDetails(responseGa
    public bool m_CheckFtueOnce; // 2x e.g. CGameFSM.cs:699 [self-partial from CGameFSM] if (m_CheckFtueOnce == false) { TakeG
    public bool IsGuest; // 1x e.g. CGameFSM.cs:708 [self-partial from CGameFSM] { if (IsGuest) { CObjectBehaviourSing
    public void OnWorldCupEntry() { throw new System.NotImplementedException(); } // 2x e.g. CGameFSM.cs:760 [self-partial from CGameFSM] OnWorldCupEntry();
    public global::CPromotionalPopupValues m_promotionalValues; // 2x e.g. CGameFSM.cs:781 [self-partial from CGameFSM] NetworkManager.Instance.IsOnline && m
    public global::PromoCampaign m_PromoValue; // 6x e.g. CGameFSM.cs:783 [self-partial from CGameFSM] m_PromoValue = m_promotionalValues.Ge
    public void InitialiseTimerForCampaign() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:791 [self-partial from CGameFSM] InitialiseTimerForCampaign();
    public void ChangeStateToTutorial() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:804 [self-partial from CGameFSM] ChangeStateToTutorial();
    public void CheckForFTUEStatus() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:843 [self-partial from CGameFSM] CheckForFTUEStatus();
    public void OnForgotPasswordUserOffline(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:863 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnF
    public void OnForgotPasswordClick(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:870 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnF
    public void OnForgotPasswordSuccessful(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:882 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnF
    public void OnForgotPasswordFailed(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:888 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnF
    public void OnCreateAccountPopUp(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:899 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnC
    public int m_RegisterUserErrorCode; // 1x e.g. CGameFSM.cs:904 [self-partial from CGameFSM] m_RegisterUserErrorCode = errorCode;
    public void OnRegisterFailed(global::CUIPage aPage) { throw new System.NotImplementedException(); } // (method group passed as CUIPage.OnDownloadCompleteCallBack) // 1x e.g. CGameFSM.cs:911 [self-partial from CGameFSM] (CUIPage.EUIPageId.GENERIC_POPUP, OnR
    public static bool teamhalfcentury; // 2x e.g. CNewInGameScoreHud.cs:279 CGameFSM.teamhalfcentury == false
    public static bool teamcentury; // 2x e.g. CNewInGameScoreHud.cs:284 CGameFSM.teamcentury == false
    public static bool teamdoublecentury; // 2x e.g. CNewInGameScoreHud.cs:289 CGameFSM.teamdoublecentury == false
    public static bool teamtripelcentury; // 2x e.g. CNewInGameScoreHud.cs:294 CGameFSM.teamtripelcentury == false
    public static bool NonStrikerhalfcentury; // 2x e.g. CNewInGameScoreHud.cs:392 CGameFSM.NonStrikerhalfcentury == false
    public static bool Strikerhalfcentury; // 2x e.g. CNewInGameScoreHud.cs:398 CGameFSM.Strikerhalfcentury == false
    public static bool Strikercentury; // 2x e.g. CNewInGameScoreHud.cs:406 CGameFSM.Strikercentury == false
    public static bool NonStrikercentury; // 2x e.g. CNewInGameScoreHud.cs:412 CGameFSM.NonStrikercentury == false
    public static bool Strikerdoublecentury; // 2x e.g. CNewInGameScoreHud.cs:420 CGameFSM.Strikerdoublecentury == false
    public static bool NonStrikerdoublecentury; // 2x e.g. CNewInGameScoreHud.cs:426 CGameFSM.NonStrikerdoublecentury == false
    public static partial class EMatchFormat { public const int QuickMatch = 0; } // passed to TeamSelectionNextButtonClicked(int,int,int,...) -> 1x e.g. QuickMatch.cs:379 CGameFSM.EMatchFormat.QuickMatch
    public static partial class EMatchInnings { public static global::CGameSettings.EMatchInnings FirstInning; } // compared with CGameSettings.EMatchInnings -> 1x e.g. QuitGame.cs:46 CGameFSM.EMatchInnings.FirstInning

        public void LoadMaster_PostLoad(global::MasterBase.EMasterType m_masterType) { throw new System.NotImplementedException(); } // 11x e.g. BowlingAIXMLdata.cs:78 CGameFSM.Instance.LoadMaster_PostLoad(sn)
        public global::UnityEngine.GameObject m_BowlingMarkerObject; // 24x e.g. CBallBowlingProjectile.cs:62 CGameFSM.Instance.m_BowlingMarkerObject.transform
        public void InitiateBattingAIShots() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:142 GameFSM.InitiateBattingAIShots()
        public float GetUpdatedBatsmanHitFrameNumber() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:146 GameFSM.GetUpdatedBatsmanHitFrameNumber()
        public global::CBatsman GetStriker() { throw new System.NotImplementedException(); } // 45x e.g. CBallBowlingProjectile.cs:198 GameFSM.GetStriker()
        public float GetStrikerStrength() { throw new System.NotImplementedException(); } // 13x e.g. CBallBatHit.cs:101 GameFSM.GetStrikerStrength()
        public float GetStrikerElevationAngle() { throw new System.NotImplementedException(); } // 11x e.g. CBallBatHit.cs:102 GameFSM.GetStrikerElevationAngle()
        public void SetBallBatHitData(global::CProjectileDataWithDirectionElevation m_shot) { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:351 GameFSM.SetBallBatHitData(m_shot)
        public void CameraBallBatHit(global::CCameraBallHitData l_CBallHitData) { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:357 GameFSM.CameraBallBatHit(l_CBallHitData)
        public void GetBallValuesInSimulationForFieldingAI(global::CProjectileDataWithDirectionElevation m_shot) { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:361 GameFSM.GetBallValuesInSimulationForFieldingAI(m_shot)
        public void LoadRunningControlPage() { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:365 GameFSM.LoadRunningControlPage()
        public void OnWicketkeeperRunState() { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:367 GameFSM.OnWicketkeeperRunState()
        public void HandleOtherMiscCalculations() { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:369 GameFSM.HandleOtherMiscCalculations()
        public bool m_tutorialHandSwipe; // 3x e.g. CBallBowlingProjectile.cs:275 CGameFSM.Instance.m_tutorialHandSwipe = true
        public void BallHit() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:289 GameFSM.BallHit()
        public global::CHashId AnimationHashIDs; // 53x e.g. CBatsman.cs:106 m_Hash = CGameFSM.Instance.AnimationHashIDs
        public void OnBatsmanEntry() { throw new System.NotImplementedException(); } // 1x e.g. CBatsmanEntry.cs:27 GameFSM.OnBatsmanEntry()
        public void OnBatsmanExit() { throw new System.NotImplementedException(); } // 1x e.g. CBatsmanExit.cs:25 GameFSM.OnBatsmanExit()
        public void DeleteBowlingMarker() { throw new System.NotImplementedException(); } // 4x e.g. CBattingControlState.cs:29 CGameFSM.Instance.DeleteBowlingMarker()
        public void ShowPauseButton() { throw new System.NotImplementedException(); } // 2x e.g. CBattingControlState.cs:31 GameFSM.ShowPauseButton()
        public bool isBowlerbowlling; // 3x e.g. CBattingControlState.cs:32 CGameFSM.Instance.isBowlerbowlling = false
        public void OnSkipButtonClick() { throw new System.NotImplementedException(); } // 3x e.g. CBattingEntryState.cs:25 CGameFSM.Instance.OnSkipButtonClick()
        public void OnBatsmanGameEntry() { throw new System.NotImplementedException(); } // 1x e.g. CBattingEntryState.cs:31 GameFSM.OnBatsmanGameEntry()
        public void RemoveSkipPage() { throw new System.NotImplementedException(); } // 11x e.g. CBattingEntryState.cs:53 GameFSM.RemoveSkipPage()
        public void SetRegionAndGridInfo(string a0, string a1) { throw new System.NotImplementedException(); } // 4x e.g. CBatsman.cs:212 CGameFSM.Instance.SetRegionAndGridInfo("r" + RegionSeleted.ToStrin
        public void BattingSelectionNextButtonClicked(int aFirstIndexInList, int aSecondIndexInList) { throw new System.NotImplementedException(); } // 1x e.g. CBattingSelectionState.cs:52 GameFSM.BattingSelectionNextButtonClicked(aFirstIndex
        public void SetBatsmanAIShotAttribute(float a0, float a1) { throw new System.NotImplementedException(); } // 8x e.g. CBallBatHit.cs:512 GameFSM.SetBatsmanAIShotAttribute(GameFSM.GetStrikerStrength(),
        public void SetGroundShot(bool a0) { throw new System.NotImplementedException(); } // 6x e.g. CBallBatHit.cs:531 GameFSM.SetGroundShot(false)
        public void LoadBowlingMarker() { throw new System.NotImplementedException(); } // 4x e.g. CBowlingControlState.cs:25 CGameFSM.Instance.LoadBowlingMarker()
        public global::UnityEngine.Vector3 startMarkerSize; // 7x e.g. CBowlingControlState.cs:39 CGameFSM.Instance.startMarkerSize = new Vector3( 1.0f ,
        public float maxMarkerDeflection; // 2x e.g. CBowlingControlState.cs:58 CGameFSM.Instance.maxMarkerDeflection = ( 100 - accurac
        public bool PauseGame; // 9x e.g. CBowlingControlState.cs:83 GameFSM.PauseGame == false
        public void PlayCommentary(global::CGameSoundManager.CommentaryType freehit) { throw new System.NotImplementedException(); } // 39x e.g. CBeforeResetForNextBall.cs:535 CGameFSM.Instance.PlayCommentary(CGameSoundManager
        public void KeepBowlerAwayFromUmpire() { throw new System.NotImplementedException(); } // 2x e.g. CBeforeResetForNextBall.cs:563 GameFSM.KeepBowlerAwayFromUmpire()
        public global::UNNAMED_TeamData TeamData; // 19x e.g. CBowlingModuleHandler.cs:366 CGameFSM.Instance.TeamData.GetTeamByID
        public int m_NetsTeamID; // 2x e.g. CBowlingModuleHandler.cs:366 CGameFSM.Instance.m_NetsTeamID
        public global::CIGModelPlayer GetBowlerModelForNets() { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:373 CGameFSM.Instance.GetBowlerModelForNets()
        public global::CPlayerModel.EPlayerHandness m_NetsBowlerHanded; // 1x e.g. CBowlingModuleHandler.cs:378 a_player.ModelPlayer.PlayerModelDetail.BowlingHand = 
        public global::CIGModelPlayer.EPlayerTier m_NetsBowlerTier; // 2x e.g. CBowlingModuleHandler.cs:379 a_player.ModelPlayer.BowlingTier = CGameFSM.Instance.
        public bool IsUserTeam(global::CMatchDataVO aData) { throw new System.NotImplementedException(); } // 10x e.g. CBowlingModuleHandler.cs:388 CGameFSM.Instance.IsUserTeam(aData)
        public global::CBatsman GetNonStriker() { throw new System.NotImplementedException(); } // 27x e.g. CCameraBatsmanExit.cs:71 CGameFSM.Instance.GetNonStriker()
        public void InGameChangeStateTo(global::CInGameState.StateEvents replayState) { throw new System.NotImplementedException(); } // 13x e.g. CBeforeResetForNextBall.cs:1998 CGameFSM.Instance.InGameChangeStateTo(CInGameStat
        public void AddSkippage() { throw new System.NotImplementedException(); } // 7x e.g. CCameraCupCeremonyState.cs:29 GameFSM.AddSkippage()
        public bool m_isUserBatting; // 4x e.g. CCameraBowlerFollowState.cs:76 if (CGameFSM.Instance.m_isUserBatting) { switch( Ga
        public global::CGameFSM.ErrorPopupType ErrorType; // 4x e.g. CCreateAccountPageState.cs:70 switch (GameFSM.ErrorType) { case CGameFSM.ErrorPopu
        public void CheckIfLoggedInOrNot() { throw new System.NotImplementedException(); } // 2x e.g. CCrossPromotionLoginState.cs:81 GameFSM.CheckIfLoggedInOrNot()
        public void DestroyGameRelatedAssets() { throw new System.NotImplementedException(); } // 3x e.g. CCupceremonyState.cs:33 GameFSM.DestroyGameRelatedAssets()
        public bool IsNotOnline() { throw new System.NotImplementedException(); } // 1x e.g. CEventsProgressState.cs:43 GameFSM.IsNotOnline()
        public void IsOnlineIfNotShowMessage() { throw new System.NotImplementedException(); } // 1x e.g. CEventsProgressState.cs:45 GameFSM.IsOnlineIfNotShowMessage()
        public void GrantFirst11Cards() { throw new System.NotImplementedException(); } // 1x e.g. CFTUEStarterPackState.cs:66 GameFSM.GrantFirst11Cards()
        public int GetFatiugePlayerIDFromPlayingEleven; // 1x e.g. CFatigueOutPopUp.cs:26 playerID = GameFSM.GetFatiugePlayerIDFromPlayingEleven
        public global::UnityEngine.Sprite GetPlayerImageById(int m_iID) { throw new System.NotImplementedException(); } // 25x e.g. CFatigueOutPopUp.cs:34 GameFSM.GetPlayerImageById(playerID)
        public bool IsPlayerOverSeas(int m_iID) { throw new System.NotImplementedException(); } // 31x e.g. CFatigueOutPopUp.cs:37 GameFSM.IsPlayerOverSeas (playerID)
        public global::UnityEngine.Sprite GetPlayerType(int m_iID) { throw new System.NotImplementedException(); } // 15x e.g. CFatigueOutPopUp.cs:46 GameFSM.GetPlayerType(playerID)
        public global::UnityEngine.Vector3 GetBallPositionAsPerBatingGrid(float z) { throw new System.NotImplementedException(); } // 3x e.g. CBatsman.cs:1295 CGameFSM.Instance.GetBallPositionAsPerBatingGrid(CGameSettings.m_
        public void Replenish(int playerID) { throw new System.NotImplementedException(); } // 3x e.g. CFatigueOutPopUp.cs:102 GameFSM.Replenish(playerID)
        public void ShowReplenishPopup(int m_id) { throw new System.NotImplementedException(); } // 3x e.g. CFatigueOutPopUp.cs:110 GameFSM.ShowReplenishPopup(playerID)
        public void ChangeToTeamManagement() { throw new System.NotImplementedException(); } // 2x e.g. CFatigueOutPopUp.cs:116 GameFSM.ChangeToTeamManagement ()
        public global::CUserInventory UserInventory; // 1x e.g. CDynamicPopupPurchaseHandler.cs:290 CGameFSM.Instance.UserInventory.AddItemListToI
        public void UnLoadRunningControlPage() { throw new System.NotImplementedException(); } // 3x e.g. CFielder.cs:456 CGameFSM.Instance.UnLoadRunningControlPage()
        public void SetIsInGameCameraSwitched() { throw new System.NotImplementedException(); } // 2x e.g. CFirstInningEntryState.cs:56 GameFSM.SetIsInGameCameraSwitched()
        public string animText; // 2x e.g. CBatsman.cs:1516 CGameFSM.Instance.animText = "R" + RegionSeleted + " : " + m_Grid
        public global::UNNAMED_TeamData m_TeamData; // 114x e.g. CFixtureStrip.cs:29 CGameFSM.Instance.m_TeamData.GetTeamByID
        public bool CheckNoBallOrFreeBall() { throw new System.NotImplementedException(); } // 3x e.g. CFielder.cs:882 CGameFSM.Instance.CheckNoBallOrFreeBall()
        public global::CWorldTour m_CurrentIPLTour; // 1x e.g. CFixturePage.cs:102 GameFSM.m_CurrentIPLTour.m_lstOfSeason
        public global::CSeason m_OnGoingIPLSeason; // 7x e.g. CFixturePage.cs:104 GameFSM.m_OnGoingIPLSeason = season
        public global::System.Collections.Generic.List<global::CFixtures> m_lstOfFixtures; // 2x e.g. CFixturePage.cs:105 GameFSM.m_lstOfFixtures = season.m_lstOfFixtures
        public global::System.Collections.Generic.List<global::teamstats> m_lstOfTeamStats; // 29x e.g. CFixturePage.cs:165 GameFSM.m_lstOfTeamStats = new List<teamstats>()
        public global::teamstats GetTeamStatsByID(int m_team1ID) { throw new System.NotImplementedException(); } // 3x e.g. CFixturePage.cs:178 GameFSM.GetTeamStatsByID(team.m_team1ID)
        public bool SkipButtonPress; // 6x e.g. CFielder.cs:1797 !CGameFSM.Instance.SkipButtonPress
        public void GamePlayStartHandler() { throw new System.NotImplementedException(); } // 5x e.g. CFielder.cs:1802 CGameFSM.Instance.GamePlayStartHandler()
        public void FielderCupCeremonyCompleted() { throw new System.NotImplementedException(); } // 1x e.g. CFielder.cs:1816 CGameFSM.Instance.FielderCupCeremonyCompleted()
        public void OnRegisterOK() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:714 CGameFSM.Instance.OnRegisterOK()
        public string /*concat?*/ LastLoggedInUser; // 11x e.g. CGameFSM.cs:772 "UpdatedOnUserDataLocal_" + Instance.LastLoggedInUser
        public global::StorageManager.DataCompareResult CompareResult; // 4x e.g. CGameFSM.cs:776 Instance.CompareResult = Singleton<StorageManager>.Instance.Compar
        public global::System.Collections.Generic.List<global::CWorldTourTeam> m_lstOfIPLTeamFixture; // 1x e.g. CFixturePage.cs:272 m_lstOfTeam = GameFSM.m_lstOfIPLTeamFixture
        public int m_KKRTeamID; // 8x e.g. CFixturePage.cs:326 m_SemiFinalMatchTeam_01 == GameFSM.m_KKRTeamID
        public global::CWorldTourTeam m_OnGoingIPLMatch; // 17x e.g. CFixturePage.cs:351 GameFSM.m_OnGoingIPLMatch = fixture.m_lstOfTeam[0]
        public global::System.Collections.IEnumerator downloadStadium() { throw new System.NotImplementedException(); } // 1x e.g. CGamePlayState.cs:129 CGameFSM.Instance.downloadStadium()
        public void OnTournamentPlayButtonClick(int m_currentMatchTeam_01, int m_currentMatchTeam_02) { throw new System.NotImplementedException(); } // 1x e.g. CFixturePage.cs:595 GameFSM.OnTournamentPlayButtonClick (m_currentMatchTeam_01,m_c
        public int GetTournamentMatchId() { throw new System.NotImplementedException(); } // 6x e.g. CFixturePage.cs:608 CGameFSM.Instance.GetTournamentMatchId()
        public global::CPlayersData PlayerData; // GUESS: type has GetPlayerData(int)->CIGModelPlayer; name-guess CPlayerData (existing) lacks it, CPlayersData (missing, also CGameSettings.PlayersData) fits // 27x e.g. CHawkEye.cs:160 CGameFSM.Instance.PlayerData.GetPlayerData
        public void OnHawkeyeSkipButtonClick() { throw new System.NotImplementedException(); } // 1x e.g. CHawkeyePage.cs:31 CGameFSM.Instance.OnHawkeyeSkipButtonClick()
        public int[] PlayerIds; // 46x e.g. CGameSettings.cs:1589 CGameFSM.Instance.PlayerIds.Length
        public void ChangeToStore() { throw new System.NotImplementedException(); } // 7x e.g. CInsufficientCoins.cs:34 CGameFSM.Instance.ChangeToStore()
        public global::System.Collections.Generic.Dictionary<string, string> swerveDictionary; // 16x e.g. CInsufficientCoins.cs:46 = CGameFSM.Instance.swerveDictionary
        public global::CLiveScenarioTile LiveTile; // 13x e.g. CLiveScenarios.cs:48 GameFSM.LiveTile.currentTime
        public bool IsComingFromLoginForWorldCup; // 1x e.g. CLoginPageState.cs:44 CGameFSM.Instance.IsComingFromLoginForWorldCup = false
        public void GetLiveScenarioTile() { throw new System.NotImplementedException(); } // 1x e.g. CMainMenu.cs:49 GameFSM.GetLiveScenarioTile()
        public global::UnityEngine.GameObject[] coinAnimation; // 6x e.g. CMainMenu.cs:81 CGameFSM.Instance.coinAnimation [i]
        public bool m_FetchUpdatedDailyObjectives; // 2x e.g. CMainMenuState.cs:29 if (GameFSM.m_FetchUpdatedDailyObjectives) { Singleton<Storag
        public global::System.DateTime startDtTime; // 3x e.g. CMainMenuState.cs:44 utcTime - CGameFSM.Instance.startDtTime
        public void ChangeToPlayerUpgradeState(int m_id) { throw new System.NotImplementedException(); } // 4x e.g. CMainMenu.cs:202 CGameFSM.Instance.ChangeToPlayerUpgradeState (_obj.m_id)
        public void ChangeToPlayerUpgradeState() { throw new System.NotImplementedException(); } // 4x e.g. CMainMenu.cs:202 CGameFSM.Instance.ChangeToPlayerUpgradeState (_obj.m_id)
        public void QuickMatchODIButonPressed() { throw new System.NotImplementedException(); } // 3x e.g. CMainMenu.cs:219 GameFSM.QuickMatchODIButonPressed()
        public bool IsComingFromNetworkLoading; // 2x e.g. CMainMenuState.cs:104 if (CGameFSM.Instance.IsComingFromNetworkLoading) { if (CGam
        public void ChangeToLiveScenario() { throw new System.NotImplementedException(); } // 1x e.g. CMainMenu.cs:231 CGameFSM.Instance.ChangeToLiveScenario ()
        public void BallInBatZone() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1282 CGameFSM.Instance.BallInBatZone()
        public global::UnityEngine.GameObject coinDestination; // 2x e.g. CMainMenu.cs:300 CGameFSM.Instance.coinDestination.transform
        public void showTextAnim(string a0, global::UnityEngine.Vector3 startingPos, global::UnityEngine.Vector3 endingPos, float a3, int a4, float a5, float a6) { throw new System.NotImplementedException(); } // 9x e.g. CMainMenu.cs:303 CGameFSM.Instance.showTextAnim("+200000 COINS", new Vector3(0f,0f
        public void showTextAnim(string a0, global::UnityEngine.Vector3 a1, global::UnityEngine.Vector3 a2, float a3, int a4) { throw new System.NotImplementedException(); } // 9x e.g. CMainMenu.cs:303 CGameFSM.Instance.showTextAnim("+200000 COINS", new Vector3(0f,0f
        public void ResetCommentryVar() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1376 CGameFSM.Instance.ResetCommentryVar()
        public void SetScreenDimmerOFF(bool a0) { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1388 CGameFSM.Instance.SetScreenDimmerOFF(true)
        public void ChangeStateToIPLTournament() { throw new System.NotImplementedException(); } // 1x e.g. CMainMenu.cs:315 CGameFSM.Instance.ChangeStateToIPLTournament ()
        public void ChangeToScorecard() { throw new System.NotImplementedException(); } // 2x e.g. CMainMenu.cs:331 CGameFSM.Instance.ChangeToScorecard ()
        public void ChangeToPlayerSelection() { throw new System.NotImplementedException(); } // 1x e.g. CMainMenu.cs:337 CGameFSM.Instance.ChangeToPlayerSelection ()
        public void HideDRS() { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:1640 CGameFSM.Instance.HideDRS()
        public global::CLiveScenarioMatchData data; // 4x e.g. CLiveScenarios.cs:74 data = GameFSM.data
        public bool m_HideStoreFromLiveScenario; // 5x e.g. CLiveScenarios.cs:84 !GameFSM.m_HideStoreFromLiveScenario
        public global::System.DateTime dt_msgEndDate; // 1x e.g. CLiveScenarios.cs:90 CGameFSM.Instance.dt_msgEndDate.ToString
        public int GetPlayerCostById(int playerID) { throw new System.NotImplementedException(); } // 5x e.g. CLiveScenarios.cs:177 GameFSM.GetPlayerCostById(strip.m_currentNonStrikerBatsmanID
        public int m_BELROVANTeamID; // 2x e.g. CLiveScenarios.cs:561 GameFSM.m_BELROVANTeamID == GameFSM.m_TeamData.GetTeamByPlay
        public global::UnityEngine.Texture m_texture; // 2x e.g. CMainMenu.cs:367 GameFSM.m_texture != null
        public string timespanText; // 2x e.g. CMainMenu.cs:371 m_LiveScenariotext.text = GameFSM.timespanText
        public global::System.DateTime GetCurrentServerTime; // 2x e.g. CMainMenu.cs:417 CGameFSM.Instance.GetCurrentServerTime
        public void OnLiveScenarioQuickMatch() { throw new System.NotImplementedException(); } // 2x e.g. CLiveScenarios.cs:579 GameFSM.OnLiveScenarioQuickMatch()
        public void onLiveScenarioBackClick() { throw new System.NotImplementedException(); } // 1x e.g. CLiveScenarios.cs:583 CGameFSM.Instance.onLiveScenarioBackClick()
        public bool autoTapToContinueOn; // 3x e.g. CGameModuleHandler.cs:2041 CGameFSM.Instance.autoTapToContinueOn = true
        public void NameYourTeamNext(string empty) { throw new System.NotImplementedException(); } // 1x e.g. CNameYourTeamPage.cs:92 GameFSM.NameYourTeamNext(string.Empty)
        public void NameYourTeamBack() { throw new System.NotImplementedException(); } // 1x e.g. CNameYourTeamPage.cs:96 GameFSM.NameYourTeamBack()
        public global::UnityEngine.GameObject tutorialFadeImage; // 3x e.g. CNewBattingControlPage.cs:137 CGameFSM.Instance.tutorialFadeImage.gameObject
        public global::UnityEngine.GameObject tutorialSkipButton; // 7x e.g. CNewBattingControlPage.cs:146 CGameFSM.Instance.tutorialSkipButton.SetActive
        public global::UnityEngine.GameObject stadiumAdBanners; // 5x e.g. CGameModuleHandler.cs:2476 CGameFSM.Instance.stadiumAdBanners.SetActive
        public void OnShotTappedForBatting(global::UnityEngine.Vector3 m_vDirectionalSwipe) { throw new System.NotImplementedException(); } // 3x e.g. CNewBattingControlPage.cs:334 CGameFSM.Instance.OnShotTappedForBatting (m_vDirecti
        public void LoadBattingAttributesIfTweaked() { throw new System.NotImplementedException(); } // 2x e.g. CNewBattingControlPage.cs:413 CGameFSM.Instance.LoadBattingAttributesIfTweaked ()
        public void OnBatsmanReadyEvent() { throw new System.NotImplementedException(); } // 2x e.g. CNewBattingControlPage.cs:416 CGameFSM.Instance.OnBatsmanReadyEvent ()
        public global::System.DateTime matchTotalTime; // 2x e.g. CNewBowlingControlPage.cs:120 CGameFSM.Instance.matchTotalTime = DateTime.UtcNow
        public void HideInGameHud() { throw new System.NotImplementedException(); } // 1x e.g. CNewBattingControlPage.cs:491 CGameFSM.Instance.HideInGameHud()
        public global::CIPLMatchData Current_LS_MatchData; // 7x e.g. CGameModuleHandler.cs:2495 = CGameFSM.Instance.Current_LS_MatchData
        public void OnScoreCardShow() { throw new System.NotImplementedException(); } // 2x e.g. CGameModuleHandler.cs:2784 CGameFSM.Instance.OnScoreCardShow()
        public string tierText; // 1x e.g. CNewBattingControlPage.cs:619 CGameFSM.Instance.tierText = tierText.text
        public int _debugPlayerId; // 2x e.g. CNewBattingControlPage.cs:624 CGameFSM.Instance._debugPlayerId++
        public int _debugBatUpdId; // 2x e.g. CNewBattingControlPage.cs:631 CGameFSM.Instance._debugBatUpdId++
        public global::UnityEngine.Vector3 endMarkerSize; // 1x e.g. CGameModuleHandler.cs:2810 CGameFSM.Instance.endMarkerSize
        public int _debugBowlUpdId; // 2x e.g. CNewBattingControlPage.cs:638 CGameFSM.Instance._debugBowlUpdId++
        public int _debugFieldUpdId; // 2x e.g. CNewBattingControlPage.cs:645 CGameFSM.Instance._debugFieldUpdId++
        public int _batsmanStrength; // 6x e.g. CNewBattingControlPage.cs:653 CGameFSM.Instance._batsmanStrength < 100
        public global::UnityEngine.UI.Text _batsmanStrengthText; // 2x e.g. CNewBattingControlPage.cs:656 CGameFSM.Instance._batsmanStrengthText.text
        public int _batsmanAbility; // 6x e.g. CNewBattingControlPage.cs:676 CGameFSM.Instance._batsmanAbility < 100
        public global::UnityEngine.UI.Text _batsmanAbilityText; // 2x e.g. CNewBattingControlPage.cs:679 CGameFSM.Instance._batsmanAbilityText.text
        public int _batsmanAccuracy; // 6x e.g. CNewBattingControlPage.cs:692 CGameFSM.Instance._batsmanAccuracy < 100
        public global::UnityEngine.UI.Text _batsmanAccuracyText; // 2x e.g. CNewBattingControlPage.cs:695 CGameFSM.Instance._batsmanAccuracyText.text
        public int _batsmanElevation; // 6x e.g. CNewBattingControlPage.cs:708 CGameFSM.Instance._batsmanElevation < 100
        public global::UnityEngine.UI.Text _batsmanElevationText; // 2x e.g. CNewBattingControlPage.cs:711 CGameFSM.Instance._batsmanElevationText.text
        public void BowlingInputDone() { throw new System.NotImplementedException(); } // 1x e.g. CNewBowlingControlPage.cs:592 CGameFSM.Instance.BowlingInputDone()
        public global::COverStrip m_LSOverStrip; // 6x e.g. CNewInGameScoreHud.cs:133 GameFSM.m_LSOverStrip.m_overDesription
        public float BowlingSpeedVal; // 4x e.g. CNewBowlingControlPage.cs:618 CGameFSM.Instance.BowlingSpeedVal = bowlerSpeedSlide
        public void OnLiveScenarioButonPressed() { throw new System.NotImplementedException(); } // 3x e.g. CNewMainMenuPage.cs:35 CGameFSM.Instance.OnLiveScenarioButonPressed()
        public void OnLiveScenarioButonPressed(string jsonData, global::COverStrip a1) { throw new System.NotImplementedException(); } // 3x e.g. CNewMainMenuPage.cs:35 CGameFSM.Instance.OnLiveScenarioButonPressed()
        public void OnPauseButtonClicked() { throw new System.NotImplementedException(); } // 3x e.g. CNewPauseButtonPage.cs:23 CGameFSM.Instance.OnPauseButtonClicked()
        public void OnResumeButtonClicked() { throw new System.NotImplementedException(); } // 3x e.g. CNewPauseMenuPage.cs:101 CGameFSM.Instance.OnResumeButtonClicked()
        public void OnSimulateButtonClicked() { throw new System.NotImplementedException(); } // 2x e.g. CNewPauseMenuPage.cs:126 CGameFSM.Instance.OnSimulateButtonClicked()
        public void UpRunningControlClicked() { throw new System.NotImplementedException(); } // 5x e.g. CNewRunningControlPage.cs:411 CGameFSM.Instance.UpRunningControlClicked ()
        public void ScoreClickSkipCallback() { throw new System.NotImplementedException(); } // 1x e.g. CNewScorePage.cs:56 CGameFSM.Instance.ScoreClickSkipCallback()
        public void OnScoreBackClick() { throw new System.NotImplementedException(); } // 1x e.g. CNewScorePage.cs:64 CGameFSM.Instance.OnScoreBackClick()
        public void TossPlayerSelectedBattingCallback() { throw new System.NotImplementedException(); } // 16x e.g. CNewTossPage.cs:163 CGameFSM.Instance.TossPlayerSelectedBattingCallback ()
        public void TossPlayerSelectedBowlingCallback() { throw new System.NotImplementedException(); } // 2x e.g. CNewTossPage.cs:185 CGameFSM.Instance.TossPlayerSelectedBowlingCallback ()
        public void OnNonStrikerIdleStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CNonStrikerIdle.cs:26 GameFSM.OnNonStrikerIdleStateInitialization()
        public void OnNonStrikerNoneStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CNonStrikerNone.cs:25 GameFSM.OnNonStrikerNoneStateInitialization()
        public void OnNonStrikerRunReadyToRunStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CNonStrikerReadyToRunState.cs:29 GameFSM.OnNonStrikerRunReadyToRunStateInitializat
        public void OnNonStrikerRunReturnToCreaseStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CNonStrikerReturnToCreaseState.cs:27 GameFSM.OnNonStrikerRunReturnToCreaseStateIni
        public void OnNonStrikerRunAlertStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CNonStrikerRunAlert.cs:41 GameFSM.OnNonStrikerRunAlertStateInitialization()
        public void ResultClickSkipCallback() { throw new System.NotImplementedException(); } // 1x e.g. COnlyBattingRewardpopup.cs:21 GameFSM.ResultClickSkipCallback()
        public int UserOnlyBatsFavTeamsId; // 1x e.g. COnlyBattingTournamentMapPage.cs:33 CGameFSM.Instance.UserOnlyBatsFavTeamsId
        public void QuickMatcheBackButtonPressed() { throw new System.NotImplementedException(); } // 1x e.g. COnlyBattingTournamentMapPage.cs:82 GameFSM.QuickMatcheBackButtonPressed()
        public void ConsecutiveRunHUD(bool a0) { throw new System.NotImplementedException(); } // 4x e.g. CNonStrikerRunState.cs:146 GameFSM.ConsecutiveRunHUD( true )
        public void CheckForConsecutiveOrCompleteRun(bool a0) { throw new System.NotImplementedException(); } // 2x e.g. CNonStrikerRunState.cs:202 GameFSM.CheckForConsecutiveOrCompleteRun( false )
        public void OnlyBattingPlayClicked(int india_Level, int iNDIA_TARGET, int a2, int a3, int a4) { throw new System.NotImplementedException(); } // 14x e.g. COnlyBattingTournamentMapPage.cs:112 CGameFSM.Instance.OnlyBattingPlayClicked(COn
        public string currentLiveScenarioOverText; // 3x e.g. COverStrip.cs:73 CGameFSM.Instance.currentLiveScenarioOverText=m_overText.text
        public void OnReplayButtonClicked() { throw new System.NotImplementedException(); } // 1x e.g. CPauseMenuPage.cs:164 GameFSM.OnReplayButtonClicked()
        public void OnOptionsButtonClicked() { throw new System.NotImplementedException(); } // 1x e.g. CPauseMenuPage.cs:169 GameFSM.OnOptionsButtonClicked()
        public void OnQuitToGameButtonClicked() { throw new System.NotImplementedException(); } // 1x e.g. CPauseMenuPage.cs:203 GameFSM.OnQuitToGameButtonClicked()
        public int m_UserNoOfMatchecsPlayed; // 8x e.g. CPauseMenuPage.cs:306 GameFSM.m_UserNoOfMatchecsPlayed < 6
        public void QuitToGame() { throw new System.NotImplementedException(); } // 2x e.g. CPauseMenuPage.cs:347 GameFSM.QuitToGame()
        public string getPlayerBio(int m_currentSelectedPlayerID) { throw new System.NotImplementedException(); } // 1x e.g. CPlayerUpgradeManagement.cs:138 CGameFSM.Instance.getPlayerBio(m_currentSelectedPl
        public void StartFromHere() { throw new System.NotImplementedException(); } // 2x e.g. CRegistrationPage.cs:69 CGameFSM.Instance.StartFromHere ()
        public void onPlayerUpgradeBackClick() { throw new System.NotImplementedException(); } // 2x e.g. CPlayerUpgradeManagement.cs:346 CGameFSM.Instance.onPlayerUpgradeBackClick()
        public global::UnityEngine.Component actionReplayText; // 2x e.g. CReplayState.cs:63 CGameFSM.Instance.actionReplayText.gameObject
        public void ResumeMatch_IPLTournament() { throw new System.NotImplementedException(); } // 1x e.g. CResumeMatch.cs:12 CGameFSM.Instance.ResumeMatch_IPLTournament()
        public void ResumeMatch_QuickMatchODIButonPressed() { throw new System.NotImplementedException(); } // 1x e.g. CResumeMatch.cs:16 CGameFSM.Instance.ResumeMatch_QuickMatchODIButonPressed()
        public void ResetIsUserInGameBool() { throw new System.NotImplementedException(); } // 5x e.g. CNewWinLosePage.cs:639 CGameFSM.Instance.ResetIsUserInGameBool ()
        public void LiveScenarioAfterResultscreen() { throw new System.NotImplementedException(); } // 1x e.g. CNewWinLosePage.cs:647 CGameFSM.Instance.LiveScenarioAfterResultscreen ()
        public void onMenuSettingsBackClick() { throw new System.NotImplementedException(); } // 1x e.g. CSettingsPanel.cs:106 CGameFSM.Instance.onMenuSettingsBackClick()
        public global::UIRoot UIRoot; // 7x e.g. CSceneLoadingHandler.cs:307 CGameFSM.Instance.UIRoot = null
        public void StadiumViewClickSkipCallback() { throw new System.NotImplementedException(); } // 1x e.g. CStadiumViewPage.cs:11 GameFSM.StadiumViewClickSkipCallback ()
        public void OnStrikerNoneStateInitialization() { throw new System.NotImplementedException(); } // 1x e.g. CStrikerNone.cs:14 GameFSM.OnStrikerNoneStateInitialization()
        public int previousTeamStrength; // 2x e.g. CTeamManagement.cs:49 CGameFSM.Instance.previousTeamStrength = CGameSettings.TeamO
        public global::DefaultSuperStarOfTheDayValue m_DefaultSuperStarOfTheDayValue; // 1x e.g. CSuperStarOfTheDayValue.cs:126 CGameFSM.Instance.m_DefaultSuperStarOfTheDayValue.s
        public global::CGameState.StateEvents m_stateEventCardDeckManagement; // 1x e.g. CSuperStarOfTheDay.cs:234 CGameFSM.Instance.m_stateEventCardDeckManagement = CGame
        public void MainMenuCallBack() { throw new System.NotImplementedException(); } // 1x e.g. CSuperStarOfTheDay.cs:237 CGameFSM.Instance.MainMenuCallBack()
        public global::CProjectileDataWithDirectionElevation GetBallBatHitData() { throw new System.NotImplementedException(); } // 1x e.g. CThirdProjectileState.cs:50 GameFSM.GetBallBatHitData()
        public void ChangeToSwapPlayerState(int m_id) { throw new System.NotImplementedException(); } // 1x e.g. CTeamManagement.cs:274 CGameFSM.Instance.ChangeToSwapPlayerState(_obj.m_id)
        public void OnTeamManagementBackClick() { throw new System.NotImplementedException(); } // 2x e.g. CTeamManagement.cs:280 CGameFSM.Instance.OnTeamManagementBackClick()
        public void ChangeToTeamUpgradeState() { throw new System.NotImplementedException(); } // 1x e.g. CTeamManagement.cs:296 CGameFSM.Instance.ChangeToTeamUpgradeState()
        public global::DefaultConfigData m_DefaultConfigData; // 1x e.g. ConfigData.cs:85 CGameFSM.Instance.m_DefaultConfigData.setDefaultData
        public global::DefaultEventBase m_DefaultEventBase; // 1x e.g. EventsData.cs:97 CGameFSM.Instance.m_DefaultEventBase.setDefaultData
        public void ChangeToMenuSettingsPage() { throw new System.NotImplementedException(); } // 1x e.g. HeaderPanelScript.cs:184 CGameFSM.Instance.ChangeToMenuSettingsPage()
        public void onQuickMatchBackClick() { throw new System.NotImplementedException(); } // 2x e.g. HeaderPanelScript.cs:237 CGameFSM.Instance.onQuickMatchBackClick()
        public void OnSwapBackClick() { throw new System.NotImplementedException(); } // 1x e.g. HeaderPanelScript.cs:243 CGameFSM.Instance.OnSwapBackClick()
        public void OnStoreBackClick() { throw new System.NotImplementedException(); } // 1x e.g. HeaderPanelScript.cs:251 CGameFSM.Instance.OnStoreBackClick()
        public bool teamChanged; // 2x e.g. HeaderPanelScript.cs:275 if (CGameFSM.Instance.teamChanged) { // Flag is cleared b
        public void OnUpgradeBeoreMatchBackClick() { throw new System.NotImplementedException(); } // 1x e.g. HeaderPanelScript.cs:305 CGameFSM.Instance.OnUpgradeBeoreMatchBackClick()
        public void OnTeamUpgradeBackClick() { throw new System.NotImplementedException(); } // 1x e.g. HeaderPanelScript.cs:310 CGameFSM.Instance.OnTeamUpgradeBackClick()
        public void LoadMaster(global::MasterBase.EMasterType m_masterType) { throw new System.NotImplementedException(); } // 2x e.g. MasterBase.cs:99 CGameFSM.Instance.LoadMaster (m_masterType)
        public void LoadMaster_CallBack(global::MasterBase.EMasterType m_masterType) { throw new System.NotImplementedException(); } // 2x e.g. MasterBase.cs:121 CGameFSM.Instance.LoadMaster_CallBack (m_masterType)
        public global::MasterTableData DefaultMasterTableData; // 1x e.g. MasterTableData.cs:103 CGameFSM.Instance.DefaultMasterTableData = m_objMasterTable
        public void SetObjectiveAfterMatch() { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionResultsState.cs:39 GameFSM.SetObjectiveAfterMatch()
        public void ResetWorldCupUserData(bool a0) { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionResultsState.cs:109 GameFSM.ResetWorldCupUserData(true)
        public void OnMatchPlayLooseProgressConfirmationOkClicked() { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionTrophyFixturesState.cs:87 GameFSM.OnMatchPlayLooseProgressCon
        public void OnCancelTourLooseProgressConfirmationOkClicked() { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionTrophyFixturesState.cs:91 GameFSM.OnCancelTourLooseProgressCo
        public void OnFixtureCompleteGenericPopupResponseClicked() { throw new System.NotImplementedException(); } // 2x e.g. cWorldTourProgressionTrophySelectState.cs:79 GameFSM.OnFixtureCompleteGenericPopup
        public void SetGenericPopupForLossOfInternetConnectivity(object a0) { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:462 CGameFSM.Instance.SetGenericPopupForLossOfInternetConnectivi
        public global::UNNAMED_TourData WorldTourData; // 17x e.g. StorageManager.cs:487 CGameFSM.Instance.WorldTourData.Tour
        public string /*concat?*/ WorldCup_PlayerTeamID; // 3x e.g. StorageManager.cs:492 CGameFSM.Instance.WorldCup_PlayerTeamID+","
        public string /*concat?*/ m_NoOfWorldCupWon; // 3x e.g. StorageManager.cs:492 CGameFSM.Instance.WorldCup_PlayerTeamID+","+CGameFSM.Instanc
        public string m_IsWorldCupPurchased; // 3x e.g. StorageManager.cs:492 CGameFSM.Instance.WorldCup_PlayerTeamID+","+CGameFSM.Instanc
        public global::UNNAMED_TourData WorldCupData; // 12x e.g. StorageManager.cs:493 CGameFSM.Instance.WorldCupData.Tour
        public bool m_IsRemoveAdPurchased; // 3x e.g. StorageManager.cs:497 CGameFSM.Instance.m_IsRemoveAdPurchased.ToString
        public bool m_IsOnlyBattingPurchased; // 3x e.g. StorageManager.cs:498 CGameFSM.Instance.m_IsOnlyBattingPurchased.ToString
        public int m_OnlyBattingLevel; // 2x e.g. StorageManager.cs:499 CGameFSM.Instance.m_OnlyBattingLevel.ToString
        public int m_PlayerCountryLevel; // 3x e.g. StorageManager.cs:500 CGameFSM.Instance.m_PlayerCountryLevel.ToString
        public int m_QuickMatch_Over_2; // 2x e.g. StorageManager.cs:501 CGameFSM.Instance.m_QuickMatch_Over_2.ToString
        public int m_QuickMatch_Over_5; // 2x e.g. StorageManager.cs:502 CGameFSM.Instance.m_QuickMatch_Over_5.ToString
        public int m_QuickMatch_Over_20; // 2x e.g. StorageManager.cs:503 CGameFSM.Instance.m_QuickMatch_Over_20.ToString
        public global::JSON savedJsonResponseFromLoad; // 1x e.g. StorageManager.cs:955 = CGameFSM.Instance.savedJsonResponseFromLoad
        public global::JSON savedJsonResponseFromProfile; // 1x e.g. StorageManager.cs:957 = CGameFSM.Instance.savedJsonResponseFromProfile
        public string LocalLastSavedTimeUserData; // 2x e.g. StorageManager.cs:1204 CGameFSM.Instance.LocalLastSavedTimeUserData = System.DateT
        public void PostLoadUpdatedInventoryComplete() { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:1340 CGameFSM.Instance.PostLoadUpdatedInventoryComplete()
        public bool m_isComingFromResetWorldCupData; // 2x e.g. StorageManager.cs:1362 if (CGameFSM.Instance.m_isComingFromResetWorldCupData) { CO
        public void PostUserProfileDataRC(string empty) { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:1374 CGameFSM.Instance.PostUserProfileDataRC (string.Empty)
        public void PostEconnomyValuesSavedToProfile() { throw new System.NotImplementedException(); } // 1x e.g. StorageManager.cs:1379 CGameFSM.Instance.PostEconnomyValuesSavedToProfile ()
    }
