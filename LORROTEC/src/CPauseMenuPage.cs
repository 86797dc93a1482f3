/*
 * Pause menu shown over a match or net session. It freezes and resumes the game through
 * Time.timeScale, mirrors and toggles the music and sound flags held by the game sound manager,
 * shows the running score, and handles camera switching and quitting. Its two containers swap
 * between the pause-button view and the menu view, and the quit popup swaps with the button grid.
 * The quit popup's OK builds summary strings for the current mode, then tears the match down
 * through the game FSM.
 */
using UnityEngine;

public class CPauseMenuPage : CUIPage
{
   
    //--- Public Members ---//
    public GameObject m_PauseContainer;
    public GameObject m_PauseMenuContainer;
    public GameObject m_BtnResume;
    public GameObject m_BtnScorecard;
    public GameObject m_BtnOptions;
    public GameObject m_BtnSimulate;
    public GameObject m_BtnQuitToMenu;
    public GameObject m_BtnQuitToGame;
	
	public UIToggle m_MusicOn;
	public UIToggle m_MusicOff;
	public UIToggle m_SFXOn;
	public UIToggle m_SFXOff;
	public UILabel m_MusicLabel;
	public UILabel m_SFXLabel;
	
    public UILabel m_lblScore;
	
	public GameObject m_ButtonsGrid;
	public UIGrid m_ButtonsGridUIGrid;
	
	
	//Quit Popup
	public GameObject m_QuitMatchPopUp;
	public UILabel m_labelQuitPopupHeading;
	public UILabel m_labelQuitPopupMessage;
	public UILabel m_LabelQuitMatchOrPractice;
	
	
    /// <summary>
    /// Cached sound manager, filled on first use by p_SoundManagerInstance, so the lookup repeats
    /// only while it returns null.
    /// </summary>
    CGameSoundManager m_SoundManagerInstance = null;


    #region Properties

        private CGameSoundManager p_SoundManagerInstance
        {
            get
            {
                if (m_SoundManagerInstance != null)
                    return m_SoundManagerInstance;
                return m_SoundManagerInstance = CGameSoundManager.GetSoundManagerInstance();
            }
        }
    #endregion


    //--- Methods ---//
    #region CUIPage implementation
    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.PAUSE_PAGE;
    }
    protected override void OnStart()
    {
        base.OnStart();
		
		// Net sessions get practice wording in the quit popup; other modes keep the labels'
		// existing text.
		if(GameFSM.CurrentGameMode == CGameFSM.EGameMode.Nets)
		{
            m_labelQuitPopupHeading.text = "Quit Practice ?";
            m_labelQuitPopupMessage.text = "Are you sure you want to quit?";
			m_LabelQuitMatchOrPractice.text = "QUIT PRACTICE";
		}
		
        NGUITools.SetActive(m_PauseContainer, false);
        NGUITools.SetActive(m_PauseMenuContainer, true);       
        UpdateScore();        
        if(GameFSM.CurrentGameMode == CGameFSM.EGameMode.Nets)
        {
            NGUITools.SetActive(m_BtnScorecard, false);
        }
        else
        {
            NGUITools.SetActive(m_BtnScorecard, true);
        }
        // The simulate button, which switches the in-game camera, is shown only while the user
        // bats.
        NGUITools.SetActive(m_BtnSimulate, CGameSettings.IsPlayerBatting);
		
		// Each toggle pair is set opposite to each other and the label follows the sound manager's
		// flag, so the menu opens showing the current music and sound settings.
		if(p_SoundManagerInstance.m_PlayMusic)
		{
			m_MusicOn.value = true;
			m_MusicOff.value = false;
			m_MusicLabel.text = "ON";
			
			p_SoundManagerInstance.m_PlayMusic = true;
		}
		else
		{
			m_MusicOn.value = false;
			m_MusicOff.value = true;
			m_MusicLabel.text = "OFF";
			
			p_SoundManagerInstance.m_PlayMusic = false;
		}
		
		if(p_SoundManagerInstance.m_PlaySound)
		{
			m_SFXOn.value = true;
			m_SFXOff.value = false;
			m_SFXLabel.text = "ON";
			
			p_SoundManagerInstance.m_PlaySound = true;
		}
		else
		{
			
			m_SFXOn.value = false;
			m_SFXOff.value = true;
			m_SFXLabel.text = "OFF";
			
			p_SoundManagerInstance.m_PlaySound = false;
		}
			
			
		// The grid is laid out after the scorecard and simulate buttons were shown or hidden
		// above.
		m_ButtonsGridUIGrid.Reposition();
	  }




    /// <summary>
    /// A timeScale of 0 stops scaled time, so Time.deltaTime is 0 and time-driven movement halts
    /// until resume sets it back to exactly 1. The menu view then replaces the pause-button view.
    /// </summary>
    public void OnPauseButtonClicked()
    {
        DebugUtils.Log("OnPauseButtonClick..."+GameFSM.PauseGame,0,DebugCategory.ALL);
        GameFSM.PauseGame = true;  
        //highlight : this will pause the game
        Time.timeScale=0;        
        NGUITools.SetActive(m_PauseContainer, false);
        NGUITools.SetActive(m_PauseMenuContainer, true);  
        GameFSM.OnPauseButtonClicked();
    }
 

    public void OnResumeButtonClicked()
    {        
        GameFSM.PauseGame = false;
        Time.timeScale=1f;
        NGUITools.SetActive(m_PauseContainer, true);
        NGUITools.SetActive(m_PauseMenuContainer, false);  
        GameFSM.OnResumeButtonClicked();
    }

    public void OnReplayButtonClicked()
    {
        GameFSM.OnReplayButtonClicked();
    }

    public void OnOptionsButtonClicked()
    {
        GameFSM.OnOptionsButtonClicked();
    }

    public void OnSimulateButtonClicked()
    {
        // Flips the camera switch and stores it in PlayerPrefs as 1 or 0 under
        // PlayerHasSwitchedInGameCamera before the camera module re-applies it.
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
        GameFSM.OnSimulateButtonClicked();
    }

	public void OnQuitToMenuButtonClicked()
    {
		RI_UIManager.Instance.HideAllpages();
		// All other pages are hidden first. The grid and popup are flipped, not set, so this
		// handler and the cancel handler swap them back and forth.
		m_ButtonsGrid.SetActive(!m_ButtonsGrid.activeSelf);
		m_QuitMatchPopUp.SetActive(!m_QuitMatchPopUp.activeSelf);
		
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
    }
	
	
	
    public void OnQuitToGameButtonClicked()
    {
        GameFSM.OnQuitToGameButtonClicked();

		
		// Forces a full garbage collection right after the FSM leaves the game.
		System.GC.Collect();
    }
	
	public void MusicOnOff()
	{
		
		// Swaps the pair: on takes off's old value and off takes the inverse, so on=true,
		// off=false becomes on=false, off=true. The flag and label then follow the new on value,
		// and the click sound plays either way.
		m_MusicOn.value = m_MusicOff.value;
		m_MusicOff.value = !m_MusicOn.value;
		
		if(m_MusicOn.value)
		{
			p_SoundManagerInstance.m_PlayMusic = true;
			m_MusicLabel.text = "ON";
		}
		else
		{
			p_SoundManagerInstance.m_PlayMusic = false;
			m_MusicLabel.text = "OFF";
		}
		p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect);
	}
	
	public void SFXOnOff()
	{
		m_SFXOn.value = m_SFXOff.value;
		m_SFXOff.value = !m_SFXOn.value;
		// Turning sound on restarts the crowd loop, except in net sessions; turning it off stops
		// that loop.
		if(m_SFXOn.value)
		{
			p_SoundManagerInstance.m_PlaySound = true;
            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.Nets)
            {
                p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_inGame_crowd_01_lp);
            }
			m_SFXLabel.text = "ON";
		}
		else
		{
			p_SoundManagerInstance.m_PlaySound = false;
            p_SoundManagerInstance.StopSound(SoundType.sfx_cricket_inGame_crowd_01_lp);
			
			m_SFXLabel.text = "OFF";
		}
		p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect);
	}


    public void UpdateScore()
    {
        // Under 6 balls the overs text is "0." plus the ball count, so 4 balls gives "0.4". From 6
        // balls on it is whole overs only, so 14 balls gives floor(14/6.0) = 2, shown as "2".
        string ballsBowled = "0.";
        CMatchScoreManager matchScoreManager = GameFSM.MatchScoreManager;
        if (matchScoreManager.GetTotalBalls() < 6)
        {
            ballsBowled += matchScoreManager.GetTotalBalls();
        }
        else
        {
            ballsBowled = Mathf.Floor(matchScoreManager.GetTotalBalls() / 6.0f) + "";
        }
        // The label reads score/wickets, then the overs on a new line, for example "45/3" and
        // "Over :0.4".
        m_lblScore.text = matchScoreManager.GetTotalScore().ToString() + "/" + matchScoreManager.GetTotalWickets().ToString() + "\nOver :" + ballsBowled;
    }
    

    protected override void OnStop()
    {
        base.OnStop();
    }
	#endregion
	
	#region Quit Match Popup cleaning
	/// <summary>
	/// Confirms quitting. It builds mode, stage and an underscore-joined match summary for the
	/// current mode. Then it marks a forced quit, interrupts achievements and objectives, clears
	/// the pause flag and sets the in-game state to None. Finally it removes the bowling controls,
	/// destroys the avatars and quits through the FSM.
	/// </summary>
	public void OnQuitMatchPopUpOkClicked()
    {
        string mode = string.Empty;
        string stage = string.Empty;
        string current_match = string.Empty;
        CMatchScoreManager matchScoreManager = GameFSM.MatchScoreManager; 
        int uservalue = matchScoreManager.m_UserMatchData.m_TotalScore;
        int oppVal = matchScoreManager.m_OpponentMatchData.m_TotalScore;

        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldCup)
        {
            mode = "world_cup";
            // The stage follows matches already played: 0 to 5 give group_match_1 to
            // group_match_6, and 6, 7 and 8 give quarter final, semi final and final. Above 8, the
            // stage stays empty.
            if (GameFSM.m_UserNoOfMatchecsPlayed < 6)
            {
                stage = "group_match_" + (GameFSM.m_UserNoOfMatchecsPlayed + 1);
            }
            else if (GameFSM.m_UserNoOfMatchecsPlayed == 6)
            {
                stage = "quater_final";
            }
            else if (GameFSM.m_UserNoOfMatchecsPlayed == 7)
            {
                stage = "semi_final";
            }
            else if (GameFSM.m_UserNoOfMatchecsPlayed == 8)
            {
                stage = "final";
            }
            // The fields in order are user score, user wickets, opponent balls bowled, opponent
            // score, opponent wickets and user balls bowled, for example 150_4_120_148_8_120.
            current_match = uservalue + "_" + matchScoreManager.m_UserMatchData.m_TotalWickets + "_" + matchScoreManager.m_OpponentMatchData.m_BallsBowled + "_" + oppVal + "_" + matchScoreManager.m_OpponentMatchData.m_TotalWickets + "_" + matchScoreManager.m_UserMatchData.m_BallsBowled;
        }
        else if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.WorldTour)
        {
            mode = "world_tour";
            stage = string.Empty + GameFSM.OppositionTeamID;
            CIGTeam oppTeam = GameFSM.TeamData.GetTeamByID(GameFSM.OppositionTeamID);
            // Same fields as the World Cup string, plus the user's team strength and the
            // opposition team's difficulty level.
            current_match = uservalue + "_" + matchScoreManager.m_UserMatchData.m_TotalWickets + "_" + matchScoreManager.m_OpponentMatchData.m_BallsBowled + "_" + oppVal + "_" + matchScoreManager.m_OpponentMatchData.m_TotalWickets + "_" + matchScoreManager.m_UserMatchData.m_BallsBowled + "_" + CGameSettings.m_MyTeamStrength + "_" + oppTeam.TeamLevelDifficulty;
        }
        else if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.QuickMatch)
        {
            mode = "quick_match";
            // The stage is the opposition team name in upper case. Modes other than these three,
            // such as Nets, leave all three strings empty.
            stage = GameFSM.TeamData.GetTeamByID(CGameFSM.Instance.OppositionTeamID).m_strTeamName.ToUpper();
            current_match = uservalue + "_" + matchScoreManager.m_UserMatchData.m_TotalWickets + "_" + matchScoreManager.m_OpponentMatchData.m_BallsBowled + "_" + oppVal + "_" + matchScoreManager.m_OpponentMatchData.m_TotalWickets + "_" + matchScoreManager.m_UserMatchData.m_BallsBowled;
        }

        CGameSettings.GameForceQuit = true;
        CAchievementAndObjectiveManager.Instance.InterruptMatchAndObjectives();
        GameFSM.PauseGame = false;
        GameFSM.InGameChangeStateTo(CInGameState.StateEvents.None);
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.BOWLING_CONTROL_PAGE);
        CGameModuleHandler.Instance.DestroyAllAvatar();
        GameFSM.QuitToGame();
    }
	
	public void OnQuitMatchPopUpCancleClicked()
    {
		// Flips the grid and popup back to how they were before the quit button was pressed, with
		// the button sound.
		m_ButtonsGrid.SetActive(!m_ButtonsGrid.activeSelf);
		m_QuitMatchPopUp.SetActive(!m_QuitMatchPopUp.activeSelf);
		
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
    }
    #endregion
}
