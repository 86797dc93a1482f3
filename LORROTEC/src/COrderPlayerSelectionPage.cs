/*
 * Builds the manual team-picking roster: it fills a container with one tile per player id, tracks
 * which tiles are selected, and recomputes the count, average overall and overseas total after
 * every click. Each PlayerTile holds a reference back to this page and forwards its clicks to
 * OnClick. OnClick enforces the eleven-player cap, at most four overseas players and at most one
 * paid pick among the first five tiles. onClickNext writes the chosen tiles into the saved own and
 * part-of-eleven flags and rebuilds the playing-eleven tiles from those flags. onClickKeepEditing
 * clears the flags and returns to the roster with the tile selections left as they were.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;


// Main panel
public class COrderPlayerSelectionPage : MonoBehaviour
{
    /// <summary>
    /// Tiles in creation order, so index i matches allPlayerIds[i]; the first five are the paid
    /// tiles, and OnClick and onClickNext index it with fixed bounds up to 19.
    /// </summary>
    public List<PlayerTile> m_listOfTile;
    /// <summary>
    /// Filled by onClickNext in the order players appear in CGameFSM.Instance.PlayerIds, not in
    /// tile order.
    /// </summary>
    public List<PlayerTile> listSelected;
    public GameObject m_PlayerTile;
    public GameObject m_playerTileFinal;
    public GameObject nextButton;
    public List<GameObject> playersSelectedObjects;
    public Transform Parent;
    public Transform sixTileHolder;
    public Transform fiveTileHolder;
    /// <summary>
    /// Recounted from m_listOfTile near the end of every OnClick rather than incremented, so it
    /// matches the tiles' m_Selected flags after each click.
    /// </summary>
    public int totalSelected = 0;

    public Text m_TeamOverall;
    public Text m_PlayersSelected;
    
    /// <summary>
    /// Guards the single paid pick: OnClick sets it to 1 when a paid tile is selected and back to
    /// -1 when that tile is deselected, and uses it to disable or re-enable the other paid tiles.
    /// </summary>
    int paidId; // -1 - not selected, 1-selected
    /// <summary>
    /// Checked before a click is applied so a fifth overseas player is refused, then recounted from
    /// the tiles after the click.
    /// </summary>
    int overSeasPlayers;
    /// <summary>
    /// Integer average of the selected overalls; with three players at 70, 71 and 73, the sum 214
    /// divided by 3 gives 71.
    /// </summary>
    int team_Overall;

    /// <summary>
    /// Nineteen ids; createTiles makes the first five into paid tiles, and the fixed 5 and 19 loop
    /// bounds elsewhere follow this count.
    /// </summary>
    List<int> allPlayerIds = new List<int> { 40098, 40100, 40102, 40103, 40113, 40099, 40101, 40104 , 40105 , 40106,
                                                40107 , 40108 , 40109 , 40110 , 40111 , 40112 , 40114, 40115 , 40116};

    public GameObject _selectionModePanelref;// To set desired panel inactive, use SetActive(false);
    public GameObject _selectPlayersPanelref;
    public GameObject _totalPlayersPanelref;
    public GameObject _playingElevenPanelref;
    public GameObject KeepEditingButton;

    private CIGModelPlayer[] tempPlayerData;

    // Reference for red tab, that shows during Upsell selection
    public Sprite redTab;

    // Use this for initialization
    void Start()
    {
        // Start and initialize both rebuild the tiles; only initialize also resets the labels and
        // the overseas count.
        m_listOfTile = new List<PlayerTile>();
        createTiles(allPlayerIds);
        nextButton.SetActive(false);
        paidId = -1;	//initially not selected
    }

    /// <summary>
    /// PlayerSelectionManagement.onClickSelectTeam calls this each time manual selection opens, so
    /// every visit starts from an unselected roster.
    /// </summary>
    public void initialize()
    {
        m_listOfTile = new List<PlayerTile>();
        createTiles(allPlayerIds);
        nextButton.SetActive(false);
        paidId = -1;    //initially not selected
        m_TeamOverall.text = "0";
        m_PlayersSelected.text = "0/11";
            overSeasPlayers = 0;
    }

    /// <summary>
    /// Destroys whatever tiles Parent holds and instantiates a fresh tile per id, so repeated calls
    /// don't pile tiles up; Unity defers Destroy to the end of the frame, but m_listOfTile only
    /// ever receives the new tiles.
    /// </summary>
    private void createTiles(List<int> playerIds)
    {
        foreach (Transform child in Parent)
        {
            Destroy(child.gameObject);
        }
        for (int i = 0; i < playerIds.Count; i++)
        {
            GameObject newTile = Instantiate(m_PlayerTile, Parent);
            PlayerTile playerTile = newTile.GetComponent<PlayerTile>();
            // Lets the tile's onClick route back to OnClick on this page.
            playerTile._cOrderPlayerSelectionPageRef = this;
            playerTile.m_Selected = false;
            // The index decides the price: tiles 0 to 4 cost 4000000 and show the red tab, and the
            // rest are free with the coin icon hidden.
            if (i < 5)
            {
                playerTile.m_paid = true;
                playerTile.playerCost = 4000000;
                playerTile.m_playerCost.text = "40 L";
                playerTile.freeText.text = "";
                playerTile.playerCostBG.sprite = redTab;
            }
            else
            {
                playerTile.m_paid = false;
                playerTile.playerCost = 0;
                playerTile.m_playerCost.text = "";
                playerTile.freeText.text = "FREE";
                playerTile.coinImage.gameObject.SetActive(false);
            }
            
            int id = playerIds[i];
            // The tile's id and name come from the player data record, while the overall, images,
            // role sprite and overseas marker are looked up by the list id.
            CIGModelPlayer data = CGameFSM.Instance.PlayerData.GetPlayerData(id);
            playerTile.playerOverall = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(id));
            playerTile.m_playerOverall.text = playerTile.playerOverall.ToString();
            playerTile.playerImage.sprite = CGameFSM.Instance.GetPlayerImageById(id);
            playerTile.playerType.sprite = CGameFSM.Instance.GetPlayerType(id);
            playerTile.playerId = data.m_iID;
            newTile.name = data.m_strPlayerName;
            playerTile.m_playerFirstName.text = data.m_strPlayerName;
            playerTile.airplaneImage.SetActive(CGameFSM.Instance.IsPlayerOverSeas(id));
            m_listOfTile.Add(playerTile);
        }
    }

    /// <summary>
    /// Applies one click: toggles the tile if the rules allow it, passes the paid tile's cost to
    /// the currency setter, updates disabled states, then recounts everything from the tile list
    /// and refreshes the labels and the Next button.
    /// </summary>
    public void OnClick(PlayerTile _obj)
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Blocks only a new overseas selection; deselecting an overseas player passes this check
        // even at four.
        if (overSeasPlayers >= 4 && !_obj.m_Selected && CGameFSM.Instance.IsPlayerOverSeas(_obj.playerId)) {
            CGameFSM.Instance.showTextAnim("CAN'T SELECT MORE THAN 4 OVERSEAS PLAYERS", new Vector3(0, 0, 0), new Vector3(0, 175, 0), 1.5f, 57, 1, 1);
            return;
        }
        if (_obj.m_Selected)
        {
            _obj.m_Selected = false;
            // since unselected, if overseas, deduct the overseas players
            if (CGameFSM.Instance.IsPlayerOverSeas(_obj.playerId)){
                overSeasPlayers--;
            }
            // Deselecting the paid pick frees the paid slot and passes the cost to SetUserCurrency
            // as a positive amount, the opposite sign of the amount passed on selection.
            if (_obj.m_paid)
            {
                paidId = -1;
                CGameSettings.SetUserCurrency(_obj.playerCost);
            }
        }
        else
        {
            if (_obj.m_paid)
            {
                // A paid tile can be chosen only while no other paid tile is selected and fewer
                // than eleven players are picked; otherwise the click changes nothing.
                if (paidId == -1)
                {
                    if (totalSelected < 11)
                    {
                        _obj.m_Selected = true;
                        if (CGameFSM.Instance.IsPlayerOverSeas(_obj.playerId))
                        {
                            overSeasPlayers++;
                        }
                        paidId = 1;
                        CGameSettings.SetUserCurrency(-_obj.playerCost);
                    }
                }
            }
            else
            {
                // Free tiles need only room under the eleven cap; at eleven the click is ignored.
                if (totalSelected < 11)
                {
                    _obj.m_Selected = true;
                    if (CGameFSM.Instance.IsPlayerOverSeas(_obj.playerId))
                    {
                        overSeasPlayers++;
                    }
                }
            }
        }

        // With a paid pick made, every other paid tile is disabled, and clearing the pick
        // re-enables them; selected tiles are left untouched in both branches.
        if (paidId == 1)
        {
            for (int i = 0; i < 5; i++)
            {
                if (!m_listOfTile[i].m_Selected)
                {
                    m_listOfTile[i].m_Disabled = true;
                }
            }
        }
        else if (paidId == -1)
        {
            for (int i = 0; i < 5; i++)
            {
                if (!m_listOfTile[i].m_Selected)
                {
                    m_listOfTile[i].m_Disabled = false;
                }
            }
        }


        // Full recount, so the totals are correct whichever branch ran above; for example, eleven
        // picks whose overalls sum to 781 give 781 / 11 = 71, while a sum of 775 gives 70 because
        // integer division truncates.
        totalSelected = 0;
        team_Overall = 0;
        overSeasPlayers = 0;
        for (int i = 0; i < m_listOfTile.Count; i++)
        {
            if (m_listOfTile[i].m_Selected)
            {
                team_Overall += m_listOfTile[i].playerOverall;
                totalSelected++;
                if (CGameFSM.Instance.IsPlayerOverSeas(m_listOfTile[i].playerId))
                {
                    overSeasPlayers++;
                }
            }
        }
        
        // Skips the division when nothing is selected, which leaves the overall at 0.
        if (totalSelected != 0)
        {
            team_Overall = team_Overall / totalSelected;
        }
        m_PlayersSelected.text = totalSelected + "/11";

        // At eleven picks, unselected free tiles (indices 5 to 18) are disabled and Next is shown;
        // below eleven, all free tiles are re-enabled. Paid tiles are handled only by the paidId
        // step above.
        if (totalSelected == 11)
        {
            nextButton.SetActive(true);
            for (int i = 5; i < 19; i++)
            {
                if (!m_listOfTile[i].m_Selected)
                {
                    m_listOfTile[i].m_Disabled = true;
                }
            }
        }
        else
        {
            nextButton.SetActive(false);
            for (int i = 5; i < 19; i++)
            {
                m_listOfTile[i].m_Disabled = false;
            }
        }

        m_TeamOverall.text = team_Overall.ToString();
    }

    
    /// <summary>
    /// Moves from the roster to the playing-eleven panel and rebuilds it: destroys the old final
    /// tiles, clears the own and part-of-eleven flags for the first 19 PlayerIds, sets them for
    /// each selected tile, then creates the final tiles from those flags.
    /// </summary>
    public void onClickNext()
    {

        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        _totalPlayersPanelref.SetActive(false);
        _playingElevenPanelref.SetActive(true);

        foreach(Transform child in sixTileHolder)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in fiveTileHolder)
        {
            Destroy(child.gameObject);
        }

        listSelected.Clear();
        // Clearing first drops flags left by an earlier pass or by auto selection before the
        // current picks are written.
        for (int i = 0; i < 19; i++)
        {
            CGameSettings.SetPlayerOwn(CGameFSM.Instance.PlayerIds[i], false);
            CGameSettings.SetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i], false);
        }
        int count = 0; ;
        for (int i = 0; i < 19; i++)
        {
            if (m_listOfTile[i].m_Selected)
            {
                int id = m_listOfTile[i].playerId;
                CGameSettings.SetPlayerOwn(id,true);
                CGameSettings.SetPlayerPartofEleven(id, true);
            }
        }

        // Walks PlayerIds rather than the tile list, so the final order follows PlayerIds; the
        // first six go to sixTileHolder and the rest, normally five, to fiveTileHolder.
        count = 0;
        for (int i = 0; i < 19; i++)
        {
            if (CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]) == true)
            {
                if (count >= 0 && count < 6)
                {
                    GameObject newTile = Instantiate(m_playerTileFinal, sixTileHolder);
                    playersSelectedObjects.Add(newTile);
                    PlayerTile playerTile = newTile.GetComponent<PlayerTile>();
                    playerTile._cOrderPlayerSelectionPageRef = this;
                    listSelected.Add(playerTile);
                }
                else
                {
                    GameObject newTile = Instantiate(m_playerTileFinal, fiveTileHolder);
                    playersSelectedObjects.Add(newTile);
                    PlayerTile playerTile = newTile.GetComponent<PlayerTile>();
                    playerTile._cOrderPlayerSelectionPageRef = this;
                    listSelected.Add(playerTile);
                }

                int id = CGameFSM.Instance.PlayerIds[i];
                CIGModelPlayer data = CGameFSM.Instance.PlayerData.GetPlayerData(id);

                // listSelected was cleared above and gains exactly one tile per flagged player, so
                // index count is the tile just added.
                listSelected[count].playerOverall = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(id));
                listSelected[count].m_playerOverall.text = listSelected[count].playerOverall.ToString();
                listSelected[count].playerImage.sprite = CGameFSM.Instance.GetPlayerImageById(data.m_iID);
                listSelected[count].playerType.sprite = CGameFSM.Instance.GetPlayerType(id);
                // Split with no arguments breaks on whitespace; the first word becomes the
                // first-name label and the second word the last-name label.
                string[] name = data.m_strPlayerName.Split();
                listSelected[count].name = data.m_strPlayerName;
                listSelected[count].m_playerFirstName.text = name[0];
                listSelected[count].m_playerLastName.text = name[1];
                listSelected[count].airplaneImage.SetActive(CGameFSM.Instance.IsPlayerOverSeas(id));
                count++;
            }
        }
    }

    /// <summary>
    /// Clears the own and part-of-eleven flags for the first 19 PlayerIds and returns to the roster
    /// panel; the tiles keep their m_Selected state, so the previous picks are still shown for
    /// editing.
    /// </summary>
    public void onClickKeepEditing()
    {
        CNetworkManager.Instance.sendSwrveEvent("action.teamselect_keep_editing");
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        for (int i = 0; i < 19; i++)
        {
            int id = CGameFSM.Instance.PlayerIds[i];
            CGameSettings.SetPlayerOwn(id, false);
            CGameSettings.SetPlayerPartofEleven(id, false);
        }
        _playingElevenPanelref.SetActive(false);
        _totalPlayersPanelref.SetActive(true);
    }
}
