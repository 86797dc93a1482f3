/*
 * Popup page that promotes an upgrade for one playing-eleven member. Init picks the member through
 * getPlayerID and fills in the portrait, split name, rounded current level, overseas flag and type
 * icon. Both buttons play a click sound, hide the popup and send an analytics event with user id,
 * coins, team strength and player name; Upgrade also hands m_playerID to the game state machine.
 * Init must run before either click handler, since both read m_playerID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


public class PlayerUpgradePoPuP : RI_UIPage
{
    public Image m_PlayerImage;
    public Text m_PlayerFirstName;
    public Text m_PlayerLastName;
    public Text m_PlayerOverAll;
    public Image m_PlayerType;
    public Image m_Flight;

    public int m_playerID;

    public override void Init()
    {
        base.Init();

        // Stored so both click handlers act on the same player that Init displayed.
        m_playerID = getPlayerID();

        CPlayerData player  = CMasterTables.Instance.GetPlayerDataById(m_playerID);
        // Split() with no arguments splits on whitespace, so "A B C" gives first name A and last
        // name B and drops C; a one-word name leaves the last name empty.
        string[] nameArray  = player.m_PlayerName.Split();

        m_PlayerFirstName.text  = nameArray[0];
        m_PlayerLastName.text   = nameArray.Length > 1 ? nameArray[1] : "";

        m_PlayerImage.sprite    = GameFSM.GetPlayerImageById(m_playerID);
        // Mathf.RoundToInt rounds the float level, so 72.6 shows as 73.
        m_PlayerOverAll.text    = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(m_playerID)).ToString();

        if (GameFSM.IsPlayerOverSeas(m_playerID)) {
            m_Flight.gameObject.SetActive(true);
        } else {
            m_Flight.gameObject.SetActive(false);
        }

        m_PlayerType.sprite    = GameFSM.GetPlayerType(m_playerID);
    }

    /// <summary>
    /// Returns the ID of the eleven member with the highest BT upgrade value. It returns 0 when no
    /// member has a positive value.
    /// </summary>
    public int getPlayerID() {

        int playerID = 0;
        int bestUpgrade = 0;

        // Scans a fixed 19 entries of PlayerIds; the strict comparison keeps the earlier player on
        // a tie.
        for (int i = 0; i < 19; i++) {

            if(CGameSettings.GetPlayerPartofEleven(CGameFSM.Instance.PlayerIds[i]) && CGameSettings.GetPlayerCurrentBTUpgrade(CGameFSM.Instance.PlayerIds[i]) > bestUpgrade) {

                bestUpgrade = CGameSettings.GetPlayerCurrentBTUpgrade(CGameFSM.Instance.PlayerIds[i]);
                playerID = CGameFSM.Instance.PlayerIds[i];
            }
        }

        return playerID;
    }

    public void onClickCancel() {

        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PLAYER_UPGRADE_POPUP);

        // The player record is looked up from m_playerID only to put its name in the event.
        CIGModelPlayer playerData = CGameFSM.Instance.PlayerData.GetPlayerData(m_playerID);
        Dictionary<string, string> eventDictionary = new Dictionary<string, string>();
        eventDictionary.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        eventDictionary.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventDictionary.Add("team_strength", CGameSettings.TeamOverall.ToString());
        eventDictionary.Add("playername", playerData.m_strPlayerName);

        CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade_popup_cancel_click", eventDictionary);

    }

    public void onClickUpgrade() {

        CIGModelPlayer playerData = CGameFSM.Instance.PlayerData.GetPlayerData(m_playerID);
        Dictionary<string, string> eventDictionary = new Dictionary<string, string>();
        eventDictionary.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        eventDictionary.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventDictionary.Add("team_strength", CGameSettings.TeamOverall.ToString());
        eventDictionary.Add("playername", playerData.m_strPlayerName);
        CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade_popup_upgrade_click", eventDictionary);


        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PLAYER_UPGRADE_POPUP);

        // Called after the popup is hidden, with the id chosen in Init.
        CGameFSM.Instance.ChangeToPlayerUpgradeState(m_playerID);
    }
}
