// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- match / score data
public partial class CMatchScoreManager { 
        public static global::CMatchScoreManager GetMatchScoreManagerInstance() { throw new System.NotImplementedException(); } // 16x e.g. CBatsman.cs:300 CMatchScoreManager.GetMatchScoreManagerInstance()
        public global::CMatchDataVO m_UserMatchData; // 39x e.g. CBowlingSelectionState.cs:35 CGameModuleHandler.Instance.MatchScoreManager.m_User
        public global::System.Collections.Generic.List<global::CBallDataVO> BallDataVO; // 3x e.g. CDRSState.cs:64 m_balldata = CGameModuleHandler.Instance.MatchScoreManager.BallDat
        public global::CMatchDataVO m_OpponentMatchData; // 29x e.g. CMatchData.cs:66 m_OpponentMatchData = mgr.m_OpponentMatchData
        public global::System.Collections.Generic.List<string> m_CurrentOverData; // 6x e.g. CMatchData.cs:68 CurrentOverData = mgr.m_CurrentOverData
        public string m_CurrentRunRate; // 1x e.g. CMatchData.cs:69 m_CurrentRunRate = mgr.m_CurrentRunRate
        public string m_TargetRunRate; // 1x e.g. CMatchData.cs:70 m_TargetRunRate = mgr.m_TargetRunRate
        public global::System.Collections.Generic.List<global::CPartnership> m_lstOfPartnership; // 4x e.g. CMatchData.cs:71 m_lstOfPartnership = mgr.m_lstOfPartnership
        public global::System.Collections.Generic.Dictionary<int, int> m_ListHattrickCheck; // 1x e.g. CMatchData.cs:72 m_ListHattrickCheck = mgr.m_ListHattrickCheck
        public global::CWorldTourTeam.EMatchStatus MatchResult; // 2x e.g. CMatchData.cs:73 MatchResult = mgr.MatchResult
        public string MatchResultDescription; // 1x e.g. CMatchData.cs:74 MatchResultDescription = mgr.MatchResultDescription
        public void ResetThisOverData() { throw new System.NotImplementedException(); } // 5x e.g. CGameModuleHandler.cs:1418 MatchScoreManager.ResetThisOverData()
        public float GetTotalScore() { throw new System.NotImplementedException(); } // 6x e.g. CGameModuleHandler.cs:1880 MatchScoreManager.GetTotalScore()
        public float /*numeric?*/ GetTargetScore() { throw new System.NotImplementedException(); } // 3x e.g. CGameModuleHandler.cs:1880 MatchScoreManager.GetTargetScore()
        public int GetTotalWickets() { throw new System.NotImplementedException(); } // 8x e.g. CGameModuleHandler.cs:1880 MatchScoreManager.GetTotalWickets()
        public int /*also:string,float*/ GetTotalBalls() { throw new System.NotImplementedException(); } // 14x e.g. CGameModuleHandler.cs:1880 MatchScoreManager.GetTotalBalls()
        public bool ISWicketOnLastBall() { throw new System.NotImplementedException(); } // 4x e.g. CGameModuleHandler.cs:2358 MatchScoreManager.ISWicketOnLastBall()
        public void ResetAfterInningData() { throw new System.NotImplementedException(); } // 1x e.g. CGameModuleHandler.cs:2797 MatchScoreManager.ResetAfterInningData()
        public global::System.Collections.Generic.List<global::CBallDataVO> GetBallData(int a_teamID) { throw new System.NotImplementedException(); } // 1x e.g. CNewWinLosePage.cs:670 t_MatchScoreManager.GetBallData(a_teamID)
        public void SetMatchResult() { throw new System.NotImplementedException(); } // 1x e.g. CResultState.cs:32 matchScoreManager.SetMatchResult()
        public void SetLiveScenarioResult() { throw new System.NotImplementedException(); } // 1x e.g. CResultState.cs:45 matchScoreManager.SetLiveScenarioResult()
        public void SetQuikMatchResult() { throw new System.NotImplementedException(); } // 1x e.g. CResultState.cs:52 matchScoreManager.SetQuikMatchResult()
        public void SetIPLTournamentResult() { throw new System.NotImplementedException(); } // 1x e.g. CResultState.cs:56 matchScoreManager.SetIPLTournamentResult()
    
        public string dmo_batsmanGrid; // 1x e.g. CBatsman.cs:300 CMatchScoreManager.GetMatchScoreManagerInstance().dmo_batsmanGrid 
        public void TestOverComplete() { throw new System.NotImplementedException(); } // 1x e.g. CBeforeResetForNextBall.cs:162 GameFSM.MatchScoreManager.TestOverComplete()
        public void GameEventTesting() { throw new System.NotImplementedException(); } // 1x e.g. CBeforeResetForNextBall.cs:340 CMatchScoreManager.GetMatchScoreManagerInstance().G
        public string dmo_accuracy; // 1x e.g. CBowlingControlState.cs:91 CMatchScoreManager.GetMatchScoreManagerInstance().dmo_a
        public void SetCurrentBallData() { throw new System.NotImplementedException(); } // 1x e.g. CBeforeResetForNextBall.cs:1953 CGameFSM.Instance.MatchScoreManager.SetCurrentBall
        public int dmo_row; // 1x e.g. CBowlingModuleHandler.cs:931 CMatchScoreManager.GetMatchScoreManagerInstance().dmo
        public int dmo_col; // 1x e.g. CBowlingModuleHandler.cs:932 CMatchScoreManager.GetMatchScoreManagerInstance().dmo
        public string dmo_bowlerType; // 1x e.g. CBowlingModuleHandler.cs:1100 CMatchScoreManager.GetMatchScoreManagerInstance().dm
        public string dmo_bowlerHand; // 1x e.g. CBowlingModuleHandler.cs:1101 CMatchScoreManager.GetMatchScoreManagerInstance().dm
        public string dmo_bowlerTier; // 1x e.g. CBowlingModuleHandler.cs:1102 CMatchScoreManager.GetMatchScoreManagerInstance().dm
        public global::CTeamDataVO GetWicketKeeperFromTheList(global::System.Collections.Generic.List<global::CTeamDataVO> m_TeamData) { throw new System.NotImplementedException(); } // 2x e.g. CFieldingModuleHandler.cs:177 CGameFSM.Instance.MatchScoreManager.GetWicketKeeperF
        public void ResumeMatch(global::CMatchData matchData) { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:130 MatchScoreManager.ResumeMatch(matchData)
        public void InitialiseTeams() { throw new System.NotImplementedException(); } // 1x e.g. CGameFSM.cs:176 MatchScoreManager.InitialiseTeams()
        public void SetDebugPlayerData() { throw new System.NotImplementedException(); } // 4x e.g. CNewBattingControlPage.cs:625 CMatchScoreManager.GetMatchScoreManagerInstance ().S
        public void RunRateCalculations() { throw new System.NotImplementedException(); } // 1x e.g. CNewInGameScoreHud.cs:240 CGameFSM.Instance.MatchScoreManager.RunRateCalculations(
        public void setDataForStrikerAndNonStriker() { throw new System.NotImplementedException(); } // 1x e.g. CNewInGameScoreHud.cs:461 CMatchScoreManager.GetMatchScoreManagerInstance().setDat
        public int GetRunsThisOver() { throw new System.NotImplementedException(); } // 1x e.g. COverCompleteIndicatorState.cs:125 GameFSM.MatchScoreManager.GetRunsThisOver()
        public int GetWicketsThisOver() { throw new System.NotImplementedException(); } // 1x e.g. COverCompleteIndicatorState.cs:126 GameFSM.MatchScoreManager.GetWicketsThisOver()
        public int GetNoBallsThisOver() { throw new System.NotImplementedException(); } // 1x e.g. COverCompleteIndicatorState.cs:127 GameFSM.MatchScoreManager.GetNoBallsThisOver()
        public int GetWideThisOver() { throw new System.NotImplementedException(); } // 1x e.g. COverCompleteIndicatorState.cs:128 GameFSM.MatchScoreManager.GetWideThisOver()
        public int GetByesThisOver() { throw new System.NotImplementedException(); } // 1x e.g. COverCompleteIndicatorState.cs:129 GameFSM.MatchScoreManager.GetByesThisOver()
        public void RestartTournament() { throw new System.NotImplementedException(); } // 1x e.g. CRestTournament.cs:49 GameFSM.MatchScoreManager.RestartTournament()
    }
public partial class COvers { 
        public int m_NumberOfOver; // 19x e.g. CGameFSM.cs:192 6 * a_OversCout.m_NumberOfOver
        public int m_PowerPlayOver; // 18x e.g. CGameFSM.cs:194 CGameSettings.PowerPlayOvers = a_OversCout.m_PowerPlayOver
    }
public partial class CInning { 
        public void AddBattingPlayerData() { throw new System.NotImplementedException(); } // 4x e.g. CIPLMatchData.cs:89 data.FirstInningData.AddBattingPlayerData ()
        public void AddBowlingPlayerData() { throw new System.NotImplementedException(); } // 4x e.g. CIPLMatchData.cs:90 data.FirstInningData.AddBowlingPlayerData ()
        public void Init() { throw new System.NotImplementedException(); } // 2x e.g. CIPLMatchData.cs:94 data.FirstInningData.Init()
        public void SetCurrentBowlerAndBatsman(global::CIPLMatchData data) { throw new System.NotImplementedException(); } // 2x e.g. CIPLMatchData.cs:97 data.FirstInningData.SetCurrentBowlerAndBatsman (data)
        public void GetUserMatchStatus(global::CIPLMatchData data) { throw new System.NotImplementedException(); } // 2x e.g. CIPLMatchData.cs:100 data.FirstInningData.GetUserMatchStatus(data)
        public bool CurrentPlayingInning; // 1x e.g. CIPLMatchData.cs:105 data.FirstInningData.CurrentPlayingInning == true
        public object /*?vs-null*/ BattingPlayers; // 2x e.g. CMatchData.cs:174 data.FirstInningData.BattingPlayers != null
        public object /*?vs-null*/ BowlingPlayers; // 2x e.g. CMatchData.cs:174 data.FirstInningData.BowlingPlayers != null
        public float /*numeric?*/ TotalWickets; // 2x e.g. CGameModuleHandler.cs:2501 MatchScoreManager.GetTotalWickets() - lCurrentLSData.Fi
        public float /*numeric?*/ TotalRuns; // 2x e.g. CGameModuleHandler.cs:2509 MatchScoreManager.GetTotalScore() - lCurrentLSData.Firs
        public global::System.Collections.Generic.List<global::CInningBatsmanPlayer> GetBattingPlayers; // 2x e.g. COverStrip.cs:91 foreach(CInningBatsmanPlayer player in data.FirstInningData.GetBa
        public global::System.Collections.Generic.List<global::CInningBowlerPlayer> GetBowlingPlayers; // 2x e.g. COverStrip.cs:106 foreach(CInningBowlerPlayer player in data.FirstInningData.GetBo
    }
public partial class CInningData { 
        public int userTeamID; // 2x e.g. CIPLMatchData.cs:81 CGameFSM.Instance.UserTeamID = data.MatchData.userTeamID
        public int opponentTeamID; // 2x e.g. CIPLMatchData.cs:82 CGameFSM.Instance.OppositionTeamID = data.MatchData.opponentTe
        public int totalRunsRemaining; // 14x e.g. CIPLMatchData.cs:84 CGameSettings.LiveScenarioTargetScore = data.MatchData.totalR
        public int totalWicketsRemaining; // 20x e.g. CIPLMatchData.cs:85 CGameSettings.LiveScenarioTargetWicket = data.MatchData.total
        public int totalBallsRemaining; // 1x e.g. CIPLMatchData.cs:117 CGameSettings.MaxBallToLoopAGame = data.MatchData.totalBallsR
    }
public partial class CInningBatsmanPlayer { 
        public string status; // 8x e.g. COverStrip.cs:95 player.status == "x1"
        public string playerID; // 4x e.g. COverStrip.cs:97 player.playerID
    }
public partial class CInningBowlerPlayer { 
        public string status; // 4x e.g. COverStrip.cs:108 player.status == "x"
        public string playerID; // 2x e.g. COverStrip.cs:110 player.playerID
    }
public partial class CPartnership { }
public partial class CThisOverBallData { 
        public global::UnityEngine.GameObject gameObject; // 3x e.g. CNewInGameScoreHud.cs:188 m_listOfLastOver[i].gameObject.SetActive
        public global::UILabel m_NewBallTxt; // 3x e.g. CNewInGameScoreHud.cs:189 m_listOfLastOver[i].m_NewBallTxt.text
        public global::UISprite m_NewRedSprite; // 2x e.g. CNewInGameScoreHud.cs:347 m_listOfLastOver[i].m_NewRedSprite.gameObject
    }
public partial class CIGTeam { 
        public enum ETeamDifficulty { Beginner, Amateur, SemiPro, Pro, WorldClass, } // 12x e.g. CIGModelPlayer.cs:691 CIGTeam.ETeamDifficulty a_MatchType
        public enum ETeamLevelDifficulty {  } // 4x e.g. CIGModelPlayer.cs:988 CIGTeam.ETeamLevelDifficulty a_MatchType
        public string m_strTeamName; // 5x e.g. CBowlingModuleHandler.cs:368 aData.m_TeamFullName = aIGTeam.m_strTeamName
        public string m_strAssetExtension; // 1x e.g. CBowlingModuleHandler.cs:369 aData.m_strDressName = aIGTeam.m_strAssetExtension
        public string m_strScroeBoardName; // 1x e.g. CBowlingModuleHandler.cs:370 aData.m_TeamName = aIGTeam.m_strScroeBoardName
        public global::System.Collections.Generic.List<global::CIGModelPlayer> m_lstOfIDPlayer; // 1x e.g. CFirstInningEntryState.cs:97 currentTeam.m_lstOfIDPlayer[0]
        public enum ETeamModeType { IPL, } // 1x e.g. CNewOpponetSelectionAndLocationPage.cs:39 CIGTeam.ETeamModeType.IPL
        public int m_iID; // 8x e.g. CNewOpponetSelectionAndLocationPage.cs:55 item.m_iID == playerTeamId
        public string TeamLevelDifficulty; // 1x e.g. CPauseMenuPage.cs:332 uservalue + "_" + matchScoreManager.m_UserMatchData.m_TotalW
    
        public global::UnityEngine.Sprite m_teamIcon; // 59x e.g. CFixtureStrip.cs:29 m_team01_Icon.sprite = CGameFSM.Instance.m_TeamData.GetTeamBy
    
        public global::CIGTeam.ETeamModeType m_ModeType; // 1x e.g. CNewOpponetSelectionAndLocationPage.cs:39 CGameFSM.Instance.TeamData.ListOfTeams[i
    }
public partial class CDataDiloging { 
        public partial class SBallDeliveryDetails { public enum EShotType { m_GroundShot, } } // 1x e.g. CReplayState.cs:149 CDataDiloging.SBallDeliveryDetails.EShotType
    }
public static partial class CDataWDS { 
        public static void OnBatsmanExit() { throw new System.NotImplementedException(); } // 1x e.g. CBatsmanExit.cs:35 CDataWDS.OnBatsmanExit()
        public static void OnFirstIningStart() { throw new System.NotImplementedException(); } // 1x e.g. CFirstInningEntryState.cs:57 CDataWDS.OnFirstIningStart()
        public static void OnOverComplete() { throw new System.NotImplementedException(); } // 1x e.g. COverCompleteIndicatorState.cs:39 CDataWDS.OnOverComplete()
        public static void OnFirstInningComplete() { throw new System.NotImplementedException(); } // 1x e.g. CSecondInningEntryState.cs:30 CDataWDS.OnFirstInningComplete()
        public static object /*?arg-unknown*/ m_UserTeamId; // 1x e.g. CSceneLoadingHandler.cs:889 CDataWDS.m_UserTeamId
        public static object /*?arg-unknown*/ m_opponentTeamId; // 1x e.g. CSceneLoadingHandler.cs:889 CDataWDS.m_opponentTeamId
    }
