/*
 * Drives the settings panel. Init copies the stored music, sound-effect and commentary-language
 * settings into ON/OFF and language labels. Each button handler flips its setting on the sound
 * manager, sends an analytics event and writes the new value back through CGameSettings. The sound
 * manager is fetched lazily and cached in p_SoundManagerInstance, and the event handlers reuse one
 * shared dictionary from CGameFSM. The panel closes through CGameFSM.onMenuSettingsBackClick,
 * reached from the cross button or from Escape or W in the per-frame update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// This class controls the behaviour of settings panel
/// </summary>
public class CSettingsPanel : RI_UIPage
{
	#region Local Variable
	/// <summary>
	/// Platform info blocks; Init always shows andINfo and hides iosINfo.
	/// </summary>
	public GameObject andINfo;
	public GameObject iosINfo;
	/// <summary>
	/// Backing cache for p_SoundManagerInstance; it stays null until the property is first read.
	/// </summary>
	private CGameSoundManager m_SoundManagerInstance = null;
	public Text m_SFXLabel;
	public Text m_MusicLabel;
	public Text m_Commentryabel;

	private CGameSoundManager p_SoundManagerInstance
	{
		get
		{
			// If GetSoundManagerInstance returns null, the cache stays empty and the next read
			// asks again rather than keeping the null.
			if (m_SoundManagerInstance != null)
			{
				return m_SoundManagerInstance;
			}

			m_SoundManagerInstance = CGameSoundManager.GetSoundManagerInstance();

			return m_SoundManagerInstance;
		}
	}
	#endregion

	#region OverRidden Variables and Function

	/// <summary>
	/// Initialise Data
	/// </summary>
	public override void Init()
	{
		base.Init();
		if (CGameSettings.GetMusic())
			m_MusicLabel.text = "ON";
		else
			m_MusicLabel.text = "OFF";

		if (CGameSettings.GetSFX())
			m_SFXLabel.text = "ON";
		else
			m_SFXLabel.text = "OFF";      
		// A stored 0 sets English and a stored 1 sets Hindi, on both the sound manager and the
		// label; any other value leaves both as they were.
		switch (CGameSettings.GetCommentryLanguage( ))
		{
			case 0:
				CGameSoundManager.GetSoundManagerInstance().m_LanguageType = CGameSoundManager.LanguageType.English;
				m_Commentryabel.text = "ENGLISH";
				break;
			
			case 1:
				CGameSoundManager.GetSoundManagerInstance().m_LanguageType = CGameSoundManager.LanguageType.Hindi;
				m_Commentryabel.text = "HINDI";
				break;
		}

		iosINfo.SetActive(false);
		andINfo.SetActive(true);
	}

	/// <summary>
	/// Called from RI_game manager
	/// </summary>
	/// <param name="a_fDeltaTime"></param>
	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		base.OnGameUpdate(a_fDeltaTime);
		// Escape or W closes the panel through the same handler as the cross button, so the same
		// event and sound fire.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.W))
		{
			OnClickCross();
		}
	}

	/// <summary>
	/// Called on start of script
	/// </summary>
	protected override void OnStart()
	{
		base.OnStart();
	}
	#endregion //OverRidden Variables and Function
	#region Public Methods
	/// <summary>
	/// This click is for back button that goes to main menu
	/// </summary>
	public void OnClickCross()
	{
		CNetworkManager.Instance.sendSwrveEvent("action.settings_cross_click");
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		CGameFSM.Instance.onMenuSettingsBackClick();
	}

	/// <summary>
	/// This click opens the information panel
	/// </summary>
	public void OnClickInfo()
	{
		CNetworkManager.Instance.sendSwrveEvent("action.settings_info_clicked");
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.INFORMATION_PANEL);
		
	}
	/// <summary>
	/// This function toggles the music 
	/// </summary>
	public void MusicOnOff()
	{
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		// The saved setting chooses the branch, not m_PlayMusic, so the label and the manager flag
		// are driven to the opposite of what CGameSettings holds.
		if (CGameSettings.GetMusic()) {
			p_SoundManagerInstance.m_PlayMusic = false;
			m_MusicLabel.text = "OFF";
			p_SoundManagerInstance.PlayBackgroundMusic( );
			// swerveDictionary is a single dictionary shared through CGameFSM. Clear is needed
			// because Dictionary.Add throws when a key such as user_id is still there from an
			// earlier event.
			Dictionary<string, string> eventArgDict = CGameFSM.Instance.swerveDictionary;
			eventArgDict.Clear ();
			// user_id comes from ObscuredPrefs and is an empty string when no UserID has been
			// saved.
			eventArgDict.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			eventArgDict.Add ("status", "off");
			CNetworkManager.Instance.sendSwrveEventWithParams ("action.settings_music", eventArgDict);
		} 
		else 
		{
			p_SoundManagerInstance.m_PlayMusic = true;
			m_MusicLabel.text = "ON";
			p_SoundManagerInstance.PlayBackgroundMusic( );

			Dictionary<string, string> eventArgDict = CGameFSM.Instance.swerveDictionary;
			eventArgDict.Clear ();
			eventArgDict.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			eventArgDict.Add ("status", "on");
			CNetworkManager.Instance.sendSwrveEventWithParams ("action.settings_music", eventArgDict);
		}
		
		// Saving after the branch makes the next press read the flipped value; without it, every
		// press would take the same branch.
		CGameSettings.SetMusic(p_SoundManagerInstance.m_PlayMusic);  
		
		// Every music press also runs OnToggleMusicClicked, which plays a click, inverts
		// IsMusicToggleOn and calls ToggleMusic, so that flag flips once per press along with
		// m_PlayMusic.
		OnToggleMusicClicked();
    }

	/// <summary>
	/// This click is for toggling the music
	/// </summary>
	public void OnToggleMusicClicked()
	{
		p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect, 1f, 1f);
		// The flag is inverted rather than set from m_PlayMusic, so it matches the music state
		// only if it started matching and every change goes through here.
		CGameSettings.IsMusicToggleOn = !CGameSettings.IsMusicToggleOn;
		p_SoundManagerInstance.ToggleMusic();
	}

	/// <summary>
	/// This function toggles sfx
	/// </summary>
	public void SFXOnOff()
	{
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		// Same pattern as music: the saved SFX flag picks the branch, and SetSFX at the end
		// persists the flipped m_PlaySound.
		if (CGameSettings.GetSFX()) {
			p_SoundManagerInstance.m_PlaySound = false;
			m_SFXLabel.text = "OFF";
			Dictionary<string, string> eventArgDict = CGameFSM.Instance.swerveDictionary;
			eventArgDict.Clear ();
			eventArgDict.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			eventArgDict.Add ("status", "off");
			CNetworkManager.Instance.sendSwrveEventWithParams ("action.settings_sfx", eventArgDict);
		}
		else
		{
			p_SoundManagerInstance.m_PlaySound = true;
			m_SFXLabel.text = "ON";
			// The confirmation sound plays only when effects are turned on, after m_PlaySound is
			// already true.
			p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect, 1f, 1f);
			Dictionary<string, string> eventArgDict = CGameFSM.Instance.swerveDictionary;
			eventArgDict.Clear ();
			eventArgDict.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
			eventArgDict.Add ("status", "on");
			CNetworkManager.Instance.sendSwrveEventWithParams("action.settings_sfx", eventArgDict);
		}
		
		CGameSettings.SetSFX(p_SoundManagerInstance.m_PlaySound);
	}

	/// <summary>
	/// This is for restoring purchases
	/// </summary>
	public void restorePurchases( )
	{
		// Only the event and the CNetworkManager call happen here; no label or setting on this
		// panel changes.
		CNetworkManager.Instance.sendSwrveEvent("action.settings_restore_purchases");
		CNetworkManager.Instance.RestorePurchases();
	}

	/// <summary>
	/// Alternates the commentary between the two languages: a saved 0 switches to Hindi and a saved
	/// 1 switches to English, each with its own event name.
	/// </summary>
	public void SetCommentryLanguage()
	{
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		switch (CGameSettings.GetCommentryLanguage( ))
		{
			case 0:
				CGameSoundManager.GetSoundManagerInstance().m_LanguageType = CGameSoundManager.LanguageType.Hindi;
				m_Commentryabel.text = "HINDI";

				Dictionary<string, string> eventArgDict = CGameFSM.Instance.swerveDictionary;
				eventArgDict.Clear ();
				eventArgDict.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
				CNetworkManager.Instance.sendSwrveEventWithParams( "action.settings_commentary_hindi", eventArgDict);     

				break;
			
			case 1:
				CGameSoundManager.GetSoundManagerInstance().m_LanguageType = CGameSoundManager.LanguageType.English;
				m_Commentryabel.text = "ENGLISH";

				Dictionary<string, string> eventArgDict2 = CGameFSM.Instance.swerveDictionary;
				eventArgDict2.Clear ();
				eventArgDict2.Add ("user_id", ObscuredPrefs.GetString ("UserID", string.Empty));
				CNetworkManager.Instance.sendSwrveEventWithParams( "action.settings_commentary_english", eventArgDict2);    
				
				break;
		}

		// The saved value is the sound manager's language cast to int. For a saved value other
		// than 0 or 1, the manager's existing language is written back unchanged.
		CGameSettings.SetCommentryLanguage((int)CGameSoundManager.GetSoundManagerInstance().m_LanguageType);  
	}
	#endregion //Public Methods
}
