/*
 * Drives the team-selection flow by toggling its four panels: mode choice, player selection, the
 * full roster and the playing eleven. Manual selection hands off to COrderPlayerSelectionPage.
 * Auto selection writes one of three fixed elevens into the saved own and part-of-eleven flags and
 * builds the eleven tiles itself in setTiles. Per-frame input maps Escape or W to a back step that
 * depends on which panel is showing. onClickContinue reads the flags to store the bench players,
 * complete the tutorial, switch to the main menu and send analytics, and in GODMODE it also grants
 * every player with full upgrades.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class controls the team selection from UI perspective
/// </summary>
public class PlayerSelectionManagement : RI_UIPage
{
    // Reference for all panels
    public GameObject _selectionModePanelref;
    public GameObject _selectPlayersPanelref;
    public GameObject _totalPlayersPanelref;
    public GameObject _playingElevenPanelref;
    public GameObject KeepEditingButton;
    public GameObject m_playerTileFinal;

    public Transform sixTileHolder;
    public Transform fiveTileHolder;

    // Add this to make click interactable in COrderPlayersSelectionPage
    public List<PlayerTile> listSelected;
    public COrderPlayerSelectionPage _cOrderPlayerSelectionPageRef;

    public Text teamOverallText;
    public Text selectedPlayersText;

    private float _popUpBlockTimer;

    /// <summary>
    /// Set by onClickAutoSelect and cleared by the back key on the eleven panel; it decides which
    /// back path OnGameUpdate takes and which analytics event onClickContinue sends.
    /// </summary>
    bool autoSelect = false;

    /// <summary>
    /// Three fixed elevens of eleven ids each; onClickAutoSelect picks one at random.
    /// </summary>
    int[] _autoSelection1 = { 40106, 40110, 40112, 40115, 40116,
                            40104, 40107, 40109, 40111, 40114, 40105 };

    int[] _autoSelection2 = { 40099, 40105, 40106, 40107, 40108, 40109,
                            40110, 40111, 40112, 40114, 40116 };

    int[] _autoSelection3 = { 40099, 40104, 40105, 40106, 40108, 40109,
                            40110, 40112, 40114, 40115, 40116};

    /// <summary>
    /// Resets the flow to the mode-choice panel each time the page opens.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _popUpBlockTimer = 0;
        _selectionModePanelref.SetActive(true);
        _selectPlayersPanelref.SetActive(false);
        _totalPlayersPanelref.SetActive(true);
        _playingElevenPanelref.SetActive(false);
        KeepEditingButton.SetActive(true);// To make it true only for the first time
        // The argument is 4500000 minus the current balance, for example 1500000 when 3000000 is
        // held; the same expression runs when backing out of the roster, so both entry points
        // apply the same reset.
        CGameSettings.SetUserCurrency((-1) * CGameSettings.GetUserCurrency() + 4500000);
    }

    /// <summary>
    /// Polls the back keys once per frame. The mode and roster checks form an else-if pair, so the
    /// roster branch runs only while the mode panel is hidden; the eleven-panel check is separate
    /// and can also run in the same frame.
    /// </summary>
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        _popUpBlockTimer += Time.deltaTime;

        if (_selectionModePanelref.activeSelf)
        {
            // From mode choice, back opens the quit popup instead of moving to another panel.
            if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.W))
            {
                RI_UIManager.Instance.ShowPage(EUIPageId.QUIT_GAME_POPUP);// Direct Quit
            }
        }else
        if (_totalPlayersPanelref.activeSelf)
        {
            if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.W))
            {
                // Backing out of manual selection returns to mode choice and reapplies the
                // currency expression from Init.
                _selectionModePanelref.SetActive(true);
                _selectPlayersPanelref.SetActive(false);
                CGameSettings.SetUserCurrency((-1) * CGameSettings.GetUserCurrency() + 4500000);
                CNetworkManager.Instance.sendSwrveEvent("action.teamselect.device_back_click");
            }
        }

        if (_playingElevenPanelref.activeSelf)// for both auto and manual pages
        {
            if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.W))
            {
                // After auto selection there is no roster to return to, so back goes to mode
                // choice; after manual selection it returns to the full roster with the picks
                // intact.
                if (autoSelect)
                {
                    CNetworkManager.Instance.sendSwrveEvent("action.autoselect.device_back_click");
                    autoSelect = false;
                    _selectionModePanelref.SetActive(true);
                    _selectPlayersPanelref.SetActive(false);
                    _playingElevenPanelref.SetActive(false);
                }
                else //Manual player selection
                {
                    _playingElevenPanelref.SetActive(false);
                    _totalPlayersPanelref.SetActive(true);
                }
            }
        }


    }

    /// <summary>
    /// Handles the Select Team click
    /// </summary>
    public void onClickSelectTeam()
    {
        // Rebuilds the roster through initialize before showing it, so earlier manual picks are
        // discarded.
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CNetworkManager.Instance.sendKochavaEvent("team_selection_manual");
        CNetworkManager.Instance.sendSwrveEvent("action.teamselect.manual_click");
        _cOrderPlayerSelectionPageRef.initialize();
        _selectionModePanelref.SetActive(false);
        _selectPlayersPanelref.SetActive(true);
        _totalPlayersPanelref.SetActive(true);
    }
    
    /// <summary>
    /// Only swaps panels and logs an event; it does not build the eleven tiles.
    /// </summary>
    public void onClickNext()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CNetworkManager.Instance.sendSwrveEvent("action.teamselect.manual_next");
        _totalPlayersPanelref.SetActive(false);
        _playingElevenPanelref.SetActive(true);
    }

    public void onClickTotalPlayers()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        _playingElevenPanelref.SetActive(false);
        _totalPlayersPanelref.SetActive(true);
    }

    // Function for Continue click
    public void onClickContinue()
    {
        // Acts on the saved part-of-eleven flags, whichever path set them.
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        // Store the players not in the eleven
        int count = 0;
        // Stores each of the first 19 PlayerIds not in the eleven under consecutive keys with a
        // bought flag of 0; with eleven picked, keys 0 to 7 are written.
        for (int i = 0; i < 19; i++)
        {
            if (!CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i])){
                PlayerPrefs.SetInt("StorePlayerId" + count, CGameFSM.Instance.PlayerIds[i]);
                PlayerPrefs.SetInt("StorePlayerBought" + count, 0);
                count++;
            }
        }

        // Complete the tutorial with the FTUE
        if (!CGameSettings.GetUserPlayerTutorial())
        {
            // Runs only on the first completion, because the flag is set right after.
            Debug.Log("Tutorial Complete");
            CNetworkManager.Instance.sendKochavaEvent("ftue_complete");
            CGameSettings.SetUserPlayerTutorial(true);
        }
        // The state change comes before the team overall and the analytics below, which still run
        // in this call.
        CGameFSM.Instance.ChangeStateToMainMenu();

        // set team overall value before leaving page
        CGameSettings.SetTeamOverallValue();

        // Swrve Event - action.select_team
        var swerveDic = CGameFSM.Instance.swerveDictionary;
        // The shared dictionary is cleared first so entries from an earlier event are not sent
        // with this one.
        swerveDic.Clear();
        swerveDic.Add("user_id", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("UserID", ""));
        swerveDic.Add("coins", CGameSettings.GetUserCurrency().ToString());    
        swerveDic.Add("team_strength", CGameSettings.TeamOverall.ToString());

        // Auto or Manual selection
        if (autoSelect)
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.auto_select_team", swerveDic);
        }
        else
        {
            CNetworkManager.Instance.sendSwrveEventWithParams("action.select_team", swerveDic);
            // Swrve Event per selected player
            for (int i = 0; i < 19; i++)// loops through all players
            {
                // Sends one event per eleven member, with the player name appended to the event
                // name.
                if (CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]))
                {
                    CIGModelPlayer data1 = CGameFSM.Instance.PlayerData.GetPlayerData(CGameFSM.Instance.PlayerIds[i]);
                    CNetworkManager.Instance.sendSwrveEvent("action.manual_selected_player_"+data1.m_strPlayerName);
                }
            }          
        }

        // Grants all of the first 19 players, sets each batting, bowling, fielding and shot level
        // to the last index of its upgrade list, and sets the current upgrade values to 100.
        if (CGameSettings.GODMODE) {
            int boughtCount = 0;
            for(int i =0; i<19; i++)
            {
                CGameSettings.SetPlayerOwn(CGameFSM.Instance.PlayerIds[i],true);
                CIGModelPlayer data = CGameFSM.Instance.PlayerData.GetPlayerData(CGameFSM.Instance.PlayerIds[i]);
                    
                CGameSettings.SetPlayerBT(CGameFSM.Instance.PlayerIds[i], data.ListOfBattingUpgrade.Count-1);
                CGameSettings.SetPlayerBO(CGameFSM.Instance.PlayerIds[i], data.ListOfBowlingUpgrade.Count - 1);
                CGameSettings.SetPlayerFD(CGameFSM.Instance.PlayerIds[i], data.ListOfFieldingUpgrade.Count - 1);
                CGameSettings.SetPlayerSH(CGameFSM.Instance.PlayerIds[i], data.ListOfShotUnlockUpgrade.Count - 1);
                                                                   
                CGameSettings.SetPlayerCurrentBOUpgrade(CGameFSM.Instance.PlayerIds[i], 100);           
                CGameSettings.SetPlayerCurrentBTUpgrade(CGameFSM.Instance.PlayerIds[i], 100);          
                CGameSettings.SetPlayerCurrentFDUpgrade(CGameFSM.Instance.PlayerIds[i], 100);
                // Bench players are met in the same PlayerIds order as in the storing loop above,
                // so boughtCount lines up with the same StorePlayer keys and switches their bought
                // flag to 1.
                if (!CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]))
                {
                    PlayerPrefs.SetInt("StorePlayerBought" + boughtCount, 1);
                    boughtCount++;
                }
            }
        }


    }

    /// <summary>
    /// Clears all saved flags, picks one fixed eleven at random and shows it on the eleven panel
    /// without the keep-editing button.
    /// </summary>
    public void onClickAutoSelect()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        autoSelect = true;
        CNetworkManager.Instance.sendKochavaEvent("team_selection_auto");
        CNetworkManager.Instance.sendSwrveEvent("action.teamselect.auto_click");

        // Clear out old selections
        for (int i = 0; i < 19; i++)
        {
            CGameSettings.SetPlayerOwn(CGameFSM.Instance.PlayerIds[i], false);
            CGameSettings.SetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i], false);
        }

        // Randomizer for the pre-made team used when selecting from here
        int randomNumber = UnityEngine.Random.Range(1, 4); // Currently between 1 and 3
        // Integer Random.Range excludes the maximum, so randomNumber is 1, 2 or 3: 3 uses the
        // first array, 1 the second and 2 the third.
        for (int i = 0; i < 11; i++)
        {
            if (randomNumber == 3)
            {
                CGameSettings.SetPlayerPartofEleven(_autoSelection1[i], true);
                CGameSettings.SetPlayerOwn(_autoSelection1[i], true);
            }
            else if (randomNumber == 1)
            {
                CGameSettings.SetPlayerPartofEleven(_autoSelection2[i], true);
                CGameSettings.SetPlayerOwn(_autoSelection2[i], true);
            }
            else if (randomNumber == 2)
            {
                CGameSettings.SetPlayerPartofEleven(_autoSelection3[i], true);
                CGameSettings.SetPlayerOwn(_autoSelection3[i], true);
            }

            // The panel switch and setTiles run on the last pass, after all eleven flags are
            // written, so setTiles sees the full team.
            if (i == 10)
            {
                _selectionModePanelref.SetActive(false);
                _selectPlayersPanelref.SetActive(true);
                _totalPlayersPanelref.SetActive(false);
                _playingElevenPanelref.SetActive(true);
                KeepEditingButton.SetActive(false);
                setTiles();// to populate player tiles

            }
            
           
        }
        
    }

    /// <summary>
    /// Rebuilds the eleven tiles from the saved flags in PlayerIds order, six into sixTileHolder
    /// and the rest into fiveTileHolder. Unlike COrderPlayerSelectionPage.onClickNext, it sets no
    /// page reference on the tiles, so their clicks do nothing.
    /// </summary>
    public void setTiles()
    {
        foreach (Transform child in sixTileHolder)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in fiveTileHolder)
        {
            Destroy(child.gameObject);
        }

        listSelected.Clear();
        int count = 0;
        float totalOverall = 0.0f; // team overall
        for (int i = 0; i < 19; i++)
        {
            if (CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]) == true)
            {
                if (count >= 0 && count < 6)
                {
                    GameObject newTile = Instantiate(m_playerTileFinal, sixTileHolder);
                    PlayerTile playerTile = newTile.GetComponent<PlayerTile>();
                    listSelected.Add(playerTile);
                }
                else
                {
                    GameObject newTile = Instantiate(m_playerTileFinal, fiveTileHolder);
                    PlayerTile playerTile = newTile.GetComponent<PlayerTile>();
                    listSelected.Add(playerTile);
                }

                int id = CGameFSM.Instance.PlayerIds[i];
                CIGModelPlayer data = CGameFSM.Instance.PlayerData.GetPlayerData(id);

                listSelected[count].playerOverall = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(id));
                listSelected[count].m_playerOverall.text = listSelected[count].playerOverall.ToString();
                totalOverall += (float)listSelected[count].playerOverall;
                listSelected[count].playerImage.sprite = CGameFSM.Instance.GetPlayerImageById(data.m_iID);
                listSelected[count].playerType.sprite = CGameFSM.Instance.GetPlayerType(id);
                // The first and second whitespace-separated words become the first-name and
                // last-name labels.
                string[] name = data.m_strPlayerName.Split();
                listSelected[count].name = data.m_strPlayerName;
                listSelected[count].m_playerFirstName.text = name[0];
                listSelected[count].m_playerLastName.text = name[1];
                listSelected[count].airplaneImage.SetActive(CGameFSM.Instance.IsPlayerOverSeas(id));
                count++;
            }
        }

        // Divides by a fixed 11 and rounds; for example, a sum of 775 gives 70.45 and shows 70.
        // The "11/11" label below is likewise fixed.
        totalOverall = Mathf.RoundToInt(totalOverall / 11);
        teamOverallText.text = totalOverall.ToString();
        selectedPlayersText.text = "11/11";
    }

}
