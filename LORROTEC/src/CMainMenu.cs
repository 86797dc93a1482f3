/*
 * Drives the main menu page: Init fills eleven player strips from the playing-eleven data and sets
 * up fatigue controls, the live scenario tile and any pending upgrade popups. OnGameUpdate then
 * refreshes the team-overall fill animation, the live scenario image, the three-hour rewarded-ad
 * countdown and each fatigue timer every frame. Most button handlers send an analytics event with
 * coins and team strength, play the press sound and defer the FSM state change by 0.3 seconds
 * through LeanTween. The rewarded ad shares the static CNetworkManager.reward_type with
 * CPlayerOrderMainMenu. Value 1 marks the coin reward handled by AddFinish, whose stored time
 * starts the cooldown that OnGameUpdate reads back.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class CMainMenu : RI_UIPage 
{
	public UnityEngine.UI.Text rewardsText;
	public List<CPlayerOrderMainMenu> _cPlayerOrderMainMenuRef;
	private CPlayerUpgradeManagement _cPlayerUpgradeRef;
	public Text _moneyText;
	public Text _teamName;
	public Text _myTeam;
	public Image _teamIcon;
	public Text m_LiveScenariotext;
    public RawImage m_LiveScenarioImage;
    public Text matchScenarioText;
	/// <summary>
	/// Time left until the next rewarded ad, recomputed each frame in OnGameUpdate and read by
	/// OnClickADS; zero or negative means the ad may be offered again.
	/// </summary>
	private TimeSpan adts;
	public Text _adTimeHoursMins;
	public Text _adTimeSecs;
	private DateTime lastRewardedAdTime;
	public GameObject animCoin,coinSource;
	public Canvas canvas;
	public GameObject m_DisableLSPanel;
    public Image BELROVANLogo;

    public Image teamoverall;
	public Text m_TeamoverallValue;
	/// <summary>
	/// m_totaltime counts seconds since Init for the team-overall bar; m_animTime is how long that
	/// bar takes to reach its final fill.
	/// </summary>
	public float m_totaltime,m_animTime = 1.5f;
	public bool showanimation = true;

    /// <summary>
    /// Set every frame by OnGameUpdate and cleared by AddFinish; setAdTile picks the tile look from
    /// it.
    /// </summary>
    public bool adAvailable;
	public Image tileBG;
	public Sprite adAvailableImage,adUnavailableImage;
	public Image adIcon;
	public Text tileHeader, tileSubHeader;
    public Text matchDate;
    public GameObject m_YellowBG;
	public override void Init()
	{
		base.Init();

        GameFSM.GetLiveScenarioTile();


		if (CGameSettings.GetMusic())
        {
            GameFSM.p_SoundManagerInstance.PlayBackgroundMusic();
        }

		m_totaltime = 0;
		showanimation = true;

		// Expects at least eleven strips in _cPlayerOrderMainMenuRef; each gets a back reference
		// so its upgrade button can reach onClickUpgradePlayer.
		for(int i=0;i<11;i++)
			_cPlayerOrderMainMenuRef[i]._cMainMenuRef = this;
		
		// Must run before the fatigue loop below, which reads the m_id values that setStrips
		// writes into each strip.
		setStrips ();

		// The stored string is the server time of the last granted coin reward; with no key yet,
		// the countdown simply shows zero.
		if (PlayerPrefs.HasKey ("LastRewardedAd")) {
			DateTime.TryParse(PlayerPrefs.GetString("LastRewardedAd"), out lastRewardedAdTime);
		} else {
			_adTimeHoursMins.text = "00:00";
			_adTimeSecs.text = ":00";
		}

		// Hides the twenty coin objects and parents them to this page's canvas so AddFinish can
		// animate them over the menu; CGameFSM.coinAnimation must hold at least twenty entries.
		for(int i=0;i<20;i++){
			CGameFSM.Instance.coinAnimation [i].SetActive (false);
			CGameFSM.Instance.coinAnimation [i].transform.parent = canvas.transform;
		}

		for(int _id =0; _id<_cPlayerOrderMainMenuRef.Count;_id++){
			CPlayerOrderMainMenu _cPlayerOrderMainMenu = _cPlayerOrderMainMenuRef[_id];

			// Strips whose player id has no stored record are left untouched here.
			if(CGameSettings.GetPlayerID_HasKey(_cPlayerOrderMainMenu.m_id)){
				if(CGameSettings.GetIsPlayerFatigue(_cPlayerOrderMainMenu.m_id)){
					// The ad button replaces the plain replenish button only when the replenish
					// counter allows it and a fatigue ad is ready; otherwise the plain button,
					// which opens the replenish popup, is shown.
					if(CNetworkManager.Instance.getReplenishCounter() && CNetworkManager.Instance.checkForRewardedVideo("belrovan_replenish_fatigue"))
					{
						_cPlayerOrderMainMenu.m_ReplenishButton_Ad.gameObject.SetActive(true);
						_cPlayerOrderMainMenu.m_ReplenishButton.gameObject.SetActive(false);
					}
					else
					{
						_cPlayerOrderMainMenu.m_ReplenishButton_Ad.gameObject.SetActive(false);
						_cPlayerOrderMainMenu.m_ReplenishButton.gameObject.SetActive(true);
					}

					_cPlayerOrderMainMenu.m_fatiugeImage.gameObject.SetActive(true);

					_cPlayerOrderMainMenu.m_TimerBG.gameObject.SetActive(true);
					_cPlayerOrderMainMenu.m_TimerText.gameObject.SetActive(true);
				}
				else{
					_cPlayerOrderMainMenu.m_fatiugeImage.gameObject.SetActive(false);
					_cPlayerOrderMainMenu.m_ReplenishButton.gameObject.SetActive(false);

					_cPlayerOrderMainMenu.m_TimerBG.gameObject.SetActive(false);
					_cPlayerOrderMainMenu.m_TimerText.gameObject.SetActive(false);
				}
			}
		}
		// A matchID of -1 means there is no live scenario: the disable panel and logo cover the
		// tile, the text turns grey and no date is shown.
		if(GameFSM.LiveTile.matchID == -1)
		{
			m_DisableLSPanel.SetActive(true);
            BELROVANLogo.gameObject.SetActive(true);
            m_YellowBG.SetActive(false);
            matchScenarioText.color = Color.grey;
            matchDate.text = string.Empty;

        }
		else
		{
			m_DisableLSPanel.SetActive(false);
			BELROVANLogo.gameObject.SetActive(false);
            m_YellowBG.SetActive(true);
            matchScenarioText.color = Color.black;
            matchDate.text = GameFSM.LiveTile.scenarioMatchDate;
        }
		CGameSettings.SetTeamOverallValue ();

		if(m_TeamoverallValue != null)
		{
			m_TeamoverallValue.text = CGameSettings.SetTeamOverallValue().ToString ();
		}

		// Upgrade popups are requested through one-shot PlayerPrefs flags; each flag is reset to 0
		// right after its page is shown, so a request opens the popup once.
		if(PlayerPrefs.GetInt("PlayerUpgradePush") == 1)
		{
			RI_UIManager.Instance.ShowPage(EUIPageId.PLAYER_UPGRADE_POPUP);
			PlayerPrefs.SetInt("PlayerUpgradePush", 0);
		}
		
		if(PlayerPrefs.GetInt("TeamUpgradePush") == 1)
		{
			RI_UIManager.Instance.ShowPage(EUIPageId.TEAM_UPGRADE_POPUP);
			PlayerPrefs.SetInt("TeamUpgradePush", 0);
		}
	}

	/// <summary>
	/// Walks the first nineteen ids in CGameFSM.PlayerIds and writes each playing-eleven member
	/// into the next free strip in that order, stopping at eleven even if more are flagged; strips
	/// past the number found keep their earlier contents.
	/// </summary>
	public void setStrips()
	{
		int j = 0;

		for (int id =0; id<19;id++) 
		{
			if (CGameSettings.GetPlayerPartofEleven (CGameFSM.Instance.PlayerIds [id])) {

				if(j < 11)
				{	
					int _id = CGameFSM.Instance.PlayerIds [id];
					CIGModelPlayer _player = CGameFSM.Instance.PlayerData.GetPlayerData (_id);
					_cPlayerOrderMainMenuRef[j].m_id = _id;
					_cPlayerOrderMainMenuRef [j].m_PlayerName.text = _player.m_strPlayerDisplayName;
					_cPlayerOrderMainMenuRef[j].m_PlayerOverValue.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(_player.m_iID)).ToString();
					// Fatigue is on a 0–100 scale and the bar shows what remains, so a fatigue of
					// 30 gives 1 - 0.3 = 0.7 fill.
					float fatigueCalc = 1f - (CGameSettings.GetPlayerCurrentFatigue(_player.m_iID)/100f);
					_cPlayerOrderMainMenuRef[j].m_Fatigue = fatigueCalc;
					_cPlayerOrderMainMenuRef [j].m_fatigueImage.fillAmount = fatigueCalc;
					_cPlayerOrderMainMenuRef [j].m_AirplaneImage.gameObject.SetActive (CGameFSM.Instance.IsPlayerOverSeas (_id));
					j++;
				}
			}
		}
	}
	public void onClickUpgradePlayer(CPlayerOrderMainMenu _obj){

		Dictionary<string, string> swerveDictionary = CGameFSM.Instance.swerveDictionary;
		// The dictionary is shared through CGameFSM, so it is emptied first because Add throws on
		// a key already present; the event name carries the player id, for example id 7 gives
		// action.mainmenu_playerupgrade_7_clicked.
		swerveDictionary.Clear ();
		swerveDictionary.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
		swerveDictionary.Add("coins", CGameSettings.GetUserCurrency().ToString());
		swerveDictionary.Add("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.mainmenu_playerupgrade_" + _obj.m_id.ToString() + "_clicked", swerveDictionary);

		// The closure captures the strip, and its m_id is read when the upgrade state opens 0.3 s
		// later.
		LeanTween.delayedCall (0.3f, () => {
			CGameFSM.Instance.ChangeToPlayerUpgradeState (_obj.m_id);
		});

		CNetworkManager.Instance.sendSwrveEvent ("player_upgrade_main_menu");

		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
	}

	public void OnClickQuickMatch()
	{
		Dictionary<string, string> swerveDictionary = new Dictionary<string, string>();
		swerveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
		swerveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.quick_match_click", swerveDictionary);
		CNetworkManager.Instance.sendSwrveEvent ("quick_match_main_menu_clicked");
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		LeanTween.delayedCall (0.3f, () => {
			GameFSM.QuickMatchODIButonPressed();
		});
	}
	public void OnLiveScenario()
    {
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		Dictionary<string, string> swerveDictionary = new Dictionary<string, string>();
		swerveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString());
		swerveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.live_scenario.screen", swerveDictionary);

		LeanTween.delayedCall (0.3f, () => {
			CGameFSM.Instance.ChangeToLiveScenario ();
		});
	}
	public void OnClickStore()
	{	
		Dictionary<string, string> swerveDictionary = new Dictionary<string, string>();
		swerveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString());
		swerveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.mainmenu_store_click", swerveDictionary);
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		LeanTween.delayedCall (0.3f, () => {
			CGameFSM.Instance.ChangeToStore ();
		});
	}
	public void OnClickDailyBonus(){
	}
	public void OnClickADS()
	{
		Dictionary<string, string> swerveDictionary = new Dictionary<string, string>();
		swerveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString());
		swerveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.mainmenu_earncoins_click", swerveDictionary);
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		// With a stored reward time, the ad is offered only once the cooldown in adts has run out;
		// adts is only as current as the last OnGameUpdate.
		if (PlayerPrefs.HasKey ("LastRewardedAd")) {
			
			if(adts.TotalSeconds <= 0 && CNetworkManager.Instance.checkForRewardedVideo("belrovan_main_menu_earn_coin"))
            {
                // reward_type 1 tells AddFinish that the finished ad was this coin reward, because
                // the static field and completion path are shared with the fatigue-replenish ad,
                // which uses 2.
                CNetworkManager.reward_type = 1;
				CNetworkManager.Instance.displayRewardedVideo("belrovan_main_menu_earn_coin");
                CNetworkManager.Instance.adFinishedCallback(AddFinish);

			}
			     
		} else {
            if (CNetworkManager.Instance != null)
            {
                Debug.Log("CnetworkManager not null");
            }
            else
            {
                Debug.Log("CnetworkManager  null");
            }
				// With no stored reward time there is no cooldown, so only ad readiness is
				// checked.
				if(CNetworkManager.Instance.checkForRewardedVideo("belrovan_main_menu_earn_coin"))
                {
                CNetworkManager.reward_type = 1;
                CNetworkManager.Instance.displayRewardedVideo ("belrovan_main_menu_earn_coin");
				CNetworkManager.Instance.adFinishedCallback (AddFinish);
			}
		}
	}

	/// <summary>
	/// Ad completion callback: acts only on a finished ad tagged reward_type 1, then resets the tag
	/// to 0 so a later callback with the same tag does nothing.
	/// </summary>
	public void AddFinish(bool a_finish)
	{
		if (a_finish && CNetworkManager.reward_type == 1)
        {
			CNetworkManager.Instance.sendSwrveEvent ("coins_earn_main_menu");
			adAvailable = false;
			// This server time is parsed back every frame in OnGameUpdate and starts the
			// three-hour wait.
			PlayerPrefs.SetString ("LastRewardedAd", CNetworkManager.Instance.getCurrentServerTime ().ToString ());
            CNetworkManager.reward_type = 0;
            // Each of the twenty coin objects is sent from coinSource toward coinDestination.
            for (int i = 0; i < 20; i++) {
				RI_UIManager.Instance.playBerzirEffectRandom (CGameFSM.Instance.coinAnimation[i],coinSource.transform.position,CGameFSM.Instance.coinDestination.transform.position);
			}
            CGameSettings.SetUserCurrency(200000);
            CGameFSM.Instance.showTextAnim("+200000 COINS", new Vector3(0f,0f,0f), new Vector3(0, 175, 0), 1.5f, 57, 1.0f, 1.0f);
		}
	}

    public void OnClickT20()
	{	
		Dictionary<string, string> swerveDictionary = new Dictionary<string, string>();
		swerveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString());
		swerveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.mainmenu_tournament_click", swerveDictionary);
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		LeanTween.delayedCall (0.3f, () => {
			CGameFSM.Instance.ChangeStateToIPLTournament ();
		});
	}
	public void OnClickTeamManagement()
	{
		Dictionary<string, string> swerveDictionary = new Dictionary<string, string>();
		swerveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString());
		swerveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.mainmenu_myteam_click", swerveDictionary);
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		LeanTween.delayedCall (0.3f, () => {
			CGameFSM.Instance.ChangeToTeamManagement();
		});

	}
	/// <summary>
	/// Changes state at once, with no sound, analytics event or delay.
	/// </summary>
	public void onClickScoreCard(){
		CGameFSM.Instance.ChangeToScorecard ();
	}


	public void _tempFunc()
	{
		CGameFSM.Instance.ChangeToPlayerSelection ();
	}
	protected override void OnGameUpdate(float a_fDeltaTime)
	{
        base.OnGameUpdate(a_fDeltaTime);
        // setAdTile runs before adAvailable is recomputed further down, so the tile reflects the
        // value from the previous frame or from AddFinish.
        setAdTile();
		if (Input.GetKeyUp(KeyCode.Escape))
		{	
			OnQuitClick();
		}

		// The fill grows linearly to TeamOverall/100 over m_animTime seconds; with overall 80 and
		// m_animTime 1.5, at 0.75 s the fill is 0.75 × (0.8 / 1.5) = 0.4, and past 1.5 s it is set
		// to 0.8 and the animation stops.
		if(teamoverall != null && showanimation)
		{
			m_totaltime = m_totaltime +a_fDeltaTime;

			if(m_animTime >= m_totaltime)
			{
				float _tempTof = CGameSettings.TeamOverall/100f;
				float _nValueFill = m_totaltime * (_tempTof/m_animTime);
				teamoverall.fillAmount = _nValueFill;
			}
			else
			{
				showanimation = false;
				teamoverall.fillAmount = CGameSettings.TeamOverall/100f;
			}
		}

        // Alpha 0 keeps the image invisible until GameFSM.m_texture has been loaded.
        if(GameFSM.m_texture != null)
        {
            m_LiveScenarioImage.color = new Color(1, 1, 1, 1);
            m_LiveScenarioImage.texture = GameFSM.m_texture;
            m_LiveScenariotext.text = GameFSM.timespanText;
        }
        else
        {
            m_LiveScenarioImage.color = new Color(1, 1, 1, 0);
        }

		if (PlayerPrefs.HasKey ("LastRewardedAd")) {

			DateTime.TryParse (PlayerPrefs.GetString ("LastRewardedAd"), out lastRewardedAdTime);

			// The cooldown is three hours from the last reward, measured against server time; a
			// reward at 10:00 with the server at 11:15 gives adts 1:45:00, shown as "1:45" and
			// ":0" because the parts are not zero-padded.
			DateTime gTime = lastRewardedAdTime.AddHours (3);

			adts = gTime.Subtract (CNetworkManager.Instance.getCurrentServerTime ());

			if (adts.TotalSeconds <= 0) {
				_adTimeHoursMins.text = "00:00";
				_adTimeSecs.text = ":00";
				adAvailable = true;
			} else {
				adAvailable = false;
				_adTimeHoursMins.text = string.Empty + adts.Hours + ":" + adts.Minutes;
				_adTimeSecs.text = ":" + adts.Seconds;
			}
		} else {
			_adTimeHoursMins.text = "00:00";
			_adTimeSecs.text = ":00";
			adAvailable = true;
		}


		for(int _id =0; _id<_cPlayerOrderMainMenuRef.Count;_id++){
			CPlayerOrderMainMenu _cPlayerOrderMainMenu = _cPlayerOrderMainMenuRef[_id];


			if(CGameSettings.GetPlayerID_HasKey(_cPlayerOrderMainMenu.m_id) && CGameSettings.GetIsPlayerFatigue(_cPlayerOrderMainMenu.m_id)){

				// DateTime.Parse throws on text it cannot read, so every fatigued player must have
				// a stored end time in a parsable form.
				DateTime endTIme =DateTime.Parse(CGameSettings.GetPlayerEndFatigueTime(_cPlayerOrderMainMenu.m_id));
				TimeSpan ts;

				ts = new TimeSpan();
				// The timer text changes only while server time is before the end time; after that
				// it keeps its last value.
				if(DateTime.Compare( CGameFSM.Instance.GetCurrentServerTime,endTIme ) < 0 )
				{
					ts = endTIme - CGameFSM.Instance.GetCurrentServerTime;
					_cPlayerOrderMainMenu.m_TimerText.text = string.Empty+ts.Hours+":"+ts.Minutes;	
				}
			}
			else{
				// Players without a record, or no longer fatigued, have their fatigue image,
				// replenish button and timer hidden every frame.
				_cPlayerOrderMainMenu.m_fatiugeImage.gameObject.SetActive(false);
				_cPlayerOrderMainMenu.m_ReplenishButton.gameObject.SetActive(false);

				_cPlayerOrderMainMenu.m_TimerBG.gameObject.SetActive(false);
				_cPlayerOrderMainMenu.m_TimerText.gameObject.SetActive(false);
			}
		}
	}
	public void OnQuitClick()
	{
	}

    /// <summary>
    /// Switches the earn-coins tile between its ready look, with the icon and reward label, and its
    /// countdown look, which shows the hour and second texts kept by OnGameUpdate.
    /// </summary>
    public void setAdTile()
	{
		if(adAvailable)
		{
			tileBG.sprite = adAvailableImage;
			adIcon.gameObject.SetActive(true);
			_adTimeHoursMins.gameObject.SetActive(false);
			_adTimeSecs.gameObject.SetActive(false);
			tileHeader.color = Color.black;
			tileSubHeader.text = "WATCH AD TO EARN COINS";
			tileSubHeader.color = Color.grey;
			rewardsText.text = "50000";
		}
		else
		{
			tileBG.sprite = adUnavailableImage;
			adIcon.gameObject.SetActive(false);
			_adTimeHoursMins.gameObject.SetActive(true);
			_adTimeSecs.gameObject.SetActive(true);
			tileHeader.color = Color.grey;
			tileSubHeader.text = "NEXT REWARD IN:";
			tileSubHeader.color = Color.black;
		}
	}
}
