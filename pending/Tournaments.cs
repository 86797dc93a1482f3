// Declarations of the game's own classes and members that no file defines yet, inferred from
// their callers (../shared/gaps.md lists the same, with every user). Nothing here is written:
// each body throws NotImplementedException, and each comment names the callers it came from.
// When a class is written for real, in its own file beside the game's code, it leaves this file;
// the game is whole when this file is gone.
#pragma warning disable
using System;
using System.Collections;
using System.Collections.Generic;
// ---- tournaments / events / progression
public partial class CWorldTour { 
    
        public global::System.Collections.Generic.List<global::CSeason> m_lstOfSeason; // 1x e.g. CFixturePage.cs:102 foreach (CSeason season in GameFSM.m_CurrentIPLTour.m_lstOfSea
    
        public int TotalTrophyCount; // 1x e.g. CGameFSM.cs:365 m_CurrentTourData.Tour.TotalTrophyCount = lTotalTrophyCount
        public int TrophyWonCount; // 1x e.g. CGameFSM.cs:366 m_CurrentTourData.Tour.TrophyWonCount = lTrophyWonCount
        public string GetSeasonString() { throw new System.NotImplementedException(); } // 5x e.g. StorageManager.cs:487 CGameFSM.Instance.WorldTourData.Tour.GetSeasonString ()
        public string GetFixtureString() { throw new System.NotImplementedException(); } // 5x e.g. StorageManager.cs:488 CGameFSM.Instance.WorldTourData.Tour.GetFixtureString ()
        public string GetFixtureTeamString() { throw new System.NotImplementedException(); } // 5x e.g. StorageManager.cs:489 CGameFSM.Instance.WorldTourData.Tour.GetFixtureTeamString ()
        public string WorldCupGroupStageTeamObjectToCSVJSON() { throw new System.NotImplementedException(); } // 3x e.g. StorageManager.cs:493 CGameFSM.Instance.WorldCupData.Tour.WorldCupGroupStageTeamOb
        public string WorldCupQualifiersTeamObjectToCSVJSON() { throw new System.NotImplementedException(); } // 3x e.g. StorageManager.cs:494 CGameFSM.Instance.WorldCupData.Tour.WorldCupQualifiersTeamOb
        public string WorldCupSemiFinalsTeamObjectToCSVJSON() { throw new System.NotImplementedException(); } // 3x e.g. StorageManager.cs:495 CGameFSM.Instance.WorldCupData.Tour.WorldCupSemiFinalsTeamOb
        public string WorldCupFinalsTeamObjectToCSVJSON() { throw new System.NotImplementedException(); } // 3x e.g. StorageManager.cs:496 CGameFSM.Instance.WorldCupData.Tour.WorldCupFinalsTeamObject
    }
public partial class CWorldTourTeam { 
        public enum EMatchStatus { NOT_STARTED, WIN, LOSE, DRAW, NONE, OnGoing, NotPlayed, } // 18x e.g. CMatchData.cs:19 CWorldTourTeam.EMatchStatus MatchResult
        public int m_team1ID; // 34x e.g. CFixtureStrip.cs:26 TeamId_01 = team.m_team1ID
        public int m_team2ID; // 28x e.g. CFixtureStrip.cs:28 TeamId_02 = team.m_team2ID
        public global::CWorldTourTeam.EMatchStatus m_MatchStatus; // 9x e.g. CFixturePage.cs:115 team.m_MatchStatus != CWorldTourTeam.EMatchStatus.NOT_STARTED
        public int m_winningTeamID; // 2x e.g. CFixturePage.cs:188 team.m_winningTeamID == team.m_team1ID
        public float m_RunRate; // 8x e.g. CFixturePage.cs:192 ts1.Runrate += team.m_RunRate
        public string m_Date; // 5x e.g. CFixturePage.cs:487 Strip.m_MatchDate.text = team.m_Date
    
        public int m_iID; // 12x e.g. CFixturePage.cs:611 CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 100
    }
public partial class WorldTourInfo { 
        public object /*?,assign-to-unknown*/ m_CountryName; // 4x e.g. DefaultWorldTourMatchInfoData.cs:42 w.m_CountryName = winfo.m_CountryName
        public object /*?,assign-to-unknown*/ m_MatchId; // 4x e.g. DefaultWorldTourMatchInfoData.cs:43 w.m_MatchId = winfo.m_MatchId
        public global::COvers m_Overs; // 4x e.g. DefaultWorldTourMatchInfoData.cs:44 w.m_Overs = winfo.m_Overs
        public object /*?,assign-to-unknown*/ m_MatchDifficulty; // 4x e.g. DefaultWorldTourMatchInfoData.cs:45 w.m_MatchDifficulty = winfo.m_MatchDifficulty
        public object /*?,assign-to-unknown*/ m_CountryId; // 4x e.g. DefaultWorldTourMatchInfoData.cs:46 w.m_CountryId = winfo.m_CountryId
        public object /*?,assign-to-unknown*/ m_NumberOfPlayerRequire; // 4x e.g. DefaultWorldTourMatchInfoData.cs:47 w.m_NumberOfPlayerRequire = winfo.m_NumberOfPl
    }
public partial class CFixtures { 
        public int m_iID; // 7x e.g. CFixturePage.cs:113 fixture.m_iID == 0
        public global::System.Collections.Generic.List<global::CWorldTourTeam> m_lstOfTeam; // 14x e.g. CFixturePage.cs:114 foreach (CWorldTourTeam team in fixture.m_lstOfTeam) { if(tea
        public int m_MatchPlayed; // 6x e.g. CGameFSM.cs:314 fixtureData.m_MatchPlayed = 0
        public int m_MatchWon; // 2x e.g. CGameFSM.cs:315 fixtureData.m_MatchWon = 0
        public int m_MatchDrawn; // 2x e.g. CGameFSM.cs:316 fixtureData.m_MatchDrawn = 0
        public int UserPointForFixture; // 4x e.g. CGameFSM.cs:317 fixtureData.UserPointForFixture = 0
        public float /*numeric?*/ m_iMinimumPoints; // 1x e.g. CGameFSM.cs:344 fixtureData.UserPointForFixture >= fixtureData.m_iMinimumPoints
        public bool m_bCompleted; // 5x e.g. CGameFSM.cs:346 fixtureData.m_bCompleted = true
        public int m_iUserPointForFixture; // 1x e.g. CGameFSM.cs:354 seasonData.SeasonPointsEarned += fixtureData.m_iUserPointForFixtur
        public string m_strFixtureName; // 2x e.g. CFixturePage.cs:540 Strip.m_MatchHeader.text = fixture.m_strFixtureName
    }
public partial class CSeason { 
        public int m_iID; // 2x e.g. CFixturePage.cs:103 season.m_iID == 1
        public global::System.Collections.Generic.List<global::CFixtures> m_lstOfFixtures; // 4x e.g. CFixturePage.cs:105 GameFSM.m_lstOfFixtures = season.m_lstOfFixtures
        public int SeasonPointsEarned; // 2x e.g. CGameFSM.cs:310 seasonData.SeasonPointsEarned = 0
        public int SeasonTotalPoints; // 2x e.g. CGameFSM.cs:311 seasonData.SeasonTotalPoints = 0
    }
public partial class CEventBase { 
        public void Initilise(global::JSON a_objJSON) { throw new System.NotImplementedException(); } // 1x e.g. EventsData.cs:62 l_objInstance.Initilise (a_objJSON)
    }
public partial class CEventRewardTypes { }
public partial class CEventLeaderBoardData { }
public partial class CEventEntryCriteria { }
public partial class CLevelingModule { }
public partial class CTeamStrengthManager { 
        public static global::CTeamStrengthManager teamStrengthManager; // 6x e.g. CBowlingSelectionPage.cs:45 CTeamStrengthManager.teamStrengthManager.setTeamStreng
    
        public int getMyteamStrength() { throw new System.NotImplementedException(); } // 3x e.g. CBowlingSelectionPage.cs:45 CTeamStrengthManager.teamStrengthManager.getMyteamStre
        public void setTeamStrengthParamaters(int a0, int a1) { throw new System.NotImplementedException(); } // 3x e.g. CBowlingSelectionPage.cs:45 CTeamStrengthManager.teamStrengthManager.setTeamStreng
        public void setTeamStrengthParamaters(int a0) { throw new System.NotImplementedException(); } // 3x e.g. CBowlingSelectionPage.cs:45 CTeamStrengthManager.teamStrengthManager.setTeamStreng
    }
public partial class CTeamUpgradeManagement { 
        public void onClickUpgradeTeam(global::CTeamUpgrade a0) { throw new System.NotImplementedException(); } // 1x e.g. CTeamUpgrade.cs:66 _cTeamUpgradeManagementRef.onClickUpgradeTeam(this)
    }
public partial class CCardData { }
public partial class CCardLevel { 
        public global::CIGTeam.ETeamLevelDifficulty m_eTeamLevel; // 3x e.g. CIGModelPlayer.cs:1003 cl.m_eTeamLevel == a_MatchType
        public global::CIGModelPlayer.EPlayerLevel m_playerlevel; // 3x e.g. CIGModelPlayer.cs:1003 cl.m_playerlevel == a_level
        public global::CIGModelPlayer.EPlayerLevel m_AIPlayerlevel; // 3x e.g. CIGModelPlayer.cs:1006 return cl.m_AIPlayerlevel;
    }
public partial class CTabValues { 
        public global::System.Collections.Generic.List<global::CTabContentValue> m_Contents; // 3x e.g. CPromoBuyGoldPopup.cs:57 this.m_GoldTabValues.m_Contents = Enumerable.ToList<CTabC
    }
public partial class CTabContentValue { 
        public int m_ItemOrderNo; // 1x e.g. CPromoBuyGoldPopup.cs:57 x => x.m_ItemOrderNo
    }
