/*
 * Builds the bowler-selection screen for the user's team and reports the choice. Init creates one
 * strip per team member from the m_BowlerStrips prefab under m_Content. It then picks a default
 * bowler: the match's current bowler if that player is in the team, otherwise the first team
 * member, and marks that strip Selected. Strips call back through m_parent, and BowlerSelected
 * moves the selection; bowlerID, bowlerIndex and m_bBowler hold the choice. OnGameUpdate shows the
 * play button only once a bowler is chosen, NextButtonPressed and HomeClick send analytics events
 * and hand control to the game state machine, and DeInit destroys the strips and clears the
 * choice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class CNewBowlingSelection : RI_UIPage 
{
    bool m_IsNextButtonClicked=false;
    public GameObject m_BowlerStrips;
    public GameObject m_Content;
    /// <summary>
    /// Strips in team order, so entry i belongs to m_TeamData[i]; this page creates them in Init
    /// and destroys them in DeInit.
    /// </summary>
    public List<GameObject> m_lstOfBowlingStrips;
    CMatchDataVO bowlingTeam;
    /// <summary>
    /// True once bowlerID holds a chosen bowler; OnGameUpdate reads it every frame to show or hide
    /// the play button, and DeInit resets it.
    /// </summary>
    bool m_bBowler=false;
    /// <summary>
    /// Player id of the chosen bowler, set together with bowlerIndex (its position in m_TeamData
    /// and m_lstOfBowlingStrips); both go back to 0 in DeInit.
    /// </summary>
    public int bowlerID;
    public int bowlerIndex = 0;
    public GameObject m_PlayButton;
    public GameObject m_SepratorHome;
    public GameObject m_HomeButton;

    public List<CTeamDataVO> m_TeamData;

    /// <summary>
    /// Runs every frame: mirrors m_bBowler into the play button's active state, and hides the
    /// in-game score HUD page whenever it has become active while this page is updating.
    /// </summary>
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        if (m_PlayButton != null) {
            if (m_bBowler) {
                m_PlayButton.SetActive(true);
            } else {
                m_PlayButton.SetActive(false);
            }
        }


        RI_UIPage styingametut = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        if (styingametut.Active)
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
    }

    /// <summary>
    /// Tells the current first-innings state the page is done, sends one play event and, outside
    /// tournament mode, a bowler event, and only then advances the state machine.
    /// </summary>
    public void NextButtonPressed()
    {
        OnBowlingingSelectionPageCreated();

        var parameters = new Dictionary<string, string>();
        if (GameFSM.CurrentGameMode != CGameFSM.EGameMode.IPLTournament)
        {
            // The level is the ball limit in whole overs, e.g. MaxBallToLoopAGame 12 gives 12 / 6
            // = 2 and the event action.bowler_selection_2_play; integer division drops a partial
            // over, so 15 also gives 2.
            int level = CGameSettings.MaxBallToLoopAGame / 6;
            parameters.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            parameters.Add("coins", CGameSettings.GetUserCurrency().ToString());
            parameters.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.bowler_selection_" + level.ToString() + "_play", parameters);
        }

        // Tournament matches name the event by the tournament match id instead; exactly one of
        // this branch and the one above runs.
        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament) {
            int level = CGameFSM.Instance.GetTournamentMatchId();
            parameters.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            parameters.Add("coins", CGameSettings.GetUserCurrency().ToString());
            parameters.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament." + level.ToString() + "_play", parameters);
        }
        if (GameFSM.CurrentGameMode != CGameFSM.EGameMode.IPLTournament)
        {
            Debug.Log("bowlerID " + bowlerID);
            // The dictionary still holds the play event's keys; clearing it first matters because
            // Dictionary.Add throws on the repeated user_id key.
            parameters.Clear();
            parameters.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            parameters.Add("coins", CGameSettings.GetUserCurrency().ToString());
            // bowler_strength is the chosen bowler's current level, and the event name carries the
            // id, e.g. bowler 7 gives action.bowler_selection_7_bowler.
            parameters.Add("bowler_strength", CGameSettings.GetPlayerCurrentLevel(bowlerID).ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.bowler_selection_" + bowlerID.ToString() + "_bowler", parameters);

        }
        CGameFSM.Instance.OnBowlingSelectionNext();
    }

    /// <summary>
    /// Forwards to the state machine's current state, which must be a CFirstInningEntryState for
    /// the cast to succeed; a null state is only logged.
    /// </summary>
    void OnBowlingingSelectionPageCreated()
    {
        CFirstInningEntryState current = (CFirstInningEntryState)CGameFSM.Instance.CurrentState;
        if (current != null)
        {
            current.OnBowlingSelectionPageCreated();
        }
        else
        {
            Debug.Log("State is NULL");
        }
    }

    /// <summary>
    /// Destroys every strip Init created, skipping entries already destroyed, and clears the
    /// selection so the next Init starts with no bowler chosen.
    /// </summary>
    public override void DeInit()
    {
        base.DeInit();
        foreach (GameObject Item in m_lstOfBowlingStrips)
        {
            if (Item != null) {
                // Destroy takes effect at the end of the frame, but the list is cleared right
                // away, so the page holds no references to the strips afterwards.
                Destroy (Item);
            }
        }
        m_lstOfBowlingStrips.Clear ();
        m_bBowler = false;
        bowlerID = 0;
        bowlerIndex = 0;
    }

    /// <summary>
    /// Rebuilds the strips from the user's match data each time the page opens and chooses a
    /// default bowler; the list is emptied first so a second Init does not keep entries from the
    /// first.
    /// </summary>
    public override void Init()
    {
        base.Init();

        m_TeamData = new List<CTeamDataVO>();
        if (m_lstOfBowlingStrips == null)
        {
            m_lstOfBowlingStrips = new List<GameObject>();
        }
        m_lstOfBowlingStrips.Clear();


        bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
        // m_TeamData is the match data's own team list, so strip order follows the team order held
        // there.
        m_TeamData = bowlingTeam.m_TeamData;


        for (int i=0;i<m_TeamData.Count;i++)
        {
            GameObject m_newItem = (GameObject)Instantiate(m_BowlerStrips);
            CBowlerStrip m_itemsScripts = m_newItem.GetComponent<CBowlerStrip>();
            // Positions are 1-based, so the first team member shows 1.
            m_itemsScripts.m_PositionText.text = (i + 1).ToString();
            // Strips are matched by this player id both in the default-selection loop below and in
            // BowlerSelected.
            m_itemsScripts.m_playerID = m_TeamData[i].ModelPlayer.m_iID;
            m_itemsScripts.m_strPlayerName = m_TeamData[i].ModelPlayer.m_strPlayerName;
            m_itemsScripts.m_playerName.text = m_TeamData[i].ModelPlayer.m_strPlayerName;


            // Plain Fast, Medium, LegSpin and OffSpin are labelled right arm like their _RH forms;
            // a type outside these cases keeps the prefab's text.
            if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Fast ||
                m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Fast_RH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Right Arm Fast";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Medium ||
                m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Medium_RH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Right Arm Medium Fast";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.LegSpin ||
                m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.LegSpin_RH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Right Arm Leg Spin";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.OffSpin ||
                m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.OffSpin_RH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Right Arm Off Spin";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.OffSpin_LH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Left Arm Off Spin";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.LegSpin_LH)
            {
               m_itemsScripts.m_BowlerTypeText.text = "Left Arm Leg Spin";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Fast_LH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Left Arm Fast";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Medium_LH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Left Arm Medium Fast";
            }

            // Shows the player's current level rounded to the nearest integer, e.g. 74.6 shows 75.
            m_itemsScripts.m_OverallText.text = ((Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(m_TeamData[i].ModelPlayer.m_iID)))).ToString();
            m_itemsScripts.HideAllImage();
            m_itemsScripts.m_PlayerType.sprite = CGameFSM.Instance.GetPlayerType(m_TeamData[i].ModelPlayer.m_iID);

            m_itemsScripts.m_Batsman.SetActive(false);
            m_itemsScripts.m_Bowler.SetActive(false);
            m_itemsScripts.m_AllRounder.SetActive(false);
            // Assigning transform.parent keeps the world scale, so localScale is reset to one
            // afterwards to give the strip its prefab size inside m_Content.
            m_newItem.transform.parent = m_Content.transform;
            m_newItem.transform.localScale=Vector3.one;
            m_itemsScripts.m_parent = this;
            m_lstOfBowlingStrips.Add(m_newItem);
        }

        // Looks for the match's current bowler in the team; the loop does not stop, so with a
        // repeated id the last match wins.
        for(int i=0;i<m_TeamData.Count;i++){
            if(bowlingTeam.m_CurrentBowlerId==m_TeamData[i].ModelPlayer.m_iID){
                bowlerID = bowlingTeam.m_CurrentBowlerId;
                m_bBowler = true;
                bowlerIndex = i;
            }
        }
        // Fallback when the current bowler is not in the team: the loop breaks on its first pass,
        // so it simply picks index 0; with an empty team nothing is chosen and m_bBowler stays
        // false, keeping the play button hidden.
        if (!m_bBowler) {
            for (int i = 0; i < m_TeamData.Count; i++) {
                bowlerID = m_TeamData[i].ModelPlayer.m_iID;
                m_bBowler = true;
                bowlerIndex = i;
                break;
            }
        }
        // Highlights the chosen bowler's strip and sets it Selected; bowlerIndex is recomputed
        // from the strip position, which equals the team index because strips were added in team
        // order.
        for(int i=0;i<m_lstOfBowlingStrips.Count;i++){
            CBowlerStrip m_itemsScripts = m_lstOfBowlingStrips[i].GetComponent<CBowlerStrip>();
           
            if(m_itemsScripts.m_playerID==bowlerID){
                    m_itemsScripts.m_Selected.gameObject.SetActive(true);
                    m_itemsScripts.m_extraText="";
                    m_itemsScripts.m_playerName.text=m_itemsScripts.m_strPlayerName;
                    m_itemsScripts.m_PlayerStrikerText.text=m_itemsScripts.m_extraText;
                    m_itemsScripts.status=CBowlerStrip.stripStatus.Selected;
                    bowlerIndex=i;               
            }
            m_itemsScripts.m_extraText="";
        }


        if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning) {
            m_SepratorHome.gameObject.SetActive (false);
            m_HomeButton.gameObject.SetActive (false);
        } else {
            m_SepratorHome.gameObject.SetActive (true);
            m_HomeButton.gameObject.SetActive (true);
        }
    }

    /// <summary>
    /// Moves the selection to the strip with this player id. Only a strip in None state reacts:
    /// CantSelect is ignored and clicking the strip that is already Selected changes nothing. On a
    /// change every strip, including any CantSelect one, goes back to None with its highlight off
    /// before the target is marked, so at most one strip stays Selected.
    /// </summary>
    public void BowlerSelected(int m_iID){
        for(int i=0;i<m_lstOfBowlingStrips.Count;i++){
            CBowlerStrip m_itemsScripts = m_lstOfBowlingStrips[i].GetComponent<CBowlerStrip>();
            if (m_itemsScripts.m_playerID == m_iID) {
                switch(m_itemsScripts.status){
                case CBowlerStrip.stripStatus.CantSelect:break;
                default:{
                        if(m_itemsScripts.status==CBowlerStrip.stripStatus.None){
                            foreach(GameObject Item in m_lstOfBowlingStrips){
                                CBowlerStrip m_itemScripts = Item.GetComponent<CBowlerStrip>();
                                m_itemScripts.status=CBowlerStrip.stripStatus.None;
                                m_itemScripts.m_Selected.gameObject.SetActive(false);
                            }
                                m_itemsScripts.m_Selected.gameObject.SetActive(true);
                                m_itemsScripts.m_extraText="";
                                m_itemsScripts.m_playerName.text=m_itemsScripts.m_strPlayerName;
                                m_itemsScripts.m_PlayerStrikerText.text=m_itemsScripts.m_extraText;
                                m_itemsScripts.status=CBowlerStrip.stripStatus.Selected;
                                bowlerID=m_iID;
                                m_bBowler=true;
                                bowlerIndex=i;
                        }
                        break;
                    }
                }
            } else {
            }
        }
    }

	/// <summary>
	/// Plays the button sound, returns to the main menu, then sends the home event using the same
	/// over-count level as NextButtonPressed, e.g. 18 balls gives action.bowler_selection_3_home;
	/// this path does not check for tournament mode.
	/// </summary>
	public void HomeClick()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        GameFSM.ChangeStateToMainMenu();
        int level = CGameSettings.MaxBallToLoopAGame / 6;
        var parameters = new Dictionary<string, string>();
        parameters.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        parameters.Add("coins", CGameSettings.GetUserCurrency().ToString());
        parameters.Add("team_strength", CGameSettings.TeamOverall.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.bowler_selection_" + level.ToString() + "_home", parameters);
    }

}
