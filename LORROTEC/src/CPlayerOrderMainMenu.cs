/*
 * Handles one player strip on the main menu, whose m_id and _cMainMenuRef are assigned by
 * CMainMenu. Upgrade clicks are routed back to that menu, and fatigue is replenished either
 * through a popup or through a rewarded ad. That ad's completion is tagged with reward_type 2 and
 * the player id in CNetworkManager's static fields.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class CPlayerOrderMainMenu : MonoBehaviour 
{
	public Text m_PlayerName;
	public Image m_AirplaneImage;
	public Image m_fatigueImage;
	public float m_Fatigue;
	public CMainMenu _cMainMenuRef;
	public int m_id;
	public Text m_PlayerOverValue;
	public Image m_fatiugeImage;
	public Button m_ReplenishButton;
	public Button m_ReplenishButton_Ad;
	public Image m_TimerBG;
	public Text m_TimerText;

	void Start () {
	}

	void Update () {
	}

	public void onClickUpgrade(){
		// Does nothing until CMainMenu.Init has set the back reference.
		if(_cMainMenuRef != null){
			_cMainMenuRef.onClickUpgradePlayer(this);
		}
	}

	public void OnClickReplenish()
	{
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

		CGameFSM.Instance.ShowReplenishPopup(m_id);
	}

	public void OnClickReplenish_WithAD()
	{
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

		if(CNetworkManager.Instance.checkForRewardedVideo("belrovan_replenish_fatigue"))
        {

            // The static fields carry the reward kind and player to AddFinish, because the
            // completion callback only receives a bool.
            CNetworkManager.reward_type = 2;
			CNetworkManager.playerid = m_id;
			CNetworkManager.Instance.displayRewardedVideo ("belrovan_replenish_fatigue");
			CNetworkManager.Instance.adFinishedCallback (AddFinish);
		}
		else
		{
			// The popup is shown when no ad is ready, so the player can still refill the other
			// way.
			CGameFSM.Instance.ShowReplenishPopup(m_id);
		}
	}

	/// <summary>
	/// Acts only on a finished ad tagged 2 and uses the stored playerid rather than m_id; both
	/// statics are reset to 0 so a repeated callback is ignored, and the counter update feeds the
	/// check in CMainMenu.Init.
	/// </summary>
	public void AddFinish(bool a_finish)
	{
		if (a_finish && CNetworkManager.reward_type == 2)
        {
            Dictionary<string, string> swerveDictionary = new Dictionary<string, string>();
            swerveDictionary.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            swerveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString());
            swerveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString());
            swerveDictionary.Add ("player_id", CNetworkManager.playerid.ToString());
            CNetworkManager.Instance.sendSwrveEventWithParams ("action.fatigue_replenished", swerveDictionary);
			CGameFSM.Instance.Replenish(CNetworkManager.playerid);
			CNetworkManager.Instance.cancelNotificationForID(CNetworkManager.playerid);
			CNetworkManager.playerid = 0;
            CNetworkManager.reward_type = 0;
            m_ReplenishButton_Ad.gameObject.SetActive(false);
            CNetworkManager.Instance.setReplenishCounter();
		}
	}
}
