/*
 * Builds a scrollable list of cricket over scenarios from GameFSM.data, with one over strip for
 * each entry in m_lstOfMatchData and innings or super-over header strips placed between them. Init
 * first works out whether a rewarded ad counts as watched within the last day, then calls SetData.
 * SetData rebuilds every strip: it fills batsman or bowler portraits and decides, strip by strip,
 * whether the play button or the store and ad buttons show. SetData and DeInit share
 * m_lstofGameobject, which holds every spawned object so that either one can destroy them. The
 * button handlers hand control back to the game state machine, and each game update refreshes the
 * event countdown label.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class CLiveScenarios : RI_UIPage {

    /// <summary>
    /// Taken from GameFSM.data at the start of each SetData; the strip loop reads its
    /// m_lstOfMatchData list.
    /// </summary>
    public CLiveScenarioMatchData data;

    public GameObject m_Content;
    public GameObject m_Innigstrips;
    public GameObject m_OverStrips;

    /// <summary>
    /// Every header and over strip that SetData instantiates goes here, so the next SetData or
    /// DeInit can destroy them all.
    /// </summary>
    public List<GameObject> m_lstofGameobject;

    public Text m_eventdata;
    /// <summary>
    /// Copied from GameFSM.LiveTile.opponentTeam in SetData and used to look up the opponent's name
    /// and icon.
    /// </summary>
    public int m_OpponentTeamID;
    public string m_OpponentTeamName;

    public Text m_OpponentTeamText;

    public Image m_OpponentTeamIcon;

    public Text m_Currency;

    public Text scenarioMatchDate;

    public GameObject m_FreePlayerGamobject;

    public Text m_FreePlayerText;

    /// <summary>
    /// True when the stored ad timestamp is less than one whole day before LiveTile.currentTime.
    /// When the store is visible, this unlocks the play button on every strip.
    /// </summary>
    public bool m_playerWatchedAd;

    /// <summary>
    /// The ad flag must be resolved before SetData runs, because the strip loop reads
    /// m_playerWatchedAd for each strip.
    /// </summary>
    public override void Init() {
        base.Init();
        // An empty stored value means no ad has been recorded, so nothing is unlocked.
        if(CGameSettings.GetLSWatchAd() == string.Empty) {
            m_playerWatchedAd = false;
        }
        else {
            DateTime watchedAd = DateTime.Parse(CGameSettings.GetLSWatchAd());
            // The elapsed time is measured against the live tile's time string, not the device
            // clock. DateTime.Parse throws FormatException if either string cannot be parsed.
            var dif = DateTime.Parse(GameFSM.LiveTile.currentTime).Subtract(watchedAd);
            // Days counts whole days only. For example, an ad watched at 10:00 with a current time
            // of 09:00 the next day gives 23 hours and Days 0, so the ad still counts; at 10:00
            // Days becomes 1 and the flag clears.
            if(dif.Days >= 1) {
                m_playerWatchedAd = false;
            }
            else {
                m_playerWatchedAd = true;
            }
        }
        SetData();
    }
    /// <summary>
    /// Rebuilds the whole page from scratch. It clears old strips, fills the header labels, then
    /// spawns headers and over strips in one loop, and finally offsets the content.
    /// </summary>
    public void SetData()     {
        // Destroying the previous strips first stops repeated calls from stacking duplicate strips
        // under m_Content.
        if (m_lstofGameobject.Count > 0)  {
            foreach (GameObject go in m_lstofGameobject)   {
                GameObject.DestroyImmediate(go);
            }
            m_lstofGameobject.Clear();
        }
        m_lstofGameobject = new List<GameObject>();
        data = GameFSM.data;
        m_OpponentTeamID = GameFSM.LiveTile.opponentTeam;
        scenarioMatchDate.text = "EVENT DATE : " + GameFSM.LiveTile.scenarioMatchDate;
        // The team is looked up by ID twice, once for the name label and once for the icon sprite.
        m_OpponentTeamText.text = GameFSM.m_TeamData.GetTeamByID(m_OpponentTeamID).m_strTeamName;
        m_OpponentTeamIcon.sprite = GameFSM.m_TeamData.GetTeamByID(m_OpponentTeamID).m_teamIcon;
        m_Currency.text = CGameSettings.GetUserCurrency().ToString();
		// When m_HideStoreFromLiveScenario is set, the free-play banner shows with the end date as
		// a two-digit day, the full month name and the year. Otherwise the banner is hidden and
		// its text cleared.
		if (!GameFSM.m_HideStoreFromLiveScenario) {
			m_FreePlayerGamobject.SetActive (false);
			m_FreePlayerText.text = string.Empty;
		} 
		else {
			m_FreePlayerGamobject.SetActive (true);
			m_FreePlayerText.text = "LIMITED OFFER! Play all scenarios free till " + CGameFSM.Instance.dt_msgEndDate.ToString ("dd MMMMM yyyy");
		}       
        // The loop runs from the last entry to the first, so strips appear under m_Content in
        // reverse list order, and scenario labels count down from the list size to 1. Each header
        // is instantiated just before the strip it precedes.
        for (int i = data.m_lstOfMatchData.Count-1; i>=0; i--){
            CIPLMatchData m = data.m_lstOfMatchData[i];
            // Sums the prices of the user-team players on this strip that are not owned; it resets
            // for every strip.
            int Totalcost = 0;
            // With 21 or more entries, a "2nd INNINGS" header goes before the strip whose
            // overNumber equals "overs_" plus the count. With 25 entries, for example, that is the
            // strip named "overs_25".
            if (data.m_lstOfMatchData.Count >= 21){
                if (m.overNumber == "overs_" + data.m_lstOfMatchData.Count.ToString()){
                    GameObject over = Instantiate(m_Innigstrips);
                    over.transform.parent = m_Content.transform;
                    over.transform.localScale = Vector3.one;
                    over.GetComponent<CInningStrip>().m_Title.text = "2nd INNINGS";
                    over.name = "2nd INNINGS";
                    m_lstofGameobject.Add(over);
                }
            }
            // Entries "overs_41" and "overs_42" each get their own "SUPER OVER" header, so two
            // headers appear when both exist.
            if (m.overNumber == "overs_41" || m.overNumber == "overs_42"){
                GameObject over = Instantiate(m_Innigstrips);
                over.transform.parent = m_Content.transform;
                over.transform.localScale = Vector3.one;
                over.GetComponent<CInningStrip>().m_Title.text = "SUPER OVER";
                over.name = "SUPER OVER";
                m_lstofGameobject.Add(over);
            }
            // With 1 to 19 entries, the "1st INNINGS" header goes before "overs_" plus the count.
            // With zero, or with 20 or more entries, it goes before "overs_20". For example, 12
            // entries put it before "overs_12", and 25 entries put it before "overs_20".
            if (data.m_lstOfMatchData.Count >= 1 && data.m_lstOfMatchData.Count < 20){
                if (m.overNumber == "overs_" + data.m_lstOfMatchData.Count.ToString()){
                    GameObject over = Instantiate(m_Innigstrips);
                    over.transform.parent = m_Content.transform;
                    over.transform.localScale = Vector3.one;
                    over.GetComponent<CInningStrip>().m_Title.text = "1st INNINGS";
                    over.name = "1st INNINGS";
                    m_lstofGameobject.Add(over);
                }
            }
            else if (m.overNumber == "overs_20") {
                GameObject over = Instantiate(m_Innigstrips);
                over.transform.parent = m_Content.transform;
                over.transform.localScale = Vector3.one;
                over.GetComponent<CInningStrip>().m_Title.text = "1st INNINGS";
                over.name = "1st INNINGS";
                m_lstofGameobject.Add(over);
            }
            // One over strip per entry, named after its overNumber so it can be found in the
            // hierarchy.
            GameObject go = Instantiate(m_OverStrips);
            go.name = m.overNumber;
            go.transform.parent = m_Content.transform;
            go.transform.localScale = Vector3.one;
            COverStrip strip = go.GetComponent<COverStrip>();
            strip.m_parentPage = this;
            strip.m_overText.text = m.OverTitle;
            strip.m_scenarioText.text = "SCENARIO " + (i + 1).ToString();
            // Batting goal text. Zero wickets remaining gives "without losing a wicket"; otherwise
            // the count shown is one more, so 2 remaining reads "without losing 3 wickets." The
            // Defend text further down replaces this when the bowler is a user-team player.
            if (m.MatchData.totalWicketsRemaining == 0){
                strip.m_overDesription.text ="Score " + m.MatchData.totalRunsRemaining + " runs without losing a wicket.";
            }
            else{
                strip.m_overDesription.text ="Score " + m.MatchData.totalRunsRemaining + " runs without losing " + (m.MatchData.totalWicketsRemaining + 1) + " wickets.";
            }    
            strip.matchdata = m;
            // This must run before the ID reads below, because the striker, non-striker and bowler
            // IDs are read back from the strip.
            strip.SetCurrentBowlerAndBatsman(m);
            m_lstofGameobject.Add(go);
            // A true value means at least one needed user-team player is not owned, and the strip
            // then shows the store and ad buttons instead of play. It starts false for every
            // strip.
            bool Nopurchaserequired = false;
            // Concatenating with an empty string turns a null name into an empty string.
            string StrickerName = GameFSM.PlayerData.GetPlayerData(strip.m_currentStrikerBatsmanID).m_strPlayerName + "";
            string NonStrickerName = GameFSM.PlayerData.GetPlayerData(strip.m_currentNonStrikerBatsmanID).m_strPlayerName + "";
            // Store-visible path. Each user-team player is drawn either red and faded, with its
            // price added to Totalcost, when not owned, or dark grey with the owned badge when
            // owned.
            if (!GameFSM.m_HideStoreFromLiveScenario) {
				strip.m_PlayerReqDesription.text = string.Empty;
	            if (ispartOfUserTeam(strip.m_currentNonStrikerBatsmanID) && CGameSettings.GetPlayerOwn(strip.m_currentNonStrikerBatsmanID) == false){
	                strip.m_PlayersNeeded.text = "PLAYERS NEEDED";
                    // The full name is split on spaces. The first two parts fill the name and
                    // surname labels, and any further parts appear only in the full-name label.
                    strip.m_PlayerReqDesription.text = "GET " + GameFSM.PlayerData.GetPlayerData(strip.m_currentNonStrikerBatsmanID).m_strPlayerDisplayName + " To PLAY THIS OVER";
	                Totalcost = Totalcost + GameFSM.GetPlayerCostById(strip.m_currentNonStrikerBatsmanID);
	                strip.TotalCost = Totalcost;
	                strip.m_NonstrikerFullName.text = NonStrickerName;
	                // The components 253, 6 and 6 over 255 give the red used for a player the user
	                // does not own. The 50, 50, 50 grey below marks an owned player.
	                strip.m_NonstrikerFullName.color = new Color(253.0f / 255.0f, 6.0f / 255.0f, 6.0f / 255.0f);
	                strip.m_NonstrikerOwned.gameObject.SetActive(false);
	                strip.m_NonstrikerFade.gameObject.SetActive(true);
	                strip.m_NonstrikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentNonStrikerBatsmanID)).ToString();
	                string[] FullName = NonStrickerName.Split(' ');
	                strip.m_NonstrikerName.text = FullName[0];
	                strip.m_NonstrikerSurname.text = FullName[1];
	                strip.m_NonstrikerFullName.text = NonStrickerName;
	                strip.m_NonstrikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentNonStrikerBatsmanID);
	                if (GameFSM.IsPlayerOverSeas(strip.m_currentNonStrikerBatsmanID)){
	                    strip.m_NonstrikerFlight.gameObject.SetActive(true);
	                }
	                else{
	                    strip.m_NonstrikerFlight.gameObject.SetActive(false);
	                }
	            }
	            else if (ispartOfUserTeam(strip.m_currentNonStrikerBatsmanID)){
	                strip.m_PlayersNeeded.text = "PLAYERS NEEDED";
	                strip.m_NonstrikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
	                strip.m_NonstrikerOwned.gameObject.SetActive(true);
	                strip.m_NonstrikerFade.gameObject.SetActive(false);
	                strip.m_NonstrikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentNonStrikerBatsmanID)).ToString();
	                string[] FullName = NonStrickerName.Split(' ');
	                strip.m_NonstrikerName.text = FullName[0];
	                strip.m_NonstrikerSurname.text = FullName[1];
	                strip.m_NonstrikerFullName.text = NonStrickerName;
	                strip.m_NonstrikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentNonStrikerBatsmanID);
	                if (GameFSM.IsPlayerOverSeas(strip.m_currentNonStrikerBatsmanID)){
	                    strip.m_NonstrikerFlight.gameObject.SetActive(true);
	                }
	                else{
	                    strip.m_NonstrikerFlight.gameObject.SetActive(false);
	                }
	            }
	            // The striker block runs after the non-striker block, so its description
	            // overwrites the non-striker's. Its cost adds to the running Totalcost, so unowned
	            // batsmen priced 100 and 150 give 250.
	            if (ispartOfUserTeam(strip.m_currentStrikerBatsmanID) && CGameSettings.GetPlayerOwn(strip.m_currentStrikerBatsmanID) == false){
	                strip.m_PlayersNeeded.text = "PLAYER NEEDED";
                    strip.m_PlayerReqDesription.text = "GET " + GameFSM.PlayerData.GetPlayerData(strip.m_currentStrikerBatsmanID).m_strPlayerDisplayName + " To PLAY THIS OVER";
	                Totalcost = Totalcost + GameFSM.GetPlayerCostById(strip.m_currentStrikerBatsmanID);
	                strip.TotalCost = Totalcost;
	                strip.m_strikerFullName.color = new Color(253.0f / 255.0f, 6.0f / 255.0f, 6.0f / 255.0f);
	                strip.m_strikerFullName.text = StrickerName;
	                strip.m_strikerOwned.gameObject.SetActive(false);
	                strip.m_strikerFade.gameObject.SetActive(true);
	                strip.m_strikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentStrikerBatsmanID)).ToString();
	                string[] FullName = StrickerName.Split(' ');
	                strip.m_strikerName.text = FullName[0];
	                strip.m_strikerSurname.text = FullName[1];
	                strip.m_strikerFullName.text = StrickerName;
	                strip.m_strikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentStrikerBatsmanID);
	                if (GameFSM.IsPlayerOverSeas(strip.m_currentStrikerBatsmanID)){
	                    strip.m_strikerFlight.gameObject.SetActive(true);
	                }
	                else{
	                    strip.m_strikerFlight.gameObject.SetActive(false);
	                }
	            }
	            else if (ispartOfUserTeam(strip.m_currentStrikerBatsmanID)){
	                strip.m_PlayersNeeded.text = "PLAYER NEEDED";
	                strip.m_strikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
	                strip.m_strikerOwned.gameObject.SetActive(true);
	                strip.m_strikerFade.gameObject.SetActive(false);
	                strip.m_strikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentStrikerBatsmanID)).ToString();
	                string[] FullName = StrickerName.Split(' ');
	                strip.m_strikerName.text = FullName[0];
	                strip.m_strikerSurname.text = FullName[1];
	                strip.m_strikerFullName.text = StrickerName;
	                strip.m_strikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentStrikerBatsmanID);
	                if (GameFSM.IsPlayerOverSeas(strip.m_currentStrikerBatsmanID)){
	                    strip.m_strikerFlight.gameObject.SetActive(true);
	                }
	                else{
	                    strip.m_strikerFlight.gameObject.SetActive(false);
	                }
	            }
	            // When the striker is a user-team player and neither batsman is owned, the
	            // description lists both display names, striker first, and the header becomes
	            // plural.
	            if (ispartOfUserTeam(strip.m_currentStrikerBatsmanID) && !CGameSettings.GetPlayerOwn(strip.m_currentNonStrikerBatsmanID) && ispartOfUserTeam(strip.m_currentStrikerBatsmanID) && !CGameSettings.GetPlayerOwn(strip.m_currentStrikerBatsmanID)){
                    strip.m_PlayerReqDesription.text = "GET " + GameFSM.PlayerData.GetPlayerData(strip.m_currentStrikerBatsmanID).m_strPlayerDisplayName + ", " + GameFSM.PlayerData.GetPlayerData(strip.m_currentNonStrikerBatsmanID).m_strPlayerDisplayName + " To PLAY THIS OVER";
	                strip.m_PlayersNeeded.text = "PLAYERS NEEDED";
	            }
	            // The bowler reuses the striker-side widgets: player1 shows, player2 hides, the
	            // striker labels take the bowler's data, and the non-striker name and badge hide.
	            // The bowler's price adds to any batsman cost already in Totalcost.
	            if (ispartOfUserTeam(strip.m_currentBowlerID) && CGameSettings.GetPlayerOwn(strip.m_currentBowlerID) == false){
	                strip.m_PlayersNeeded.text = "PLAYER NEEDED";
                    strip.m_PlayerReqDesription.text = "GET " + GameFSM.PlayerData.GetPlayerData(strip.m_currentBowlerID).m_strPlayerDisplayName + " To PLAY THIS OVER";
	                Totalcost = Totalcost + GameFSM.GetPlayerCostById(strip.m_currentBowlerID);
	                strip.TotalCost = Totalcost;
	                strip.m_player1.gameObject.SetActive(true);
	                strip.m_player2.gameObject.SetActive(false);
	                strip.m_strikerFullName.color = new Color(253.0f / 255.0f, 6.0f / 255.0f, 6.0f / 255.0f);
	                strip.m_strikerOwned.gameObject.SetActive(false);
	                strip.m_strikerFade.gameObject.SetActive(true);
	                strip.m_strikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentBowlerID)).ToString();
	                // From here on, StrickerName holds the bowler's name, and the later
	                // store-hidden and ad blocks read it.
	                StrickerName = GameFSM.PlayerData.GetPlayerData(strip.m_currentBowlerID).m_strPlayerName + "";
	                string[] FullName = StrickerName.Split(' ');
	                strip.m_strikerName.text = FullName[0];
	                strip.m_strikerSurname.text = FullName[1];
	                strip.m_strikerFullName.text = StrickerName;
	                strip.m_strikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentBowlerID);
	                if (GameFSM.IsPlayerOverSeas(strip.m_currentBowlerID)){
	                    strip.m_strikerFlight.gameObject.SetActive(true);
	                }
	                else{
	                    strip.m_strikerFlight.gameObject.SetActive(false);
	                }
	                strip.m_NonstrikerFullName.gameObject.SetActive(false);
	                strip.m_NonstrikerOwned.gameObject.SetActive(false);
	            }
	            else if (ispartOfUserTeam(strip.m_currentBowlerID)){
	                strip.m_PlayersNeeded.text = "PLAYER NEEDED";
	                strip.m_player1.gameObject.SetActive(true);
	                strip.m_player2.gameObject.SetActive(false);
	                strip.m_strikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
	                strip.m_strikerOwned.gameObject.SetActive(true);
	                strip.m_strikerFade.gameObject.SetActive(false);
	                strip.m_strikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentBowlerID)).ToString();
	                StrickerName = GameFSM.PlayerData.GetPlayerData(strip.m_currentBowlerID).m_strPlayerName + "";
	                string[] FullName = StrickerName.Split(' ');
	                strip.m_strikerName.text = FullName[0];
	                strip.m_strikerSurname.text = FullName[1];
	                strip.m_strikerFullName.text = StrickerName;
	                strip.m_strikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentBowlerID);	             
	                if (GameFSM.IsPlayerOverSeas(strip.m_currentBowlerID)) {
	                    strip.m_strikerFlight.gameObject.SetActive(true);
	                }
	                else{
	                    strip.m_strikerFlight.gameObject.SetActive(false);
	                }
	                strip.m_NonstrikerFullName.gameObject.SetActive(false);
	                strip.m_NonstrikerOwned.gameObject.SetActive(false);
	            }
	        }
            // When both batsmen are user-team players, the flag becomes true unless both are
            // owned; if both are owned, the needed-players header clears.
            if (ispartOfUserTeam(strip.m_currentStrikerBatsmanID) && ispartOfUserTeam(strip.m_currentNonStrikerBatsmanID)){
	            if (CGameSettings.GetPlayerOwn(strip.m_currentNonStrikerBatsmanID) && CGameSettings.GetPlayerOwn(strip.m_currentStrikerBatsmanID)){
	                Nopurchaserequired = false;
	                strip.m_PlayersNeeded.text = string.Empty;
	            }
	            else{
	                Nopurchaserequired = true;
	            }
	        }
            // With the store hidden and the bowler a user-team player, the goal becomes defending.
            // For example, 8 runs with 1 wicket reads "Defend 8 runs and take 1 wicket.", with 3
            // wickets it ends in "wickets.", and with 0 wickets it is just "Defend 8 runs."
            if (GameFSM.m_HideStoreFromLiveScenario && ispartOfUserTeam(strip.m_currentBowlerID)) {
                if (m.MatchData.totalWicketsRemaining > 0){
                    if (m.MatchData.totalWicketsRemaining == 1){
                        strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs and take " + m.MatchData.totalWicketsRemaining + " wicket.";
                    }
                    if (m.MatchData.totalWicketsRemaining > 1){
                        strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs and take " + m.MatchData.totalWicketsRemaining + " wickets.";
                    }
                }
                else{
                    strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs.";
                }
            }
            // The bowler check runs after the batsman check, so its result wins when both apply.
            // An owned bowler sets the flag false and clears the header; an unowned one sets it
            // true. Either way the description switches to the Defend form.
            if (ispartOfUserTeam(strip.m_currentBowlerID)){
	            if (CGameSettings.GetPlayerOwn(strip.m_currentBowlerID)){
	                Nopurchaserequired = false;
	                strip.m_PlayersNeeded.text = string.Empty;
	                if (m.MatchData.totalWicketsRemaining > 0){
	                    if (m.MatchData.totalWicketsRemaining == 1){
	                        strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs and take " + m.MatchData.totalWicketsRemaining + " wicket.";
	                    }
	                    if (m.MatchData.totalWicketsRemaining > 1){
	                        strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs and take " + m.MatchData.totalWicketsRemaining + " wickets.";
	                    }
	                }
	                else{
	                    strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs.";
	                }
	            }
	            else{
	                if (m.MatchData.totalWicketsRemaining > 0){
	                    if (m.MatchData.totalWicketsRemaining == 1){
	                        strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs and take " + m.MatchData.totalWicketsRemaining + " wicket.";
	                    }
	                    if (m.MatchData.totalWicketsRemaining > 1){
	                        strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs and take " + m.MatchData.totalWicketsRemaining + " wickets.";
	                    }
	                }
	                else{
	                    strip.m_overDesription.text = "Defend " + m.MatchData.totalRunsRemaining + " runs.";
	                }
	                Nopurchaserequired = true;
	            }
	        }
	        // When the flag is true, the store and ad buttons show, the store button shows
	        // Totalcost formatted as currency, and the name labels and badges hide. Otherwise the
	        // play button shows along with the bowler-only or two-batsmen widgets.
	        if (Nopurchaserequired){
	            strip.PlayButton.SetActive(false);
	            strip.StoreButton.SetActive(true);
	            strip.AdButton.SetActive(true);
	            strip.m_strikerFullName.gameObject.SetActive(false);
	            strip.m_NonstrikerFullName.gameObject.SetActive(false);
	            strip.m_strikerOwned.gameObject.SetActive(false);
	            strip.m_NonstrikerOwned.gameObject.SetActive(false);
	            strip.StoreButtonText.text = CGameSettings.GetUserCurrencyInString(Totalcost);
	        }
	        else{
	            strip.PlayButton.SetActive(true);
	            strip.StoreButton.SetActive(false);
	            strip.AdButton.SetActive(false);
	            if (ispartOfUserTeam(strip.m_currentBowlerID)){
	                strip.m_strikerFullName.gameObject.SetActive(true);
	                strip.m_NonstrikerFullName.gameObject.SetActive(false);
	                strip.m_strikerOwned.gameObject.SetActive(true);
	                strip.m_NonstrikerOwned.gameObject.SetActive(false);
	            }
	            if (ispartOfUserTeam(strip.m_currentStrikerBatsmanID) && ispartOfUserTeam(strip.m_currentNonStrikerBatsmanID)){
	                strip.m_strikerFullName.gameObject.SetActive(true);
	                strip.m_NonstrikerFullName.gameObject.SetActive(true);
	                strip.m_strikerOwned.gameObject.SetActive(true);
	                strip.m_NonstrikerOwned.gameObject.SetActive(true);
	            }
	        }
			// This overrides everything above when the store is hidden. Every strip gets the play
			// button whatever is owned, the requirement text clears, and user-team players are
			// redrawn in the owned style.
			if(GameFSM.m_HideStoreFromLiveScenario){
				strip.PlayButton.SetActive(true);
				strip.StoreButton.SetActive(false);
				strip.AdButton.SetActive(false);
				strip.m_strikerFullName.gameObject.SetActive(true);
				strip.m_NonstrikerFullName.gameObject.SetActive(true);
				strip.m_strikerOwned.gameObject.SetActive(true);
				strip.m_NonstrikerOwned.gameObject.SetActive(true);
				strip.m_PlayerReqDesription.text = string.Empty;
				// Both batsmen are redrawn in dark grey with owned badges, with the portrait,
				// level and overseas icon filled for each.
				if (ispartOfUserTeam(strip.m_currentStrikerBatsmanID) && ispartOfUserTeam(strip.m_currentNonStrikerBatsmanID)){
					strip.m_player1.gameObject.SetActive(true);
					strip.m_player2.gameObject.SetActive(true);
					strip.m_strikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
					strip.m_strikerOwned.gameObject.SetActive(true);
					strip.m_strikerFade.gameObject.SetActive(false);
					strip.m_strikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentStrikerBatsmanID)).ToString();
					string[] FullName = StrickerName.Split(' ');
					strip.m_strikerName.text = FullName[0];
					strip.m_strikerSurname.text = FullName[1];
					strip.m_strikerFullName.text = StrickerName;
					strip.m_strikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentStrikerBatsmanID);
					if (GameFSM.IsPlayerOverSeas(strip.m_currentStrikerBatsmanID)){
						strip.m_strikerFlight.gameObject.SetActive(true);
					}
					else{
						strip.m_strikerFlight.gameObject.SetActive(false);
					}
					strip.m_PlayersNeeded.text = string.Empty;
					strip.m_NonstrikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
					strip.m_NonstrikerOwned.gameObject.SetActive(true);
					strip.m_NonstrikerFade.gameObject.SetActive(false);
					strip.m_NonstrikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentNonStrikerBatsmanID)).ToString();
					string[] FullName1 = NonStrickerName.Split(' ');
					strip.m_NonstrikerName.text = FullName1[0];
					strip.m_NonstrikerSurname.text = FullName1[1];
					strip.m_NonstrikerFullName.text = NonStrickerName;
					strip.m_NonstrikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentNonStrikerBatsmanID);
					if (GameFSM.IsPlayerOverSeas(strip.m_currentNonStrikerBatsmanID)){
						strip.m_NonstrikerFlight.gameObject.SetActive(true);
					}
					else{
						strip.m_NonstrikerFlight.gameObject.SetActive(false);
					}
				}
				// This runs after the batsmen block, so when the bowler is also a user-team
				// player, the striker-side widgets end up showing the bowler and the second slot
				// hides.
				if(ispartOfUserTeam(strip.m_currentBowlerID)){
					strip.m_player1.gameObject.SetActive(true);
					strip.m_player2.gameObject.SetActive(false);
					strip.m_PlayersNeeded.text = string.Empty;
					strip.m_strikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
					strip.m_strikerOwned.gameObject.SetActive(true);
					strip.m_strikerFade.gameObject.SetActive(false);
					strip.m_strikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentBowlerID)).ToString();
					StrickerName = GameFSM.PlayerData.GetPlayerData(strip.m_currentBowlerID).m_strPlayerName + "";
					string[] FullName2 = StrickerName.Split(' ');
					strip.m_strikerName.text = FullName2[0];
					strip.m_strikerSurname.text = FullName2[1];
					strip.m_strikerFullName.text = StrickerName;
					strip.m_strikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentBowlerID);
					if (GameFSM.IsPlayerOverSeas(strip.m_currentBowlerID)){
						strip.m_strikerFlight.gameObject.SetActive(true);
					}
					else{
						strip.m_strikerFlight.gameObject.SetActive(false);
					}
					strip.m_NonstrikerFullName.gameObject.SetActive(false);
					strip.m_NonstrikerOwned.gameObject.SetActive(false);
				}
			}
			// Same unlock as the store-hidden block, applied when the store is visible but an ad
			// was watched within the last day. The two blocks exclude each other through the hide
			// flag.
			if(!GameFSM.m_HideStoreFromLiveScenario && m_playerWatchedAd){
				strip.PlayButton.SetActive(true);
				strip.StoreButton.SetActive(false);
				strip.AdButton.SetActive(false);
				strip.m_strikerFullName.gameObject.SetActive(true);
				strip.m_NonstrikerFullName.gameObject.SetActive(true);
				strip.m_strikerOwned.gameObject.SetActive(true);
				strip.m_NonstrikerOwned.gameObject.SetActive(true);
				strip.m_PlayerReqDesription.text = string.Empty;
				if (ispartOfUserTeam(strip.m_currentStrikerBatsmanID) && ispartOfUserTeam(strip.m_currentNonStrikerBatsmanID)){
					strip.m_player1.gameObject.SetActive(true);
					strip.m_player2.gameObject.SetActive(true);
					strip.m_strikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
					strip.m_strikerOwned.gameObject.SetActive(true);
					strip.m_strikerFade.gameObject.SetActive(false);
					strip.m_strikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentStrikerBatsmanID)).ToString();
					string[] FullName12 = StrickerName.Split(' ');
					strip.m_strikerName.text = FullName12[0];
					strip.m_strikerSurname.text = FullName12[1];
					strip.m_strikerFullName.text = StrickerName;
					strip.m_strikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentStrikerBatsmanID);
					if (GameFSM.IsPlayerOverSeas(strip.m_currentStrikerBatsmanID)){
						strip.m_strikerFlight.gameObject.SetActive(true);
					}
					else{
						strip.m_strikerFlight.gameObject.SetActive(false);
					}
					strip.m_PlayersNeeded.text = string.Empty;
					strip.m_NonstrikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
					strip.m_NonstrikerOwned.gameObject.SetActive(true);
					strip.m_NonstrikerFade.gameObject.SetActive(false);
					strip.m_NonstrikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentNonStrikerBatsmanID)).ToString();
					string[] FullName36 = NonStrickerName.Split(' ');
					strip.m_NonstrikerName.text = FullName36[0];
					strip.m_NonstrikerSurname.text = FullName36[1];
					strip.m_NonstrikerFullName.text = NonStrickerName;
					strip.m_NonstrikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentNonStrikerBatsmanID);
					if (GameFSM.IsPlayerOverSeas(strip.m_currentNonStrikerBatsmanID)){
						strip.m_NonstrikerFlight.gameObject.SetActive(true);
					}
					else{
						strip.m_NonstrikerFlight.gameObject.SetActive(false);
					}
				}
				if(ispartOfUserTeam(strip.m_currentBowlerID)){
					strip.m_player1.gameObject.SetActive(true);
					strip.m_player2.gameObject.SetActive(false);
					strip.m_PlayersNeeded.text = string.Empty;
					strip.m_strikerFullName.color = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f);
					strip.m_strikerOwned.gameObject.SetActive(true);
					strip.m_strikerFade.gameObject.SetActive(false);
					strip.m_strikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(strip.m_currentBowlerID)).ToString();
					StrickerName = GameFSM.PlayerData.GetPlayerData(strip.m_currentBowlerID).m_strPlayerName + "";
					string[] FullName27 = StrickerName.Split(' ');
					strip.m_strikerName.text = FullName27[0];
					strip.m_strikerSurname.text = FullName27[1];
					strip.m_strikerFullName.text = StrickerName;
					strip.m_strikerPic.sprite = GameFSM.GetPlayerImageById(strip.m_currentBowlerID);
					if (GameFSM.IsPlayerOverSeas(strip.m_currentBowlerID)){
						strip.m_strikerFlight.gameObject.SetActive(true);
					}
					else{
						strip.m_strikerFlight.gameObject.SetActive(false);
					}
					strip.m_NonstrikerFullName.gameObject.SetActive(false);
					strip.m_NonstrikerOwned.gameObject.SetActive(false);
				}
			}
       }
		// The content offset uses integer division on the entry count. For example, 25 entries
		// give 12 × -500 = -6000, and 1 entry gives 0.
		Vector3 v = m_Content.transform.localPosition;
        v.y = (data.m_lstOfMatchData.Count / 2) * -500;
        m_Content.transform.localPosition = v;
    }

    /// <summary>
    /// Looks up the player's team and compares its m_iID with GameFSM.m_BELROVANTeamID. SetData
    /// calls this for every slot to decide whether a striker, non-striker or bowler belongs to the
    /// user's side.
    /// </summary>
    public bool ispartOfUserTeam(int playerId){
        if (GameFSM.m_BELROVANTeamID == GameFSM.m_TeamData.GetTeamByPlayerID(playerId).m_iID){
            return true;
        }
        return false;
    }
    /// <summary>
    /// Destroys every spawned header and strip and empties the list, so the page holds no leftover
    /// strips after it closes.
    /// </summary>
    public override void DeInit() {
        base.DeInit();
        foreach (GameObject go in m_lstofGameobject) {
            GameObject.DestroyImmediate(go);
        }
        m_lstofGameobject.Clear();
    }
    /// <summary>
    /// Plays the button sound, then hands control to GameFSM.OnLiveScenarioQuickMatch.
    /// </summary>
    public void OnLiveScenariosQuickMatchClick() {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        GameFSM.OnLiveScenarioQuickMatch();
    }
    /// <summary>
    /// Plays the button sound, then lets the state machine handle leaving the live scenario page.
    /// </summary>
    public void onClickBack() {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CGameFSM.Instance.onLiveScenarioBackClick();
    }
    /// <summary>
    /// On every game update, the event label copies GameFSM.timespanText, but only when the label
    /// is assigned.
    /// </summary>
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        if (m_eventdata != null)
        {
            m_eventdata.text = GameFSM.timespanText;
        }
    }
}
