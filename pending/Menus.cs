// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- menus / pages
public partial class CInGameScoreHudPage : CUIPage { 
        public void EnableTweenAnimation() { throw new System.NotImplementedException(); } // 2x e.g. CBattingControlState.cs:43 inGamePage.EnableTweenAnimation()
        public void SetSpeedAndAngle(float speed, float spinAngle) { throw new System.NotImplementedException(); } // 2x e.g. CBowlingNoBallControlState.cs:82 lIGscoreHudPage.SetSpeedAndAngle(CGameModuleHandl
        public void SetBowlingAIData(string a0, string a1, int fieldsetID) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingModuleHandler.cs:917 l_inGameHudPage.SetBowlingAIData(l_iIndexRow.ToString
        public void OnlyShowonScreenDebug() { throw new System.NotImplementedException(); } // 1x e.g. CNetsGameplayState.cs:39 page.OnlyShowonScreenDebug()
        public void UpdateInGameScoreHUD() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2228 lIngameScoreHUDPage.UpdateInGameScoreHUD()
        public void ResetInGameScoreHUD() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2242 lIngameScoreHUDPage.ResetInGameScoreHUD()
        public void ResetHUDForThisOverOnly() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2256 lIngameScoreHUDPage.ResetHUDForThisOverOnly()
        public void UpdateExpectedGridPosition() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:3696 lIngameScoreHUDPage.UpdateExpectedGridPosition()
        public void SetFielderCatchData(float a_catching, float a_value) { throw new System.NotImplementedException(); } // 1x e.g. CFieldingAI.cs:602 a_inGameHudPage.SetFielderCatchData(a_catching, a_value)
    }
public partial class CBattingSelectionPage : CUIPage { 
        public delegate void NextCallBackReceiver(int aFirstIndexInList, int aSecondIndexInList); // 1x e.g. CBattingSelectionState.cs:39 new CBattingSelectionPage.NextCallBackReceiver(NextCa
        public void CreateBattingSelectionPlayersGrid(NextCallBackReceiver batsmanSelected) { throw new System.NotImplementedException(); } // 3x e.g. CBattingSelectionState.cs:39 lPage.CreateBattingSelectionPlayersGrid( new CBatting
    }
public partial class CPurchaseCommonFlowPage : CUIPage { 
        public void ActivatePopup(global::CDynamicPopupPurchaseHandler.EShowPopupType purchaseSuccessful, global::CDynamicPopupPurchaseHandler.EPurchaseType none, string empty, int a3) { throw new System.NotImplementedException(); } // 2x e.g. CDynamicPopupPurchaseHandler.cs:245 (a_Page as CPurchaseCommonFlowPage).ActivatePo
        public static global::CPurchaseCommonFlowPage Instance; // 1x e.g. CPromoBuyGoldPopup.cs:54 CPurchaseCommonFlowPage.Instance.m_GoldTabValues
        public void ShowPopupOfType(global::CDynamicPopupPurchaseHandler.EShowPopupType a_PopupTypeToShow, global::CDynamicPopupPurchaseHandler.EPurchaseType a_PurchaseType) { throw new System.NotImplementedException(); } // method group for CDynamicPopupPurchaseHandler.PurchaseItemButtonClicked // 2x e.g. CPromoBuyGoldPopup.cs:112 purchaseCommonFlowPage.ShowPopupOfType
    
        public global::CTabValues m_GoldTabValues; // 1x e.g. CPromoBuyGoldPopup.cs:54 this.m_GoldTabValues = CPurchaseCommonFlowPage.Instance.m
    }
public partial class CRunningControlPage : CUIPage { 
        public void DisableCollider() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:55 ((CRunningControlPage)GameUIManager.GetPageByEnum(CUIPage.EUIPageId
        public void EnableCollider() { throw new System.NotImplementedException(); } // 3x e.g. CGameFSM.cs:80 ((CRunningControlPage)GameUIManager.GetPageByEnum(CUIPage.EUIPageId
    }
public partial class CMainMenuPage : CUIPage { 
        public void UpdateDailyObjectives(global::UNNAMED_UserObjectivesData userObjectivesData, object a1) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:730 mainMenuPage.UpdateDailyObjectives(CUserProfileRC.Instance.UserObj
        public void SetUpMainMenu(global::UNNAMED_UserObjectivesData userObjectivesData, object a1) { throw new System.NotImplementedException(); } // 1x e.g. CMainMenuState.cs:95 mainMenuPage.SetUpMainMenu(CUserProfileRC.Instance.UserObject
    }
public partial class CMultiplayerTeamSelectPage : CUIPage { 
        public void SetUpTopBar() { throw new System.NotImplementedException(); } // 1x e.g. CMultiplayerTeamSelectState.cs:53 page.SetUpTopBar()
    }
public partial class COverCompleteIndicator : CUIPage { 
        public void SetValues(global::System.Action onCloseClicked, int m_OverNumber, string m_OldBowlerName, string m_OldBowlerType, int m_RunsThisOver, int m_WicketsThisOver, int m_NoBallsThisOver, int m_WideBallsThisOver, string m_NewBowlerName, string m_NewBowlerType, int m_TotalRunsInThisOver, int m_ByesThisOver) { throw new System.NotImplementedException(); } // 1x e.g. COverCompleteIndicatorState.cs:62 page1.SetValues(OnCloseClicked, m_OverNumber, m_
    }
public partial class CDRSPopup : RI_UIPage { 
        public void OnDRS_SetText(string m_TeamName, int battingReview, string m_TeamName2, int bowlingReview) { throw new System.NotImplementedException(); } // 2x e.g. CDRSState.cs:39 aDRSPopup.OnDRS_SetText (GameFSM.MatchScoreManager.m_UserMatchData
    }
public partial class CDRSInfoPage : RI_UIPage { 
        public global::CBallDataVO lastballdata; // 1x e.g. CDRSState.cs:72 pODRSpage.lastballdata = lastballdata
    }
public partial class CBowlingNoBallControlPage : CUIPage { 
        public void SetNewCancelTop(int m_percentDeadZone) { throw new System.NotImplementedException(); } // 1x e.g. CBowlingNoBallControlState.cs:68 m_page.SetNewCancelTop(m_percentDeadZone)
        public global::UISprite m_CancelZoneSprite; // 1x e.g. CBowlingNoBallControlState.cs:71 m_page.m_CancelZoneSprite.height
        public global::UISprite m_DeadZoneSprite; // 1x e.g. CBowlingNoBallControlState.cs:72 m_page.m_DeadZoneSprite.height
        public global::CBowlingNoBallControlState m_State; // 1x e.g. CBowlingNoBallControlState.cs:88 m_page.m_State = this
        public void DisableCollider() { throw new System.NotImplementedException(); } // 1x e.g. CBowlingNoBallControlState.cs:95 m_page.DisableCollider()
        public void UpdatePointer(int a0, float a1) { throw new System.NotImplementedException(); } // 4x e.g. CBowlingNoBallControlState.cs:130 m_page.UpdatePointer(1 , GetPercentage(1 , m_Bow
        public void EnableCollider() { throw new System.NotImplementedException(); } // 1x e.g. CBowlingNoBallControlState.cs:144 m_page.EnableCollider()
    }
public partial class CBattingControlPage : CUIPage { 
        public global::UITweener m_ShotTween; // 1x e.g. CBallBowlingProjectile.cs:376 lBattingControlPage.m_ShotTween.duration
        public void EnableShotButtons() { throw new System.NotImplementedException(); } // 1x e.g. CBallBowlingProjectile.cs:377 lBattingControlPage.EnableShotButtons()
    
        public void DisableAngleSelectionArrowAndShotButtons() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:1256 (lBattingControlUI as CBattingControlPage).DisableAngle
    }
public partial class CBatsmanExitPage : CUIPage { 
        public delegate void ClickCallBack(); // 1x e.g. CBatsmanExit.cs:42 new CBatsmanExitPage.ClickCallBack(NextPressed)
        public void SetCallBack(global::CBatsmanExitPage.ClickCallBack a0) { throw new System.NotImplementedException(); } // 1x e.g. CBatsmanExit.cs:42 (page as CBatsmanExitPage).SetCallBack(new CBatsmanExitPage.Cli
    }
public partial class CBatsmanEntryPage : CUIPage { 
        public delegate void ClickCallBack(); // 1x e.g. CBatsmanEntry.cs:38 new CBatsmanEntryPage.ClickCallBack(OnSkipCalled)
        public void SetCallBack(global::CBatsmanEntryPage.ClickCallBack a0) { throw new System.NotImplementedException(); } // 1x e.g. CBatsmanEntry.cs:38 (page as CBatsmanEntryPage).SetCallBack(new CBatsmanEntryPage.
    }
public partial class CWorldTourProgressionTrophySelectPage : CUIPage { 
        public void SetUpTopBar() { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionTrophySelectState.cs:49 trophySelect.SetUpTopBar()
    }
public partial class CWorldTourProgressionTrophyFixturesPage : CUIPage { }
public partial class CWorldTourProgressionTeamSelectPage : CUIPage { 
        public void SetUpTopBar() { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionTeamSelectState.cs:41 playerSelect.SetUpTopBar()
        public void SetSelectedTeamListener(global::System.Action playerCardSelected) { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionTeamSelectState.cs:42 playerSelect.SetSelectedTeamListener(Pl
        public void SetWorlTourPlayListener(global::System.Action worlTourPlayClicked) { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionTeamSelectState.cs:43 playerSelect.SetWorlTourPlayListener(Wo
    }
public partial class CWorldTourAndCupResultsPage : CUIPage { 
        public static global::CWorldTourAndCupResultsPage instance; // 3x e.g. cBattingFtue.cs:41 CWorldTourAndCupResultsPage.instance.showPanelScoreCard
        public void SetNextCallBack(global::System.Action onNextPressed) { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionResultsState.cs:73 worldTour.SetNextCallBack(OnNextPressed)
        public void SetAnimationCompleteCallBack(global::System.Action onAnimationComplete) { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionResultsState.cs:74 worldTour.SetAnimationCompleteCallBack(OnA
        public void SetUpWorldTourResults(global::CWorldTourTeam.EMatchStatus matchResult, string a1) { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionResultsState.cs:76 worldTour.SetUpWorldTourResults(GameFSM.Ma
    
        public void showPanelScoreCard() { throw new System.NotImplementedException(); } // 3x e.g. cBowlingFtue.cs:41 CWorldTourAndCupResultsPage.instance.showPanelScoreCard()
    }
public partial class CLoadingPage : CUIPage { 
        public global::UILabel m_LoadingText; // 1x e.g. CNetworkLoadingState.cs:108 (loadingPageObj as CLoadingPage).m_LoadingText.gameObj
    }
public partial class CTeamManagementNewPage : CUIPage { 
        public static global::CTeamManagementNewPage Instance; // 1x e.g. CGameFSM.cs:462 CTeamManagementNewPage.Instance.ShowCardCatalogue
    
        public void ShowCardCatalogue() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:462 CTeamManagementNewPage.Instance.ShowCardCatalogue()
    }
public partial class CRewardSelectionPage : CUIPage { 
        public static global::CRewardSelectionPage Instance; // 1x e.g. cWorldTourProgressionResultsState.cs:116 CRewardSelectionPage.Instance.RemoveRewar
    
        public void RemoveRewardPanel() { throw new System.NotImplementedException(); } // 1x e.g. cWorldTourProgressionResultsState.cs:116 CRewardSelectionPage.Instance.RemoveRewar
    }
public partial class COpponetSelectionAndLocationPage : CUIPage { 
        public static void SetTeamSprite(int m_TeamId, global::UI2DSprite m_TeamSprite) { throw new System.NotImplementedException(); } // 2x e.g. CSuperStarOfTheDayCards.cs:205 COpponetSelectionAndLocationPage.SetTeamSprite(cpDa
    }
public partial class CMultiplayerPage : CUIPage { 
        public static global::CMultiplayerPage Instance; // 7x e.g. CMultiplayerChallengersList.cs:98 CMultiplayerPage.Instance.LoadChallangersDataSuc
        public static bool CanChallangeToPlayer; // 1x e.g. CMultiplayerLeaderBoardRecord.cs:47 if (CMultiplayerPage.CanChallangeToPlayer) { i
        public static string getEncodedInt(int a0) { throw new System.NotImplementedException(); } // 3x e.g. StorageManager.cs:506 CMultiplayerPage.getEncodedInt(0)
    
        public void LoadChallangersDataSuccessfully() { throw new System.NotImplementedException(); } // 1x e.g. CMultiplayerChallengersList.cs:98 CMultiplayerPage.Instance.LoadChallangersDataSuc
        public void ShowChallangeLimitPopup() { throw new System.NotImplementedException(); } // 1x e.g. CMultiplayerLeaderBoardRecord.cs:43 CMultiplayerPage.Instance.ShowChallangeLimitPo
        public float /*numeric?*/ MatchFee; // 1x e.g. CMultiplayerLeaderBoardRecord.cs:49 CMultiplayerPage.Instance.MatchFee <= Singleto
        public void LoadUserPlayingTeam(string m_TeamName, double m_Score, int m_Rank) { throw new System.NotImplementedException(); } // 1x e.g. CMultiplayerLeaderBoardRecord.cs:50 CMultiplayerPage.Instance.LoadUserPlayingTeam(
        public void ShowBuySilverPopup() { throw new System.NotImplementedException(); } // 1x e.g. CMultiplayerLeaderBoardRecord.cs:52 CMultiplayerPage.Instance.ShowBuySilverPopup()
        public void ShowChallangeClosePopup() { throw new System.NotImplementedException(); } // 1x e.g. CMultiplayerLeaderBoardRecord.cs:56 CMultiplayerPage.Instance.ShowChallangeClosePo
        public string OpponentName; // 1x e.g. CMultiplayerLeaderboard.cs:197 CMultiplayerPage.Instance.OpponentName
    }
public partial class CStorePanel : CUIPage { }
public partial class CStadiumSelectionUI : UnityEngine.MonoBehaviour { }
public partial class CStadiumControl : UnityEngine.MonoBehaviour { }
public partial class CPlayerTileTeamManagement : UnityEngine.MonoBehaviour { 
        public global::UnityEngine.UI.Text m_playerOverall; // 2x e.g. CTeamManagement.cs:85 _playingEleven[element].m_playerOverall.text
        public int m_id; // 6x e.g. CTeamManagement.cs:87 _playingEleven[element].m_id = id
        public global::UnityEngine.UI.Image m_Image; // 2x e.g. CTeamManagement.cs:88 _playingEleven[element].m_Image.sprite
        public global::UnityEngine.UI.Image m_playerType; // 2x e.g. CTeamManagement.cs:89 _playingEleven[element].m_playerType.sprite
        public global::UnityEngine.UI.Text m_playerFirstName; // 2x e.g. CTeamManagement.cs:93 _playingEleven[element].m_playerFirstName.text
        public global::UnityEngine.UI.Text m_playerLastName; // 2x e.g. CTeamManagement.cs:94 _playingEleven[element].m_playerLastName.text
        public global::UnityEngine.GameObject airplaneImage; // 2x e.g. CTeamManagement.cs:95 _playingEleven[element].airplaneImage.SetActive
        public global::CTeamManagement _cTeamManagementRef; // 3x e.g. CTeamManagement.cs:161 _tileRef._cTeamManagementRef = this
        public global::UnityEngine.GameObject buttonHolder; // 5x e.g. CTeamManagement.cs:163 _tileRef.buttonHolder
        public global::UnityEngine.GameObject swapButton; // 2x e.g. CTeamManagement.cs:182 _tileRef.swapButton.SetActive
    }
public partial class CPlayerTileSubstituteManagement : UnityEngine.MonoBehaviour { 
        public int m_id; // 1x e.g. CTeamManagement.cs:315 _obj.m_id.ToString
    }
public partial class CFTUEStarterPackTap : CUIPage { 
        public void SetListener(global::System.Action tapToOpenClicked) { throw new System.NotImplementedException(); } // 1x e.g. CFTUEStarterPackState.cs:49 (page as CFTUEStarterPackTap).SetListener(TapToOpenCli
    }
public partial class CFTUEStarterPackOpen : CUIPage { 
        public void SetListener(global::System.Action openClicked) { throw new System.NotImplementedException(); } // 1x e.g. CFTUEStarterPackState.cs:72 (page as CFTUEStarterPackOpen).SetListener(OpenClicked
    }
public partial class CStoreState : CGameState { 
        public enum StartPage { Silver, } // 1x e.g. CSuperStarOfTheDay.cs:236 CStoreState.StartPage.Silver
    
        public void SetDirectlyFor(global::CStoreState.StartPage silver) { throw new System.NotImplementedException(); } // 1x e.g. CSuperStarOfTheDay.cs:236 CGameFSM.Instance.GetStateByTransitionEvent<CStoreState>
    }
