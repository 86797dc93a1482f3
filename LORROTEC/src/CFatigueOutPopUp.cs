/*
 * Popup for a fatigued player from the playing eleven. Init fills in the player's details and
 * replenish cost, then shows either the paid replenish button or the rewarded-ad button. The ad
 * path stores a reward type and player ID on the network manager before playing the video, and
 * AddFinish applies the replenish only if that reward type is still set. Every button hides the
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class CFatigueOutPopUp : RI_UIPage 
{
	public Image m_PlayerImage;
	public Text m_PlayerFirstName;
	public Text m_PlayerLastName;
	public Text m_PlayerOverAll;
	public Text m_ReplenishText;
	public Image m_PlayerType;
	public Image m_Flight;
	public int playerID;
    public int Amount;
    public GameObject m_ReplenishButton;
    public GameObject m_ReplenishADButton;

    public override void Init ()
	{
		base.Init ();

		// The player ID is read once here, and the click handlers and AddFinish use this stored
		// value, so Init must run before any button is pressed.
		playerID         = GameFSM.GetFatiugePlayerIDFromPlayingEleven;

		CPlayerData player                                          = Singleton<CMasterTables>.Instance.GetPlayerDataById (playerID);
		// Splitting with an empty separator array splits on whitespace; a single-word name leaves
		// the last name empty.
		string[] playerName                                         = player.m_PlayerName.Split (new char[0]);
		m_PlayerFirstName.text                                      = playerName [0];
		m_PlayerLastName.text                                       = playerName.Length > 1 ? playerName [1] : string.Empty;
		m_PlayerImage.sprite                                        = GameFSM.GetPlayerImageById(playerID);
		// The level is rounded for display with Mathf.RoundToInt, which rounds halves to even, so
		// 72.5 shows as 72.
		m_PlayerOverAll.text                                        = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(playerID)).ToString();

		if (GameFSM.IsPlayerOverSeas (playerID)) 
		{
			m_Flight.gameObject.SetActive (true);
		}
		else
		{
			m_Flight.gameObject.SetActive (false);
		}

		m_PlayerType.sprite                                         = GameFSM.GetPlayerType(playerID);

		// The stored replenish cost is used only when the player has saved data and is marked
		// fatigued; otherwise the cost falls back to the default refill cost.
		if (CGameSettings.GetPlayerID_HasKey (playerID) && CGameSettings.GetIsPlayerFatigue (playerID)) 
		{
			Amount                                                  = CGameSettings.GetPlayerFTMoney (playerID);
		}
		else
		{
			Amount                                                  = CGameFSM.DEFAULT_REPLENISH_COST;
		}


		m_ReplenishText.text                                        = Amount.ToString ();

        // The ad button replaces the paid one only when the replenish counter check passes and a
        // rewarded video is available for this placement.
        if (CNetworkManager.Instance.getReplenishCounter() && CNetworkManager.Instance.checkForRewardedVideo("belrovan_replenish_fatigue"))
        {
            m_ReplenishButton.SetActive(false);
            m_ReplenishADButton.SetActive(true);
        }
        else
        {
            m_ReplenishButton.SetActive(true);
            m_ReplenishADButton.SetActive(false);
        }

    }

    public void OnClickReplensihAD()
    {
        if (CNetworkManager.Instance.checkForRewardedVideo("belrovan_replenish_fatigue"))
        {
            CNetworkManager.reward_type = 2;
            CNetworkManager.playerid = playerID;
            CNetworkManager.Instance.displayRewardedVideo("belrovan_replenish_fatigue");
            CNetworkManager.Instance.adFinishedCallback(this.AddFinish);
        }
        // The page is hidden even when no video is available, so in that case the tap only closes
        // the popup.
        RI_UIManager.Instance.HidePage(EUIPageId.FATIGUE_POPUP);
    }

    public void AddFinish(bool a_finish)
    {
        // Acts only on a finished ad while the pending reward type is still 2. It clears that type
        // so a repeated callback does nothing, then replenishes, updates the counter and cancels
        // the player's scheduled notification.
        if (a_finish && CNetworkManager.reward_type == 2)
        {
            CNetworkManager.playerid = 0;
            CNetworkManager.reward_type = 0;
            m_ReplenishADButton.gameObject.SetActive(false);
            GameFSM.Replenish(playerID);
            CNetworkManager.Instance.setReplenishCounter();
            CNetworkManager.Instance.cancelNotificationForID(playerID);
        }
    }

    public void OnClickReplenish()
	{
		GameFSM.ShowReplenishPopup(playerID);
		RI_UIManager.Instance.HidePage(EUIPageId.FATIGUE_POPUP);
	}

	public void OnClickSubstitute()
	{
		GameFSM.ChangeToTeamManagement ();

		CTeamManagement page                                        = ( CTeamManagement )RI_UIManager.Instance.GetPagebyID ( EUIPageId.TEAM_MANAGEMENT );
        // Setting the toggles this way opens the substitutes list instead of the playing eleven.
        page.playingToggle.isOn                                     = false;
		page.substitutesToggle.isOn                                 = true;

		RI_UIManager.Instance.HidePage(EUIPageId.FATIGUE_POPUP);
	}

	public void OnCloseClick()
	{
		RI_UIManager.Instance.HidePage(EUIPageId.FATIGUE_POPUP);
	}


}
