/*
 * Quick-match setup page: the user picks a match length and an opponent from seven fixed teams and
 * sees both teams' ratings. Init sets defaults and rolls a random opponent around the stored
 * levels. setUserTeamData then recomputes the user's levels from the playing eleven and scales the
 * opponent by a percentage chosen from the win streak, which it also stores through
 * setAILevelPercentage. oversClicked and teamChanged update the selection, and teamChanged calls
 * setUserTeamData again. OnNextButtonClicked passes the teams and a copy of the overs choice to
 * the game state machine and logs the start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class QuickMatch : RI_UIPage
{
	private int overs = 0;

	public GameObject over1_button;
	public GameObject over2_button;
	public GameObject over3_button;
	public GameObject over4_button;


	/// <summary>
	/// TeamNames and TeamIds are parallel arrays of seven entries, both read through index; the 0–6
	/// ranges in Init and teamChanged are hard-coded to that length.
	/// </summary>
	public string[] TeamNames = new string[] { "MUMBAI", "BANGALORE", "CHENNAI", "PUNJAB", "DELHI" , "RAJASTHAN", "HYDERABAD"};
	public int[] TeamIds = new int[] { 40003, 40007, 40001, 40004,
		40002, 40006, 40008}; 

	/// <summary>
	/// teamChanged takes the opponent icon from here by index, so entries must follow the TeamIds
	/// order; Init uses the team data icon instead.
	/// </summary>
	public Sprite[] teamImages;

	public Text Opponent_Team_Text;
	public Text Opponent_TeamLevel_Text;
	public Text Opponent_TeamBattingLevel_Text;
	public Text Opponent_TeamBowlingLevel_Text;
	public Text Opponent_TeamFieldingLevel_Text;
	
	public Text User_TeamLevel_Text;
	public Text User_TeamBattingLevel_Text;
	public Text User_TeamBowlingLevel_Text;
	public Text User_TeamFieldingLevel_Text;
	
	public Image Opponent_Team_Image;

	/// <summary>
	/// Black marks unselected over buttons and green marks the selected one.
	/// </summary>
	private Color32 black = new Color32(0, 0, 0, 255); 
	private Color32 green = new Color32(89, 255, 75, 200); 
	
	/// <summary>
	/// -1 means no team is chosen; OnNextButtonClicked starts a match only when both are set.
	/// </summary>
	private int playerTeamId = -1;
	private int opponentTeamId = -1;
	
	private int opponentTeamLevel;
	private int opponentBattingLevel;
	private int opponentBowlingLevel;
	private int opponentFieldingLevel;

	/// <summary>
	/// Defaults used by Init's first opponent roll; setUserTeamData replaces them with the computed
	/// levels, which later rolls in teamChanged use.
	/// </summary>
	private int teamLevel = 46;
	private int teamBattingLevel = 46;
	private int teamBowlingLevel = 46;
	private int teamFieldingLevel = 46;

	
	private Image over1;
	private Image over2;
	private Image over3;
	private Image over4;
	
	private int index;

	public List<COvers> m_ListNoOfOversTest;
	public COvers m_CurrentSelectedOvers; 

    public int m_SelectedStadium = -1; 

	public Text m_BELROVANTeamLevel;
    
	public override void Init ()
	{
		playerTeamId = 40005;
		opponentTeamId = 40003;
			
		

		// Default match is 2 overs with 1 powerplay over, shown by the first button in green.
		overs = 2;
		over1 = over1_button.GetComponent<Image>();
		m_CurrentSelectedOvers = new COvers ();
		m_CurrentSelectedOvers.m_NumberOfOver = overs;
		m_CurrentSelectedOvers.m_PowerPlayOver = 1; 
		over1.color = green;
		
		over2 = over2_button.GetComponent<Image>();
		over3 = over3_button.GetComponent<Image>();
		over4 = over4_button.GetComponent<Image>();

		over2.color = black;
		over3.color = black;
		over4.color = black;
		
		// Random.Range with ints excludes its max, so the offset is -10 to 9: a level of 46 gives
		// 36 to 55, which is then clamped to 0–100.
		opponentBattingLevel = teamBattingLevel + Random.Range(-10, 10);
		if (opponentBattingLevel < 0) {
			opponentBattingLevel = 0;
		} else if (opponentBattingLevel > 100) {
			opponentBattingLevel = 100;
		}
		
		opponentBowlingLevel = teamBowlingLevel + Random.Range(-10, 10);
		if (opponentBowlingLevel < 0) {
			opponentBowlingLevel = 0;
		} else if (opponentBowlingLevel > 100) {
			opponentBowlingLevel = 100;
		}

		opponentFieldingLevel = teamFieldingLevel + Random.Range(-10, 10);
		if (opponentFieldingLevel < 0) {
			opponentFieldingLevel = 0;
		} else if (opponentFieldingLevel > 100) {
			opponentFieldingLevel = 100;
		}
		
		// Integer division truncates, e.g. 36 + 55 + 50 = 141 gives 47.
		opponentTeamLevel = (opponentBattingLevel + opponentBowlingLevel + opponentFieldingLevel) / 3;
		

		// Picks an opponent index from 0 to 6.
		index = Random.Range (0, 7);
		Opponent_Team_Text.text = TeamNames [index];
		opponentTeamId = TeamIds [index];
		Opponent_TeamLevel_Text.text = "" + opponentTeamLevel;
		Opponent_TeamBattingLevel_Text.text = "" + opponentBattingLevel;
		Opponent_TeamBowlingLevel_Text.text = "" + opponentBowlingLevel;
		Opponent_TeamFieldingLevel_Text.text = "" + opponentFieldingLevel;
		Opponent_Team_Image.sprite = CGameFSM.Instance.m_TeamData.GetTeamByID (opponentTeamId).m_teamIcon;

		m_BELROVANTeamLevel.text = CGameSettings.TeamOverall.ToString();

		base.Init();

		// Runs after the random opponent is shown and overwrites those opponent values and labels
		// with scaled ones.
		setUserTeamData ();
	}


	public void setUserTeamData(){

		float teamLevel 				= 0f;
		float teamBattingLevel 			= 0f;
		float teamBowlingLevel 			= 0f;
		float teamFieldingLevel 		= 0f;

		// Sums the skill levels of owned players in the eleven; the totals are always divided by
		// 11, so fewer than 11 such players lower the averages.
		for (int i = 0; i < GameFSM.PlayerIds.Length; i++) { 
			if (CGameSettings.GetPlayerOwn (GameFSM.PlayerIds [i]) && CGameSettings.GetPlayerPartofEleven (GameFSM.PlayerIds [i])) {
				teamBattingLevel    += CGameSettings.GetPlayerBattingCurrentLevel (GameFSM.PlayerIds [i]);
				teamBowlingLevel    += CGameSettings.GetPlayerBowlingCurrentLevel  (GameFSM.PlayerIds [i]);
				teamFieldingLevel   += CGameSettings .GetPlayerFieldingCurrentLevel (GameFSM.PlayerIds [i]);
			}
		}

		// E.g. a batting total of 770 gives 70; each average is rounded to a whole number, and the
		// overall level is their plain mean, which may keep a fraction.
		teamBattingLevel   = Mathf.RoundToInt (teamBattingLevel / 11.0f);
		teamBowlingLevel   = Mathf.RoundToInt (teamBowlingLevel / 11.0f);
		teamFieldingLevel  = Mathf.RoundToInt (teamFieldingLevel / 11.0f);
		teamLevel 		   = (teamBattingLevel + teamBowlingLevel + teamFieldingLevel)/3.0f; 

		float eOpponentTeamLevel 		= 0.0f;
		float eOpponentBattingLevel 	= 0.0f;
		float eOpponentBowlingLevel 	= 0.0f;
		float eOpponentFieldingLevel 	= 0.0f;

		int percentage  = Random.Range (80, 120);  

		int loweredBy   = 100; 
		
		// Sets a cap on the percentage by batting level: 65 falls in the 60–70 band and gives 142,
		// and anything above 100 stays at 100.
		if (teamBattingLevel <= 50) { 
			loweredBy = 200;
		} else if (teamBattingLevel <= 60) {
			loweredBy = 167;
		} else if (teamBattingLevel <= 70) {
			loweredBy = 142; 
		} else if (teamBattingLevel <= 80) {
			loweredBy = 125;
		} else if (teamBattingLevel <= 90) {
			loweredBy = 110;
		} else if (teamBattingLevel <= 100) {
			loweredBy = 100;
		}

		// The win streak comes from PlayerPrefs and is 0 if absent; each band draws from a
		// ten-wide range with the max excluded, e.g. a streak of 2 gives 85 to 94.
		if ( (PlayerPrefs.GetInt ("TotalMatchesWinInaRow",0)) <= 3 ) { 
			percentage  = Random.Range( 85, 95 );
		} else if ( (PlayerPrefs.GetInt ("TotalMatchesWinInaRow",0)) <= 6 ) {
			percentage  = Random.Range( 95, 105 ); 
		} else if ( (PlayerPrefs.GetInt ("TotalMatchesWinInaRow",0)) <= 9 ) {
			percentage  = Random.Range( 105, 115 );
		} else if ( (PlayerPrefs.GetInt ("TotalMatchesWinInaRow",0)) <= 12 ) {
			percentage  = Random.Range( 115, 125 );
		} else if ( (PlayerPrefs.GetInt ("TotalMatchesWinInaRow",0)) <= 15 ) {
			percentage  = Random.Range( 125, 135 );
		} else {
			percentage  = Random.Range( 135, 145 );	
		}

		// Caps the percentage: with batting 95, loweredBy is 100, and a streak of 8 draws 105 to
		// 114, which becomes 95.
		if( percentage > loweredBy){
			percentage = loweredBy - 5; 
		}

		CGameSettings.setAILevelPercentage (percentage);
         
		// Each opponent level is the user's level times percentage/100, rounded, e.g. a team level
		// of 70 at 90 percent gives 63.
		eOpponentTeamLevel 		= 	Mathf.RoundToInt(teamLevel / 100.0f * percentage);
		eOpponentBattingLevel   = 	Mathf.RoundToInt(teamBattingLevel / 100.0f * percentage);
		eOpponentBowlingLevel   = 	Mathf.RoundToInt(teamBowlingLevel / 100.0f * percentage);
		eOpponentFieldingLevel  = 	Mathf.RoundToInt(teamFieldingLevel / 100.0f * percentage);

		// Writes the rounded user levels back to the fields, so the next teamChanged roll centres
		// on them.
		this.teamLevel 				= Mathf.RoundToInt (teamLevel);
		this.teamBattingLevel	 	= Mathf.RoundToInt (teamBattingLevel);
		this.teamBowlingLevel 		= Mathf.RoundToInt (teamBowlingLevel);
		this.teamFieldingLevel 		= Mathf.RoundToInt (teamFieldingLevel);
        
		opponentTeamLevel			= Mathf.RoundToInt (eOpponentTeamLevel);
		opponentBattingLevel		= Mathf.RoundToInt (eOpponentBattingLevel);
		opponentBowlingLevel		= Mathf.RoundToInt (eOpponentBowlingLevel); 
		opponentFieldingLevel 		= Mathf.RoundToInt (eOpponentFieldingLevel);

		Opponent_TeamLevel_Text.text = "" + opponentTeamLevel;
		Opponent_TeamBattingLevel_Text.text = "" + opponentBattingLevel;
		Opponent_TeamBowlingLevel_Text.text = "" + opponentBowlingLevel;
		Opponent_TeamFieldingLevel_Text.text = "" + opponentFieldingLevel;
		
		User_TeamLevel_Text.text = Mathf.RoundToInt(teamLevel).ToString(); 
		User_TeamBattingLevel_Text.text = Mathf.RoundToInt(teamBattingLevel).ToString();
		User_TeamBowlingLevel_Text.text = Mathf.RoundToInt(teamBowlingLevel).ToString();
		User_TeamFieldingLevel_Text.text = Mathf.RoundToInt(teamFieldingLevel).ToString();
		
	}

	/// <summary>
	/// Re-fetches the four images, turns them all black, then turns the chosen one green. Buttons
	/// 0–3 map to 2, 5, 10 and 20 overs with 1, 2, 3 and 6 powerplay overs; any other value leaves
	/// every button black and the selection unchanged.
	/// </summary>
	public void oversClicked(int buttonNo) {
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		over1 = over1_button.GetComponent<Image>();
		over2 = over2_button.GetComponent<Image>();
		over3 = over3_button.GetComponent<Image>();
		over4 = over4_button.GetComponent<Image>();
		
		over1.color = black;
		over2.color = black;
		over3.color = black;
		over4.color = black;
		
		switch (buttonNo) {
		case 0:
			over1.color = green;
			overs = 2;
			// Only this case creates a new COvers; the other cases change the current instance in
			// place.
			m_CurrentSelectedOvers = new COvers ();
			m_CurrentSelectedOvers.m_NumberOfOver = overs;
			m_CurrentSelectedOvers.m_PowerPlayOver = 1; 
			break;
		case 1:
			over2.color = green;
			overs = 5; 
			m_CurrentSelectedOvers.m_NumberOfOver = overs;
			m_CurrentSelectedOvers.m_PowerPlayOver = 2;
			break;
		case 2:
			over3.color = green;
			overs = 10;
			m_CurrentSelectedOvers.m_NumberOfOver = overs;
			m_CurrentSelectedOvers.m_PowerPlayOver = 3;
			break;
		case 3:
			over4.color = green;
			overs = 20;
			m_CurrentSelectedOvers.m_NumberOfOver = overs;
			m_CurrentSelectedOvers.m_PowerPlayOver = 6;
			break;
		}
		
	}
	
	
	/// <summary>
	/// 0 steps back and 1 steps forward through the seven teams, wrapping 0 to 6 and 6 to 0; any
	/// other value keeps the team but still re-rolls its levels.
	/// </summary>
	public void teamChanged(int change) {
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		switch (change) {
		case 0:
			if (index > 0) {
				index--;
			} else {
				index = 6;
			}
			break;
		case 1:
			if (index > 5) {
				index = 0;
			} else {
				index++;
			}
			break;
		}
		
		// Rolls around the user's levels last stored by setUserTeamData, with the same -10 to 9
		// offset and 0–100 clamp as Init.
		opponentBattingLevel = teamBattingLevel + Random.Range (-10, 10);
		if (opponentBattingLevel < 0) {
			opponentBattingLevel = 0;
		} else if (opponentBattingLevel > 100) {
			opponentBattingLevel = 100;
		}
		
		opponentBowlingLevel = teamBowlingLevel + Random.Range (-10, 10);
		if (opponentBowlingLevel < 0) {
			opponentBowlingLevel = 0;
		} else if (opponentBowlingLevel > 100) {
			opponentBowlingLevel = 100;
		}
		
		opponentFieldingLevel = teamFieldingLevel + Random.Range (-10, 10);
		if (opponentFieldingLevel < 0) {
			opponentFieldingLevel = 0;
		} else if (opponentFieldingLevel > 100) {
			opponentFieldingLevel = 100;
		}
		
		opponentTeamLevel = (opponentBattingLevel + opponentBowlingLevel + opponentFieldingLevel) / 3;
		
		Opponent_Team_Text.text = TeamNames[index];
		opponentTeamId = TeamIds [index];
		Opponent_TeamLevel_Text.text = "" + opponentTeamLevel;
		Opponent_TeamBattingLevel_Text.text = "" + opponentBattingLevel;
		Opponent_TeamBowlingLevel_Text.text = "" + opponentBowlingLevel;
		Opponent_TeamFieldingLevel_Text.text = "" + opponentFieldingLevel;
		Opponent_Team_Image.sprite = teamImages [index];


		// As in Init, the opponent levels just shown are replaced by percentage-scaled ones from a
		// fresh random draw.
		setUserTeamData ();
	}
    

	public void OnNextButtonClicked() {
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

		if(playerTeamId != -1 && opponentTeamId != -1) {  

			// A fresh COvers is passed so that later edits to m_CurrentSelectedOvers, which
			// oversClicked changes in place, do not reach it.
			COvers cOvers = new COvers ();
			cOvers.m_NumberOfOver = m_CurrentSelectedOvers.m_NumberOfOver;
			cOvers.m_PowerPlayOver = m_CurrentSelectedOvers.m_PowerPlayOver;
			CGameFSM.Instance.TeamSelectionNextButtonClicked(playerTeamId, opponentTeamId, CGameFSM.EMatchFormat.QuickMatch, cOvers);
		}

		// Stored as a string, and set even when no match was started.
		CGameSettings.QuickstartTimimg = Time.realtimeSinceStartup.ToString ();


        //Swrve implementations 
        Dictionary<string, string> eventDictionary = new Dictionary<string, string>();
        eventDictionary.Add("user_id", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("UserID", string.Empty));
        eventDictionary.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventDictionary.Add("team_strength", CGameSettings.TeamOverall.ToString());
        // Opponent strength is read from the match score manager after the state machine has been
        // told about the match.
        eventDictionary.Add("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

		// The event name carries the over count, e.g. action.quick_match_5.game_start.
		CNetworkManager.Instance.sendSwrveEventWithParams("action.quick_match_"+m_CurrentSelectedOvers.m_NumberOfOver.ToString()+".game_start", eventDictionary);

	}
	
	public void onClickBack() {
		
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

		CGameFSM.Instance.onQuickMatchBackClick ();
	}
}
