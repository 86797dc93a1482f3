/*
 * Builds and shows a cricket scorecard: one strip per batsman and one per bowler, cloned from
 * prefabs under m_Content, plus the batting side's total and extras and the bowling side's overs.
 * Init empties the strip lists, calls SetData to pick the batting and bowling sides from the
 * current innings and whether the player bats, then shows the batting view. The batting and
 * bowling buttons only switch which strip list is active. The arrow buttons flip index and
 * m_showFirstInning and call ResetData to refill the strips. The back button reports an event,
 * hides the page and returns to gameplay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CScoreCardPage : RI_UIPage
{

	/// <summary>
	/// Prefab cloned once per batsman; each clone needs a CScoreCardStrip component, which is
	/// fetched right after instantiation and used without a check.
	/// </summary>
	public GameObject m_ScoreCardBattingStrips;
	/// <summary>
	/// Prefab cloned once per bowler; its CScoreCardStrip text fields are reused to show overs,
	/// runs given and wickets.
	/// </summary>
	public GameObject m_ScoreCardBowlingStrips;
	/// <summary>
	/// Parent transform that every created strip is attached to.
	/// </summary>
	public GameObject m_Content;
	public GameObject m_BattingHeader;
	public GameObject m_BowlingHeader;
	/// <summary>
	/// Batsman strips in the same order as m_BattingTeamData, so strip i shows player i.
	/// </summary>
	public List<GameObject> m_lstOfBatsmanStrips;
	public List<GameObject> m_lstOfBowlerStrips;
	/// <summary>
	/// Batting side's player rows, sorted by m_BattingIndex before the strips are filled.
	/// </summary>
	public List<CTeamDataVO> m_BattingTeamData;
	public List<CTeamDataVO> m_BowlingTeamData;
	public Text m_ExtraText;
	public Text m_OverText;
	public Text m_Total;
	/// <summary>
	/// Match data of the side whose total, wickets and extras are shown; set by SetData and
	/// ResetData.
	/// </summary>
	private CMatchDataVO battingTeam;
	/// <summary>
	/// Match data of the fielding side; only its m_BallsBowled is read here, for the overs label.
	/// </summary>
	private CMatchDataVO bowlingTeam;
	public GameObject m_BattingButton;
	public GameObject m_BowlingButton;
	/// <summary>
	/// Set by the two view buttons to record which strip list is visible.
	/// </summary>
	private bool showBatting = true;
	public GameObject m_LeftArrowButton;
	public GameObject m_RightArrowButton;
	/// <summary>
	/// Picks the team pairing that ResetData loads during the second innings; SetData forces it to
	/// false and the arrow handlers change it.
	/// </summary>
	public bool m_showFirstInning;
	public Text m_InningText;
	/// <summary>
	/// Innings number shown in the label, 1 or 2; Init sets it from the current innings and the
	/// arrow handlers swap it.
	/// </summary>
	public int index = 2;
	/// <summary>
	/// Recreates the strip lists, fills them through SetData, and shows the arrows only in the
	/// second innings. OnBattingButtonSelected must run after SetData because it activates and
	/// hides the strips that SetData creates.
	/// </summary>
	public override void Init()
	{
		base.Init();

		m_lstOfBatsmanStrips = new List<GameObject>();
		m_lstOfBowlerStrips = new List<GameObject>();


		SetData();

		if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning) {
			m_LeftArrowButton.SetActive (true);
			m_RightArrowButton.SetActive (true);
			index = 2;
		} else {
			m_LeftArrowButton.SetActive (false);
			m_RightArrowButton.SetActive (false);
			index = 1;
		}

		OnBattingButtonSelected ();



	}

	/// <summary>
	/// Destroys the strips that remain in both lists and then empties the lists, so the next Init
	/// starts with no leftover rows under m_Content.
	/// </summary>
	public override void DeInit()
	{
		base.DeInit();
		
		foreach(GameObject it in m_lstOfBatsmanStrips)
		{
			// Unity objects that were already destroyed compare equal to null, so they are skipped
			// here.
			if(it!=null)
			{
				GameObject.Destroy(it);
			}
		}
		
		m_lstOfBatsmanStrips.Clear();
		
		foreach(GameObject itt in m_lstOfBowlerStrips)
		{
			if(itt!=null)
			{
				GameObject.Destroy(itt);
			}
		}
		
		m_lstOfBowlerStrips.Clear();
	}

	/// <summary>
	/// Chooses the batting and bowling sides, sorts their player rows, fills one strip per player
	/// and writes the totals. The user's side bats when IsPlayerBatting is true and the opponent's
	/// otherwise. The second innings uses that same mapping because m_showFirstInning is forced to
	/// false first.
	/// </summary>
	void SetData(){
		m_BattingTeamData = new List<CTeamDataVO>();
		m_BowlingTeamData = new List<CTeamDataVO>();

		if(m_lstOfBatsmanStrips == null)
		{
			m_lstOfBatsmanStrips = new List<GameObject>();
		}

		if(m_lstOfBowlerStrips == null)
		{
			m_lstOfBowlerStrips = new List<GameObject>();
		}

		// Emptying the lists makes the count checks below fail on every pass, so a new strip is
		// instantiated for each player.
		m_lstOfBatsmanStrips.Clear ();
		m_lstOfBowlerStrips.Clear ();


		if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning) {
			if (CGameSettings.IsPlayerBatting) {
				battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
				bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
				m_BattingTeamData =  battingTeam.m_TeamData;
				m_BowlingTeamData = bowlingTeam.m_TeamData ;

				// Sorting puts batsmen in batting order and bowlers in bowling order, so strip i
				// lines up with entry i.
				m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
				m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	

				
			}
			else {
				battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
				bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
				m_BattingTeamData = battingTeam.m_TeamData;
				m_BowlingTeamData = bowlingTeam.m_TeamData;
					
				m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
				m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	
				
			}
			// Both arrows are hidden in the first innings, as in Init.
			m_LeftArrowButton.SetActive (false);
			m_RightArrowButton.SetActive (false);

			m_InningText.text = "INNINGS 1/2";


		}
		
		else {


			// The flag is reset so the second innings opens on the pairing below, whatever an
			// earlier arrow click left.
			m_showFirstInning = false;



			if(!m_showFirstInning){
				//second innings
				if (CGameSettings.IsPlayerBatting) {

					battingTeam =CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					bowlingTeam =CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	



				}
				else {

					battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	


				}
			}
			else{
				//first innings
				if (CGameSettings.IsPlayerBatting) {
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;
					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	

				}
				else {
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;
					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	

				}

			}


			m_InningText.text = "INNINGS 2/2";

		}
		
		// BATTING TEAM VIEW SETUP
		for(int i=0;i <m_BattingTeamData.Count; i++)
		{
			GameObject go = null;
			// A strip is created and appended while the list size differs from the team size; only
			// when the counts already match is strip i reused and overwritten.
			if(m_lstOfBatsmanStrips.Count!= m_BattingTeamData.Count)
			{
				go = (GameObject) GameObject.Instantiate(m_ScoreCardBattingStrips);
				// Setting transform.parent directly keeps the clone's world transform, so
				// localScale is reset to one afterwards to keep the parent's scale from resizing
				// the strip.
				go.transform.parent = m_Content.transform;


				go.transform.localScale = Vector3.one;

				m_lstOfBatsmanStrips.Add(go);
				

				
			}
			else
			{
				go= m_lstOfBatsmanStrips[i];
			}
			
			CScoreCardStrip csc = go.GetComponent<CScoreCardStrip>();
			csc.m_Run.text = m_BattingTeamData[i].m_RunsScored.ToString();
			csc.m_Ball.text = m_BattingTeamData[i].m_BallsFaced.ToString();
			// The model player's id is stored on the strip alongside the displayed values.
			csc.m_playerID = m_BattingTeamData[i].ModelPlayer.m_iID;
			csc.m_playerName.text = m_BattingTeamData[i].ModelPlayer.m_strPlayerDisplayName.ToUpper();
			csc.m_four.text = m_BattingTeamData[i].m_Fours.ToString();
			csc.m_Six.text = m_BattingTeamData[i].m_Sixes.ToString();
			csc.m_WicketDexcription.text = m_BattingTeamData[i].m_WicketString.ToUpper().ToString();

		}
		
		


		// BOWLING TEAM VIEW SETUP
		for(int i=0;i <m_BowlingTeamData.Count; i++)
		{
			
			GameObject go = null;
			if(m_lstOfBowlerStrips.Count != m_BowlingTeamData.Count)
			{
				go =(GameObject) GameObject.Instantiate(m_ScoreCardBowlingStrips);
				go.transform.parent = m_Content.transform;

				go.transform.localScale = Vector3.one;
				
				m_lstOfBowlerStrips.Add(go);

				
			}
			else
			{
				go = m_lstOfBowlerStrips[i];
			}
			
			
			CScoreCardStrip csc = go.GetComponent<CScoreCardStrip>();
			
			// Balls are converted to overs notation: 23 balls gives Floor(23/6f) = 3 and 23 % 6 =
			// 5, shown as "3.5".
			int over = (int)Mathf.Floor(m_BowlingTeamData[i].m_BallsBowled/6f);
			int ball = m_BowlingTeamData[i].m_BallsBowled % 6;
			// On bowling strips the batting fields are reused: m_Run holds overs, m_Ball holds
			// runs given and m_four holds wickets taken.
			csc.m_Run.text = over + "." + ball;
			csc.m_Ball.text = m_BowlingTeamData[i].m_RunsGiven.ToString();
			csc.m_playerID = m_BowlingTeamData[i].ModelPlayer.m_iID;
			csc.m_playerName.text = m_BowlingTeamData[i].ModelPlayer.m_strPlayerDisplayName.ToUpper();
			csc.m_four.text = m_BowlingTeamData[i].m_WicketsGained.ToString();

		}
		
		
		// Shown as runs/wickets, for example "145/6", from the batting side's match data.
		m_Total.text = battingTeam.m_TotalScore.ToString() + "/" + battingTeam.m_TotalWickets.ToString();
		// Overs for the innings come from the bowling side's ball count, split into overs and
		// balls the same way as on the bowler strips.
		int over1 = (int)Mathf.Floor(bowlingTeam.m_BallsBowled/6f);
		int ball2 = bowlingTeam.m_BallsBowled % 6;

		m_OverText.text = over1 + "." + ball2;


		m_ExtraText.text = battingTeam.m_TotalExtras.ToString();
	}


	/// <summary>
	/// Performs the same refill as SetData, except that the second innings is driven by
	/// m_showFirstInning and the strip lists are not cleared. When the flag is false the opponent
	/// bats if IsPlayerBatting is true, and the user bats otherwise; when the flag is true the
	/// mapping is reversed. The innings label is left to the caller.
	/// </summary>
	void ResetData(){
		if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning) {
			if (CGameSettings.IsPlayerBatting) {
				battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
				bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
				m_BattingTeamData =  battingTeam.m_TeamData;
				m_BowlingTeamData = bowlingTeam.m_TeamData ;
				
				m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
				m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	
				
				
			}
			else {
				battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
				bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
				m_BattingTeamData = battingTeam.m_TeamData;
				m_BowlingTeamData = bowlingTeam.m_TeamData;
				
				m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
				m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	
				
			}
			m_LeftArrowButton.SetActive (false);
			m_RightArrowButton.SetActive (false);
			
		}
		
		else {

			
			if(!m_showFirstInning){
				if (CGameSettings.IsPlayerBatting) {
					
					battingTeam =CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					bowlingTeam =CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;
					
					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	
					
				}
				else {
					
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;
					
					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	
					
					
				}
			}
			else{
				if (CGameSettings.IsPlayerBatting) {
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;
					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	
				}
				else {
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;
					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo (b.m_BattingIndex); });	
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo (b.m_BowlingIndex); });	
					
				}
				
			}
		
			
			
		}
		
		// BATTING TEAM VIEW SETUP
		for(int i=0;i <m_BattingTeamData.Count; i++)
		{
			
			GameObject go = null;
			// Existing strips are kept: if their count matches the team size, strip i is
			// overwritten in place; otherwise a new strip is appended on each pass after the
			// existing ones.
			if(m_lstOfBatsmanStrips.Count!= m_BattingTeamData.Count)
			{
				
				go = (GameObject) GameObject.Instantiate(m_ScoreCardBattingStrips);
				go.transform.parent = m_Content.transform;
				go.transform.localScale = Vector3.one;
				
				m_lstOfBatsmanStrips.Add(go);
				
				
				
			}
			else
			{
				go= m_lstOfBatsmanStrips[i];
			}
			
			CScoreCardStrip csc = go.GetComponent<CScoreCardStrip>();
			csc.m_Run.text = m_BattingTeamData[i].m_RunsScored.ToString();
			csc.m_Ball.text = m_BattingTeamData[i].m_BallsFaced.ToString();
			csc.m_playerID = m_BattingTeamData[i].ModelPlayer.m_iID;
			csc.m_playerName.text = m_BattingTeamData[i].ModelPlayer.m_strPlayerDisplayName.ToUpper();
			csc.m_four.text = m_BattingTeamData[i].m_Fours.ToString();
			csc.m_Six.text = m_BattingTeamData[i].m_Sixes.ToString();
			csc.m_WicketDexcription.text = m_BattingTeamData[i].m_WicketString.ToUpper().ToString();
			
			
		}
		
		
		
		
		// BOWLING TEAM VIEW SETUP
		for(int i=0;i <m_BowlingTeamData.Count; i++)
		{
			
			GameObject go = null;
			if(m_lstOfBowlerStrips.Count != m_BowlingTeamData.Count)
			{
				go =(GameObject) GameObject.Instantiate(m_ScoreCardBowlingStrips);
				go.transform.parent = m_Content.transform;
				
				go.transform.localScale = Vector3.one;
				
				m_lstOfBowlerStrips.Add(go);
				
				
			}
			else
			{
				go = m_lstOfBowlerStrips[i];
			}
			
			
			CScoreCardStrip csc = go.GetComponent<CScoreCardStrip>();
			
			// Same overs split as above; for example, 12 balls gives "2.0".
			int over = (int)Mathf.Floor(m_BowlingTeamData[i].m_BallsBowled/6f);
			int ball = m_BowlingTeamData[i].m_BallsBowled % 6;
			csc.m_Run.text = over + "." + ball;
			csc.m_Ball.text = m_BowlingTeamData[i].m_RunsGiven.ToString();
			csc.m_playerID = m_BowlingTeamData[i].ModelPlayer.m_iID;
			csc.m_playerName.text = m_BowlingTeamData[i].ModelPlayer.m_strPlayerDisplayName.ToUpper();
			csc.m_four.text = m_BowlingTeamData[i].m_WicketsGained.ToString();
			
		}
		
		
		m_Total.text = battingTeam.m_TotalScore.ToString() + "/" + battingTeam.m_TotalWickets.ToString();
		int over1 = (int)Mathf.Floor(bowlingTeam.m_BallsBowled/6f);
		int ball2 = bowlingTeam.m_BallsBowled % 6;
		
		m_OverText.text = over1 + "." + ball2;
		
		
		m_ExtraText.text = battingTeam.m_TotalExtras.ToString();


	}
	
	/// <summary>
	/// Reports the scorecard batting event with the user's currency, team strength and both sides'
	/// runs and wickets. It then shows the batting header and batsman strips and hides the bowling
	/// ones.
	/// </summary>
	public void OnBattingButtonSelected(){
		// Dictionary.Add throws on a duplicate key, so each parameter name can be added only once.
		Dictionary<string, string> optionalParams = new Dictionary<string, string>();
		optionalParams.Add ("coins", CGameSettings.GetUserCurrency().ToString());
		optionalParams.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		optionalParams.Add ("my_team_runs", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
		optionalParams.Add ("my_team_wickets", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
		optionalParams.Add ("opp_team_runs", CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TotalScore.ToString());
		optionalParams.Add ("opp_team_wickets", CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TotalWickets.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.scorecard.batting", optionalParams);
		
		m_BattingHeader.SetActive (true);
		m_BowlingHeader.SetActive (false);
		showBatting = true;
		foreach (GameObject go in m_lstOfBowlerStrips) {
			go.SetActive(false);
		}
		foreach (GameObject go in m_lstOfBatsmanStrips) {
			go.SetActive(true);
		}

		// The two buttons are toggled opposite to each other, leaving active only the one for the
		// current view.
		m_BattingButton.SetActive (true);
		m_BowlingButton.SetActive (false);
	}

	/// <summary>
	/// Mirrors OnBattingButtonSelected: it sends the bowling event with the same parameters and
	/// swaps which header, strip list and button are active.
	/// </summary>
	public void OnBowlingButtonSelected(){
		Dictionary<string, string> optionalParams = new Dictionary<string, string>();
		optionalParams.Add ("coins", CGameSettings.GetUserCurrency().ToString());
		optionalParams.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		optionalParams.Add ("my_team_runs", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
		optionalParams.Add ("my_team_wickets", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
		optionalParams.Add ("opp_team_runs", CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TotalScore.ToString());
		optionalParams.Add ("opp_team_wickets", CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TotalWickets.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.scorecard.bowling", optionalParams);
		
		m_BattingHeader.SetActive (false);
		m_BowlingHeader.SetActive (true);
		showBatting = false;
		foreach (GameObject go in m_lstOfBowlerStrips) {
			go.SetActive(true);
		}
		foreach (GameObject go in m_lstOfBatsmanStrips) {
			go.SetActive(false);
		}

		m_BattingButton.SetActive (false);
		m_BowlingButton.SetActive (true);
	}

	/// <summary>
	/// Toggles between the two views: from index 1 it sets m_showFirstInning and moves to 2, and
	/// from 2 it clears the flag and moves to 1. Any other index leaves both unchanged, but
	/// ResetData still runs. The label is written after ResetData, so index 2 becomes "INNINGS
	/// 1/2".
	/// </summary>
	public void OnLeftArrowClick(){
		switch (index) {
		case 1:
			m_showFirstInning = true;
			index = 2;
			break;
		case 2:
			m_showFirstInning = false;
			index = 1;
			break;
		}

		ResetData ();
		m_InningText.text = "INNINGS "+ index +"/2";
	}
	/// <summary>
	/// Performs the same toggle as OnLeftArrowClick, so either arrow switches between the two
	/// views.
	/// </summary>
	public void OnRightArrowClick(){
		switch (index) {
		case 1:
			m_showFirstInning = true;
			index = 2;
			break;
		case 2:
			m_showFirstInning = false;
			index = 1;
			break;
		}
		ResetData ();

		m_InningText.text = "INNINGS "+ index +"/2";

	}

	/// <summary>
	/// Reports the back event, hides the scorecard page and clears the FSM pause flag. It then
	/// restores normal speed, calls the FSM's resume and pause handlers in that order, and
	/// transitions to the gameplay state.
	/// </summary>
	public void onBackClick(){
		Dictionary<string, string> optionalParams = new Dictionary<string, string>();
		optionalParams.Add ("coins", CGameSettings.GetUserCurrency().ToString());
		optionalParams.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.scorecard.back", optionalParams);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SCORECARD);
		CGameFSM.Instance.PauseGame = false;
		
		// A Time.timeScale of 1 makes Unity's scaled time run at normal speed again.
		Time.timeScale = 1f;
		CGameFSM.Instance.OnResumeButtonClicked();
		CGameFSM.Instance.OnPauseButtonClicked();
		
		GameFSM.TransitionTo(CGameState.StateEvents.GAMEPLAY_STATE, false);
	}

}
