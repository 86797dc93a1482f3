/*
 * Runs the end-of-match result screen for Quick Match, Live Scenario and IPL Tournament modes.
 * Init picks the result panel for the mode, fills the team icons and names, parks the 20 shared
 * coin-animation objects on this canvas and zeroes the reward. SetData then fills the scoreboard,
 * builds the coin reward from match stats and mode bonuses, updates the PlayerPrefs counters that
 * drive upgrade prompts, sends analytics events and hands the reward to
 * CGameSettings.SetUserCurrency. The double-reward button starts a rewarded video, and AddFinish
 * applies the bonus when the ad callback reports success. Because SetData adds to totalScore with
 * +=, Init must run before it for each match.
 */
using System;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;



/// <summary>
/// Result page that reads match state from CGameFSM and its MatchScoreManager and writes the reward
/// and counters into CGameSettings and PlayerPrefs.
/// </summary>
public class CNewWinLosePage : RI_UIPage
{

    /// <summary>
    /// Root canvas that Init moves the shared coin-animation objects under, so they draw on this
    /// page.
    /// </summary>
    public Canvas canvas;

    public Text m_Team1FullName;            // 1 Batting Team name    
    public Text m_Team2FullName;            // 2 Batting Team name
    public Text m_Team1ShortName;           // 1 Batting Team short name
    public Text m_Team2ShortName;           // 2 Batting Team short name
    public Text winLoseText;                // Win or Lose result description
    public Text m_Team1Score;               // 1 Batting Team score
    public Text m_Team2Score;               // 2 Batting Team score
    /// <summary>
    /// Shown only when a rewarded video is available, and hidden again once it is pressed.
    /// </summary>
    public GameObject doubleRewardsButton;
    /// <summary>
    /// In the Quick Match panel, shows the user's icon on a win or draw and the opponent's icon on
    /// a loss.
    /// </summary>
    public Image m_WinningTeamImage;
    /// <summary>
    /// Shows "COINS - " plus the reward; AddFinish rewrites it with the doubled amount.
    /// </summary>
    public Text rewardText;

    /// <summary>
    /// Coin reward for the current result screen, built up with += during SetData and read again by
    /// doubleRewards and AddFinish; it is public, so the inspector value is overwritten by Init.
    /// </summary>
    public int m_totalScore = 0;

    /// <summary>
    /// Plain pass-through to m_totalScore with no checks, so negative or reset values pass straight
    /// through.
    /// </summary>
    public int totalScore
    {
        get
        {
            return m_totalScore;
        }

        set
        {
            m_totalScore = value;
        }
    }

    /// <summary>
    /// LS Result Panel
    /// </summary>
    public GameObject m_QMResultPanel, m_LSResultPanel;
    /// <summary>
    /// Live Scenario panel team slots: index 00 is always the user's team and 01 the opponent's.
    /// </summary>
    public Image m_LS_TeamImage_00, m_LS_TeamImage_01;
    public Text m_LS_TeamName_00, m_LS_TeamName_01;
    public Text m_LS_ResultDescription;
    public Text m_LS_Reward;
	/// <summary>
	/// Win and lose banners in the Live Scenario panel; SetData turns on exactly one of them on the
	/// Live Scenario win path and on every non-win path.
	/// </summary>
	public Image m_LS_WIN,m_LS_Lose;


	/// <summary>
	/// Prepares the page before SetData: picks the panel for the current mode, fills the Live
	/// Scenario team slots and resets the reward to zero.
	/// </summary>
	public override void Init ()
	{
		base.Init ();

        // Live Scenario shows its own panel and copies the over description text from the over
        // strip; every other mode uses the Quick Match panel and clears that text.
        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.LiveScenario) {
            m_QMResultPanel.SetActive (false);
            m_LSResultPanel.SetActive (true);
            m_LS_ResultDescription.text = CGameFSM.Instance.m_LSOverStrip.m_overDesription.text;
        } else {
            m_QMResultPanel.SetActive (true);
            m_LSResultPanel.SetActive (false);
            m_LS_ResultDescription.text = string.Empty;
        }

       

        // The team slots are filled in every mode, even when their panel is hidden, so GetTeamByID
        // must find both team IDs or this line fails.
        m_LS_TeamImage_00.sprite = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_UserMatchData.m_TeamId).m_teamIcon;
        m_LS_TeamName_00.text = GameFSM.MatchScoreManager.m_UserMatchData.m_TeamName;

        m_LS_TeamImage_01.sprite = GameFSM.m_TeamData.GetTeamByID (GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamId).m_teamIcon;
        m_LS_TeamName_01.text = GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamName;

        // Assumes coinAnimation holds at least 20 objects; each is hidden and moved under this
        // page's canvas so AddFinish can later play them from the reward text.
        for (int var = 0; var < 20; var++) {
            CGameFSM.Instance.coinAnimation [var].SetActive (false);
            CGameFSM.Instance.coinAnimation[var].transform.parent = canvas.transform;
        }

		// Must happen before SetData, because every reward step there adds to the current value
		// instead of assigning it.
		totalScore = 0; 
	}

    /// <summary>
    /// Fills the scoreboard, computes the coin reward for the match result and mode, updates the
    /// prompt counters in PlayerPrefs, sends analytics, and finally passes the reward to
    /// CGameSettings.SetUserCurrency.
    /// </summary>
    public void SetData()
    {
        winLoseText.text = CGameFSM.Instance.MatchScoreManager.MatchResultDescription;

        CMatchDataVO t_MatchDataTeam1;
        CMatchDataVO t_MatchDataTeam2;

        // Team 1 is whichever side batted first: the user's data when IsPlayerBatting is true,
        // otherwise the opponent's, so the two text rows swap with who batted.
        if (CGameSettings.IsPlayerBatting)
        {
            t_MatchDataTeam1 = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
            t_MatchDataTeam2 = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
        }
        else
        {
            t_MatchDataTeam1 = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;
            t_MatchDataTeam2 = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
        }

        m_Team1FullName.text = t_MatchDataTeam1.m_TeamFullName;
        m_Team2FullName.text = t_MatchDataTeam2.m_TeamFullName;

        m_Team1ShortName.text = t_MatchDataTeam1.m_TeamName;
        m_Team2ShortName.text = t_MatchDataTeam2.m_TeamName;

        // Score is written as runs/wickets, for example 145 runs and 3 wickets gives "145/3".
        m_Team1Score.text = t_MatchDataTeam1.m_TotalScore + "/" + t_MatchDataTeam1.m_TotalWickets;
        m_Team2Score.text = t_MatchDataTeam2.m_TotalScore + "/" + t_MatchDataTeam2.m_TotalWickets;

       

        // The user's team icon is shown for a win or a draw, and the opponent's for a loss.
        switch (CGameFSM.Instance.MatchScoreManager.MatchResult)
        {
            case CWorldTourTeam.EMatchStatus.DRAW:
                m_WinningTeamImage.sprite = CGameFSM.Instance.m_TeamData.GetTeamByID (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamId).m_teamIcon;
                break;

            case CWorldTourTeam.EMatchStatus.WIN:
                m_WinningTeamImage.sprite = CGameFSM.Instance.m_TeamData.GetTeamByID (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamId).m_teamIcon;
                break;

            case CWorldTourTeam.EMatchStatus.LOSE:
                m_WinningTeamImage.sprite = CGameFSM.Instance.m_TeamData.GetTeamByID (CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TeamId).m_teamIcon;
                break;
        }

        // Counts every completed match, whatever the result; a missing key starts the count at 1.
        if (PlayerPrefs.HasKey ("TotalMatchesCompleted")) {
            PlayerPrefs.SetInt ("TotalMatchesCompleted", PlayerPrefs.GetInt ("TotalMatchesCompleted") + 1);
        } else {
            PlayerPrefs.SetInt ("TotalMatchesCompleted", 1);
        }

        // The button is only turned on here; if no rewarded video is available for that placement
        // the button keeps whatever state it already had.
        if (CNetworkManager.Instance.checkForRewardedVideo ("belrovan_double_the_rewards")) {
            doubleRewardsButton.SetActive (true);
        }

        // Only WIN takes this branch; DRAW and LOSE both fall through to the else branch, so a
        // draw shows the lose banner and follows the loss reward rules.
        if (GameFSM.MatchScoreManager.MatchResult == CWorldTourTeam.EMatchStatus.WIN) {
            if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.QuickMatch) {
                int l_MaidenOverCount;
                int l_hattrickcount;

                // Per-player reward over the first 11 entries of the user's team data (the list
                // must hold at least 11): 2000 per four, 5000 per six and 5000 per wicket taken.
                // Example: 3 fours, 2 sixes and 1 wicket add 6000 + 10000 + 5000 = 21000.
                for (int i = 0; i < 11; i++) {
                    CTeamDataVO l_TeamData = CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamData [i];
                    totalScore += 2000 * l_TeamData.m_Fours;
                    totalScore += 5000 * l_TeamData.m_Sixes;
                    totalScore += 5000 * l_TeamData.m_WicketsGained;

                }

                // Reads the user's ball history and returns its maiden-over count; each maiden
                // adds 10000.
                GetBowlingInfo (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamId, out l_MaidenOverCount, out l_hattrickcount);

                totalScore += 10000 * l_MaidenOverCount;

                // Adds 10000 for each of the first 11 opponent batsmen whose dismissal is BOWLED.
                for (int i = 0; i < 11; i++) {
                    CTeamDataVO l_TeamData = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TeamData [i];
                    if (l_TeamData.m_WicketType == CGameSettings.EWicketType.BOWLED) {
                        totalScore += 10000;
                    }

                }


                // Win streak goes up by one, the losing count is cleared, and the without-upgrade
                // count goes up; the two counters decide when an upgrade prompt is set.
                PlayerPrefs.SetInt ("TotalMatchesWinInaRow", PlayerPrefs.GetInt ("TotalMatchesWinInaRow", 0) + 1);
                PlayerPrefs.SetInt ("matchcountwithoutupgrade", PlayerPrefs.GetInt ("matchcountwithoutupgrade") + 1);
                PlayerPrefs.SetInt ("matchcountlose", 0);
                // On every second counted match the counter resets to 0 and an upgrade prompt may
                // be set. At 300000 coins or more, Random.Range(0, 2) picks 0 or 1 with equal
                // odds, choosing the team or player prompt. From 100000 to 299999 only the player
                // prompt is set. Below 100000 neither flag changes, but the counter still resets.
                if (PlayerPrefs.GetInt ("matchcountwithoutupgrade") >= 2) {
                    PlayerPrefs.SetInt ("matchcountwithoutupgrade", 0);
                    if (CGameSettings.GetUserCurrency () >= 300000) {
                        int pickone = UnityEngine.Random.Range (0, 2);
                        if (pickone == 1) {
                            PlayerPrefs.SetInt ("TeamUpgradePush", 1);
                            PlayerPrefs.SetInt ("PlayerUpgradePush", 0);
                        } else {
                            PlayerPrefs.SetInt ("PlayerUpgradePush", 1);
                            PlayerPrefs.SetInt ("TeamUpgradePush", 0);
                        }
                    } else if (CGameSettings.GetUserCurrency () >= 100000) {
                        PlayerPrefs.SetInt ("PlayerUpgradePush", 1);
                        PlayerPrefs.SetInt ("TeamUpgradePush", 0);
                    }
                }

                // Adds 5000 per over plus a length bonus. Example: MaxBallToLoopAGame 30 gives 5
                // overs, so 25000 + 5000 = 30000; 10 overs gives 50000 + 30000 = 80000; 2 overs
                // gives 10000 with no extra.
                int l_totalOversCount = Mathf.RoundToInt (CGameSettings.MaxBallToLoopAGame / 6);
                totalScore += l_totalOversCount * 5000;
                switch (l_totalOversCount) {
                case 2:
                    break;
                case 5:
                    totalScore += 5000;
                    break;
                case 10:
                    totalScore += 30000;
                    break;
                }

                // Analytics event name for the match length; lengths other than 2, 5 or 10 overs
                // keep the default "five_overs".
                string name = "five_overs";
                int l_maxBallToLoopAGame = CGameSettings.MaxBallToLoopAGame / 6;
                if (l_maxBallToLoopAGame == 2) {
                    name = "two_overs";
                }
                if (l_maxBallToLoopAGame == 5) {
                    name = "five_overs";
                }
                if (l_maxBallToLoopAGame == 10) {
                    name = "ten_overs";
                }

                Dictionary<string,object> properties = new Dictionary<string, object>();
                properties.Add ("opp_team_id", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamId);
                properties.Add ("result", CGameSettings.TeamOverall);

                // Sends the opponent team ID together with CGameSettings.TeamOverall as an
                // analytics event named after the match length.
                CNetworkManager.Instance.sendKochavaEventWithParams (name, properties);

                Dictionary<string,object> properties1 = new Dictionary<string, object>();
                // The reward value sent here includes every Quick Match bonus added above.
                properties1.Add ("reward", totalScore);
                properties1.Add ("coins", CGameSettings.GetUserCurrency ());

                CNetworkManager.Instance.sendKochavaEventWithParams ("earn_coin_quick_match", properties1);

                Dictionary<string,string> properties2 = new Dictionary<string, string> ();
                properties2.Add ("user_id",ObscuredPrefs.GetString( "UserID", string.Empty));
                properties2.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
                properties2.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
                properties2.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString ());
                properties2.Add ("my_team_runs", GameFSM.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString ());
                properties2.Add ("my_team_lost_wickets", GameFSM.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString ());
                properties2.Add ("opp_team_runs", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalScore.ToString ());
                properties2.Add ("opp_team_lost_wickets", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalWickets.ToString ());
                properties2.Add ("rewards", totalScore.ToString ());

                // Event name carries the over count from integer division by 6, for example 30
                // balls gives "action.quick_match_5.won".
                CNetworkManager.Instance.sendSwrveEventWithParams ("action.quick_match_" + l_maxBallToLoopAGame.ToString () + ".won", properties2);
            } else if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.LiveScenario) {
                // Ticks the over strip's completed toggle when the stored result for this over
                // number is already true; a false result leaves the toggle alone.
                if (CGameSettings.getLiveScenarioOverResult (GameFSM.m_LSOverStrip.matchdata.overNumber)) {
                    GameFSM.m_LSOverStrip.m_toggleCompleted.isOn = CGameSettings.getLiveScenarioOverResult (GameFSM.m_LSOverStrip.matchdata.overNumber);
                }

                // The 50000 win reward is paid only while m_overcompleted is false. Even then, the
                // one-time bonus is checked only if this match ID has not already been granted it.
                if (!GameFSM.m_LSOverStrip.m_overcompleted) {
                    totalScore += 50000;
                    if (!CGameSettings.getLiveScenarioBounsResult (CGameSettings.getCurrentLiveScenarioMatchID ())) {
                        bool l_iscomplete = false;
                        // The match counts as fully complete only when the last over played equals
                        // the total overs and every over in m_lstOfMatchData has a stored true
                        // result. Any over still false, or an unfinished match, blocks the bonus.
                        if (GameFSM.data.lastOver == GameFSM.data.totalOvers) {
                            l_iscomplete = true;
                            foreach (CIPLMatchData t_data in GameFSM.data.m_lstOfMatchData) {
                                if (!CGameSettings.getLiveScenarioOverResult (t_data.overNumber)) {
                                    l_iscomplete = false;
                                    break;
                                }
                            }
                        } else {
                            l_iscomplete = false;
                        }
                        // Saving the bonus flag under the match ID before adding the 1000000 coins
                        // means that later wins in the same match fail the check above and do not
                        // pay the bonus again.
                        if (l_iscomplete) {
                            CGameSettings.setLiveScenarioBounsResult (CGameSettings.getCurrentLiveScenarioMatchID (), l_iscomplete);
                            totalScore += 1000000;
                        }
                    }
                }

                Dictionary<string,object> properties1 = new Dictionary<string, object>();
                properties1.Add ("reward", totalScore);
                properties1.Add ("coins", CGameSettings.GetUserCurrency ());

                CNetworkManager.Instance.sendKochavaEventWithParams ("earn_coin_live_scenario", properties1);

				m_LS_WIN.gameObject.SetActive (true);
				m_LS_Lose.gameObject.SetActive (false);

                // Scenario ID for analytics is the match ID followed by the current over text.
                string lastsceanrio = GameFSM.LiveTile.matchID + GameFSM.currentLiveScenarioOverText;
                Dictionary<string, object> properties = new Dictionary<string, object>();
                properties.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
                properties.Add ("scenario_id", lastsceanrio);
                properties.Add ("result", GameFSM.MatchScoreManager.MatchResult.ToString ());

                CNetworkManager.Instance.sendKochavaEventWithParams ("my_team", properties);

                Dictionary<string, string> properties2 = new Dictionary<string, string>();
                properties2.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
                properties2.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
                properties2.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
                properties2.Add ("match_id", GameFSM.LiveTile.matchID.ToString ());
                properties2.Add ("over_id", CGameFSM.Instance.Current_LS_MatchData.overNumber);
                properties2.Add ("rewards", totalScore.ToString ());

                CNetworkManager.Instance.sendSwrveEventWithParams ("action.live_scenario_won", properties2);

            } else if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
                // The IPL win uses the same per-player, maiden and bowled rewards as a Quick
                // Match, then adds tournament bonuses instead of over-length bonuses.
                int l_MaidenOverCount;
                int l_hattrickcount;

                for (int i = 0; i < 11; i++) {
                    CTeamDataVO l_TeamData = CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamData [i];
                    totalScore += 2000 * l_TeamData.m_Fours;
                    totalScore += 5000 * l_TeamData.m_Sixes;
                    totalScore += 5000 * l_TeamData.m_WicketsGained;

                }

                GetBowlingInfo (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamId, out l_MaidenOverCount, out l_hattrickcount);

                totalScore += 10000 * l_MaidenOverCount;

                for (int i = 0; i < 11; i++) {
                    CTeamDataVO l_TeamData = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TeamData [i];
                    if (l_TeamData.m_WicketType == CGameSettings.EWicketType.BOWLED) {
                        totalScore += 10000;
                    }

                }

                            

                // Same counter updates as a Quick Match win, but the prompt threshold is 5 counted
                // matches instead of 2.
                PlayerPrefs.SetInt ("TotalMatchesWinInaRow", PlayerPrefs.GetInt ("TotalMatchesWinInaRow", 0) + 1);

                PlayerPrefs.SetInt ("matchcountwithoutupgrade", PlayerPrefs.GetInt ("matchcountwithoutupgrade") + 1);
                PlayerPrefs.SetInt ("matchcountlose", 0);
                // matchcountlose was set to 0 just above, so on this path only the
                // matchcountwithoutupgrade >= 5 test can open the prompt block.
                if (PlayerPrefs.GetInt ("matchcountlose") >= 2 || PlayerPrefs.GetInt ("matchcountwithoutupgrade") >= 5) {
                    PlayerPrefs.SetInt ("matchcountwithoutupgrade", 0);
                    if (CGameSettings.GetUserCurrency () >= 300000) {
                        int pickone = UnityEngine.Random.Range (0, 2);
                        if (pickone == 1) {
                            PlayerPrefs.SetInt ("TeamUpgradePush", 1);
                            PlayerPrefs.SetInt ("PlayerUpgradePush", 0);
                        } else {
                            PlayerPrefs.SetInt ("PlayerUpgradePush", 1);
                            PlayerPrefs.SetInt ("TeamUpgradePush", 0);
                        }
                    } else if (CGameSettings.GetUserCurrency () >= 100000) {
                        PlayerPrefs.SetInt ("PlayerUpgradePush", 1);
                        PlayerPrefs.SetInt ("TeamUpgradePush", 0);
                    }
                }


                // Flat 80000 for any IPL win; match IDs 100 and 101 add 200000 and match ID 1000
                // adds 500000. Example: a win in match 1000 with no stat rewards gives 580000.
                totalScore += 80000;

                if (GameFSM.m_OnGoingIPLMatch.m_iID == 100 || GameFSM.m_OnGoingIPLMatch.m_iID == 101) {
                    int l_semiFinalBonus = 200000;
                    totalScore += l_semiFinalBonus;
                }

                if (GameFSM.m_OnGoingIPLMatch.m_iID == 1000) {
                    int l_finalBonus = 500000;
                    totalScore += l_finalBonus;
                }

                Dictionary<string, string> properties2 = new Dictionary<string, string>();
                properties2.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
                properties2.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
                properties2.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
                properties2.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString ());
                properties2.Add ("my_team_runs", GameFSM.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString ());
                properties2.Add ("my_team_lost_wickets", GameFSM.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString ());
                properties2.Add ("opp_team_runs", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalScore.ToString ());
                properties2.Add ("opp_team_lost_wickets", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalWickets.ToString ());
                properties2.Add ("rewards", totalScore.ToString ());

                // Event name follows the same ID split as the bonuses: 100 or 101, 1000, or
                // otherwise the value from GetTournamentMatchId.
                if (CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 100 || CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 101) {
                    CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.semis_win", properties2);
                } else if (CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 1000) {
                    CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.final_win", properties2);
                } else {
                    CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament." + CGameFSM.Instance.GetTournamentMatchId ().ToString () + "_win", properties2);
                }
            }


            Debug.Log ("Coin 1111 " + totalScore);
        } else {
            // A Quick Match loss still pays the same per-player, maiden and bowled rewards as a
            // win, but no over-length bonus.
            if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.QuickMatch) {
                for (int i = 0; i < 11; i++) {
                    CTeamDataVO l_TeamData = CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamData [i];
                    totalScore += 2000 * l_TeamData.m_Fours;
                    totalScore += 5000 * l_TeamData.m_Sixes;
                    totalScore += 5000 * l_TeamData.m_WicketsGained;

                }
                int l_MaidenOverCount;
                int l_hattrickcount;

                GetBowlingInfo (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamId, out l_MaidenOverCount, out l_hattrickcount);

                totalScore += 10000 * l_MaidenOverCount;

                for (int i = 0; i < 11; i++) {
                    CTeamDataVO l_TeamData = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TeamData [i];
                    if (l_TeamData.m_WicketType == CGameSettings.EWicketType.BOWLED) {
                        totalScore += 10000;
                    }

                }
               // The win-streak counter goes down by one on a loss instead of resetting; it starts
               // from 0 if the key is missing.
               PlayerPrefs.SetInt ("TotalMatchesWinInaRow", PlayerPrefs.GetInt ("TotalMatchesWinInaRow", 0) - 1);

                PlayerPrefs.SetInt ("matchcountwithoutupgrade", PlayerPrefs.GetInt ("matchcountwithoutupgrade") + 1);
                PlayerPrefs.SetInt ("matchcountlose", PlayerPrefs.GetInt ("matchcountlose") + 1);
                // On a Quick Match loss both counters reset once matchcountwithoutupgrade reaches
                // 2, and the same coin thresholds decide which prompt flag is set.
                if (PlayerPrefs.GetInt ("matchcountwithoutupgrade") >= 2) {
                    if (PlayerPrefs.GetInt ("matchcountlose") >= 2) {
                        PlayerPrefs.SetInt ("matchcountlose", 0);
                    }
                    if (PlayerPrefs.GetInt ("matchcountwithoutupgrade") >= 2) {
                        PlayerPrefs.SetInt ("matchcountwithoutupgrade", 0);
                    }
                    if (CGameSettings.GetUserCurrency () >= 300000) {
                        int pickone = UnityEngine.Random.Range (0, 2);
                        if (pickone == 1) {
                            PlayerPrefs.SetInt ("TeamUpgradePush", 1);
                            PlayerPrefs.SetInt ("PlayerUpgradePush", 0);
                        } else {
                            PlayerPrefs.SetInt ("PlayerUpgradePush", 1);
                            PlayerPrefs.SetInt ("TeamUpgradePush", 0);
                        }
                    } else if (CGameSettings.GetUserCurrency () >= 100000) {
                        PlayerPrefs.SetInt ("PlayerUpgradePush", 1);
                        PlayerPrefs.SetInt ("TeamUpgradePush", 0);
                    }
                }
                // Integer division by 6 gives the over count used in the loss event name, for
                // example "action.quick_match_5.loss".
                int l_maxBallToLoopAGame = CGameSettings.MaxBallToLoopAGame / 6;
                Dictionary<string, string> properties2 = new Dictionary<string, string>();
                properties2.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
                properties2.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
                properties2.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
                properties2.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString ());
                properties2.Add ("my_team_runs", GameFSM.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString ());
                properties2.Add ("my_team_lost_wickets", GameFSM.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString ());
                properties2.Add ("opp_team_runs", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalScore.ToString ());
                properties2.Add ("opp_team_lost_wickets", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalWickets.ToString ());
                properties2.Add ("rewards", totalScore.ToString ());

                CNetworkManager.Instance.sendSwrveEventWithParams ("action.quick_match_" + l_maxBallToLoopAGame.ToString () + ".loss", properties2);
            } else if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.LiveScenario) {
                Dictionary<string, string> properties2 = new Dictionary<string, string>();
                properties2.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
                properties2.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
                properties2.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
                properties2.Add ("match_id", GameFSM.LiveTile.matchID.ToString ());
                // over_id is added to a string dictionary straight from
                // Current_LS_MatchData.overNumber, without a ToString call.
                properties2.Add ("over_id", CGameFSM.Instance.Current_LS_MatchData.overNumber);
                properties2.Add ("rewards", totalScore.ToString ());

                CNetworkManager.Instance.sendSwrveEventWithParams ("action.live_scenario_lost", properties2);


            } else if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
                // An IPL loss pays the same per-player, maiden and bowled rewards but none of the
                // tournament bonuses.
                for (int i = 0; i < 11; i++) {
                    CTeamDataVO l_TeamData = CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamData [i];
                    totalScore += 2000 * l_TeamData.m_Fours;
                    totalScore += 5000 * l_TeamData.m_Sixes;
                    totalScore += 5000 * l_TeamData.m_WicketsGained;

                }
                int l_MaidenOverCount;
                int l_hattrickcount;

                GetBowlingInfo (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamId, out l_MaidenOverCount, out l_hattrickcount);

                totalScore += 10000 * l_MaidenOverCount;

                for (int i = 0; i < 11; i++) {
                    CTeamDataVO l_TeamData = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TeamData [i];
                    if (l_TeamData.m_WicketType == CGameSettings.EWicketType.BOWLED) {
                        totalScore += 10000;
                    }

                }

               
                PlayerPrefs.SetInt ("TotalMatchesWinInaRow", PlayerPrefs.GetInt ("TotalMatchesWinInaRow", 0) - 1);
                PlayerPrefs.SetInt ("matchcountwithoutupgrade", PlayerPrefs.GetInt ("matchcountwithoutupgrade") + 1);
                PlayerPrefs.SetInt ("matchcountlose", PlayerPrefs.GetInt ("matchcountlose") + 1);
                // The prompt opens after 2 losses or 5 counted matches, and each counter resets
                // only if it reached its own limit. Example: 2 losses and 3 counted matches clears
                // matchcountlose but leaves matchcountwithoutupgrade at 3.
                if (PlayerPrefs.GetInt ("matchcountlose") >= 2 || PlayerPrefs.GetInt ("matchcountwithoutupgrade") >= 5) {
                    if (PlayerPrefs.GetInt ("matchcountlose") >= 2) {
                        PlayerPrefs.SetInt ("matchcountlose", 0);
                    }
                    if (PlayerPrefs.GetInt ("matchcountwithoutupgrade") >= 5) {
                        PlayerPrefs.SetInt ("matchcountwithoutupgrade", 0);
                    }
                    if (CGameSettings.GetUserCurrency () >= 300000) {
                        int pickone = UnityEngine.Random.Range (0, 2);
                        if (pickone == 1) {
                            PlayerPrefs.SetInt ("TeamUpgradePush", 1);
                            PlayerPrefs.SetInt ("PlayerUpgradePush", 0);
                        } else {
                            PlayerPrefs.SetInt ("PlayerUpgradePush", 1);
                            PlayerPrefs.SetInt ("TeamUpgradePush", 0);
                        }
                    } else if (CGameSettings.GetUserCurrency () >= 100000) {
                        PlayerPrefs.SetInt ("PlayerUpgradePush", 1);
                        PlayerPrefs.SetInt ("TeamUpgradePush", 0);
                    }
                }

                Dictionary<string, string> properties2 = new Dictionary<string, string>();
                properties2.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
                properties2.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
                properties2.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
                properties2.Add ("opp_team_strength", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamOverAllStrength.ToString ());
                properties2.Add ("my_team_runs", GameFSM.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString ());
                properties2.Add ("my_team_lost_wickets", GameFSM.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString ());
                properties2.Add ("opp_team_runs", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalScore.ToString ());
                properties2.Add ("opp_team_lost_wickets", GameFSM.MatchScoreManager.m_OpponentMatchData.m_TotalWickets.ToString ());
                properties2.Add ("rewards", totalScore.ToString ());

                if (CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 100 || CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 101) {
                    CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.semis_loss", properties2);
                } else if (CGameFSM.Instance.m_OnGoingIPLMatch.m_iID == 1000) {
                    CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament.final_loss", properties2);
                } else {
                    CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament." + CGameFSM.Instance.GetTournamentMatchId ().ToString () + "_loss", properties2);
                }
            }
			// Runs after every non-win mode branch, so the Live Scenario panel always shows the
			// lose banner on a loss or draw.
			m_LS_WIN.gameObject.SetActive (false);
			m_LS_Lose.gameObject.SetActive (true);
		}

		// The same final reward goes to both panels' text before it is handed to
		// CGameSettings.SetUserCurrency.
		rewardText.text = "COINS - " + totalScore;
		m_LS_Reward.text = totalScore.ToString ();

        CGameSettings.SetUserCurrency(totalScore);
       
    }

    /// <summary>
    /// Stores twice the current reward under "doubleRewards", marks the pending ad as reward type
    /// 3, plays the rewarded video and registers AddFinish as its completion callback.
    /// </summary>
    public void doubleRewards()
    {
        
        // The doubled amount is saved in PlayerPrefs so AddFinish can read it and show it after
        // the ad.
        PlayerPrefs.SetInt("doubleRewards",totalScore * 2);
        // Type 3 lets AddFinish ignore ad callbacks meant for other reward kinds.
        CNetworkManager.reward_type = 3;
        CNetworkManager.Instance.displayRewardedVideo("belrovan_double_the_rewards");
        CNetworkManager.Instance.adFinishedCallback(AddFinish);
        // Hidden right away so the video cannot be requested twice from this page.
        doubleRewardsButton.SetActive(false);

    }

    /// <summary>
    /// Ad completion callback; it acts only when the ad finished and the pending reward type is
    /// still 3.
    /// </summary>
    public void AddFinish(bool a_finish)
    {
        if (a_finish && CNetworkManager.reward_type == 3)
        {
            // Passes totalScore to SetUserCurrency again, while the text shows the doubled value
            // saved by doubleRewards.
            CGameSettings.SetUserCurrency (totalScore);
            rewardText.text = "COINS - " + PlayerPrefs.GetInt ("doubleRewards");
            // Plays the 20 coin objects that Init moved under this canvas, flying from the reward
            // text to the coin destination.
            for (var i = 0; i < 20; i++) {
                RI_UIManager.Instance.playBerzirEffectRandom (CGameFSM.Instance.coinAnimation [i], rewardText.transform.position, CGameFSM.Instance.coinDestination.transform.position);
            }
            // Clearing the type to 0 makes any later callback fail the check above, so the bonus
            // is applied once per ad.
            CNetworkManager.reward_type = 0;
            Dictionary<string, string> properties2 = new Dictionary<string, string>();
            properties2.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
            properties2.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
            properties2.Add ("double_coins", PlayerPrefs.GetInt ("doubleRewards").ToString ());

            // Only IPL Tournament gets its own event name; every other mode, including Live
            // Scenario, reports as the quick match double reward.
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
                CNetworkManager.Instance.sendSwrveEventWithParams ("action.tournament_double_reward", properties2);
            } else {
                CNetworkManager.Instance.sendSwrveEventWithParams ("action.quick_match_double_reward", properties2);
            }
        }

        
       
    }



    /// <summary>
    /// Leaves the result screen. Quick Match and IPL Tournament stop the train-card timer, clear
    /// the in-game flag and move the in-game state machine to ScoreState. Live Scenario clears the
    /// flag and hands off to LiveScenarioAfterResultscreen. Any other mode does nothing.
    /// </summary>
    public void ResultClickSkipCallback()
    {
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.QuickMatch) {
            CGameSettings.trainCardtimer = false;
            CGameFSM.Instance.ResetIsUserInGameBool ();
            CGameFSM.ModuleHandler.InGameChangeStateTo (CInGameState.StateEvents.ScoreState);
            // If the user has not played the tutorial, the score card page is skipped at once
            // through its own OnClickSkip; the cast assumes that page ID maps to a CNewScorePage.
            if (!CGameSettings.m_userPlayedTutorial) {
                CNewScorePage scorePage = (CNewScorePage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.SCORE_CARD_PAGE);
                scorePage.OnClickSkip ();
            }
        } else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LiveScenario) {
            CGameFSM.Instance.ResetIsUserInGameBool ();
            CGameFSM.Instance.LiveScenarioAfterResultscreen ();
        } else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
            CGameSettings.trainCardtimer = false;
            CGameFSM.Instance.ResetIsUserInGameBool ();

            CGameFSM.ModuleHandler.InGameChangeStateTo (CInGameState.StateEvents.ScoreState);

            if (!CGameSettings.m_userPlayedTutorial) {
                CNewScorePage scorePage = (CNewScorePage)RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.SCORE_CARD_PAGE);
                scorePage.OnClickSkip ();
            }
        }
    }

    /// <summary>
    /// Walks the ball list stored for the given team and counts maiden overs and hat-tricks, giving
    /// 0 for both when the list is empty.
    /// </summary>
    private static void GetBowlingInfo(int a_teamID, out int a_MaidenOverCount, out int hattrickCount)
    {
        CMatchScoreManager t_MatchScoreManager = CMatchScoreManager.GetMatchScoreManagerInstance();
        List<CBallDataVO> la_ListOfBallData = t_MatchScoreManager.GetBallData(a_teamID);
        #region Maiden Count

        // Seeded with the first ball's bowler so the first ball is not treated as a change of
        // bowler.
        int l_CurBowlwer = 0;

        if (la_ListOfBallData.Count > 0)
            l_CurBowlwer = la_ListOfBallData[0].m_BowlerId;

        int l_MaidenOverState = 0;
        int l_ContiousWicketCount = 0;

        hattrickCount = 0;
        a_MaidenOverCount = 0;

        for (int i = 0; i < la_ListOfBallData.Count; i++)
        {
            CBallDataVO t_BallData = la_ListOfBallData[i];
            // Null entries are skipped without updating the current bowler or either counter.
            if (t_BallData == null)
                continue;

            l_MaidenOverState = checkForBowlingData(t_BallData, l_CurBowlwer, l_MaidenOverState);

            // A maiden is counted only at the moment the running count equals exactly 6. Example:
            // six dot balls in a row from one bowler reach 6 and count once; a seventh dot ball
            // makes 7 and adds nothing.
            if (l_MaidenOverState == 6)
                a_MaidenOverCount++;

            l_ContiousWicketCount = GetCountiuousWicketCount(t_BallData, l_ContiousWicketCount);

            // A hat-trick is counted when the wicket streak equals exactly 3, so a fourth wicket
            // in a row (streak 4) does not add another one.
            if (l_ContiousWicketCount == 3)
            {
                hattrickCount++;
            }

            // Stored after each ball so the next call to checkForBowlingData can see whether the
            // bowler changed.
            l_CurBowlwer = t_BallData.m_BowlerId;
        }

        #endregion //Maiden Count
    }

    /// <summary>
    /// Tracks consecutive wickets and returns the new streak. Only NORMAL_BALL deliveries change
    /// it: any of the five listed dismissals adds 1, NOT_OUT and UMPIRE_NOT_OUT reset it to 0, and
    /// no-balls, wides or unlisted wicket values leave it unchanged.
    /// </summary>
    private static int GetCountiuousWicketCount(CBallDataVO data, int l_ContiousWicketCount)
    {
        switch (data.m_BallType)
        {
            case CGameSettings.EBallType.NORMAL_BALL:

                switch (data.m_Wicket)
                {
                    case CGameSettings.EWicketType.CATCH:
                        l_ContiousWicketCount++;
                        break;
                    case CGameSettings.EWicketType.LBW:
                        l_ContiousWicketCount++;
                        break;
                    case CGameSettings.EWicketType.BOWLED:
                        l_ContiousWicketCount++;
                        break;
                    case CGameSettings.EWicketType.RUNOUT:
                        l_ContiousWicketCount++;
                        break;
                    case CGameSettings.EWicketType.HIT_WICKET:
                        l_ContiousWicketCount++;
                        break;
                    case CGameSettings.EWicketType.NOT_OUT:
                        l_ContiousWicketCount = 0;
                        break;

                    case CGameSettings.EWicketType.UMPIRE_NOT_OUT:
                        l_ContiousWicketCount = 0;
                        break;
                }
                break;
        }

        return l_ContiousWicketCount;
    }

    /// <summary>
    /// Returns the running dot-ball count for the current bowler. It restarts from 0 when the
    /// bowler differs from the previous ball, then adds 1 for a NORMAL_BALL with no runs and takes
    /// 1 away for a NO_BALL or WIDE_BALL. Example: dot, dot, wide, dot gives 1, 2, 1, 2.
    /// </summary>
    private static int checkForBowlingData(CBallDataVO data, int curBowlwer, int a_MaidenOver)
    {
        if (curBowlwer != data.m_BowlerId)
        {
            // The new bowler ID is written only to the local parameter; the caller tracks the
            // bowler itself in GetBowlingInfo.
            curBowlwer = data.m_BowlerId;
            a_MaidenOver = 0;
        }

        switch (data.m_BallType)
        {
            case CGameSettings.EBallType.NORMAL_BALL:
                // A normal ball that gives away runs leaves the count unchanged instead of
                // resetting it.
                if (data.m_RunsScored == 0)
                    a_MaidenOver++;

                break;
            case CGameSettings.EBallType.NO_BALL:
                a_MaidenOver--;
                break;
            case CGameSettings.EBallType.WIDE_BALL:
                a_MaidenOver--;
                break;
        }

        return a_MaidenOver;
    }
}
