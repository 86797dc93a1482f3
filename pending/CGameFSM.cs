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
    public static bool skipStadiumdownload; // 1x e.g. CGamePlayState.cs:125 if (CGameFSM.skipStadiumdownload) { if (CGameSettings.Curren
    public void SetUserDaliyObjective(global::JSON responseGameSpecificObj) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:640 [self-partial from CGameFSM] SetUserDaliyObjective(responseGameSpe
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
    public global::CPromotionalPopupValues m_promotionalValues; // 2x e.g. CGameFSM.cs:781 [self-partial from CGameFSM] NetworkManager.Instance.IsOnline && m
    public global::PromoCampaign m_PromoValue; // 6x e.g. CGameFSM.cs:783 [self-partial from CGameFSM] m_PromoValue = m_promotionalValues.Ge
    public void InitialiseTimerForCampaign() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:791 [self-partial from CGameFSM] InitialiseTimerForCampaign();

        public void OnWicketkeeperRunState() { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:367 GameFSM.OnWicketkeeperRunState()
        public void HandleOtherMiscCalculations() { throw new System.NotImplementedException(); } // 1x e.g. CBallBatHit.cs:369 GameFSM.HandleOtherMiscCalculations()
        public bool m_tutorialHandSwipe; // 3x e.g. CBallBowlingProjectile.cs:275 CGameFSM.Instance.m_tutorialHandSwipe = true
        public void BallHit() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:289 GameFSM.BallHit()
        public bool PauseGame; // 9x e.g. CBowlingControlState.cs:83 GameFSM.PauseGame == false
        public void KeepBowlerAwayFromUmpire() { throw new System.NotImplementedException(); } // 2x e.g. CBeforeResetForNextBall.cs:563 GameFSM.KeepBowlerAwayFromUmpire()
        public global::CGameFSM.ErrorPopupType ErrorType; // 4x e.g. CCreateAccountPageState.cs:70 switch (GameFSM.ErrorType) { case CGameFSM.ErrorPopu
        public void CheckIfLoggedInOrNot() { throw new System.NotImplementedException(); } // 2x e.g. CCrossPromotionLoginState.cs:81 GameFSM.CheckIfLoggedInOrNot()
        public void DestroyGameRelatedAssets() { throw new System.NotImplementedException(); } // 3x e.g. CCupceremonyState.cs:33 GameFSM.DestroyGameRelatedAssets()
        public bool IsNotOnline() { throw new System.NotImplementedException(); } // 1x e.g. CEventsProgressState.cs:43 GameFSM.IsNotOnline()
        public void IsOnlineIfNotShowMessage() { throw new System.NotImplementedException(); } // 1x e.g. CEventsProgressState.cs:45 GameFSM.IsOnlineIfNotShowMessage()
        public global::System.Collections.IEnumerator downloadStadium() { throw new System.NotImplementedException(); } // 1x e.g. CGamePlayState.cs:129 CGameFSM.Instance.downloadStadium()
        public bool IsComingFromLoginForWorldCup; // 1x e.g. CLoginPageState.cs:44 CGameFSM.Instance.IsComingFromLoginForWorldCup = false
        public int GetPlayerCostById(int playerID) { throw new System.NotImplementedException(); } // 5x e.g. CLiveScenarios.cs:177 GameFSM.GetPlayerCostById(strip.m_currentNonStrikerBatsmanID
        public bool autoTapToContinueOn; // 3x e.g. CGameModuleHandler.cs:2041 CGameFSM.Instance.autoTapToContinueOn = true
        public void NameYourTeamNext(string empty) { throw new System.NotImplementedException(); } // 1x e.g. CNameYourTeamPage.cs:92 GameFSM.NameYourTeamNext(string.Empty)
        public void NameYourTeamBack() { throw new System.NotImplementedException(); } // 1x e.g. CNameYourTeamPage.cs:96 GameFSM.NameYourTeamBack()
        public global::UnityEngine.GameObject tutorialFadeImage; // 3x e.g. CNewBattingControlPage.cs:137 CGameFSM.Instance.tutorialFadeImage.gameObject
        public global::UnityEngine.GameObject tutorialSkipButton; // 7x e.g. CNewBattingControlPage.cs:146 CGameFSM.Instance.tutorialSkipButton.SetActive
        public global::UnityEngine.GameObject stadiumAdBanners; // 5x e.g. CGameModuleHandler.cs:2476 CGameFSM.Instance.stadiumAdBanners.SetActive
        public global::System.DateTime matchTotalTime; // 2x e.g. CNewBowlingControlPage.cs:120 CGameFSM.Instance.matchTotalTime = DateTime.UtcNow
        public string tierText; // 1x e.g. CNewBattingControlPage.cs:619 CGameFSM.Instance.tierText = tierText.text
        public int _debugPlayerId; // 2x e.g. CNewBattingControlPage.cs:624 CGameFSM.Instance._debugPlayerId++
        public int _debugBatUpdId; // 2x e.g. CNewBattingControlPage.cs:631 CGameFSM.Instance._debugBatUpdId++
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
        public void OnSimulateButtonClicked() { throw new System.NotImplementedException(); } // 2x e.g. CNewPauseMenuPage.cs:126 CGameFSM.Instance.OnSimulateButtonClicked()
        public void OnScoreBackClick() { throw new System.NotImplementedException(); } // 1x e.g. CNewScorePage.cs:64 CGameFSM.Instance.OnScoreBackClick()
        public void QuickMatcheBackButtonPressed() { throw new System.NotImplementedException(); } // 1x e.g. COnlyBattingTournamentMapPage.cs:82 GameFSM.QuickMatcheBackButtonPressed()
        public void OnReplayButtonClicked() { throw new System.NotImplementedException(); } // 1x e.g. CPauseMenuPage.cs:164 GameFSM.OnReplayButtonClicked()
        public void OnOptionsButtonClicked() { throw new System.NotImplementedException(); } // 1x e.g. CPauseMenuPage.cs:169 GameFSM.OnOptionsButtonClicked()
        public void OnQuitToGameButtonClicked() { throw new System.NotImplementedException(); } // 1x e.g. CPauseMenuPage.cs:203 GameFSM.OnQuitToGameButtonClicked()
        public void StadiumViewClickSkipCallback() { throw new System.NotImplementedException(); } // 1x e.g. CStadiumViewPage.cs:11 GameFSM.StadiumViewClickSkipCallback ()
        public bool m_IsRemoveAdPurchased; // 3x e.g. StorageManager.cs:497 CGameFSM.Instance.m_IsRemoveAdPurchased.ToString
        public int m_PlayerCountryLevel; // 3x e.g. StorageManager.cs:500 CGameFSM.Instance.m_PlayerCountryLevel.ToString
        public int m_QuickMatch_Over_2; // 2x e.g. StorageManager.cs:501 CGameFSM.Instance.m_QuickMatch_Over_2.ToString
        public int m_QuickMatch_Over_5; // 2x e.g. StorageManager.cs:502 CGameFSM.Instance.m_QuickMatch_Over_5.ToString
        public int m_QuickMatch_Over_20; // 2x e.g. StorageManager.cs:503 CGameFSM.Instance.m_QuickMatch_Over_20.ToString
    }
