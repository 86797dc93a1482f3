/*
 * Runs the batsman selection screen for the user's side. Init builds one strip per team member
 * under m_Content and preselects the recorded striker and non-striker, or the first still-to-bat
 * players when none is recorded. BatsmanSelected then toggles those two roles as strips are
 * tapped. Each frame the play button is shown only while both roles are filled, and the in-game
 * score HUD is kept hidden. Next notifies the current innings entry state, sends analytics events
 * and then advances the game state machine, while Home returns to the main menu. DeInit destroys
 * the strips and clears both roles.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;

public class CNewBattingSelection : RI_UIPage {
    bool m_IsNextButtonClicked = false;

    public GameObject m_BatsmanStrips;

    public GameObject m_Content;

    public List<GameObject> m_lstOfBatsmanStrips = new List<GameObject>();

    /// <summary>
    /// Always the user's match data, set in Init; its current striker and non-striker ids seed the
    /// preselection.
    /// </summary>
    CMatchDataVO battingTeam;

    /// <summary>
    /// The striker role is held in three fields: the flag says whether the role is filled, the id
    /// is the player's model id (0 once cleared), and the index is the strip's position in
    /// m_lstOfBatsmanStrips.
    /// </summary>
    bool m_bStriker = false;
    int strikerID;
    public int strikerIndex = 0;

    /// <summary>
    /// Holds the non-striker role the same way as the striker fields above.
    /// </summary>
    bool m_bNonStriker = false;
    int NonStrikerID;
    public int NonstrikerIndex = 0;

    public GameObject m_PlayButton;

    public GameObject m_SepratorHome;
    public GameObject m_HomeButton;

    /// <summary>
    /// After Init this is the batting team's own m_TeamData list, not a copy, so strip i always
    /// matches entry i.
    /// </summary>
    public List<CTeamDataVO> m_TeamData = new List<CTeamDataVO>();
    protected override void OnGameUpdate(float a_fDeltaTime) {
        base.OnGameUpdate(a_fDeltaTime);
        
        // Because this runs every frame, the button follows role changes from BatsmanSelected
        // without any explicit refresh. For example, deselecting the striker hides the button on
        // the next update.
        if (m_PlayButton != null)
        {
            if (m_bStriker && m_bNonStriker)
            {
                m_PlayButton.SetActive(true);
            }
            else
            {
                m_PlayButton.SetActive(false);
            }
        }

        // The score HUD is hidden whenever it turns active while this page updates, so it stays
        // off even if it gets shown again.
        RI_UIPage page = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);

        if(page.Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        }
    }


    public void OnNextButtonPressed()
    {
        // The innings entry state is notified before the analytics events and before
        // OnBattingSelectionNext, so it sees the selection while this page still holds it.
        OnBattingSelectionPageCreated();

        Dictionary<string, string> tempDict = new Dictionary<string, string>();

        if (GameFSM.CurrentGameMode != CGameFSM.EGameMode.IPLTournament) { 
            // Integer division, so both 30 and 32 give 5. The result becomes part of the event
            // name, e.g. action.batsman_selection_5_play.
            int ttem = CGameSettings.MaxBallToLoopAGame / 6;
            tempDict.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            tempDict.Add("coins", CGameSettings.GetUserCurrency().ToString());
            tempDict.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.batsman_selection_" + ttem.ToString() + "_play", tempDict);

            // One dictionary is reused for every event, so it is cleared before the next set of
            // keys; otherwise Dictionary.Add would throw on the repeated user_id key.
            tempDict.Clear();

            tempDict.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            tempDict.Add("coins", CGameSettings.GetUserCurrency().ToString());
            tempDict.Add("batsman_strength", CGameSettings.GetPlayerCurrentLevel(strikerID).ToString());
            // The event name carries the striker's model id, which is 0 if the striker was
            // deselected.
            CNetworkManager.Instance.sendSwrveEventWithParams("action.batsman_selection_" + strikerID.ToString() + "_striker", tempDict);

            tempDict.Clear();

            tempDict.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            tempDict.Add("coins", CGameSettings.GetUserCurrency().ToString());
            tempDict.Add("batsman_strength", CGameSettings.GetPlayerCurrentLevel(NonStrikerID).ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.batsman_selection_" + NonStrikerID.ToString() + "_non_striker", tempDict);

        }
        // Tournament matches send a single play event, keyed by the tournament match id, instead
        // of the three selection events.
        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
        {
            tempDict.Clear();

            tempDict.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            tempDict.Add("coins", CGameSettings.GetUserCurrency().ToString());
            tempDict.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament." + CGameFSM.Instance.GetTournamentMatchId().ToString() + "_play", tempDict);

        }
        

        CGameFSM.Instance.OnBattingSelectionNext();
    }

    void SelectAndSetBattingOrder()
    {
        
    }

  
    void OnBattingSelectionPageCreated()
    {
        // Which state type is expected depends on the innings. In the first innings the state's
        // OnBattingSelectionPageCreated is called; in the second, this page itself is passed to
        // the state's BatsmanSelected.
        if (CGameFSM.Instance.CurrentState != null)
        {
            if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
            {

                CFirstInningEntryState nState = (CFirstInningEntryState) CGameFSM.Instance.CurrentState;
                if (nState != null)
                {
                    nState.OnBattingSelectionPageCreated();
                }
                else
                {
                    Debug.Log("State is NULL");
                }

            }
            else
            {
                CSecondInningEntryState nState = (CSecondInningEntryState)CGameFSM.Instance.CurrentState;

                if (nState != null)
                {
                    nState.BatsmanSelected(this);
                }

            }

        }

    }

    /// <summary>
    /// The roles are reset here because Init only ever sets the role flags to true. Without this
    /// reset, a role kept from the last showing would survive into the next one.
    /// </summary>
    public override void DeInit()
    {
        base.DeInit();

        foreach (GameObject go in m_lstOfBatsmanStrips)
        {
            if (go != null)
            {
                GameObject.Destroy(go);
            }
        }

        m_lstOfBatsmanStrips.Clear();

        strikerIndex = 0;
        NonstrikerIndex = 0;

        m_bStriker = false;
        m_bNonStriker = false;

        strikerID = 0;
        NonStrikerID = 0;
    }

    public override void Init()
    {
        base.Init();

        // The strips are built from the user's team data, whichever side is batting.
        m_TeamData = new List<CTeamDataVO>();

        if(m_lstOfBatsmanStrips == null)
        { 
            m_lstOfBatsmanStrips = new List<GameObject>();
        }
        m_lstOfBatsmanStrips.Clear();

        battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

        m_TeamData = battingTeam.m_TeamData;

        for (int i = 0; i < m_TeamData.Count; i++)
        {
            // Each strip is a clone of the m_BatsmanStrips prefab. Its position label is 1-based,
            // so entry 0 shows 1.
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(m_BatsmanStrips);
            CBatsmanStrip strip = go.GetComponent<CBatsmanStrip>();
            strip.m_PositionText.text = (i + 1).ToString();

            strip.m_playerID = m_TeamData[i].ModelPlayer.m_iID;
            strip.m_strPlayerName = m_TeamData[i].ModelPlayer.m_strPlayerName;
            strip.m_playerName.text = m_TeamData[i].ModelPlayer.m_strPlayerName;
            // The player's current level is rounded to the nearest whole number for display.
            strip.m_OverallText.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(m_TeamData[i].ModelPlayer.m_iID)).ToString();
            strip.HideAllImage();

            strip.m_PlayerType.sprite = CGameFSM.Instance.GetPlayerType(m_TeamData[i].ModelPlayer.m_iID);

            strip.m_Batsman.SetActive(false);
            strip.m_Bowler.SetActive(false);
            strip.m_AllRounder.SetActive(false);

            go.transform.parent = m_Content.transform;
            go.transform.localScale = Vector3.one;

            strip.m_parent = this;

            m_lstOfBatsmanStrips.Add(go);

        }


        // using batting order from the saved from the scorecard

        for (int i = 0; i < m_TeamData.Count; i++)
        {

            // Both checks run on every entry, so one pass finds both indices. If an id appears
            // twice, the last match wins.
            if (battingTeam.m_CurrentStrikerId == m_TeamData[i].ModelPlayer.m_iID)
            {
                strikerID = battingTeam.m_CurrentStrikerId;
                m_bStriker = true;
                strikerIndex = i;

            }
            if (battingTeam.m_CurrentNonStrikerId == m_TeamData[i].ModelPlayer.m_iID)
            {
                NonStrikerID = battingTeam.m_CurrentNonStrikerId;
                m_bNonStriker = true;
                NonstrikerIndex = i;

            }

        }

        // This is the fallback when the recorded striker isn't in the team: the first still-to-bat
        // player who isn't the non-striker. strikerIndex isn't set here; the strip loop below sets
        // it.
        if (!m_bStriker)
        {
            for (int i = 0; i < m_TeamData.Count; i++)
            {

                if ((m_TeamData[i].m_bStillToBat) && NonStrikerID != m_TeamData[i].ModelPlayer.m_iID)
                {
                    strikerID = m_TeamData[i].ModelPlayer.m_iID;
                    m_bStriker = true;
                    break;

                }

            }

        }


        // This runs after the striker fallback, so it skips the striker just chosen. With A, B and
        // C still to bat and no ids recorded, A becomes striker and B non-striker.
        if (!m_bNonStriker)
        {
            for (int i = 0; i < m_TeamData.Count; i++)
            {

                if ((m_TeamData[i].m_bStillToBat) && strikerID != m_TeamData[i].ModelPlayer.m_iID)
                {
                    NonStrikerID = m_TeamData[i].ModelPlayer.m_iID;
                    m_bNonStriker = true;
                    break;

                }

            }

        }



        // Marks the strips for the two chosen ids and records their indices. Each strip's
        // m_extraText is cleared once its label is written, so the text is held only during this
        // step.
        for (int i = 0; i < m_lstOfBatsmanStrips.Count; i++)
        {
            CBatsmanStrip strip = m_lstOfBatsmanStrips[i].GetComponent<CBatsmanStrip>();

            if (strip.m_playerID == strikerID)
            {
                strip.m_Selected.gameObject.SetActive(true);
                strip.m_extraText = "(Striker)";
                strip.m_playerName.text = strip.m_strPlayerName;
                strip.m_PlayerStrikerText.text = strip.m_extraText;
                strip.status = CBatsmanStrip.stripStatus.Selected;
                strikerIndex = i;

            }

            if (strip.m_playerID == NonStrikerID)
            {
                strip.m_Selected.gameObject.SetActive(true);
                strip.m_extraText = "(Non - Striker)";
                strip.m_playerName.text = strip.m_strPlayerName;
                strip.m_PlayerStrikerText.text = strip.m_extraText;
                strip.status = CBatsmanStrip.stripStatus.Selected;
                NonstrikerIndex = i;
            }
            strip.m_extraText = string.Empty;

        }

        // Home is offered only in the first innings; in the second innings it is hidden along with
        // its separator.
        if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)
        {
            m_SepratorHome.gameObject.SetActive(false);
            m_HomeButton.gameObject.SetActive(false);
        }
        else
        {
            m_SepratorHome.gameObject.SetActive(true);
            m_HomeButton.gameObject.SetActive(true);
        }


    }

    /// <summary>
    /// Toggles the strip whose m_playerID matches. A Selected strip is released and frees the role
    /// it held. A None strip takes the striker role if that is free, otherwise the non-striker role
    /// if that is free, otherwise nothing. Strips in any other status ignore the tap.
    /// </summary>
    public void BatsmanSelected(int m_iID)
    {
        for (int i = 0; i < m_lstOfBatsmanStrips.Count; i++)
        {
            CBatsmanStrip strip = m_lstOfBatsmanStrips[i].GetComponent<CBatsmanStrip>();

            if (strip.m_playerID == m_iID)
            {
                switch (strip.status)
                {
                    case CBatsmanStrip.stripStatus.Selected:
                        {
                            strip.status = CBatsmanStrip.stripStatus.None;
                            strip.m_Selected.gameObject.SetActive(false);
                            strip.m_extraText = string.Empty;
                            strip.m_playerName.text = strip.m_strPlayerName;
                            strip.m_PlayerStrikerText.text = strip.m_extraText;

                            // Both ids are checked, so releasing a strip clears whichever role it
                            // held.
                            if (NonStrikerID == m_iID)
                            {
                                m_bNonStriker = false;
                                NonStrikerID = 0;
                            }

                            if (strikerID == m_iID)
                            {
                                m_bStriker = false;
                                strikerID = 0;
                            }
                            break;
                        }
                    case CBatsmanStrip.stripStatus.None:
                        {
                            // The first branch sets status to Selected, so the second test fails
                            // on the same tap, and one tap fills at most one role, striker first.
                            // With both roles free, tapping A makes A striker and tapping B then
                            // makes B non-striker.
                            if (!m_bStriker && strip.status == CBatsmanStrip.stripStatus.None)
                            {
                                strip.m_Selected.gameObject.SetActive(true);
                                strip.m_extraText = "(Striker)";
                                strip.m_playerName.text = strip.m_strPlayerName ;
                                strip.m_PlayerStrikerText.text = strip.m_extraText;
                                strip.status = CBatsmanStrip.stripStatus.Selected;
                                strikerID = m_iID;
                                m_bStriker = true;
                                strikerIndex = i;
                            }

                            if (!m_bNonStriker && strip.status == CBatsmanStrip.stripStatus.None)
                            {
                                strip.m_Selected.gameObject.SetActive(true);
                                strip.m_Selected.gameObject.SetActive(true);
                                strip.m_extraText = "(Non - Striker)";
                                strip.m_playerName.text = strip.m_strPlayerName;
                                strip.m_PlayerStrikerText.text = strip.m_extraText;
                                strip.status = CBatsmanStrip.stripStatus.Selected;
                                NonStrikerID = m_iID;
                                m_bNonStriker = true;
                                NonstrikerIndex = i;
                            }

                            break;
                        }
                }
            }

        }

    }

    public void HomeClick()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // The state moves to the main menu before the analytics event is sent. The event name uses
        // the same truncated ball count divided by six as the play event.
        GameFSM.ChangeStateToMainMenu();

        int ttem = CGameSettings.MaxBallToLoopAGame / 6;


        Dictionary<string, string> tempDict = new Dictionary<string, string>();

        tempDict.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        tempDict.Add("coins", CGameSettings.GetUserCurrency().ToString());
        tempDict.Add("team_strength", CGameSettings.TeamOverall.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.batsman_selection_" + ttem.ToString() + "_home", tempDict);
    }

}
