/*
 * Fills a cricket scorecard page from the match score manager's user and opponent data. SetData
 * picks the batting and bowling sides from the current innings and from whether the player is
 * batting, sorts both line-ups, creates one strip per batsman and per bowler under m_Content, and
 * writes the total, overs and extras. When the arrow buttons flip between the two innings,
 * ResetData refills those same strips, and the batting and bowling buttons toggle which set of
 * strips is visible. Init has to run SetData before any arrow click, because ResetData reuses the
 * strip lists SetData builds; DeInit destroys every strip and empties both lists, so the next Init
 * starts from nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CNewScorePage : RI_UIPage
{
	public GameObject m_btnNext;
	public GameObject m_btnBack;
	public bool isShowing;
	private bool showBatting = true;
	public GameObject m_ScoreCardBattingStrips;
	public GameObject m_ScoreCardBowlingStrips;
	public GameObject m_Content;
	public GameObject m_BattingHeader;
	public GameObject m_BowlingHeader;
	public List<GameObject> m_lstOfBatsmanStrips;
	public List<GameObject> m_lstOfBowlerStrips;
	public List<CTeamDataVO> m_BattingTeamData;
	public List<CTeamDataVO> m_BowlingTeamData;
	public Text m_ExtraText;
	public Text m_OverText;
	public Text m_Total;
	private CMatchDataVO battingTeam;
	private CMatchDataVO bowlingTeam;
	public GameObject m_BattingButton;
	public GameObject m_BowlingButton;
	public GameObject m_LeftArrowButton;
	public GameObject m_RightArrowButton;
	/// <summary>
	/// Read by ResetData: false shows the two sides with roles swapped from the current ones, and
	/// true shows the current roles.
	/// </summary>
	public bool m_showFirstInning;
	public Text m_InningText;
	/// <summary>
	/// Innings number shown after an arrow click. It starts at 2 to match the "INNINGS 2/2" label
	/// SetData writes in the second innings, and each arrow click swaps it between 1 and 2.
	/// </summary>
	public int index = 2;
	/// <summary>
	/// Static, so its value is shared by every page instance; OnClickSkip clears it after handing
	/// control to the game FSM.
	/// </summary>
	public static bool bComingFromWDSResultPage = false;

	public CNewScorePage()
	{
	}

	public void OnClickSkip ()
	{
		// Set before ScoreClickSkipCallback runs, so anything that callback does already sees the
		// flag as true.
		CGameSettings.m_AfterScoreCard = true;

		if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.QuickMatch && CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning ||
			CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LiveScenario && CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning ||
			CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament && CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning) {

			CMatchScoreManager matchScoreManager = CGameFSM.Instance.MatchScoreManager;
			int num = matchScoreManager.m_UserMatchData.m_TotalScore;
			int num2 = matchScoreManager.m_OpponentMatchData.m_TotalScore;
		}

		CGameFSM.Instance.ScoreClickSkipCallback();
		// Cleared after the callback, so code running inside ScoreClickSkipCallback still sees the
		// previous value.
		bComingFromWDSResultPage = false;
	}

	public void OnBackButtonClicked ()
	{
		CGameFSM.Instance.OnScoreBackClick();
	}

	public void ActiveNextButton(bool a_active)
	{
		m_btnNext.SetActive(a_active);
	}

	public void ActiveBackButton(bool a_active)
	{
		m_btnBack.SetActive(a_active);
	}

	public override void Init()
	{
		base.Init();

		SetData();
		// SetData already hides the arrows in the first innings. This step also shows them in the
		// second innings, where there is another innings to flip to.
		if(CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)
		{
			m_LeftArrowButton.SetActive(true);
			m_RightArrowButton.SetActive(true);
		}
		else
		{
			m_LeftArrowButton.SetActive(false);
			m_RightArrowButton.SetActive(false);
		}
	}

	#region Score card data
	/// <summary>
	/// Sets the data.
	/// </summary>
	void SetData()
	{
		// These fresh lists are replaced below by references to the teams' own m_TeamData lists,
		// so the sorts that follow reorder the match score manager's data in place.
		m_BattingTeamData = new List<CTeamDataVO>();
		m_BowlingTeamData = new List<CTeamDataVO>();

		if (m_lstOfBatsmanStrips == null) {
			m_lstOfBatsmanStrips = new List<GameObject> ();
		}
		if (m_lstOfBowlerStrips == null) {
			m_lstOfBowlerStrips =  new List<GameObject> ();
		}

		// The lists are emptied without destroying the old strips, so every strip used below is
		// instantiated anew; DeInit is what destroys the earlier ones.
		m_lstOfBatsmanStrips.Clear ();
		m_lstOfBowlerStrips.Clear ();

		//First Inning
		if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
		{
			// IsPlayerBatting decides whether the user's or the opponent's data is the batting
			// side; the other side fills the bowling strips.
			if (CGameSettings.IsPlayerBatting)
			{
				battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
				bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;

				m_BattingTeamData = battingTeam.m_TeamData;
				m_BowlingTeamData = bowlingTeam.m_TeamData;

				// Ascending m_BattingIndex puts batsmen in batting order, and ascending
				// m_BowlingIndex puts bowlers in bowling order.
				m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
				m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
			}
			else
			{
				battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
				bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

				m_BattingTeamData = battingTeam.m_TeamData;
				m_BowlingTeamData = bowlingTeam.m_TeamData;

				m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
				m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
			}

			m_LeftArrowButton.SetActive(false);
			m_RightArrowButton.SetActive(false);

			m_InningText.text = "INNINGS 1/2";

		}
		else
		{
			m_showFirstInning = false;
			//Second Inning
			if (!m_showFirstInning){
				// Current roles: the side batting right now fills the batting strips.
				if (CGameSettings.IsPlayerBatting)
				{
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
				}
				else
				{
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
				}
			} else {
				if (CGameSettings.IsPlayerBatting)
				{
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
				}
				else
				{
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
				}
			}

			// Matches the default index of 2, so the first arrow click moves to "INNINGS 1/2".
			m_InningText.text = "INNINGS 2/2";
		}
		{
			for (int i = 0; i < m_BattingTeamData.Count; i++)
			{
				GameObject battingStrip = null;
				// The list was just cleared, so its count equals i and stays below the team size
				// on every pass, and a new strip is created and appended each time. The else
				// branch only reuses strips when the list already holds one per player.
				if (m_lstOfBatsmanStrips.Count != m_BattingTeamData.Count) {
					battingStrip = Instantiate (m_ScoreCardBattingStrips);
					// Parented under m_Content so the strip shows inside the page's content
					// object. Setting transform.parent keeps the world scale, so localScale is
					// then reset to one.
					battingStrip.transform.parent = m_Content.transform;
					battingStrip.transform.localScale = Vector3.one;
					m_lstOfBatsmanStrips.Add (battingStrip);
				}
				else
				{
					battingStrip = m_lstOfBatsmanStrips[i];
				}

				CScoreCardStrip battingToStrip = battingStrip.GetComponent<CScoreCardStrip> ();
				battingToStrip.m_Run.text = m_BattingTeamData [i].m_RunsScored.ToString();
				battingToStrip.m_Ball.text = m_BattingTeamData[i].m_BallsFaced.ToString();
				battingToStrip.m_playerID = m_BattingTeamData [i].ModelPlayer.m_iID;
				battingToStrip.m_playerName.text = m_BattingTeamData[i].ModelPlayer.m_strPlayerDisplayName.ToUpper();
				battingToStrip.m_four.text = m_BattingTeamData[i].m_Fours.ToString();
				battingToStrip.m_Six.text = m_BattingTeamData[i].m_Sixes.ToString();
				battingToStrip.m_WicketDexcription.text = m_BattingTeamData[i].m_WicketString.ToString();
			}

			for (int i = 0; i < m_BowlingTeamData.Count; i++)
			{
				GameObject bowlingStrip = null;
				if (m_lstOfBowlerStrips.Count != m_BowlingTeamData.Count) {
					bowlingStrip = Instantiate( m_ScoreCardBowlingStrips );
					bowlingStrip.transform.parent = m_Content.transform;
					bowlingStrip.transform.localScale = Vector3.one;

					m_lstOfBowlerStrips.Add (bowlingStrip);
				}
				else
				{
					bowlingStrip = m_lstOfBowlerStrips [i];
				}

				// Bowling strips reuse the batting strip component's fields: m_Run holds overs,
				// m_Ball holds runs conceded and m_four holds wickets taken, while m_Six and
				// m_WicketDexcription are not written.
				CScoreCardStrip battingToStrip = bowlingStrip.GetComponent<CScoreCardStrip> ();
				// Overs are written as whole overs, a dot, then leftover balls. For example, 27
				// balls gives 27 / 6.0 = 4.5, floored to 4, and 27 % 6 = 3, so the strip shows
				// "4.3".
				int _overs = (int)Mathf.Floor(m_BowlingTeamData [i].m_BallsBowled / 6.0f);
				int _balls = m_BowlingTeamData [i].m_BallsBowled % 6;
				battingToStrip.m_Run.text = _overs + "." + _balls;
				battingToStrip.m_Ball.text = m_BowlingTeamData [i].m_RunsGiven.ToString();
				battingToStrip.m_playerID = m_BowlingTeamData [i].ModelPlayer.m_iID;
				battingToStrip.m_playerName.text = m_BowlingTeamData[i].ModelPlayer.m_strPlayerDisplayName.ToUpper();
				battingToStrip.m_four.text = m_BowlingTeamData[i].m_WicketsGained.ToString();
			}

			// Runs and wickets come from the batting side as runs/wickets, for example "145/6".
			// Overs come from the bowling side's balls bowled in the same over.ball form, and
			// extras come from the batting side.
			m_Total.text = battingTeam.m_TotalScore.ToString() + "/" + battingTeam.m_TotalWickets.ToString();
			int _ballOver = (int)System.Math.Floor((float)bowlingTeam.m_BallsBowled / 6);
			int _ballBalls = bowlingTeam.m_BallsBowled % 6;
			m_OverText.text = _ballOver + "." + _ballBalls;
			m_ExtraText.text = battingTeam.m_TotalExtras.ToString();
		}
	}

	/// <summary>
	/// Rebuilds the scorecard for the innings picked by the arrows. Unlike SetData, it keeps the
	/// existing strip lists and reuses them by index, leaves the innings label to its callers and
	/// does not uppercase bowler names.
	/// </summary>
	void ResetData()
	{
		//First Inning
		if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
		{
			// In the first innings there is only one view, so the roles follow IsPlayerBatting
			// directly and the arrows stay hidden.
			if (CGameSettings.IsPlayerBatting)
			{
				battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
				bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;

				m_BattingTeamData = battingTeam.m_TeamData;
				m_BowlingTeamData = bowlingTeam.m_TeamData;

				m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
				m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
			}
			else
			{
				battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
				bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

				m_BattingTeamData = battingTeam.m_TeamData;
				m_BowlingTeamData = bowlingTeam.m_TeamData;

				m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
				m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
			}

			m_LeftArrowButton.SetActive(false);
			m_RightArrowButton.SetActive(false);
		}
		else
		{
			//Second Inning
			if (!m_showFirstInning){
				// With m_showFirstInning false, the roles are the reverse of the current ones: if
				// the player is batting now, the opponent's data fills the batting strips. The
				// arrows pair this view with the "INNINGS 1/2" label.
				if (CGameSettings.IsPlayerBatting)
				{
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
				}
				else
				{
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
				}
			} else {
				// With m_showFirstInning true, the current roles are kept, the same choice SetData
				// makes for the second innings.
				if (CGameSettings.IsPlayerBatting)
				{
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;

					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
				}
				else
				{
					battingTeam = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
					bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
					m_BattingTeamData = battingTeam.m_TeamData;
					m_BowlingTeamData = bowlingTeam.m_TeamData;

					m_BattingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BattingIndex.CompareTo(b.m_BattingIndex); });
					m_BowlingTeamData.Sort(delegate(CTeamDataVO a, CTeamDataVO b) { return a.m_BowlingIndex.CompareTo(b.m_BowlingIndex); });
				}
			}
		}
		//Assigning and storing the player data
		{
			for (int i = 0; i < m_BattingTeamData.Count; i++)
			{
				GameObject battingStrip = null;
				// When the strip count already equals the team size, as after SetData for the same
				// teams, no strips are created and each row is overwritten in place at index i.
				if (m_lstOfBatsmanStrips.Count != m_BattingTeamData.Count) {
					battingStrip = Instantiate (m_ScoreCardBattingStrips);
					battingStrip.transform.parent = m_Content.transform;
					battingStrip.transform.localScale = Vector3.one;
					m_lstOfBatsmanStrips.Add (battingStrip);
				}
				else
				{
					battingStrip = m_lstOfBatsmanStrips[i];
				}

				CScoreCardStrip battingToStrip = battingStrip.GetComponent<CScoreCardStrip> ();
				battingToStrip.m_Run.text = m_BattingTeamData [i].m_RunsScored.ToString();
				battingToStrip.m_Ball.text = m_BattingTeamData[i].m_BallsFaced.ToString();
				battingToStrip.m_playerID = m_BattingTeamData [i].ModelPlayer.m_iID;
				battingToStrip.m_playerName.text = m_BattingTeamData[i].ModelPlayer.m_strPlayerDisplayName.ToUpper();
				battingToStrip.m_four.text = m_BattingTeamData[i].m_Fours.ToString();
				battingToStrip.m_Six.text = m_BattingTeamData[i].m_Sixes.ToString();
				battingToStrip.m_WicketDexcription.text = m_BattingTeamData[i].m_WicketString.ToString();

			}

			for (int i = 0; i < m_BowlingTeamData.Count; i++)
			{
				GameObject bowlingStrip = null;
				if (m_lstOfBowlerStrips.Count != m_BowlingTeamData.Count) {
					bowlingStrip = Instantiate( m_ScoreCardBowlingStrips );
					bowlingStrip.transform.parent = m_Content.transform;
					bowlingStrip.transform.localScale = Vector3.one;
					m_lstOfBowlerStrips.Add (bowlingStrip);
				}
				else
				{
					bowlingStrip = m_lstOfBowlerStrips [i];
				}

				CScoreCardStrip battingToStrip = bowlingStrip.GetComponent<CScoreCardStrip> ();

				// Same over.ball formatting as in SetData: for example, 13 balls shows as "2.1".
				int _overs = (int)Mathf.Floor(m_BowlingTeamData [i].m_BallsBowled / 6.0f);
				int _balls = m_BowlingTeamData [i].m_BallsBowled % 6;
				battingToStrip.m_Run.text = _overs + "." + _balls;
				battingToStrip.m_Ball.text = m_BowlingTeamData [i].m_RunsGiven.ToString();
				battingToStrip.m_playerID = m_BowlingTeamData [i].ModelPlayer.m_iID;
				battingToStrip.m_playerName.text = m_BowlingTeamData[i].ModelPlayer.m_strPlayerDisplayName;
				battingToStrip.m_four.text = m_BowlingTeamData[i].m_WicketsGained.ToString();
			}

			// Totals are recomputed from the newly chosen sides, so the total, overs and extras
			// follow the selected innings together with the strips.
			m_Total.text = battingTeam.m_TotalScore.ToString() + "/" + battingTeam.m_TotalWickets.ToString();
			int _ballOver = (int)System.Math.Floor((float)bowlingTeam.m_BallsBowled / 6);
			int _ballBalls = bowlingTeam.m_BallsBowled % 6;
			m_OverText.text = _ballOver + "." + _ballBalls;
			m_ExtraText.text = battingTeam.m_TotalExtras.ToString();
		}
	}

	/// <summary>
	/// Shows only the batting header and the batsman strips. The two button objects are swapped so
	/// only the batting one stays active.
	/// </summary>
	public void OnBattingButtonSelected()
	{
		m_BattingHeader.SetActive (true);
		m_BowlingHeader.SetActive (false);
		showBatting = true;
		foreach(GameObject go in m_lstOfBowlerStrips)
		{
			go.SetActive(false);
		}

		foreach(GameObject go in m_lstOfBatsmanStrips)
		{
			go.SetActive(true);
		}

		m_BattingButton.SetActive(true);
		m_BowlingButton.SetActive(false);
	}

	/// <summary>
	/// Mirror of OnBattingButtonSelected: shows only the bowling header and bowler strips, and
	/// leaves only the bowling button active.
	/// </summary>
	public void OnBowlingButtonSelected()
	{
		m_BattingHeader.SetActive (false);
		m_BowlingHeader.SetActive (true);
		showBatting = false;
		foreach(GameObject go in m_lstOfBowlerStrips)
		{
			go.SetActive(true);
		}

		foreach(GameObject go in m_lstOfBatsmanStrips)
		{
			go.SetActive(false);
		}

		m_BattingButton.SetActive(false);
		m_BowlingButton.SetActive(true);
	}

	/// <summary>
	/// Both arrows flip between the two innings. For example, index 2 becomes 1 with
	/// m_showFirstInning false, ResetData swaps the roles and the label reads "INNINGS 1/2"; the
	/// next click sets index 2 and m_showFirstInning true, and restores the current roles.
	/// </summary>
	public void OnLeftArrowClick()
	{
		switch(index)
		{
		case 1:
			m_showFirstInning = true;
			index = 2;
			break;

		case 2:
			m_showFirstInning = false;
			index = 1;
			break;
		}

		// ResetData reads m_showFirstInning, so the switch has to run first. An index other than 1
		// or 2 leaves both values unchanged.
		ResetData();	
		m_InningText.text = "INNINGS " + index + "/2";
	}

	/// <summary>
	/// Same toggle as OnLeftArrowClick: with only two innings, either direction lands on the other
	/// one.
	/// </summary>
	public void OnRightArrowClick()
	{
		switch(index)
		{
		case 1:
			m_showFirstInning = true;
			index = 2;
			break;

		case 2:
			m_showFirstInning = false;
			index = 1;
			break;
		}

		ResetData();
		m_InningText.text = "INNINGS " + index + "/2";
	}
	#endregion

	public override void DeInit()
	{
		base.DeInit();

		// The null guards let DeInit run even when neither list was ever created.
		if (m_lstOfBatsmanStrips == null) {
			m_lstOfBatsmanStrips = new List<GameObject> ();
		}
		if (m_lstOfBowlerStrips == null) {
			m_lstOfBowlerStrips = new List<GameObject> ();
		}

		foreach (GameObject go in m_lstOfBatsmanStrips)
		{
			// Destroyed Unity objects compare equal to null, so strips already destroyed elsewhere
			// are skipped. DestroyImmediate removes each remaining strip at once rather than at
			// the end of the frame.
			if (go != null){
				DestroyImmediate (go.gameObject);
			}
		}

		foreach (GameObject go in m_lstOfBowlerStrips)
		{
			if (go != null){
				DestroyImmediate (go.gameObject);
			}
		}

		// Emptied so that a later SetData or ResetData never indexes into destroyed strips.
		m_lstOfBatsmanStrips.Clear ();
		m_lstOfBowlerStrips.Clear ();
	}
}
