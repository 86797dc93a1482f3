/*
 * Drives one over strip in the live-scenario list: it shows whether the over is completed, works
 * out the current striker, non-striker and bowler from match data, and offers three ways forward.
 * Play hands the over's JSON and this strip to CGameFSM. Buy spends coins on those of the three
 * players who are on the user's team and not yet owned, then asks the parent page to refresh. Ad
 * plays a rewarded video and, on a successful finish, starts the over after a two-second delay.
 * Each action also sends an analytics event through CNetworkManager with user, coins, team
 * strength, match and over fields. SetCurrentBowlerAndBatsman must run before onClickBuy so the
 * player IDs are filled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;

public class COverStrip : MonoBehaviour {
	public bool m_overcompleted;
	public Text m_scenarioText;
	public Text m_overText;
	public Text m_overDesription;
	public Text m_PlayerReqDesription;
	public CIPLMatchData matchdata;
	public GameObject PlayButton;
	public GameObject StoreButton;
	public GameObject AdButton;
	public Text StoreButtonText;
	public string json = string.Empty;
	public Toggle m_toggleCompleted;

	/// <summary>
	/// Set by SetCurrentBowlerAndBatsman and read by onClickBuy; these stay 0 until that method
	/// runs.
	/// </summary>
	public int m_currentStrikerBatsmanID;
	public int m_currentNonStrikerBatsmanID;
	public int m_currentBowlerID;

	public Text m_strikerName;
	public Text m_strikerSurname;
	public Text m_strikerOverAll;
	public Image m_strikerPic;
	public Image m_strikerFlight;
	public Image m_strikerFade;

	public Text m_NonstrikerName;
	public Text m_NonstrikerSurname;
	public Text m_NonstrikerOverAll;
	public Image m_NonstrikerPic;
	public Image m_NonstrikerFlight;
	public Image m_NonstrikerFade;

	public Text m_strikerFullName;
	public Image m_strikerOwned;

	public Text m_NonstrikerFullName;
	public Image m_NonstrikerOwned;

	public GameObject m_player1;
	public GameObject m_player2;

	/// <summary>
	/// The coin check in onClickBuy compares against this total only, while each actual deduction
	/// uses that player's own cost from GetPlayerCostById.
	/// </summary>
	public int TotalCost;
	public Text m_PlayersNeeded;
	public CLiveScenarios m_parentPage;
	// Use this for initialization
	void Start ()
    {
	    // Read once, keyed by this strip's over number; Update then copies it to the toggle.
	    m_overcompleted = CGameSettings.getLiveScenarioOverResult(matchdata.overNumber);
	}
	
	// Update is called once per frame
	void Update ()
    {
		// This is reassigned every frame, so the toggle follows m_overcompleted and a user click
		// on it does not stick.
		m_toggleCompleted.isOn = m_overcompleted;
	}

	public void OnPlayButtonClick()
    {
		CGameFSM.Instance.PlayIngameEventSounds (SoundType.sfx_cricket_procricket_button_press1_03);
		CGameFSM.Instance.currentLiveScenarioOverText=m_overText.text;
		// The over text is stored before this call starts the over; WaitAndPrint keeps the same
		// order.
		CGameFSM.Instance.OnLiveScenarioButonPressed (matchdata.JsonData,this);

		Dictionary<string,string> eventParameters = new Dictionary<string,string>();
		eventParameters.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
		eventParameters.Add("coins", CGameSettings.GetUserCurrency().ToString() );
		eventParameters.Add("team_strength", CGameSettings.TeamOverall.ToString() );
		eventParameters.Add("match_id",CGameFSM.Instance.LiveTile.matchID.ToString() );
		// over_id is read from CGameFSM's current live-scenario data after the call above has run,
		// not from this strip's matchdata.
		eventParameters.Add("over_id",CGameFSM.Instance.Current_LS_MatchData.overNumber );
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.live_scenario.play",eventParameters);
	}

	/// <summary>
	/// Scans both innings and keeps the last match for each status code, so a second-innings match
	/// overwrites a first-innings one, and an ID with no match keeps its previous value. int.Parse
	/// throws FormatException if a matching playerID is not numeric.
	/// </summary>
	public void SetCurrentBowlerAndBatsman(CIPLMatchData data)
	{
		foreach(CInningBatsmanPlayer player in data.FirstInningData.GetBattingPlayers)
		{
			if(player.status == "x1" || player.status == "y1")
			{
				m_currentStrikerBatsmanID = int.Parse(player.playerID);
			}
			
			if(player.status == "x2" || player.status == "y2")
			{
				m_currentNonStrikerBatsmanID = int.Parse(player.playerID);
			}
		}
		
		foreach(CInningBowlerPlayer player in data.FirstInningData.GetBowlingPlayers)
		{
			if(player.status == "x"|| player.status == "y")
			{
				m_currentBowlerID = int.Parse(player.playerID);
			}
		}
		
		
		foreach(CInningBatsmanPlayer player in data.SecondInningData.GetBattingPlayers)
		{
			if(player.status == "x1" || player.status == "y1")
			{
				m_currentStrikerBatsmanID = int.Parse(player.playerID);
			}
			
			if(player.status == "x2" || player.status == "y2")
			{
				m_currentNonStrikerBatsmanID = int.Parse(player.playerID);
			}
		}
		
		foreach(CInningBowlerPlayer player in data.SecondInningData.GetBowlingPlayers)
		{
			if(player.status == "x" || player.status == "y")
			{
				m_currentBowlerID = int.Parse(player.playerID);
			}
		}
	}

	public void OnStoreButtonClick()
    {
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		CGameFSM.Instance.ChangeToStore();
	}

	/// <summary>
	/// Compares the player's team with m_BELROVANTeamID.
	/// </summary>
	public bool ispartOfUserTeam(int playerId)
    {
		if (CGameFSM.Instance.m_BELROVANTeamID == CGameFSM.Instance.m_TeamData.GetTeamByPlayerID(playerId).m_iID) 
		{
			return true;
		}

		return false;
	}

	public void onClickBuy ()
    {
		if(TotalCost <= CGameSettings.GetUserCurrency())
		{
			// Striker, non-striker and bowler are each checked on their own, in that order; a
			// player is bought only if on the user's team and not already owned.
			if(ispartOfUserTeam(m_currentStrikerBatsmanID) &&  !CGameSettings.GetPlayerOwn(m_currentStrikerBatsmanID))
			{
				EventCallForSwrve(m_currentStrikerBatsmanID);
			}
		
            if(ispartOfUserTeam(m_currentNonStrikerBatsmanID) && !CGameSettings.GetPlayerOwn(m_currentNonStrikerBatsmanID))
            {
                EventCallForSwrve(m_currentNonStrikerBatsmanID);
            }
		
			if(ispartOfUserTeam(m_currentBowlerID) && !CGameSettings.GetPlayerOwn(m_currentBowlerID))
            {
                EventCallForSwrve(m_currentBowlerID);
            }

			// The parent page is refreshed after the checks even when none of the three players
			// qualified.
			m_parentPage.SetData();
		}
		else
		{
			RI_UIManager.Instance.ShowPage (RI_UIPage.EUIPageId.INSUFFICIENT_COINS);
		}
	}

	/// <summary>
	/// Deducts the cost, marks ownership, flags matching store slots, sends two analytics events
	/// and then shows a confirmation animation.
	/// </summary>
	private void EventCallForSwrve(int playerID)
    {
		// The cost is negated before being passed to SetUserCurrency.
		CGameSettings.SetUserCurrency (- (CGameFSM.Instance.GetPlayerCostById(playerID)));
		CGameSettings.SetPlayerOwn (playerID, true);

		// Store slots 0 to 7 are checked; every slot whose saved ID equals playerID gets its
		// bought flag set to 1.
		for (int j=0;j<8;j++)
		{
			if (UnityEngine.PlayerPrefs.GetInt ("StorePlayerId" + j) == playerID)
			{
				UnityEngine.PlayerPrefs.SetInt("StorePlayerBought"+j, 1);
			}
		}

		Dictionary<string,string> eventParameters = new Dictionary<string,string>();
		// This event goes out before the dictionary is filled; the same dictionary, once
		// populated, is sent again as store.purchased_player.
		CNetworkManager.Instance.sendSwrveEventWithParams ("purchased_" + playerID.ToString(),eventParameters);

		eventParameters.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
		eventParameters.Add("player_id", playerID.ToString() );
		// Read after the deduction above, so this reports the balance left after the purchase.
		eventParameters.Add("coins", CGameSettings.GetUserCurrency().ToString ());
		eventParameters.Add("team_strength", CGameSettings.TeamOverall.ToString() );
		eventParameters.Add("spend_coins", CGameFSM.Instance.GetPlayerCostById(playerID).ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("store.purchased_player",eventParameters);

		CGameFSM.Instance.showTextAnim("PURCHASED SUCCESSFULLY", new UnityEngine.Vector3(0, 0, 0), new UnityEngine.Vector3(0, 175, 0),1.5f, 57);

	}
	public void OnAdButtonClick()
    {
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		// Reward type 5 tags this ad as the live-scenario reward; AddFinish acts only while it
		// still holds 5.
		CNetworkManager.reward_type = 5;

            CNetworkManager.Instance.displayRewardedVideo("belrovan_live_scenario");
            CNetworkManager.Instance.adFinishedCallback(AddFinish);

		Dictionary<string,string> eventParameters = new Dictionary<string,string>();
		eventParameters.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
		eventParameters.Add("coins", CGameSettings.GetUserCurrency().ToString() );
		eventParameters.Add("team_strength", CGameSettings.TeamOverall.ToString() );
		eventParameters.Add("match_id",CGameFSM.Instance.LiveTile.matchID.ToString() );
		eventParameters.Add("over_id",CGameFSM.Instance.Current_LS_MatchData.overNumber );
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.live_scenario.watchad",eventParameters);
	}

	public void AddFinish(bool a_finish)
    {
		Debug.Log("Finish " + a_finish + "::" + CNetworkManager.reward_type);

		// Needs both a finished ad and reward type 5; resetting it to 0 means a repeated callback
		// does nothing.
		if (a_finish && CNetworkManager.reward_type == 5)
        {
			CNetworkManager.reward_type = 0;
			
			Dictionary<string,string> eventParameters = new Dictionary<string,string>();
			
			eventParameters.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
			eventParameters.Add("coins", CGameSettings.GetUserCurrency().ToString() );
			eventParameters.Add("team_strength", CGameSettings.TeamOverall.ToString() );
			eventParameters.Add("match_id", CGameFSM.Instance.LiveTile.matchID.ToString() );
			eventParameters.Add("over_id", CGameFSM.Instance.Current_LS_MatchData.overNumber );
			CNetworkManager.Instance.sendSwrveEventWithParams ("action.live_scenario.watchad_success",eventParameters);
			
			Dictionary<string,string> eventParameters2 = new Dictionary<string,string>();
			
			
			eventParameters2.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
			eventParameters2.Add("coins", CGameSettings.GetUserCurrency().ToString() );
			eventParameters2.Add("team_strength", CGameSettings.TeamOverall.ToString() );
			eventParameters2.Add("match_id", CGameFSM.Instance.LiveTile.matchID.ToString() );
			eventParameters2.Add("over_id", CGameFSM.Instance.Current_LS_MatchData.overNumber );
			CNetworkManager.Instance.sendSwrveEventWithParams ("action.live_scenario.play",eventParameters2);

			Debug.Log("Set LS Watch AD" );
			// Stores the live tile's current time as the moment this ad was watched.
			CGameSettings.SetLSWatchAd(CGameFSM.Instance.LiveTile.currentTime);
			Debug.Log("Set LS Watch AD" + CGameSettings.GetLSWatchAd());

			
			Debug.Log("m_overText.text "+m_overText.text);
			// The over starts two seconds later through WaitAndPrint, not at once.
			StartCoroutine (WaitAndPrint (2.0F));
			
			Debug.Log("Post live scenario button pressed");		
		}		
	}

/// <summary>
/// Waits waitTime seconds, then starts the over once.
/// </summary>
IEnumerator WaitAndPrint(float waitTime) 
{
    // The yield break at the end of the body ends the coroutine, so the loop body runs only once.
    while (true) {
        yield return new WaitForSeconds(waitTime);
        print("WaitAndPrint " + Time.time);

        CGameFSM.Instance.currentLiveScenarioOverText=m_overText.text;
        Debug.Log("matchdata.JsonData "+matchdata.JsonData);	
        Debug.Log("name "+gameObject.name);	
		CGameFSM.Instance.OnLiveScenarioButonPressed (matchdata.JsonData,this);
        yield break;
    }
}
}
