/*
 * Fills one fixture row: setData keeps both team IDs from the given CWorldTourTeam and shows each
 * team's icon, looked up by ID in the FSM's team data.
 */
using UnityEngine;
using UnityEngine.UI;

public class CFixtureStrip : MonoBehaviour {

	public Image m_team01_Icon;
	public Image m_team02_Icon;
	public Text m_team01_Name;
	public Text m_team02_Name;
	public Text m_MatchDate;
	public int TeamId_01;
	public int TeamId_02;
	public Text m_MatchDescription;
	public Text m_MatchHeader;

	// Use this for initialization
	void Start () {
	}

	public void setData(CWorldTourTeam team)
	{
		TeamId_01 = team.m_team1ID;
		
		TeamId_02 = team.m_team2ID;
		// GetTeamByID must return a team for each ID, since its icon is read directly.
		m_team01_Icon.sprite = CGameFSM.Instance.m_TeamData.GetTeamByID(team.m_team1ID).m_teamIcon;
		m_team02_Icon.sprite = CGameFSM.Instance.m_TeamData.GetTeamByID(team.m_team2ID).m_teamIcon;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
