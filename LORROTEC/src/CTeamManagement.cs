/*
 * Builds and fills the team-management page. On Init it clears and re-creates one tile per owned
 * player, putting members of the playing eleven into two rows and the rest into a substitutes
 * list. It then writes each player's picture, name, type icon, overseas marker and rounded level
 * into those tiles. Tile creation and filling walk the same player ids with the same filters, so
 * list positions line up, and createTiles must run before the two fill methods. Tiles call back
 * into OnClickTile to show one button row at a time, and the click handlers log analytics events,
 * play a button sound and hand control to the game state machine.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CTeamManagement : RI_UIPage
{
    /// <summary>
    /// Tile scripts for playing-eleven members, kept in the order their ids appear in PlayerIds;
    /// setPlayingElevenTiles fills them by that same index.
    /// </summary>
    public List<CPlayerTileTeamManagement> _playingEleven;
    public List<CPlayerTileTeamManagement> _substitutes;
    /// <summary>
    /// Button rows of the playing-eleven tiles, added in step with _playingEleven so index i names
    /// the same tile in both lists; OnClickTile toggles entries here, and _subTileButtonRef does
    /// the same for _substitutes.
    /// </summary>
    public List<GameObject> _mainTileButtonRef;
    public List<GameObject> _subTileButtonRef;
    public List<GameObject> _playingElevenObjects;
    public List<GameObject> _substitutesObjects;
    public Transform sixTileHolder;
    public Transform fiveTileHolder;
    public Transform substituteContainer;
    public GameObject tilePrefab;
    /// <summary>
    /// Placeholder tile appended after the substitutes when fewer than eight of them exist; it is
    /// not added to any of the lists.
    /// </summary>
    public GameObject AddtilePrefab;
    private CPlayerUpgradeManagement _cPlayerUpgradeRef;
    public Toggle playingToggle;
    public Toggle substitutesToggle;
    public Text playing;
    public Text substitutes;
    public Text teamOverall;
    public GameObject startingElevenPanel;
    public GameObject substitutesPanel;


    // Use this for initialization
    public override void Init()
    {
        base.Init();
        // The page opens on the playing-eleven tab, with its panel shown and the substitutes panel
        // hidden.
        playingToggle.isOn = true;
        substitutesToggle.isOn = false;
        startingElevenPanel.SetActive(true);
        substitutesPanel.SetActive(false);
        // The fill calls index into the lists that createTiles rebuilds, so it has to run first.
        createTiles();
        setPlayingElevenTiles();
        setSubstituteTiles();
        // team strength intialisation
        CGameFSM.Instance.previousTeamStrength = CGameSettings.TeamOverall;

    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        // The tab labels are recolored every frame: the selected tab's label turns white and the
        // other black. If both toggles were on, the substitutes block runs second and its colors
        // stay.
        if (playingToggle.isOn)
        {
            playing.color = Color.white;
            substitutes.color = Color.black;
        }
        if (substitutesToggle.isOn)
        {
            playing.color = Color.black;
            substitutes.color = Color.white;
        }
    }

    /// <summary>
    /// For each of the first 19 ids that is in the eleven, the next tile gets the id, picture, type
    /// icon, overseas marker and a level rounded to an int (72.6 shows as 73). The total label
    /// takes CGameSettings.TeamOverall.
    /// </summary>
    private void setPlayingElevenTiles()
    {
        int element = 0;
        float teamStrength = 0;
        for (int i = 0; i < 19; i++)
        {
            // element only advances on a match, so the k-th eleven member in PlayerIds lands in
            // the k-th tile made by createTiles.
            if (CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]))
            {
                int id = CGameFSM.Instance.PlayerIds[i];
                CIGModelPlayer plyrData = CGameFSM.Instance.PlayerData.GetPlayerData(id);
                _playingEleven[element].m_playerOverall.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(plyrData.m_iID)).ToString();
                teamStrength += Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(plyrData.m_iID));
                _playingEleven[element].m_id = id;
                _playingEleven[element].m_Image.sprite = CGameFSM.Instance.GetPlayerImageById(id);
                _playingEleven[element].m_playerType.sprite = CGameFSM.Instance.GetPlayerType(id);
                // Split() with no arguments splits on whitespace. Part 0 becomes the first-name
                // label and part 1 the last-name label, so a three-word name shows only its first
                // two words.
                string[] splitName = plyrData.m_strPlayerName.Split();
                _playingEleven[element].m_playerFirstName.text = splitName[0];
                _playingEleven[element].m_playerLastName.text = splitName[1];
                _playingEleven[element].airplaneImage.SetActive(CGameFSM.Instance.IsPlayerOverSeas(id));
                element++;
            }
        }
        teamOverall.text = CGameSettings.TeamOverall.ToString();
    }

    // adding substitutes to the substitute List in runtime
    private void setSubstituteTiles()
    {
        int element = 0;
        for (int i = 0; i < 19; i++)
        {
            // This is the same set createTiles gives substitute tiles: owned and not in the
            // eleven. That keeps element aligned with _substitutes.
            if (CGameSettings.GetPlayerOwn(CGameFSM.Instance.PlayerIds[i]) && !CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]))
            {
                int id = CGameFSM.Instance.PlayerIds[i];
                CIGModelPlayer plyrData = CGameFSM.Instance.PlayerData.GetPlayerData(id);
                _substitutes[element].m_Image.sprite = CGameFSM.Instance.GetPlayerImageById(id);
                _substitutes[element].m_id = id;
                string[] splitName = plyrData.m_strPlayerName.Split();
                _substitutes[element].m_playerFirstName.text = splitName[0];
                _substitutes[element].m_playerLastName.text = splitName[1];
                _substitutes[element].m_playerType.sprite = CGameFSM.Instance.GetPlayerType(id);
                _substitutes[element].airplaneImage.SetActive(CGameFSM.Instance.IsPlayerOverSeas(id));
                _substitutes[element].m_playerOverall.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(plyrData.m_iID)).ToString();
                element++;
            }
        }
    }

    // Dyamically managing the tiles in run time
    public void createTiles()
    {
        // Unity's Destroy removes the old tiles only at the end of the frame. The new tiles are
        // added beside them in the meantime.
        foreach (Transform child in sixTileHolder.transform)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in fiveTileHolder.transform)
        {
            Destroy(child.gameObject);
        }
        foreach (Transform child in substituteContainer.transform)
        {
            Destroy(child.gameObject);
        }
        // The four reference lists are emptied so they hold only the tiles made below.
        _playingEleven.Clear();
        _substitutes.Clear();
        _mainTileButtonRef.Clear();
        _subTileButtonRef.Clear();
        int mainPlayerCount = 0;
        int subPlayerCount = 0;
        // Membership in the eleven is checked first. An owned player outside it becomes a
        // substitute, and unowned players get no tile.
        for (int i = 0; i < 19; i++)
        {
            if (CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]))
            {
                // instantiating tiles for playing eleven
                if (mainPlayerCount >= 0 && mainPlayerCount < 6)
                {
                    // The first six eleven members go into sixTileHolder and any later ones into
                    // fiveTileHolder; eleven members split as six and five.
                    GameObject _go = GameObject.Instantiate(tilePrefab, sixTileHolder);
                    CPlayerTileTeamManagement _tileRef = _go.GetComponent<CPlayerTileTeamManagement>();
                    _tileRef._cTeamManagementRef = this;
                    _playingEleven.Add(_tileRef);
                    _mainTileButtonRef.Add(_tileRef.buttonHolder);
                }
                else
                {
                    GameObject _go = GameObject.Instantiate(tilePrefab, fiveTileHolder);
                    CPlayerTileTeamManagement _tileRef = _go.GetComponent<CPlayerTileTeamManagement>();
                    _tileRef._cTeamManagementRef = this;
                    _playingEleven.Add(_tileRef);
                    _mainTileButtonRef.Add(_tileRef.buttonHolder);
                }
                mainPlayerCount++;
            }
            else if (CGameSettings.GetPlayerOwn(CGameFSM.Instance.PlayerIds[i]))
            {
                // instantiating tiles for substitutes
                GameObject _go = GameObject.Instantiate(tilePrefab, substituteContainer);
                CPlayerTileTeamManagement _tileRef = _go.GetComponent<CPlayerTileTeamManagement>();
                // The hidden swapButton is what OnClickTile uses to tell substitute tiles from
                // playing-eleven tiles.
                _tileRef.swapButton.SetActive(false);
                _tileRef._cTeamManagementRef = this;
                _substitutes.Add(_tileRef);
                _subTileButtonRef.Add(_tileRef.buttonHolder);
                subPlayerCount++;
            }
        }
        // With five substitutes the container ends with five tiles plus one add tile; with eight
        // or more, no add tile is made.
        if (subPlayerCount < 8)
        {
            GameObject _go = GameObject.Instantiate(AddtilePrefab, substituteContainer);
        }
    }

    // To decide whether the clicked tile is from team or substitute player
    // based on that the swap button in the tile will appear in the respective tile
    public void OnClickTile(CPlayerTileTeamManagement _ref)
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // A visible swapButton marks a playing-eleven tile. The clicked tile's button row is
        // toggled and every other row in the same group is hidden, so at most one row per group is
        // open; rows in the other group are left as they are.
        if (_ref.swapButton.activeSelf)
        {
            // Only the first eleven entries of _mainTileButtonRef are walked, so at least eleven
            // playing tiles must exist.
            for (int i = 0; i < 11; i++)
            {
                if (_mainTileButtonRef[i] == _ref.buttonHolder)
                {
                    if (!_mainTileButtonRef[i].activeSelf)
                    {
                        _mainTileButtonRef[i].SetActive(true);
                    }
                    else
                    {
                        _mainTileButtonRef[i].SetActive(false);
                    }
                }
                else
                {
                    _mainTileButtonRef[i].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < _subTileButtonRef.Count; i++)
            {
                if (_subTileButtonRef[i] == _ref.buttonHolder)
                {
                    if (!_subTileButtonRef[i].activeSelf)
                    {
                        _subTileButtonRef[i].SetActive(true);
                    }
                    else
                    {
                        _subTileButtonRef[i].SetActive(false);
                    }
                }
                else
                {
                    _subTileButtonRef[i].SetActive(false);
                }
            }
        }
    }
    //=============================================================================================================
    // Upgrading the player
    public void onClickUpgradePlayer(CPlayerTileTeamManagement _obj)
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // The switch to the upgrade state for this tile's player id happens before the analytics
        // events are sent.
        CGameFSM.Instance.ChangeToPlayerUpgradeState(_obj.m_id);
        CNetworkManager.Instance.sendSwrveEvent("player_upgrade_team_management");
        Dictionary<string, string> swrveEventParams = new Dictionary<string, string>();
        swrveEventParams.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        swrveEventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        swrveEventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());
        // The event name carries the player id, so id 7 gives
        // action.teammanagement.player_upgrade_7_clicked. The params hold the stored user id
        // (empty if none), the coin count and the team strength.
        CNetworkManager.Instance.sendSwrveEventWithParams("action.teammanagement.player_upgrade_" + _obj.m_id.ToString() + "_clicked", swrveEventParams);



    }
    //=============================================================================================================
    // Swapping the Player
    public void onClickSwap(CPlayerTileTeamManagement _obj)
    {
        // Analytics go out first, then the sound, then the switch to the swap state for this
        // tile's player.
        Dictionary<string, string> swrveEventParams = new Dictionary<string, string>();
        swrveEventParams.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        swrveEventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        swrveEventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.teammanagement.swap_player_" + _obj.m_id.ToString() + "_clicked", swrveEventParams);
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CGameFSM.Instance.ChangeToSwapPlayerState(_obj.m_id);
    }

    public void onClickBack()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CGameFSM.Instance.OnTeamManagementBackClick();
    }

    // On clicking Upgrade Team
    public void onClickUpgradeTeam()
    {
        Dictionary<string, string> swrveEventParams = new Dictionary<string, string>();
        swrveEventParams.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        swrveEventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        swrveEventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.teammanagement.team_upgrade_click", swrveEventParams);
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        // The state change waits 0.3 seconds through LeanTween, after the sound has started,
        // rather than switching at once.
        LeanTween.delayedCall(0.3f, () =>
        {
            CGameFSM.Instance.ChangeToTeamUpgradeState();
        });
    }

    /// <summary>
    /// The tile argument is not read; this goes straight to the store.
    /// </summary>
    public void onClickStore(CPlayerTileSubstituteManagement _obj)
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CGameFSM.Instance.ChangeToStore();
    }

    public void onClickUpgradePlayer(CPlayerTileSubstituteManagement _obj)
    {
        Dictionary<string, string> swrveEventParams = new Dictionary<string, string>();
        swrveEventParams.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        swrveEventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        swrveEventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.teammanagement.substitute_player_upgrade_" + _obj.m_id.ToString() + "_clicked", swrveEventParams);
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Unlike the team-tile overload, no player id is passed to the upgrade state.
        CGameFSM.Instance.ChangeToPlayerUpgradeState();
    }

    public void onClickStore()
    {
        // The plus-button event is logged only while the swap-player state is current; the sound
        // and the store switch happen in every state.
        if (CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.SWAP_PLAYER_STATE)
        {
            Dictionary<string, string> swrveEventParams = new Dictionary<string, string>();
            swrveEventParams.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            swrveEventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
            swrveEventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams("action.swapplayer.plus_button", swrveEventParams);

        }
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CGameFSM.Instance.ChangeToStore();
    }
}
