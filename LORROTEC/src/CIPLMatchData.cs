/*
 * Match snapshot parsed from JSON. LoadData deserializes a new instance, pushes its team IDs and
 * remaining runs, wickets and balls into the game state, prepares both innings and returns it.
 * Only the three public fields come from the JSON: the private striker, bowler, team, over and
 * JSON fields are not serialized by JsonUtility and are filled at runtime through the properties.
 */
using UnityEngine;

[System.Serializable]
public class CIPLMatchData
{
	public CInningData MatchData;
	public CInning FirstInningData;
	public CInning SecondInningData;

	string m_overTitle = string.Empty;
	string m_overNumber = string.Empty;
	string m_json = string.Empty;

	CGameSettings.EMatchInnings m_currentInning;
	int currentStrikerID;
	int currentNonStrikerID;
	int currentBolwerID;
	int m_Current_BattingTeam_ID;
	int m_Current_BowlingTeam_ID;

	public CGameSettings.EMatchInnings CurrentInning
	{
		get{ return m_currentInning ;}
	}
	public int CurrentStrikerID
	{
		get{ return currentStrikerID;} set{currentStrikerID = value;}
	}
	
	public int CurrentNonStrikerID
	{
		get{ return currentNonStrikerID;} set{currentNonStrikerID = value;}
	}

	public int CurrentBolwerID
	{
		get{ return currentBolwerID;} set{currentBolwerID = value;}
	}

	public int CurrentBattingTeamID
	{
		get{ return m_Current_BattingTeam_ID;} set{m_Current_BattingTeam_ID = value;}
	}

	public int CurrentBowlingTeamID
	{
		get{ return m_Current_BowlingTeam_ID;} set{m_Current_BowlingTeam_ID = value;}
	}

	public string OverTitle
	{
		get{return m_overTitle;} set{m_overTitle = value;}
	}

	public string overNumber
	{
		get{return m_overNumber;} set{m_overNumber = value;}
	}

	public string JsonData
	{
		get {return m_json;} set{m_json = value;}
	}

	void Start () {
	
	}

	/// <summary>
	/// LoadData works on the instance it parses, not on this, so the receiver's own fields are left
	/// unchanged.
	/// </summary>
	public CIPLMatchData LoadData (string text)
	{
		CIPLMatchData data;
		data = JsonUtility.FromJson<CIPLMatchData>(text);
		
		CGameFSM.Instance.UserTeamID                                = data.MatchData.userTeamID;
		CGameFSM.Instance.OppositionTeamID                          = data.MatchData.opponentTeamID;
		
		CGameSettings.LiveScenarioTargetScore           = data.MatchData.totalRunsRemaining;
		CGameSettings.LiveScenarioTargetWicket          = data.MatchData.totalWicketsRemaining;

		// Each stage runs for the first innings and then the second: player data is added, then
		// Init, then the current bowler and batsman are set, then the user's match status is read.
		data.FirstInningData.AddBattingPlayerData ();
		data.FirstInningData.AddBowlingPlayerData ();
		data.SecondInningData.AddBattingPlayerData ();
		data.SecondInningData.AddBowlingPlayerData ();

        data.FirstInningData.Init();
        data.SecondInningData.Init();

        data.FirstInningData.SetCurrentBowlerAndBatsman (data);
		data.SecondInningData.SetCurrentBowlerAndBatsman (data);
				
		data.FirstInningData.GetUserMatchStatus(data);
		data.SecondInningData.GetUserMatchStatus(data);

		// The first innings is current only when it is flagged as currently playing; in every
		// other case the second innings is current.
		if(data.FirstInningData.CurrentPlayingInning == true)
		{
			CGameSettings.ECurrentInning = CGameSettings.EMatchInnings.FirstInning;
		}
		else
		{
			CGameSettings.ECurrentInning = CGameSettings.EMatchInnings.SecondInning;
		}

		if (CGameSettings.IsPlayerBatting) 
        {
		}
		// The remaining ball count set here is what CMatchData later divides by 6 for its over
		// count.
		CGameSettings.MaxBallToLoopAGame = data.MatchData.totalBallsRemaining;

		return data;
	}
}
