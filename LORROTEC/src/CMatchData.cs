/*
 * Saved state of a match in progress. setMacthData copies a score manager's team records, ball
 * data, over data, run rates, partnerships, hat-trick tracking and result into this object. It
 * also reads the innings, remaining balls, stadium and camera setting from settings.
 * setEndMacthData clears the same fields when a match ends, and GetLastBallData returns the most
 * recent ball record.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]


public class CMatchData {

    public CMatchDataVO m_UserMatchData;
	public CMatchDataVO m_OpponentMatchData;

	public List<string> m_CurrentOverData;
	public List<CBallDataVO> m_BallDataVO;
	public List<CPartnership> m_lstOfPartnership;
	
	public CWorldTourTeam.EMatchStatus MatchResult;
	public string MatchResultDescription;
    public int OverCount;

	public int m_Current_BattingTeam_ID;
	public int m_Current_BowlingTeam_ID;

	public int CurrentStadiumID;
	public string m_CurrentRunRate = "0";
	public string m_TargetRunRate = "0";
	public CGameFSM.EGameMode CurrentGameMod;
	public bool m_SwitchInGameCamera;  
	/// <summary>
	/// Starts empty so a new instance has a usable dictionary, but setEndMacthData sets it to null,
	/// so callers must check for null after a match ends.
	/// </summary>
	public Dictionary<int,int> m_ListHattrickCheck = new Dictionary<int, int>();

	/// <summary>
	/// Stays None until setMacthData or setEndMacthData copies the current innings from settings.
	/// </summary>
	public CGameSettings.EMatchInnings currentMatchInning = CGameSettings.EMatchInnings.None;

	public List<string> CurrentOverData
	{
		get{return m_CurrentOverData ;}
		set{m_CurrentOverData = value;}
	}

	public List<CBallDataVO> BallDataVO
	{
		get{return m_BallDataVO ;}
		set{m_BallDataVO = value;}
	}

	public void setMacthData(CIPLMatchData data , int userTeamID , int OpponentTeamID , CGameSettings.EMatchInnings CurrentInning)
	{
        // This overload starts both team records over as new empty objects, discarding any earlier
        // ones.
        m_UserMatchData = new CMatchDataVO();
        m_OpponentMatchData = new CMatchDataVO();

        CIGTeam team01 = CGameFSM.Instance.m_TeamData.GetTeamByID(userTeamID);
		CIGTeam team02 = CGameFSM.Instance.m_TeamData.GetTeamByID(OpponentTeamID);
		
		if(CurrentInning == CGameSettings.EMatchInnings.FirstInning)
		{
		}
		else if(CurrentInning == CGameSettings.EMatchInnings.SecondInning)
		{
		}
	}
	public void setMacthData(CMatchScoreManager mgr)
	{
 
        m_UserMatchData                                             = mgr.m_UserMatchData;
        m_OpponentMatchData                                         = mgr.m_OpponentMatchData;
		BallDataVO = mgr.BallDataVO;
		CurrentOverData = mgr.m_CurrentOverData;
		m_CurrentRunRate = mgr.m_CurrentRunRate;
		m_TargetRunRate = mgr.m_TargetRunRate;
		m_lstOfPartnership = mgr.m_lstOfPartnership;
		m_ListHattrickCheck = mgr.m_ListHattrickCheck;
		MatchResult = mgr.MatchResult;
		MatchResultDescription = mgr.MatchResultDescription;
		currentMatchInning = CGameSettings.ECurrentInning;
        // Integer division counts only whole overs: 20 remaining balls give 20 / 6 = 3, and the 2
        // extra balls are dropped.
        OverCount                                                   = CGameSettings.MaxBallToLoopAGame / 6;

		// Both team records must be non-null here, because their team IDs are read whichever side
		// is batting.
		if(CGameSettings.IsPlayerBatting == true)
		{
            m_Current_BattingTeam_ID = m_UserMatchData.m_TeamId;
            m_Current_BowlingTeam_ID = m_OpponentMatchData.m_TeamId;
		}
		else
		{
			m_Current_BattingTeam_ID = m_OpponentMatchData.m_TeamId;
			m_Current_BowlingTeam_ID = m_UserMatchData.m_TeamId;
		}

		CurrentStadiumID = CGameSettings.CurrentStadiumID;
		
		// The mode is recorded as QuickMatch regardless of which mode was active.
		CurrentGameMod = CGameFSM.EGameMode.QuickMatch;
		
		m_SwitchInGameCamera = CCameraSetting.m_SwitchInGameCamera;
	}

	
	public void setEndMacthData(CMatchScoreManager mgr)
	{
        m_UserMatchData                                             = null;
        m_OpponentMatchData                                         = null;
		BallDataVO = null;
		CurrentOverData = null;
		m_CurrentRunRate = string.Empty;
		m_TargetRunRate = string.Empty;
		m_lstOfPartnership = null;
		m_ListHattrickCheck = null;
		MatchResult = CWorldTourTeam.EMatchStatus.NotPlayed;
		MatchResultDescription = string.Empty;
		// The innings is still copied at match end, so it holds the current innings rather than
		// None.
		currentMatchInning = CGameSettings.ECurrentInning;
		OverCount = 0;
	}

	public  bool IsMatchInComplete()
	{
		if(BallDataVO != null && MatchResultDescription != null)
		{
			if(BallDataVO.Count > 0 && MatchResultDescription.Equals (string.Empty))
			{
				int lastindex = BallDataVO.Count ;
				CBallDataVO balldata = BallDataVO[lastindex-1];
				
				if(balldata != null)
				{
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the last ball record, or null when the list is null, empty or ends in a null entry;
	/// with 12 balls recorded it returns index 11.
	/// </summary>
	public CBallDataVO GetLastBallData()
	{
		if( BallDataVO != null)
		{
			if(BallDataVO.Count > 0 )
			{
				int lastindex = BallDataVO.Count ;
				CBallDataVO balldata = BallDataVO[lastindex-1];
				
				if(balldata != null)
				{
					return balldata;
					
				}

			}
		}
		return null;
	}

	public void checkforTeamScenario(CIPLMatchData data)
	{
		CMatchData tempMatchData = new CMatchData();
		tempMatchData.m_UserMatchData = new CMatchDataVO();
		tempMatchData.m_OpponentMatchData = new CMatchDataVO();

		tempMatchData.m_UserMatchData.m_TeamId = data.MatchData.userTeamID;
        tempMatchData.m_OpponentMatchData.m_TeamId = data.MatchData.opponentTeamID;
		
		bool huxIsOveride = false;
		bool batsmanIsOveride = false;

		if(data.FirstInningData.BattingPlayers != null && data.FirstInningData.BowlingPlayers != null)
		{
		}

		if(data.SecondInningData.BattingPlayers != null && data.SecondInningData.BowlingPlayers != null)
		{
		}
	}

	void checkforPlayerScenario(CIPLMatchData data)
	{
	}

	public void MakeLiveScenario(CIPLMatchData data)
	{
	}
}
