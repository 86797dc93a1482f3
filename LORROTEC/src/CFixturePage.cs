/*
 * Builds the tournament fixture screen: it loads the season, tallies league results into a sorted
 * points table, then shows either the league view with upcoming matches or the semi-final and
 * final view. Init runs CalculatePoints first, because the knock-out branch reads the sorted
 * GameFSM.m_lstOfTeamStats that it leaves behind. For the league view Init falls back to
 * NewTournammentStart, which picks the next match of GameFSM.m_KKRTeamID and instantiates a strip
 * for each later one. The chosen branch stores the match to play in GameFSM.m_OnGoingIPLMatch and
 * the two current team IDs, which OnPlayClick hands to GameFSM. DeInit destroys the strips and
 * restores the league layout, so a reset runs DeInit and then Init.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class CFixturePage : RI_UIPage
{
	/// <summary>
	/// Parent for every instantiated strip; at the end of Init its local y is set from the strip
	/// count.
	/// </summary>
	public GameObject Content;
	/// <summary>
	/// Prefab cloned once per strip; it must carry a CFixtureStrip component, because that
	/// component's fields are filled right after Instantiate.
	/// </summary>
	public GameObject m_FixtureStrip;
	/// <summary>
	/// League matches, taken from GameFSM.m_lstOfIPLTeamFixture in Init and walked in order by
	/// NewTournammentStart, so the first pending match of GameFSM.m_KKRTeamID found in this list
	/// becomes the current one.
	/// </summary>
	public List<CWorldTourTeam> m_lstOfTeam;
	/// <summary>
	/// Strips this page created; Init replaces the list and DeInit destroys each entry, so a strip
	/// missing from here would outlive a reset.
	/// </summary>
	public List<GameObject> m_lstOfStrips;
	/// <summary>
	/// Points-table rows, filled by rank after sorting; the played-matches branch of
	/// CalculatePoints writes indices 0 to 7, so at least eight rows are needed.
	/// </summary>
	public List<CTeamPoints> m_lstOfTeamPoints;
	/// <summary>
	/// Created on the first Init and kept across resets, since DeInit does not clear it.
	/// </summary>
	Dictionary<int, CTeamPoints> m_DictionaryPointDetails;

	public Text m_currentMatchDate;
	/// <summary>
	/// Team ID shown on the left of the next match; together with m_currentMatchTeam_02 it is what
	/// OnPlayClick passes on, so each branch that picks a match sets both.
	/// </summary>
	public int m_currentMatchTeam_01;
	public Image m_currentMatchTeam_01_Logo;
	public Text m_currentMatchTeam_01_Name;
	
	public int m_currentMatchTeam_02;
	public Image m_currentMatchTeam_02_Logo;
	public Text m_currentMatchTeam_02_Name;


	public GameObject m_PlayButton;
	public GameObject m_ScrollPanel;
	public GameObject m_SemiFinalPanel;
	public GameObject m_FinalPanel;

	public GameObject m_NextMatchPanel;
	public GameObject m_NextMatchPanel_SemiFinal;
	public GameObject m_UPcomingMatchPanel;


	//For Semi Final1
	public int m_SemiFinalMatchTeam_01;
	/// <summary>
	/// Semi-final slots hold the top four of the sorted table in rank order: slots 01 and 04 meet
	/// in the first match, slots 02 and 03 in the second.
	/// </summary>
	public Image m_SemiFinalMatchTeam_01_Logo;
	public Text m_SemiFinalMatchTeam_01_Name;

	public int m_SemiFinalMatchTeam_02;
	public Image m_SemiFinalMatchTeam_02_Logo;
	public Text m_SemiFinalMatchTeam_02_Name;

	//For Semi Final2
	public int m_SemiFinalMatchTeam_03;
	public Image m_SemiFinalMatchTeam_03_Logo;
	public Text m_SemiFinalMatchTeam_03_Name;

	public int m_SemiFinalMatchTeam_04;
	public Image m_SemiFinalMatchTeam_04_Logo;
	public Text m_SemiFinalMatchTeam_04_Name;


	//For Final
	public int m_FinalMatchTeam_01;
	/// <summary>
	/// Final teams come from the first match of the fixture with m_iID 2, not from the table.
	/// </summary>
	public Image m_FinalMatchTeam_01_Logo;
	public Text m_FinalMatchTeam_01_Name;
	
	public int m_FinalMatchTeam_02;
	public Image m_FinalMatchTeam_02_Logo;
	public Text m_FinalMatchTeam_02_Name;


	//Common Information
	public Text m_Title;
	/// <summary>
	/// Next-match panel for the knock-out view; it is filled with the same teams as the
	/// m_currentMatch fields and in the same left/right order.
	/// </summary>
	public Text m_SFMatchDate;
	public Image m_SFMatchTeam_01_Logo;
	public Text m_SFMatchTeam_01_Name;
	public Image m_SFMatchTeam_02_Logo;
	public Text m_SFMatchTeam_02_Name;

	/// <summary>
	/// Destroys strips at once rather than at frame end, so the old strips are gone from Content
	/// before a following Init adds new ones. The panel states restored here are the league layout
	/// that NewTournammentStart also sets.
	/// </summary>
	public override void DeInit ()
	{
		base.DeInit ();
		foreach (GameObject strip in m_lstOfStrips) {
			 DestroyImmediate(strip);
		}
		m_lstOfStrips.Clear ();

		m_ScrollPanel.SetActive(true);
		m_UPcomingMatchPanel.SetActive(true);
		m_NextMatchPanel.SetActive(true);
		m_NextMatchPanel_SemiFinal.SetActive(false);
		m_SemiFinalPanel.SetActive (false);
		m_FinalPanel.SetActive (false);
	}
	/// <summary>
	/// Rebuilds the league table from the fixture with m_iID 0 in GameFSM.m_OnGoingIPLSeason. With
	/// no result yet it writes zero rows named after teams 40001 to 40008 in that order. Otherwise
	/// it replaces GameFSM.m_lstOfTeamStats with fresh stats for those eight teams, tallies each
	/// played match, sorts by points then Runrate, and writes the rows by rank. Because it starts
	/// from fresh stats, running it again gives the same table.
	/// </summary>
	void CalculatePoints(){
		// Only when a saved tour exists is the season re-pointed, to the season with m_iID 1 in
		// GameFSM.m_CurrentIPLTour, which also replaces GameFSM.m_lstOfFixtures; without a save,
		// GameFSM.m_OnGoingIPLSeason must already be set, as the next loop reads it.
		if (SerializedSave.FileExist("User_IPLTourData")) {
			
			CWorldTour localWorldTour = new CWorldTour ();
			SerializedSave.Load<CWorldTour> ("User_IPLTourData", ref localWorldTour, false);
			
			//Matching the current season
			foreach (CSeason season in GameFSM.m_CurrentIPLTour.m_lstOfSeason) {
				if(season.m_iID == 1){
					GameFSM.m_OnGoingIPLSeason = season;
					GameFSM.m_lstOfFixtures = season.m_lstOfFixtures;
				}
			}
		}
		// Counts league matches whose status is anything but NOT_STARTED, so an OnGoing match
		// counts as played here.
		int totalMatchCompleted = 0;
		foreach(CFixtures fixture in GameFSM.m_OnGoingIPLSeason.m_lstOfFixtures){
			if(fixture.m_iID == 0){
				foreach (CWorldTourTeam team in fixture.m_lstOfTeam) {
					if(team.m_MatchStatus != CWorldTourTeam.EMatchStatus.NOT_STARTED){
						totalMatchCompleted ++;
					}
				}
			}
		}
		// Zero rows: row i gets team 40001 + i, so row 0 shows team 40001 and row 7 shows team
		// 40008; rows past 7 get no name from the switch.
		if(totalMatchCompleted == 0){
			for (int i = 0; i < m_lstOfTeamPoints.Count; i++) {
				m_lstOfTeamPoints[i].m_MatchPlayed.text = "0";
				m_lstOfTeamPoints[i].m_TotlaPoints.text = "0";
				m_lstOfTeamPoints[i].m_MatchesWin.text = "0";
				m_lstOfTeamPoints[i].m_MatchesLose.text = "0";
				m_lstOfTeamPoints[i].m_MatchesDraw.text = "0";
				m_lstOfTeamPoints[i].m_RunRate.text = "0.00";
				
				string teamName = string.Empty;
				switch (i) {
				case 0:
					teamName = GameFSM.TeamData.GetTeamByID(40001).m_strScroeBoardName;
					break;
				case 1:
					teamName =  GameFSM.TeamData.GetTeamByID(40002).m_strScroeBoardName;
					break;
				case 2:
					teamName =  GameFSM.TeamData.GetTeamByID(40003).m_strScroeBoardName;
					break;
				case 3:
					teamName =  GameFSM.TeamData.GetTeamByID(40004).m_strScroeBoardName;
					break;
				case 4:
					teamName =  GameFSM.TeamData.GetTeamByID(40005).m_strScroeBoardName;
					break;
				case 5:
					teamName =  GameFSM.TeamData.GetTeamByID(40006).m_strScroeBoardName;
					break;
				case 6:
					teamName = GameFSM.TeamData.GetTeamByID(40007).m_strScroeBoardName;
					break;
				case 7:
					teamName =  GameFSM.TeamData.GetTeamByID(40008).m_strScroeBoardName;
					break;
				}
				
				m_lstOfTeamPoints[i].m_teamName.text = teamName;
			}
		}
		else{
			// A new list on each call, so stats never accumulate across calls; GetTeamStatsByID is
			// looked up against it below, so both team IDs of each played match are expected among
			// these eight.
			GameFSM.m_lstOfTeamStats = new List<teamstats>();
			GameFSM.m_lstOfTeamStats.Add(new teamstats(40001));
			GameFSM.m_lstOfTeamStats.Add(new teamstats(40002));
			GameFSM.m_lstOfTeamStats.Add(new teamstats(40003));
			GameFSM.m_lstOfTeamStats.Add(new teamstats(40004));
			GameFSM.m_lstOfTeamStats.Add(new teamstats(40005));
			GameFSM.m_lstOfTeamStats.Add(new teamstats(40006));
			GameFSM.m_lstOfTeamStats.Add(new teamstats(40007));
			GameFSM.m_lstOfTeamStats.Add(new teamstats(40008));
			foreach(CFixtures fixture in GameFSM.m_OnGoingIPLSeason.m_lstOfFixtures){
				if(fixture.m_iID == 0){
					foreach (CWorldTourTeam team in fixture.m_lstOfTeam) {
						if(team.m_MatchStatus != CWorldTourTeam.EMatchStatus.NOT_STARTED){
							teamstats ts1 = GameFSM.GetTeamStatsByID(team.m_team1ID);
							teamstats ts2 = GameFSM.GetTeamStatsByID(team.m_team2ID);
							ts1.Played ++;
							ts2.Played ++;
							// WIN and LOSE are tallied alike: the side whose ID equals
							// m_winningTeamID gets a win and 2 points, and the match's m_RunRate
							// is added to it and subtracted from the other side. For example,
							// team1 winning with m_RunRate 0.75 moves team1 from Runrate 0 to 0.75
							// and team2 from 0 to -0.75.
							switch(team.m_MatchStatus){
							case CWorldTourTeam.EMatchStatus.WIN:
								if(team.m_winningTeamID == team.m_team1ID){
									ts1.Win ++;
									ts2.Lose ++;
									ts1.TotalPoints += 2;
									ts1.Runrate += team.m_RunRate;
									ts2.Runrate -= team.m_RunRate;

								}else{
									ts1.Lose ++;
									ts2.Win ++;
									ts2.TotalPoints += 2;
									ts2.Runrate += team.m_RunRate;
									ts1.Runrate -= team.m_RunRate;
								}
								break;
							case CWorldTourTeam.EMatchStatus.LOSE:
								 if(team.m_winningTeamID == team.m_team1ID){
									ts1.Win ++;
									ts2.Lose ++;
									ts1.TotalPoints += 2;
									ts1.Runrate += team.m_RunRate;
									ts2.Runrate -= team.m_RunRate;
								}else{
									ts1.Lose ++;
									ts2.Win ++;
									ts2.TotalPoints += 2;
									ts1.Runrate -= team.m_RunRate;
									ts2.Runrate += team.m_RunRate;
								}
								break;
							// A draw gives each side one point and leaves both Runrate values as
							// they were.
							case CWorldTourTeam.EMatchStatus.DRAW:
								ts1.Draw ++;
								ts2.Draw ++;
								ts1.TotalPoints ++;
								ts2.TotalPoints ++;
								ts1.Runrate = ts1.Runrate;
								ts2.Runrate = ts2.Runrate;
								break;
							}
						}
					}
				}
			}
	
			// Descending order: more points first, and on equal points the higher Runrate first.
			// Example: two teams on 8 points with Runrate 0.4 and -0.1 put the 0.4 team above.
			GameFSM.m_lstOfTeamStats.Sort(delegate(teamstats x, teamstats y) {
				int result = y.TotalPoints.CompareTo(x.TotalPoints);
				if (result != 0) {
					return result;
				} else {
					return y.Runrate.CompareTo(x.Runrate);
				}
			});
			// The row index is the rank, and the loop runs over the stats list, which holds eight
			// teams.
			for (int i = 0; i < GameFSM.m_lstOfTeamStats.Count; i++) {
				
				m_lstOfTeamPoints[i].m_MatchPlayed.text = GameFSM.m_lstOfTeamStats[i].Played.ToString();
				m_lstOfTeamPoints[i].m_TotlaPoints.text = GameFSM.m_lstOfTeamStats[i].TotalPoints.ToString();
				m_lstOfTeamPoints[i].m_MatchesWin.text = GameFSM.m_lstOfTeamStats[i].Win.ToString();
				m_lstOfTeamPoints[i].m_MatchesLose.text = GameFSM.m_lstOfTeamStats[i].Lose.ToString();
				m_lstOfTeamPoints[i].m_MatchesDraw.text = GameFSM.m_lstOfTeamStats[i].Draw.ToString();
				m_lstOfTeamPoints[i].m_RunRate.text = GameFSM.m_lstOfTeamStats[i].Runrate.ToString();
				m_lstOfTeamPoints[i].m_teamName.text = GameFSM.m_lstOfTeamStats[i].name.ToString();
			}
		}
	}
	/// <summary>
	/// CalculatePoints must run first, because it sets GameFSM.m_OnGoingIPLSeason and the sorted
	/// stats this method reads. The knock-out view is chosen once team 40005 has played 14 or more
	/// matches; otherwise, or with no stats, NewTournammentStart builds the league view.
	/// </summary>
	public override void Init ()
	{
		base.Init ();
		CalculatePoints ();

		// A fresh list here; strips from an earlier call are destroyed only if DeInit ran first.
		m_lstOfStrips = new List<GameObject>();
		m_lstOfTeam = GameFSM.m_lstOfIPLTeamFixture;

		if (m_DictionaryPointDetails == null) {
				m_DictionaryPointDetails = new Dictionary<int, CTeamPoints> ();
		}
		if (GameFSM.m_lstOfTeamStats != null && GameFSM.m_lstOfTeamStats.Count > 0) {
			// Team 40005's match count switches between league and knock-out views, and its ID
			// decides whether the Play button is shown.
			teamstats ts4 = GameFSM.GetTeamStatsByID(40005);
			if(ts4.Played >= 14){
				m_ScrollPanel.SetActive(false);
				m_SemiFinalPanel.SetActive(true);
				m_FinalPanel.SetActive (false);
				m_UPcomingMatchPanel.SetActive(false);
				m_NextMatchPanel.SetActive(false);
				m_NextMatchPanel_SemiFinal.SetActive(true);
				// Fixtures are scanned in list order, so if both the semi-final and final tests
				// pass in one scan, the final block runs later and its panels, texts and
				// m_OnGoingIPLMatch are what remain.
				for (int i = 0; i < GameFSM.m_OnGoingIPLSeason.m_lstOfFixtures.Count; i++) {
					CFixtures fixture = GameFSM.m_OnGoingIPLSeason.m_lstOfFixtures [i];
					// Semi-finals are set up only while the fixture at index 0 is completed and
					// this m_iID 1 fixture is not; ranks 1 to 4 are read straight from the sorted
					// table.
					if(fixture.m_iID == 1 && GameFSM.m_OnGoingIPLSeason.m_lstOfFixtures[0].m_bCompleted == true && fixture.m_bCompleted == false){
						
						m_SemiFinalMatchTeam_01 = GameFSM.m_lstOfTeamStats[0].ID;
						m_SemiFinalMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_teamIcon;
						m_SemiFinalMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_strScroeBoardName;
						
						m_SemiFinalMatchTeam_02 = GameFSM.m_lstOfTeamStats[1].ID;
						m_SemiFinalMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_teamIcon;
						m_SemiFinalMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_strScroeBoardName;
						
						
						m_SemiFinalMatchTeam_03 = GameFSM.m_lstOfTeamStats[2].ID;
						m_SemiFinalMatchTeam_03_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_teamIcon;
						m_SemiFinalMatchTeam_03_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_strScroeBoardName;
						
						m_SemiFinalMatchTeam_04 = GameFSM.m_lstOfTeamStats[3].ID;
						m_SemiFinalMatchTeam_04_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_teamIcon;
						m_SemiFinalMatchTeam_04_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_strScroeBoardName;

						// The Play button shows only when team 40005 is among the four; its match
						// is the one it appears in, with slots 01 and 04 using
						// fixture.m_lstOfTeam[0] and slots 02 and 03 using fixture.m_lstOfTeam[1].
						if(m_SemiFinalMatchTeam_01 == ts4.ID ||m_SemiFinalMatchTeam_02 == ts4.ID||m_SemiFinalMatchTeam_03 == ts4.ID||m_SemiFinalMatchTeam_04 == ts4.ID){
							m_PlayButton.SetActive(true);
							
							if(m_SemiFinalMatchTeam_01 == ts4.ID || m_SemiFinalMatchTeam_04 == ts4.ID){
								// The left side goes to slot 01 when it equals
								// GameFSM.m_KKRTeamID, otherwise to slot 04; the current IDs
								// follow the same order, so OnPlayClick passes the left team
								// first.
								if(m_SemiFinalMatchTeam_01 == GameFSM.m_KKRTeamID){
									m_SFMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_teamIcon;
									m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_teamIcon;
									m_SFMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_teamIcon;
									m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_teamIcon;
									m_SFMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_strScroeBoardName;
									m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_strScroeBoardName;
									m_SFMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_strScroeBoardName;
									m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_strScroeBoardName;
									m_currentMatchTeam_01 = m_SemiFinalMatchTeam_01;
									m_currentMatchTeam_02 = m_SemiFinalMatchTeam_04;
								}else{
									m_SFMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_teamIcon;
									m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_teamIcon;
									m_SFMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_teamIcon;
									m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_teamIcon;
									m_SFMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_strScroeBoardName;
									m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_04).m_strScroeBoardName;
									m_SFMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_strScroeBoardName;
									m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_01).m_strScroeBoardName;
									m_currentMatchTeam_01 = m_SemiFinalMatchTeam_04;
									m_currentMatchTeam_02 =m_SemiFinalMatchTeam_01;
								}
								m_Title.text = "Semi-Final";
								m_SFMatchDate.text = fixture.m_lstOfTeam[0].m_Date;
								GameFSM.m_OnGoingIPLMatch = fixture.m_lstOfTeam[0];

								
							}
							if(m_SemiFinalMatchTeam_02 == ts4.ID || m_SemiFinalMatchTeam_03 == ts4.ID){
								// Same layout rule for the second semi-final: slot 02 goes on the
								// left when it equals GameFSM.m_KKRTeamID, otherwise slot 03.
								if(m_SemiFinalMatchTeam_02 == GameFSM.m_KKRTeamID){
									
									m_SFMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_teamIcon;
									m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_teamIcon;
									m_SFMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_teamIcon;
									m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_teamIcon;
									m_SFMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_strScroeBoardName;
									m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_strScroeBoardName;
									m_SFMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_strScroeBoardName;
									m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_strScroeBoardName;
									m_currentMatchTeam_01 = m_SemiFinalMatchTeam_02;
									m_currentMatchTeam_02 = m_SemiFinalMatchTeam_03;
								}else{
									m_SFMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_teamIcon;
									m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_teamIcon;
									m_SFMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_teamIcon;
									m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_teamIcon;
									m_SFMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_strScroeBoardName;
									m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_03).m_strScroeBoardName;
									m_SFMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_strScroeBoardName;
									m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_SemiFinalMatchTeam_02).m_strScroeBoardName;
									m_currentMatchTeam_01 = m_SemiFinalMatchTeam_03;
									m_currentMatchTeam_02 = m_SemiFinalMatchTeam_02;
								}
								m_Title.text = "Semi-Final";
								m_SFMatchDate.text = fixture.m_lstOfTeam[1].m_Date;
								GameFSM.m_OnGoingIPLMatch = fixture.m_lstOfTeam[1];
								
								
							}

						}else{
							m_PlayButton.SetActive(false);
						}

					}
					// The final takes over once the fixture at index 1 is completed, hiding the
					// semi-final panel; its teams are read from the fixture, not recomputed from
					// the table.
					if(fixture.m_iID == 2 && GameFSM.m_OnGoingIPLSeason.m_lstOfFixtures[1].m_bCompleted == true){
						m_SemiFinalPanel.SetActive(false);
						m_FinalPanel.SetActive (true);
						m_FinalMatchTeam_01 = fixture.m_lstOfTeam[0].m_team1ID;
						m_FinalMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_teamIcon;
						m_FinalMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_strScroeBoardName;
						
						m_FinalMatchTeam_02 = fixture.m_lstOfTeam[0].m_team2ID;
						m_FinalMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_teamIcon;
						m_FinalMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_strScroeBoardName;


						if(m_FinalMatchTeam_01 == ts4.ID ||m_FinalMatchTeam_02 == ts4.ID){
							m_PlayButton.SetActive(true);
							// Team 40005 goes on the left, whichever final slot it holds.
							if(m_FinalMatchTeam_01 == ts4.ID){
								m_SFMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_teamIcon;
								m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_teamIcon;
								m_SFMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_teamIcon;
								m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_teamIcon;
								m_SFMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_strScroeBoardName;
								m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_strScroeBoardName;
								m_SFMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_strScroeBoardName;
								m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_strScroeBoardName;
								m_currentMatchTeam_01 = m_FinalMatchTeam_01;
								m_currentMatchTeam_02 = m_FinalMatchTeam_02;
							}else{
								m_SFMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_teamIcon;
								m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_teamIcon;
								m_SFMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_teamIcon;
								m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_teamIcon;
								m_SFMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_strScroeBoardName;
								m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_02).m_strScroeBoardName;
								m_SFMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_strScroeBoardName;
								m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID(m_FinalMatchTeam_01).m_strScroeBoardName;
								m_currentMatchTeam_01 = m_FinalMatchTeam_02;
								m_currentMatchTeam_02 = m_FinalMatchTeam_01;
							}
							m_Title.text = "Final";
							m_SFMatchDate.text = fixture.m_lstOfTeam[0].m_Date;
							GameFSM.m_OnGoingIPLMatch = fixture.m_lstOfTeam[0];
						}else{
							m_PlayButton.SetActive(false);
						}
					}					
				}
			}else{
				// Team 40005 has played fewer than 14 matches: league view.
				NewTournammentStart();
			}
		} else {
			// No stats list, or an empty one: league view.
			NewTournammentStart();
		}

		Vector3 currentPosition = Content.transform.localPosition;
		// Integer division, so 5 strips give 5/2 = 2 and y = -400, and 1 strip gives y = 0. The
		// knock-out branch makes no strips, so y is 0 there.
		currentPosition.y = m_lstOfStrips.Count/2*-200;
		Content.transform.localPosition = currentPosition;
	}
	
	/// <summary>
	/// Restores the league layout, then makes the first pending match the current one and lists the
	/// later ones as strips. In the league list only matches of GameFSM.m_KKRTeamID qualify; in the
	/// knock-out fixtures (m_iID 1 and 2) every pending match does. isCurrentMatchSelected carries
	/// over between the two loops, so a knock-out match becomes the current one only if no league
	/// match qualified.
	/// </summary>
	void NewTournammentStart(){
		bool isCurrentMatchSelected = false;
		m_ScrollPanel.SetActive(true);
		m_SemiFinalPanel.SetActive(false);
		m_FinalPanel.SetActive (false);
		m_UPcomingMatchPanel.SetActive(true);
		m_NextMatchPanel.SetActive(true);
		m_NextMatchPanel_SemiFinal.SetActive(false);
		foreach (CWorldTourTeam team in m_lstOfTeam) {
			// OnGoing counts as pending, so a match left in progress is offered again as the
			// current one.
			if (team.m_MatchStatus == CWorldTourTeam.EMatchStatus.NOT_STARTED || team.m_MatchStatus == CWorldTourTeam.EMatchStatus.OnGoing) {
				if (team.m_team1ID == GameFSM.m_KKRTeamID || team.m_team2ID == GameFSM.m_KKRTeamID) {
					if (isCurrentMatchSelected) {
						GameObject m_Strip = (GameObject)Instantiate (m_FixtureStrip);
						CFixtureStrip Strip = m_Strip.GetComponent<CFixtureStrip> ();
						// GameFSM.m_KKRTeamID is put on the left for display, while TeamId_01 and
						// TeamId_02 below keep the fixture's own order.
						if (team.m_team1ID == GameFSM.m_KKRTeamID) {
							Strip.m_team01_Icon.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_teamIcon;
							Strip.m_team02_Icon.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_teamIcon;
							Strip.m_team01_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_strScroeBoardName;
							Strip.m_team02_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_strScroeBoardName;
						} else {
							Strip.m_team01_Icon.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_teamIcon;
							Strip.m_team02_Icon.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_teamIcon;
							Strip.m_team01_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_strScroeBoardName;
							Strip.m_team02_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_strScroeBoardName;
						}
						Strip.m_MatchDate.text = team.m_Date;
						Strip.TeamId_01 = team.m_team1ID;
						Strip.TeamId_02 = team.m_team2ID;
						// Setting the parent keeps world scale, so the local scale is reset to one
						// to keep the strip at prefab size inside Content.
						m_Strip.transform.parent = Content.transform;
						m_Strip.transform.localScale = Vector3.one;
						m_lstOfStrips.Add (m_Strip);
					} else {
						if (team.m_team1ID == GameFSM.m_KKRTeamID) {
							m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_teamIcon;
							m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_teamIcon;
							m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_strScroeBoardName;
							m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_strScroeBoardName;
							
							m_currentMatchTeam_01 = team.m_team1ID;
							m_currentMatchTeam_02 = team.m_team2ID;
						} else {
							m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_teamIcon;
							m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_teamIcon;
							m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_strScroeBoardName;
							m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_strScroeBoardName;
							m_currentMatchTeam_01 = team.m_team2ID;
							m_currentMatchTeam_02 = team.m_team1ID;
						}
						m_currentMatchDate.text = team.m_Date;
						isCurrentMatchSelected = true;
						// From here on, each later qualifying match becomes a strip instead.
						GameFSM.m_OnGoingIPLMatch = team;
					}

				}
			}

		}

		// Reads GameFSM.m_lstOfFixtures, which CalculatePoints may have re-pointed to the loaded
		// season's fixtures.
		foreach (CFixtures fixture in GameFSM.m_lstOfFixtures) {
			if(fixture.m_iID == 1 || fixture.m_iID == 2){
				foreach (CWorldTourTeam team in fixture.m_lstOfTeam) {
					if (team.m_MatchStatus == CWorldTourTeam.EMatchStatus.NOT_STARTED || team.m_MatchStatus == CWorldTourTeam.EMatchStatus.OnGoing) {
						GameObject m_Strip = (GameObject)Instantiate (m_FixtureStrip);
						CFixtureStrip Strip = m_Strip.GetComponent<CFixtureStrip> ();
						// Both IDs 0 marks a match whose teams are not set; its strip hides both
						// icons and shows TBD, and such a match never becomes the current one even
						// if none was chosen.
						if(team.m_team1ID == 0 && team.m_team2ID == 0){
							Strip.m_team01_Icon.gameObject.SetActive(false);
							Strip.m_team02_Icon.gameObject.SetActive(false);
							Strip.m_team01_Name.text = "TBD";
							Strip.m_team02_Name.text = "TBD";
							Strip.m_MatchDate.text = team.m_Date;
							Strip.TeamId_01 = team.m_team1ID;
							Strip.TeamId_02 = team.m_team2ID;
							Strip.m_MatchHeader.text = fixture.m_strFixtureName;
							m_Strip.transform.parent = Content.transform;
							m_Strip.transform.localScale = Vector3.one;
							m_lstOfStrips.Add (m_Strip);
						}else if(isCurrentMatchSelected){
						if (team.m_team1ID == GameFSM.m_KKRTeamID) {
							Strip.m_team01_Icon.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_teamIcon;
							Strip.m_team02_Icon.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_teamIcon;
							Strip.m_team01_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_strScroeBoardName;
							Strip.m_team02_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_strScroeBoardName;
						} else {
							Strip.m_team01_Icon.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_teamIcon;
							Strip.m_team02_Icon.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_teamIcon;
							Strip.m_team01_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_strScroeBoardName;
							Strip.m_team02_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_strScroeBoardName;
						}
						Strip.m_MatchDate.text = team.m_Date;
						Strip.TeamId_01 = team.m_team1ID;
						Strip.TeamId_02 = team.m_team2ID;
						Strip.m_MatchHeader.text = fixture.m_strFixtureName;
						m_Strip.transform.parent = Content.transform;
						m_lstOfStrips.Add (m_Strip);
						} else {
							
							if (team.m_team1ID == GameFSM.m_KKRTeamID) {
								m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_teamIcon;
								m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_teamIcon;
								m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_strScroeBoardName;
								m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_strScroeBoardName;
								
								m_currentMatchTeam_01 = team.m_team1ID;
								m_currentMatchTeam_02 = team.m_team2ID;
							} else {
								m_currentMatchTeam_01_Logo.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_teamIcon;
								m_currentMatchTeam_02_Logo.sprite = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_teamIcon;
								m_currentMatchTeam_01_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team2ID).m_strScroeBoardName;
								m_currentMatchTeam_02_Name.text = GameFSM.m_TeamData.GetTeamByID (team.m_team1ID).m_strScroeBoardName;
								m_currentMatchTeam_01 = team.m_team2ID;
								m_currentMatchTeam_02 = team.m_team1ID;
							}
							m_currentMatchDate.text = team.m_Date;
							isCurrentMatchSelected = true;
							GameFSM.m_OnGoingIPLMatch = team;
						}
					}
				}
		}
	}
	}
	/// <summary>
	/// Starts the chosen match through GameFSM with the left team first, then sends an analytics
	/// event. The payload holds coins, team strength and one team_i_points entry per stats row in
	/// table order, e.g. team_0_points for the leader after sorting; with no stats list only the
	/// first two keys are sent.
	/// </summary>
	public void OnPlayClick(){
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		GameFSM.OnTournamentPlayButtonClick (m_currentMatchTeam_01,m_currentMatchTeam_02);
		Dictionary<string,string> eventPayload = new Dictionary<string,string>();
		eventPayload .Add("coins",CGameSettings.GetUserCurrency().ToString());
		eventPayload .Add("team_strength",CGameSettings.TeamOverall.ToString());
		for(int i = 0;GameFSM.m_lstOfTeamStats != null && i <GameFSM.m_lstOfTeamStats.Count;i++){
			
			if(GameFSM.m_lstOfTeamStats != null && GameFSM.m_lstOfTeamStats.Count > 0){
				eventPayload .Add("team_"+i.ToString()+"_points",GameFSM.m_lstOfTeamStats[i].TotalPoints.ToString());
			}
		}
		//Send Events to Swrve
		Debug.Log("Send Event Match ID "+CGameFSM.Instance.GetTournamentMatchId().ToString());
		// The event name depends on the m_iID of the ongoing match: 100 or 101 sends the
		// semi-final event, 1000 the final event, and any other ID embeds GetTournamentMatchId, so
		// a match ID of 7 gives action.tournament.7_play.
		if(CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 100 || CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 101){
			CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament.semifinal.play",eventPayload);	
		}else if(CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 1000){
			CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament.final.play",eventPayload);
		}else{
			CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament."+CGameFSM.Instance.GetTournamentMatchId().ToString()+"_play",eventPayload);
		}
	}
	/// <summary>
	/// Only opens the reset popup and sends the reset event; nothing on this page is reset here.
	/// </summary>
	public void OnResetTournamentClick(){
		RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.RESET_TOUNAMENT_POPUP);
		Dictionary<string,string> eventPayload = new Dictionary<string,string>();
		eventPayload .Add("coins",CGameSettings.GetUserCurrency().ToString());
		eventPayload .Add("team_strength",CGameSettings.TeamOverall.ToString());
		//Send Events to Swrve
		CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament.reset",eventPayload);
	}
	/// <summary>
	/// DeInit must come before Init: Init replaces m_lstOfStrips with a new list, so in the other
	/// order the old strips would never be destroyed.
	/// </summary>
	public void OnResetTounamentCalled(){
		DeInit();
		Init();
	}
}
