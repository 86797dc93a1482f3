/*
 * Serializable standings row for one team. The int constructor zeroes every count and the run
 * rate, and takes the scoreboard name from the FSM's team data.
 */
using UnityEngine;

[System.Serializable]
public class teamstats
{
	public int ID;
	public string name;
	public int Played;
	public  int Win;
	public int Lose;
	public int Draw;
	public int TotalPoints;
	public float Runrate;
	public teamstats()
	{
	}
	public teamstats(int teamID)
	{
		ID = teamID;
		name = CGameFSM.Instance.TeamData.GetTeamByID(teamID).m_strScroeBoardName;
		Played = 0;
		Win = 0;
		Lose = 0;
		Draw = 0;
		TotalPoints = 0;
		Runrate = 0.0f;
	}

}
