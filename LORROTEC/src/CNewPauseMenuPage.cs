/*
 * Handles the in-match pause menu. Init and every button handler except SetCommentryLanguage first
 * send an analytics event with the player's coins, team strength and match length in overs. Most
 * then play the button sound and act: resume, switch camera, open the scorecard or the quit popup,
 * or toggle effects and music. SetCommentryLanguage changes the language first and sends its event
 * only for codes 0 and 1. Changed settings are written back through CGameSettings, and the sound
 * manager is fetched once and cached.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CNewPauseMenuPage : RI_UIPage
{
    public GameObject toggleButton;

    #region Singleton

    private CGameSoundManager m_SoundManagerInstance;
    /// <summary>
    /// Fetches the sound manager on first read and caches it; if the fetch returns null, the next
    /// read tries again.
    /// </summary>
    private CGameSoundManager p_SoundManagerInstance
    {
        get
        {
            if (m_SoundManagerInstance != null)
            {
                return m_SoundManagerInstance;
            }
            else
            {
                return m_SoundManagerInstance = CGameSoundManager.GetSoundManagerInstance();
            }
        }
    }
    #endregion

    public Text m_SFXLabel;
    public Text m_MusicLabel;
    public Text m_Commentryabel;
    

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Init()
    {
		// Integer division by six balls per over drops any remainder, so 120 balls gives 20 overs
		// and 15 gives 2.
		int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
		Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
		swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency ().ToString ());
		swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
		swrveDictionary.Add ("overs", noOfOvers.ToString ());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause", swrveDictionary);
        base.Init();
        // Camera switching is offered only while the player is batting.
        if (CGameSettings.IsPlayerBatting)
        {
            toggleButton.GetComponent<Button>().interactable = true;
        }
        else
        {
            toggleButton.GetComponent<Button>().interactable = false;
        }
        // Saved code 0 means English and 1 means Hindi; any other code leaves both the label and
        // the sound manager's language as they were.
        switch (CGameSettings.GetCommentryLanguage())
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
    }

    public void OnResumeButtonClicked()
	{
		int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
		Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
		swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
		swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
		swrveDictionary.Add ("overs", noOfOvers.ToString ());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.resume", swrveDictionary);

		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Clears the FSM pause flag and restores timeScale to 1, so time-scaled updates run again
        // before the FSM's resume handler is called.
        CGameFSM.Instance.PauseGame = false;
        Time.timeScale = 1;
        CGameFSM.Instance.OnResumeButtonClicked();
    }

    public void OnToggleCameraButtonClicked()
	{
		int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
		Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
		swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
		swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
		swrveDictionary.Add ("overs", noOfOvers.ToString ());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.toggle_camera", swrveDictionary);

		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // The flipped static flag is saved to PlayerPrefs as 1 or 0 so the choice persists, and
        // SetCamera then applies it.
        CCameraSetting.m_SwitchInGameCamera = !CCameraSetting.m_SwitchInGameCamera;
        if (CCameraSetting.m_SwitchInGameCamera)
        {
            PlayerPrefs.SetInt("PlayerHasSwitchedInGameCamera", 1);
        }
        else
        {
            PlayerPrefs.SetInt("PlayerHasSwitchedInGameCamera", 0);
        }
        GameModuleHandler.CameraModuleHandler.SetCamera();
        CGameFSM.Instance.OnSimulateButtonClicked();
    }

    public void OnScoreCardButtonClicked()
	{
		int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
		Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
		swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
		swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
		swrveDictionary.Add ("overs", noOfOvers.ToString ());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.scorecard", swrveDictionary);

		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
		CGameFSM.Instance.ChangeToScorecard();
    }

    public void OnQuitToMenuButtonClicked()
	{
		int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
		Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
		swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
		swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
		swrveDictionary.Add ("overs", noOfOvers.ToString ());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.quit_match", swrveDictionary);

		// Quitting only opens the confirmation popup and plays no button sound.
		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
    }

    public void SFXOnOff()
	{
		int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
		Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
		swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
		swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
		swrveDictionary.Add ("overs", noOfOvers.ToString ());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.sfx_toggle", swrveDictionary);

		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        // The branch follows the stored setting, not the sound manager's flag. The new flag is
        // written back at the end, so the two agree after each call. The confirmation effect plays
        // only after m_PlaySound has been set to true.
        if (CGameSettings.GetSFX())
        {
            p_SoundManagerInstance.m_PlaySound = false;
            m_SFXLabel.text = "OFF";
            
        }
        else
        {
            p_SoundManagerInstance.m_PlaySound = true;
            m_SFXLabel.text = "ON";
            p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect, 1, 1);
        }
        CGameSettings.SetSFX(p_SoundManagerInstance.m_PlaySound);
    }

    public void MusicOnOff()
	{
		int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
		Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
		swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
		swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
		swrveDictionary.Add ("overs", noOfOvers.ToString ());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.music_toggle", swrveDictionary);

		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Both branches set m_PlayMusic before calling PlayBackgroundMusic, and the stored setting
        // is then written from that flag.
        if (CGameSettings.GetMusic())
        {
            p_SoundManagerInstance.m_PlayMusic = false;
            m_MusicLabel.text = "OFF";

            p_SoundManagerInstance.PlayBackgroundMusic();
        }
        else
        {
            p_SoundManagerInstance.m_PlayMusic = true;
            m_MusicLabel.text = "ON";

            p_SoundManagerInstance.PlayBackgroundMusic();
        }
        CGameSettings.SetMusic(p_SoundManagerInstance.m_PlayMusic);
    }

    /// <summary>
    /// Sends the same event name as MusicOnOff, but flips CGameSettings.IsMusicToggleOn and calls
    /// ToggleMusic instead of changing the GetMusic setting.
    /// </summary>
    public void OnToggleMusicClicked()
	{
		int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
		Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
		swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
		swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
		swrveDictionary.Add ("overs", noOfOvers.ToString ());
		CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.music_toggle", swrveDictionary);

		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect, 1, 1);
        CGameSettings.IsMusicToggleOn = !CGameSettings.IsMusicToggleOn;
        p_SoundManagerInstance.ToggleMusic();
    }

    /// <summary>
    /// Switches commentary to the other language based on the saved code: 0 gives Hindi and 1 gives
    /// English. The value saved at the end is the enum's integer value, so the toggle alternates
    /// only while English and Hindi map to 0 and 1 as in Init. Any other saved code changes nothing
    /// except being overwritten with the current language.
    /// </summary>
    public void SetCommentryLanguage()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        switch (CGameSettings.GetCommentryLanguage())
        {
            case 0:
                CGameSoundManager.GetSoundManagerInstance().m_LanguageType = CGameSoundManager.LanguageType.Hindi;
                m_Commentryabel.text = "HINDI";
			{	
				int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
				Dictionary<string, string>  swrveDictionary = new Dictionary<string, string> ();
				swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
				swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
				swrveDictionary.Add ("overs", noOfOvers.ToString ());
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.commentary_hindi", swrveDictionary);
			}
                break;
            case 1:
                CGameSoundManager.GetSoundManagerInstance().m_LanguageType = CGameSoundManager.LanguageType.English;
                m_Commentryabel.text = "ENGLISH";
			{
				int noOfOvers = CGameSettings.MaxBallToLoopAGame / 6;
				// Reuses the FSM's shared dictionary, so it is cleared first; without that, Add
				// would throw on keys left over from an earlier use.
				Dictionary<string, string>  swrveDictionary = CGameFSM.Instance.swerveDictionary;
				swrveDictionary.Clear ();
				swrveDictionary.Add ("coins", CGameSettings.GetUserCurrency().ToString ());
				swrveDictionary.Add ("team_strength", CGameSettings.TeamOverall.ToString ());
				swrveDictionary.Add ("overs", noOfOvers.ToString ());
				CNetworkManager.Instance.sendSwrveEventWithParams ("action.pause.commentary_english", swrveDictionary);
			}
                break;
        }
        CGameSettings.SetCommentryLanguage((int)CGameSoundManager.GetSoundManagerInstance().m_LanguageType);
    }
}
