/*
 * Runs the pre-match coin toss screen. Init fills in both teams' icons and names and shows the
 * heads/tails panel. OnClickHeadTail draws a random winner and, on a loss, the AI's bat or bowl
 * pick, then after half a second swaps to the result panel. The user's own pick (OnClickBatting,
 * OnClickBowling) or acceptance of the AI's pick (OnClickContinue) sets m_isUserBatting and hands
 * control to CGameFSM's toss callbacks, while AddFinish can invert the AI's pick after a rewarded
 * video. The fields userWonToss and aiChooseBatting carry the outcome between these handlers, and
 * most outcomes send an analytics event named by game mode and over count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class CNewTossPage : RI_UIPage {

	/// <summary>
	/// True when the user bats first. Only OnClickBatting, OnClickBowling and OnClickContinue set
	/// it; Init leaves it untouched.
	/// </summary>
	public bool m_isUserBatting;
	public GameObject selectHeadTailPanel;
	public GameObject selectBattingBowlingPanel;
	public Image playerTeamImage;
	public Image opponentTeamImage;
	public Image afterWinTeamImage;
	/// <summary>
	/// The AI's pick after it wins the toss; when true, OnClickContinue makes the user bowl.
	/// AddFinish inverts it. Init resets neither this nor userWonToss, so both keep the last toss's
	/// values until OnClickHeadTail runs again.
	/// </summary>
	bool aiChooseBatting;
	bool userWonToss;
	public Text aiSelectBatBowl;

	public GameObject userWonPanel;
	public GameObject opponentWonPanel;

	public Text playerTeamName;
	public Text opponentTeamName;
	public Text afterTossTeamName;
	/// <summary>
	/// Button offering a rewarded video to swap the AI's pick. Only Init shows it, and AddFinish
	/// hides it once the reward is granted.
	/// </summary>
	public GameObject watchAdChangeResult;
	// Use this for initialization
	void Start () {
		
	}
	public override void Init ()
	{
		base.Init ();
		selectHeadTailPanel.SetActive(true);
		selectBattingBowlingPanel.SetActive(false);
		userWonPanel.SetActive(false);
		opponentWonPanel.SetActive(false);
		// Each lookup uses the team IDs in MatchScoreManager's user and opponent data, so those
		// must be set before Init runs.
		playerTeamImage.sprite = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_UserMatchData.m_TeamId).m_teamIcon;
		opponentTeamImage.sprite = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamId).m_teamIcon;
		playerTeamName.text = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_UserMatchData.m_TeamId).m_strTeamName;
		opponentTeamName.text = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamId).m_strTeamName;
		// Availability is checked only here, so if a video becomes ready later the button stays
		// hidden until the next Init.
		if (CNetworkManager.Instance.checkForRewardedVideo ("belrovan_view_to_change_toss")) {
			watchAdChangeResult.SetActive (true);
		}else{
			watchAdChangeResult.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void OnClickHead(){
	}
	public void OnClickHeadTail(){
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
	 	// With int bounds the maximum is excluded, so val is 0..99 and val < 50 matches 50 of 100
	 	// values, an even toss.
	 	int val = UnityEngine.Random.Range (0, 100);
		if (val < 50) {
			userWonToss = true;
			// The win event is not sent here; OnClickBatting or OnClickBowling sends it once the
			// user picks.
			afterWinTeamImage.sprite = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_UserMatchData.m_TeamId).m_teamIcon;
			afterTossTeamName.text = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_UserMatchData.m_TeamId).m_strTeamName;
		}else{
			// newVal is 0..29 and only 21..29 pass newVal > 20, so the AI bats in 9 of 30 lost
			// tosses (30%) and bowls in the other 70%.
			int newVal = UnityEngine.Random.Range (0,30);
			if(newVal >20){
				aiSelectBatBowl.text = "BAT.";
				aiChooseBatting = true;
				// Integer division turns the ball count into whole overs for the event name: 30
				// balls gives 5 and "action.toss_loss_5_aibatting", and 32 balls also gives 5
				// because the remainder is dropped.
				int leavesOverss = CGameSettings.MaxBallToLoopAGame/6;
				Dictionary<string, string> attributes = new Dictionary<string, string>();
				// A missing UserID is sent as an empty string rather than leaving the attribute
				// out.
				attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
				attributes.Add ("coins", CGameSettings.GetUserCurrency().ToString());
				attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString());
				attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

				// Tournament mode uses one fixed event name; other modes embed the over count.
				if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_loss_aibatting", attributes);
				} else {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_loss_" + leavesOverss + "_aibatting", attributes);
				}
			}else{
				aiSelectBatBowl.text = "BOWL.";
				aiChooseBatting = false;

				int leavesOverss = CGameSettings.MaxBallToLoopAGame/6;
				Dictionary<string, string> attributes = new Dictionary<string, string>();
				attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
				attributes.Add ("coins", CGameSettings.GetUserCurrency().ToString());
				attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString());
				attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

				if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_loss_aibowling", attributes);
				} else {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_loss_" + leavesOverss + "_aibowling", attributes);
				}
			}
			userWonToss = false;
			afterWinTeamImage.sprite = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamId).m_teamIcon;
			afterTossTeamName.text = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamId).m_strTeamName;
		}
		// The panel swap waits 0.5 seconds. The lambda reads userWonToss when it fires, not when
		// it is scheduled, so the value set above decides which result panel shows.
		LeanTween.delayedCall (0.5f,()=>{
			selectHeadTailPanel.SetActive(false);
			selectBattingBowlingPanel.SetActive(true);
			if(userWonToss){
				userWonPanel.SetActive(true);
				opponentWonPanel.SetActive(false);
			}else{
				userWonPanel.SetActive(false);
				opponentWonPanel.SetActive(true);
			}
		});

	}

	public void OnClickBatting(){
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		// Only a user who won the toss gets this event. The batting flag, callback and banners
		// below run either way, including when the user accepts after a loss.
		if (userWonToss) {
			int leavesOverss = CGameSettings.MaxBallToLoopAGame / 6;
			Dictionary<string, string> attributes = new Dictionary<string, string> ();
			attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			attributes.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
			attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
			attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString ());

			if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_won_batting", attributes);
			} else {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_won_" + leavesOverss + "_batting", attributes);
			}
		}
		m_isUserBatting = true;
		CGameFSM.Instance.TossPlayerSelectedBattingCallback ();
		// Stadium banners come back on in all three exits into play: this method, OnClickBowling
		// and OnClickContinue.
		CGameFSM.Instance.stadiumAdBanners.gameObject.SetActive (true);
	}
	public void OnClickBowling(){
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		if (userWonToss) {
			
			int leavesOverss = CGameSettings.MaxBallToLoopAGame / 6;
			Dictionary<string, string> attributes = new Dictionary<string, string> ();
			attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			attributes.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
			attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
			attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString ());

			if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_won_bowling", attributes);
			} else {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_won_" + leavesOverss + "_bowling", attributes);
			}
		}
		// Mirrors OnClickBatting: the user bowls, so the bowling callback fires.
		m_isUserBatting = false;
		CGameFSM.Instance.TossPlayerSelectedBowlingCallback ();
		CGameFSM.Instance.stadiumAdBanners.gameObject.SetActive (true);
	}
	public void OnClickContinue(){
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		// Accepting the AI's pick gives the user the opposite role: AI batting means the user
		// bowls, otherwise the user bats. Here the callback fires before the event is sent,
		// whereas OnClickBatting and OnClickBowling send their event first.
		if (aiChooseBatting) {
			m_isUserBatting = false;
			CGameFSM.Instance.TossPlayerSelectedBowlingCallback ();
			int leavesOverss = CGameSettings.MaxBallToLoopAGame/6;
			Dictionary<string, string> attributes = new Dictionary<string, string>();
			attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			attributes.Add ("coins", CGameSettings.GetUserCurrency().ToString());
			attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString());
			attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

			if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_loss_continue_aibatting", attributes);
			} else {
				// The event name records the AI's role (aibatting or aibowling), not the user's.
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_loss_" + leavesOverss + "_continue_aibatting", attributes);
			}
		}else{
			m_isUserBatting = true;
			CGameFSM.Instance.TossPlayerSelectedBattingCallback ();
			int leavesOverss = CGameSettings.MaxBallToLoopAGame/6;
			Dictionary<string, string> attributes = new Dictionary<string, string>();
			attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			attributes.Add ("coins", CGameSettings.GetUserCurrency().ToString());
			attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString());
			attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

			if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_loss_continue_aibowling", attributes);
			} else {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_loss_" + leavesOverss + "_continue_aibowling", attributes);
			}
		}
		CGameFSM.Instance.stadiumAdBanners.gameObject.SetActive (true);
	}
	public void OnClickAdButton(){
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		if (CNetworkManager.Instance.checkForRewardedVideo ("belrovan_view_to_change_toss")) {
			// reward_type is shared static state. Tagging it eCHANGETOSS lets AddFinish ignore
			// completions that belong to other rewards.
			CNetworkManager.reward_type = (int)CNetworkManager.eReward.eCHANGETOSS;
			CNetworkManager.Instance.displayRewardedVideo ("belrovan_view_to_change_toss");
			// AddFinish is registered after the video is requested and receives a success flag
			// when the ad ends.
			CNetworkManager.Instance.adFinishedCallback (AddFinish);
		}
	}
	public void AddFinish(bool a_finish){
		// A success flag and the matching reward tag are both required. Resetting the tag to eNONE
		// at once makes any further callback for the same video do nothing.
		if (a_finish && CNetworkManager.reward_type == (int)CNetworkManager.eReward.eCHANGETOSS) {
			CNetworkManager.reward_type = (int)CNetworkManager.eReward.eNONE;
			// With the button hidden, the swap can be bought again only after the next Init shows
			// it.
			watchAdChangeResult.SetActive (false);
			// The event names the AI's old pick, then the pick and its label are inverted.
			// OnClickContinue then acts on the inverted value, so the user now bats.
			if (aiChooseBatting) {
				int leavesOverss = CGameSettings.MaxBallToLoopAGame/6;
				Dictionary<string, string> attributes = new Dictionary<string, string>();
				attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
				attributes.Add ("coins", CGameSettings.GetUserCurrency().ToString());
				attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString());
				attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

				if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_loss.watch_ad_aibatting", attributes);
				} else {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_loss_" + leavesOverss + "_watch_ads_aibatting", attributes);
				}
				aiChooseBatting = false;
				aiSelectBatBowl.text = "BOWL.";
			}else{
				// Here the flag flips before the event is sent, but the event still names the old
				// pick, aibowling, matching the order of the branch above.
				aiChooseBatting = true;
				aiSelectBatBowl.text = "BAT.";
				int leavesOverss = CGameSettings.MaxBallToLoopAGame/6;
				Dictionary<string, string> attributes = new Dictionary<string, string>();
				attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
				attributes.Add ("coins", CGameSettings.GetUserCurrency().ToString());
				attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString());
				attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

				if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_loss.watch_ad.aibowling", attributes);
				} else {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_loss_" + leavesOverss + "_watch_ads_aibowling", attributes);
				}
			}
		}
	}
	public void HomeClick(){
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		// The move to the main menu is requested first. The event below still reads opponent
		// strength from MatchScoreManager after that call returns.
		GameFSM.ChangeStateToMainMenu();
		// If Home is pressed before this Init's toss, userWonToss and aiChooseBatting still hold
		// the previous toss's values, or false if there was none, and those values pick the event.
		if (userWonToss) {
			int leavesOverss = CGameSettings.MaxBallToLoopAGame / 6;
			Dictionary<string, string> attributes = new Dictionary<string, string> ();
			attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			attributes.Add ("coins", CGameSettings.GetUserCurrency().ToString());
			attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString());
			attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

			if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_won.home", attributes);
			} else {
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_won_" + leavesOverss + "_home", attributes);
			}

		}else{
			int leavesOverss = CGameSettings.MaxBallToLoopAGame/6;
			Dictionary<string, string> attributes = new Dictionary<string, string>();
			attributes.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			attributes.Add ("coins", CGameSettings.GetUserCurrency().ToString());
			attributes.Add ("team_strength", CGameSettings.TeamOverall.ToString());
			attributes.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString());

			if (aiChooseBatting) {
				if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_loss.home.aibatting", attributes);
				} else {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_loss_" + leavesOverss + "_home_aibatting", attributes);
				}
			}else{
				if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.toss_loss.home.aibowling", attributes);
				} else {
					CNetworkManager.Instance.sendSwrveEventWithParams ("action.toss_loss_" + leavesOverss + "_home_aibowling", attributes);
				}
			}
		}
	}
}
