/*
 * Runs scene changes as coroutines that add a loading scene, tear down the old scene's objects,
 * free assets, load the next content and then remove the loading scene again. SwitchToGamePlay,
 * SwitchToNets and ResumeMatch_SwitchToGamePlay call SwitchLevel or ResumeMatch_SwitchLevel, which
 * record the from and to scenes and pick a coroutine by that pair. Each loading coroutine sets
 * steps and reports progress through Percentage, and stores its current async operation in aOp,
 * which CSceneLoadingLine polls every frame. Most flows end in DeletionOfLoadingScene, which
 * clears the recorded scenes and IsSceneSwitching. The return from a game instead ends in
 * TestGameEndReason, which picks the next game state from the game mode.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CSceneLoadingHandler : MBSingleton<CSceneLoadingHandler>
{
	#region DATA

	public static CGameState.StateEvents _WdsTransitionState = CGameState.StateEvents.EVENTS_WDS_FIXTURES_STATE;
	/// <summary>
	/// Scene being left and scene being entered for the running switch, set by SwitchLevel and
	/// ResumeMatch_SwitchLevel and reset to None by DeletionOfLoadingScene; the coroutines use
	/// m_currentScene's name as the tag of the root object they destroy.
	/// </summary>
	private CGameSettings.EGameScenes m_currentScene = CGameSettings.EGameScenes.None;
	private CGameSettings.EGameScenes m_newScene = CGameSettings.EGameScenes.None;

	/// <summary>
	/// Set true on entry to each switch method and cleared in this class only by
	/// DeletionOfLoadingScene, so it stays true for the whole load.
	/// </summary>
	public bool IsSceneSwitching;

	/// <summary>
	/// Async operation of the current step; each step overwrites it (loading scene load, asset
	/// unload, level load), and CSceneLoadingLine reads its progress every frame, so the line
	/// follows whichever operation was stored last.
	/// </summary>
	public AsyncOperation aOp;
	[HideInInspector]
	public UIProgressBar progressBar;
	UILabel progressBarPer;

	/// <summary>
	/// Total number of progress steps of the running coroutine and the divisor in Percentage; each
	/// loading coroutine sets it before its first report.
	/// </summary>
	float steps;

    public Text m_textProgressBarPer;

	#endregion
	#region METHODS

    private IEnumerator loginuser()
    {
        string loginId = PlayerPrefs.GetString("loginId", String.Empty);    
        string loginPassword = PlayerPrefs.GetString("loginPassword",String.Empty);
        string issueOnLastLogin = PlayerPrefs.GetString("issueOnLastLogin", String.Empty);
		
        yield return null;
    }

    public void OnSuccess(object response)
    {
    }

    public void OnException(Exception e)
    {
    }

	/// <summary>
	/// Loads a build-index scene additively and finishes only when the load is done, so callers can
	/// yield on it. The menu scene it loads holds the UI root, which the game takes again.
	/// </summary>
	private IEnumerator LoadLevelByWaiting(int aSceneId)
	{
		aOp = SceneManager.LoadSceneAsync(aSceneId, LoadSceneMode.Additive);

		DebugUtils.Log(aSceneId, 0, DebugCategory.ALL);
		
		while (!aOp.isDone)
		{

			yield return null;
		}
		// Looked up only after the additive load is done, because the newly loaded UIRoot does not
		// exist earlier; MainMenuFromGame and RestartGame set it to null before calling this.
		CGameFSM.Instance.UIRoot = FindObjectOfType<UIRoot>();



	}

	/// <summary>
	/// The coroutine yields before doing anything, so the loading scene is still present for at
	/// least one more frame after IsSceneSwitching already reads false.
	/// </summary>
	public void DeletionOfLoadingScene()
	{
		StartCoroutine(DeletionOfLoading());
		m_newScene = CGameSettings.EGameScenes.None;
		m_currentScene = CGameSettings.EGameScenes.None;

		IsSceneSwitching = false;
	}

	private IEnumerator DeletionOfLoading()
	{
		yield return null;
		
		// The loading scene's root object is found by a tag equal to the LoadingScene enum name,
		// so the tag in that scene must match the name exactly.
		if(GameObject.FindGameObjectWithTag((CGameSettings.EGameScenes.LoadingScene).ToString()) != null)
		{
			Destroy(GameObject.FindGameObjectWithTag((CGameSettings.EGameScenes.LoadingScene).ToString()));			
		}
		
		yield return null;
		// Extra frames pass before UnloadUnusedAssets so the Destroy above, which Unity applies
		// after the current update, has taken effect and its assets count as unused.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		aOp = Resources.UnloadUnusedAssets();     
		
		while (!aOp.isDone){
			
			yield return null;
		}
		
		Scene scene = SceneManager.GetSceneByName((CGameSettings.EGameScenes.LoadingScene).ToString());
		// GetSceneByName returns a scene with build index -1 when no loaded scene has that name,
		// so the unload runs only while the loading scene is still loaded.
		if( scene.buildIndex > -1 ){
			SceneManager.UnloadSceneAsync((CGameSettings.EGameScenes.LoadingScene).ToString());
		}
	}

	/// <summary>
	/// Chooses a coroutine from the (from, to) pair: menu UI to game UI starts GameFromMainMenu,
	/// game UI to game UI starts GameSecondInning, game UI to EmptyScene starts MainMenuFromGame,
	/// and game UI to GameScene_00 or GameScene_05 starts RestartGame. Any other pair starts
	/// nothing, and IsSceneSwitching is left true.
	/// </summary>
	public void SwitchLevel(CGameSettings.EGameScenes aFromScene, CGameSettings.EGameScenes aToScene)
	{
		IsSceneSwitching = true;
		m_currentScene = aFromScene;
		m_newScene = aToScene;
		Scene scene = SceneManager.GetSceneByName(m_currentScene.ToString());
		
		switch(m_newScene)
		{
			case CGameSettings.EGameScenes.BaseScene:
				switch(m_currentScene)
				{
				case CGameSettings.EGameScenes.BaseScene:
					break;
				}
				break;

			case CGameSettings.EGameScenes.GameSceneUI:
				switch(m_currentScene)
				{
				case CGameSettings.EGameScenes.MenuSceneUI:
					StartCoroutine(GameFromMainMenu());
					break;
				case CGameSettings.EGameScenes.GameSceneUI:
					StartCoroutine(GameSecondInning());
					break;
				}
			break;
			case CGameSettings.EGameScenes.EmptyScene:
                switch(m_currentScene)
				{
					case CGameSettings.EGameScenes.GameSceneUI:
						// The coroutine runs until its first yield inside AddLoadingScene before
						// control returns here, so the loading scene load has already started when
						// the game UI unload begins.
						StartCoroutine(MainMenuFromGame());
				    	// IsValid is false when no loaded scene has this name, so the unload runs
				    	// only for a loaded game UI scene.
				    	if(SceneManager.GetSceneByName(m_currentScene.ToString()).IsValid()){
				    	SceneManager.UnloadSceneAsync(m_currentScene.ToString());                    
				    }
				    break;
				}
			 break;
			case CGameSettings.EGameScenes.GameScene_00:
				switch(m_currentScene)
				{
					case CGameSettings.EGameScenes.GameSceneUI:
					StartCoroutine(RestartGame());
                    SceneManager.UnloadSceneAsync(m_currentScene.ToString());                    
					break;
				    }
					
			break;
			case CGameSettings.EGameScenes.GameScene_05:
				switch(m_currentScene)
				{
					case CGameSettings.EGameScenes.GameSceneUI:
					StartCoroutine(RestartGame());
                    SceneManager.UnloadSceneAsync(m_currentScene.ToString());                    
					break;
                    }
			
			break;
		}
	}

	// 리줌매치때 불리는 씬변경 함수
	public void ResumeMatch_SwitchLevel(CGameSettings.EGameScenes aFromScene, CGameSettings.EGameScenes aToScene)
	{
		// Records the pair as SwitchLevel does, but only a switch into GameSceneUI from the menu
		// UI or game UI starts a coroutine, and both start ResumeMatch_GameFromMainMenu; other
		// targets only set the flag and the scenes.
		IsSceneSwitching = true;
		m_currentScene = aFromScene;
		m_newScene = aToScene;
		Scene scene = SceneManager.GetSceneByName(m_currentScene.ToString());
		
		switch(m_newScene)
		{
			case CGameSettings.EGameScenes.BaseScene:
				break;
			
			case CGameSettings.EGameScenes.GameSceneUI:
				switch(m_currentScene)
				{
				case CGameSettings.EGameScenes.MenuSceneUI:
					StartCoroutine(ResumeMatch_GameFromMainMenu());
					break;
				case CGameSettings.EGameScenes.GameSceneUI:
					StartCoroutine(ResumeMatch_GameFromMainMenu());
					break;
				}
				break;
			case CGameSettings.EGameScenes.EmptyScene:
				break;
			case CGameSettings.EGameScenes.GameScene_00:
				break;
		}
	}

	/// <summary>
	/// Reload inside the game UI in seven steps: transition to the gameplay state, hide pages, then
	/// the loading state's LoadGameScene and AfterLoadingComplete run before the loading scene is
	/// removed.
	/// </summary>
	private IEnumerator GameSecondInning()
	{
		steps = 7; //not including sounds
		float aStartTime = Time.realtimeSinceStartup;
		// With steps 7, Percentage(1) fills 1/7 of the bar, and the text rounds 14% up to 15%.
		Percentage(1);
		
		yield return StartCoroutine(AddLoadingScene());
		StartCoroutine(GetProgressBarObject());
		
		Percentage(2);
		
		yield return new WaitForEndOfFrame();
		
		// The FSM moves to gameplay before the game scene is loaded; LoadGameScene is then taken
		// from the state registered for LOADING_STATE.
		CGameFSM.Instance.TransitionTo(CGameState.StateEvents.GAMEPLAY_STATE, true);
		
		Percentage(3);
		
		yield return null;
		yield return null;
		
		Percentage(4);

		CUIManager.Instance.HideAllPages();
		
		yield return null;
		
		Percentage(5);

		CLoadingState aState = CGameFSM.Instance.GetStateByTransitionEvent<CLoadingState>(CGameState.StateEvents.LOADING_STATE);
		
		yield return StartCoroutine(aState.LoadGameScene());
		
		Percentage(6);

        aState.AfterLoadingComplete();

		yield return null;
		
		DebugUtils.Log("6 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		Percentage(7);
		
		DeletionOfLoadingScene();
	}

	/// <summary>
	/// Adds the loading scene on top of the loaded ones, with the build index chosen by whether the
	/// resolution is 16:9. Callers yield on this coroutine, so they go on only once the loading
	/// scene is fully in.
	/// </summary>
	private IEnumerator AddLoadingScene()
	{
        aOp = SceneManager.LoadSceneAsync(CGameSettings.CurrentResolution == CGameSettings.EResolution.Res_16_9? 3 : 8, LoadSceneMode.Additive);
		
		while (!aOp.isDone)
		{
			
			yield return null;
		}
	}

	/// <summary>
	/// Return from a game in eight steps: clear the UI root, destroy the game UI object, unload
	/// GameScene_00 if loaded, free assets, additively load the build index chosen by resolution,
	/// hide and prepare pages, then let TestGameEndReason choose the next state.
	/// </summary>
	private IEnumerator MainMenuFromGame()
	{
		float aStartTime = Time.realtimeSinceStartup;
		steps = 8;
		
		Percentage(1);

        DebugUtils.Log("1 test MainMenuFromGame : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return StartCoroutine(AddLoadingScene());
		StartCoroutine(GetProgressBarObject());
		
		#region Avoid the AndroidJavaObject exception when changed android version
		
		// UIRoot stays null from here until LoadLevelByWaiting finds the new one.
		CGameFSM.Instance.UIRoot = null;
		
		#endregion
		
		DebugUtils.Log("2 test : " + (Time.realtimeSinceStartup - aStartTime));

		Percentage(2);
		
		yield return null;
		// Destroy takes effect at the end of this frame; the yields that follow give it time
		// before unused assets are unloaded.
		Destroy(GameObject.FindGameObjectWithTag((m_currentScene).ToString()));
		
		DebugUtils.Log("3 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		Percentage(3);

		yield return null;
		
		Percentage(4);

		Scene scene = SceneManager.GetSceneByName((CGameSettings.EGameScenes.GameScene_00).ToString());
		// Step 5 is reported only when GameScene_00 is loaded; otherwise the bar goes from 4
		// straight to 6.
		if( scene.buildIndex > -1 ){
			Percentage(5);
			SceneManager.UnloadSceneAsync(scene);  
		}
		
		Percentage(6);
		
		DebugUtils.Log("6 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return null;
		
		DebugUtils.Log("7 test : " + (Time.realtimeSinceStartup - aStartTime));

		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		aOp = Resources.UnloadUnusedAssets();
		
		DebugUtils.Log("8 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		while (!aOp.isDone)
		{

			yield return null;
		}

		Percentage(7);
		
		DebugUtils.Log("9 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return StartCoroutine(LoadLevelByWaiting(CGameSettings.CurrentResolution == CGameSettings.EResolution.Res_16_9? 4 : 6));
		
		DebugUtils.Log("10 test : " + (Time.realtimeSinceStartup - aStartTime));

		yield return new WaitForEndOfFrame();

		CUIManager.Instance.HideAllPages();

		yield return new WaitForEndOfFrame();

		Percentage(8);
		
		DebugUtils.Log("11 test : " + (Time.realtimeSinceStartup - aStartTime));

		#region Avoid the AndroidJavaObject exception when changed android version
		
		yield return StartCoroutine(CUIManager.Instance.ReadyInstantiationForAllPages());
		
		#endregion
		yield return new WaitForEndOfFrame();

		DebugUtils.Log("12 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		// Picks the next FSM state from the game mode once the new pages are ready.
		TestGameEndReason();
		
		DebugUtils.Log("13 test : " + (Time.realtimeSinceStartup - aStartTime));

	}

	private IEnumerator GetProgressBarObject()
	{
		yield return null;
	}
	
	/// <summary>
	/// Sets the bar to value/steps and the text to that percent rounded up to a multiple of 5: with
	/// steps 13 and value 6, 6/13 gives 46, and 46 + 5 - 1 = 50, so the text reads 50%. When data
	/// is "GameFromMainMenu" and the FTUE status is NotStarted, the bar and its label are set to
	/// full instead. The loading page's fill is set to value/steps in every case, while nothing on
	/// the bar changes if progressBar is null.
	/// </summary>
	private void Percentage(int value, string data = "")
	{
		if(progressBar != null && data == "GameFromMainMenu" && CUserProfileRC.Instance.GetFTUEStatus() == CUserProfileRC.EFTUEStatus.NotStarted)
		{
			progressBar.value = 1;
			progressBarPer.text = 100 + "%";
		}
		else if (progressBar != null)
		{
			progressBar.value = value / steps;
			
			int percentage = (int)(progressBar.value * 100);
			
			// A multiple of 5 keeps its value, so 0 stays 0% and 100 stays 100%.
			if(percentage % 5 == 0)
			{
				//value is alright do nothing
			}
			else
			{
				percentage = percentage + 5 - (percentage % 5);
			}
			
			if (progressBar != null)
			{
				progressBarPer.text = percentage + "%";
			}
			
            // This Text label is written only in this branch, not in the FTUE full-bar case.
            m_textProgressBarPer.text = percentage + "%";

		}

        // The page registered as Loading_PAGE must be a CNewLoadingPage or null for this cast to
        // succeed.
        CNewLoadingPage aNewLoadingPage = (CNewLoadingPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.Loading_PAGE);
        if(aNewLoadingPage != null && aNewLoadingPage.m_ProgressBar != null)
        {
            aNewLoadingPage.m_ProgressBar.fillAmount = (1 / steps) * value;
        }
	}

	private IEnumerator BaseSceneLoaderFromSplash()
	{
		
		aOp = Resources.UnloadUnusedAssets();     
		
		yield return null;
	}

	/// <summary>
	/// Match start from the menu in thirteen steps: add the loading scene, move the FSM to the nets
	/// or normal loading event, destroy the menu object, release image assets and unload unused
	/// ones, hide pages, run LoadGameScene, prepare pages, call AfterLoadingComplete and remove the
	/// loading scene.
	/// </summary>
	private IEnumerator GameFromMainMenu()
	{
		steps = 13; //not including sounds
		float aStartTime = Time.realtimeSinceStartup;
		yield return StartCoroutine(AddLoadingScene());
		Percentage(1, "GameFromMainMenu");
		
		StartCoroutine(GetProgressBarObject());
		
		yield return new WaitForEndOfFrame();
		
		Percentage(2, "GameFromMainMenu");
		
        // GoToNets, set by SwitchToNets, selects the multiplayer loading event; it is cleared
        // right after, so a later switch from the menu takes the normal loading path.
        CGameFSM.Instance.TransitionTo(GoToNets ? CGameState.StateEvents.MULTI_PLAYER_LOADING_TO_GAME : CGameState.StateEvents.LOADING_STATE, true);

        GoToNets = false;

		yield return null;
		yield return null;
		
		Percentage(3, "GameFromMainMenu");
		
		#region Avoid the AndroidJavaObject exception when changed android version

		
		Destroy(GameObject.FindGameObjectWithTag((m_currentScene).ToString()));
		
		#endregion
		
		yield return null;
		
		Percentage(4, "GameFromMainMenu");
		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		// Image assets are released before UnloadUnusedAssets, so what the release lets go of can
		// be freed by that unload.
		Singleton<AssetBundleManager>.Instance.ReleaseImageAssets();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		aOp = Resources.UnloadUnusedAssets();
		
		Percentage(5, "GameFromMainMenu");
		
		while (!aOp.isDone)
		{
			
			yield return null;
		}
		
		Percentage(6, "GameFromMainMenu");

		Percentage(7, "GameFromMainMenu");

		yield return null;

		CUIManager.Instance.HideAllPages();

		yield return null;
		
		Percentage(8, "GameFromMainMenu");

		// The state registered for LOADING_STATE is used even when the nets event was chosen
		// above.
		CLoadingState aState = CGameFSM.Instance.GetStateByTransitionEvent<CLoadingState>(CGameState.StateEvents.LOADING_STATE);
		
		yield return StartCoroutine(aState.LoadGameScene());
		
		Percentage(9, "GameFromMainMenu");


		Percentage(10, "GameFromMainMenu");
		
		#region Avoid the AndroidJavaObject exception when changed android version
		
		
		yield return StartCoroutine(CUIManager.Instance.ReadyInstantiationForAllPages());
		
		Percentage(11, "GameFromMainMenu");
		
		#endregion
		yield return null;

		Percentage(12, "GameFromMainMenu");
		
		yield return null;
		yield return null;
		
		Percentage(13, "GameFromMainMenu");

        aState.AfterLoadingComplete();

        yield return null;
		DeletionOfLoadingScene();

		DebugUtils.Log("13 test : " + (Time.realtimeSinceStartup - aStartTime));
	}

	/// <summary>
	/// Same flow as GameFromMainMenu for resuming a match, with extra frame waits between steps and
	/// no step 1 report, so the bar starts at 2 of 13.
	/// </summary>
	private IEnumerator ResumeMatch_GameFromMainMenu()
	{
		// total step : 13
		steps = 13; //not including sounds
		float aStartTime = Time.realtimeSinceStartup;
		yield return StartCoroutine(AddLoadingScene());

		StartCoroutine(GetProgressBarObject());
		
		yield return new WaitForEndOfFrame();
		
		// step 2 : Loading...
		Percentage(2, "GameFromMainMenu");
		
		//set next FSM transition. : MULTI_PLAYER_LOADING_TO_GAME for multi.
		CGameFSM.Instance.TransitionTo(GoToNets? CGameState.StateEvents.MULTI_PLAYER_LOADING_TO_GAME : CGameState.StateEvents.LOADING_STATE, true);
		GoToNets = false;
		yield return null;
		yield return null;
		
		// step 3 : Loading...
		Percentage(3, "GameFromMainMenu");
		
		#region Avoid the AndroidJavaObject exception when changed android version

		// get current scene( ex. mainmenu for resumew match from mainmenu and...)
		Destroy(GameObject.FindGameObjectWithTag((m_currentScene).ToString()));

		#endregion
		
		yield return null;
		
		// step 4 : Loading...
		Percentage(4, "GameFromMainMenu");
		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		Singleton<AssetBundleManager>.Instance.ReleaseImageAssets();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		aOp = Resources.UnloadUnusedAssets();
		
		Percentage(5, "GameFromMainMenu");
		yield return null;
		yield return null;		

		Percentage(6, "GameFromMainMenu");
		
		// Here two frames pass after UnloadUnusedAssets starts before its completion is polled.
		while (!aOp.isDone)
		{
			yield return null;
		}
		
		Percentage(7, "GameFromMainMenu");
		yield return null;
		yield return null;
		
		
		Percentage(8, "GameFromMainMenu");



		CLoadingState aState = CGameFSM.Instance.GetStateByTransitionEvent<CLoadingState>(CGameState.StateEvents.LOADING_STATE);
		
		yield return StartCoroutine(aState.LoadGameScene());
		
		Percentage(9, "GameFromMainMenu");	
		yield return null;
		yield return null;
		Percentage(10, "GameFromMainMenu");
		
		#region Avoid the AndroidJavaObject exception when changed android version
		
		
		yield return StartCoroutine(CUIManager.Instance.ReadyInstantiationForAllPages());

		Percentage(11, "GameFromMainMenu");
		
		#endregion
		yield return null;
		
		Percentage(12, "GameFromMainMenu");
		yield return null;
		Percentage(13, "GameFromMainMenu");

		aState.AfterLoadingComplete();

		yield return null;
		DeletionOfLoadingScene();
		
		DebugUtils.Log("13 test : " + (Time.realtimeSinceStartup - aStartTime));
	}


	#region GoTo...
	#region TestGameOver

	/// <summary>
	/// Store and ManageTeam make no transition; Multiplayer goes to the multiplayer menu when
	/// online, else the main menu; WorldTour and WorldCup go to results with a profile update
	/// unless the game was force-quit; OnlyBatting depends on a saved team id; other modes go to
	/// the main menu only once the tutorial was played.
	/// </summary>
	private void TestGameEndReason()
	{
        switch (CGameFSM.Instance.CurrentGameMode)
        {
			case CGameFSM.EGameMode.Store:
			case CGameFSM.EGameMode.ManageTeam:
				// nothing to do
				break;
			case CGameFSM.EGameMode.Multiplayer:
				if (Singleton<NetworkManager>.Instance.IsOnline)
				{
					CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.Multiplayer;
					CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MULTI_PLAYER_MAIN_MENU_STATE);
				}
				else
				{
					CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
				}
				break;
			case CGameFSM.EGameMode.WorldTour:
            {
                #region Force quit. Aborted. End since innings not finished.
                // A force quit skips results: the BG_Filler page is removed and the world tour map
                // is shown, and the break leaves the switch.
                if (CGameSettings.GameForceQuit)
                {
                    CUIManager.Instance.RemovePage(CUIPage.EUIPageId.BG_Filler);
                    CGameFSM.Instance.TransitionTo(CGameState.StateEvents.WORLD_TOUR_MAIN_MAP_STATE);
                    break;
                }
                #endregion

                #region Aborted or innings over.
                CWorldTourProgressionResultsState aState = CGameFSM.Instance.GetStateByTransitionEvent<CWorldTourProgressionResultsState>(CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE);
                // The profile-update flag is set on the results state before the transition, so it
                // is in place when that state is entered.
                aState.SetUpdateProfileAtWorldTour(true);
                CGameFSM.Instance.TransitionTo(CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE);
                #endregion
            }
			break;
			case CGameFSM.EGameMode.WorldCup:
            {
                if (CGameSettings.GameForceQuit)
                {
                    CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
                }
                else
                {
                    CWorldTourProgressionResultsState aState = CGameFSM.Instance.GetStateByTransitionEvent<CWorldTourProgressionResultsState>(CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE);
                    aState.SetUpdateProfileAtWorldTour(true);
                    CGameFSM.Instance.TransitionTo(CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE);
                }
            }
            break;
			case CGameFSM.EGameMode.OnlyBatting :
			{
				// GetInt returns 0 when the key is missing, so a player with no saved team id goes
				// to the main menu.
				if(PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId") == 0)
				{
					CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
				}
				else
				{
					CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.OnlyBatting;
					CGameFSM.Instance.TransitionTo(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);
				}
			}
			break;
			default:
				// Without a played tutorial no transition is made here.
				if(CGameSettings.m_userPlayedTutorial == true)
				{
					CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
				}
				break;
		}
	}

	#endregion
	#endregion
	/// <summary>
	/// The first innings starts from the menu UI; any other innings value reloads within the game
	/// UI, which SwitchLevel routes to GameSecondInning.
	/// </summary>
	public void SwitchToGamePlay()
	{
		IsSceneSwitching = true;
		
		if(CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
		{
			MBSingleton<CSceneLoadingHandler>.Instance.SwitchLevel(CGameSettings.EGameScenes.MenuSceneUI, CGameSettings.EGameScenes.GameSceneUI);
		}
		else
		{
			MBSingleton<CSceneLoadingHandler>.Instance.SwitchLevel(CGameSettings.EGameScenes.GameSceneUI, CGameSettings.EGameScenes.GameSceneUI);
		}
	}

	public void ResumeMatch_SwitchToGamePlay()
	{
		IsSceneSwitching = true;
		
		MBSingleton<CSceneLoadingHandler>.Instance.ResumeMatch_SwitchLevel(CGameSettings.EGameScenes.MenuSceneUI, CGameSettings.EGameScenes.GameSceneUI);
	}
    /// <summary>
    /// Read and cleared by GameFromMainMenu and ResumeMatch_GameFromMainMenu to choose the
    /// multiplayer loading event.
    /// </summary>
    bool GoToNets = false;
    public void SwitchToNets()
    {
        IsSceneSwitching = true;
        GoToNets = true;
        MBSingleton<CSceneLoadingHandler>.Instance.SwitchLevel(CGameSettings.EGameScenes.MenuSceneUI, CGameSettings.EGameScenes.GameSceneUI);
    }

	private void Log(string a_text)
	{
		DebugUtils.Log(a_text);
	}

	/// <summary>
	/// Replays a match in ten steps: clear the UI root, destroy the current-scene object and
	/// objects tagged GameScene, GameController and AvatarController, free assets, reload the build
	/// index chosen by resolution, prepare pages, trigger the match for the stored team ids and
	/// remove the loading scene.
	/// </summary>
	private IEnumerator RestartGame()
	{
		float aStartTime = Time.realtimeSinceStartup;
		steps = 10;
		
		Log("----------1 test RestartGame : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return StartCoroutine(AddLoadingScene());
		StartCoroutine(GetProgressBarObject());
		
		#region Avoid the AndroidJavaObject exception when changed android version
		
		CGameFSM.Instance.UIRoot = null;
		
		#endregion
		
		Percentage(2);
		Log("2 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return null;
		
		Destroy(GameObject.FindGameObjectWithTag((m_currentScene).ToString()));
		
		Percentage(3);
		Log("3 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return null;
		
		Destroy(GameObject.FindGameObjectWithTag("GameScene"));
		
		Log("4 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return null;
		
		   
		// Each Destroy applies at the end of its frame, and the yields between groups spread the
		// teardown over several frames.
		GameObject[] aObjLst = GameObject.FindGameObjectsWithTag("GameController");
		
		for (int i = 0; i < aObjLst.Length; i++)
		{
			Destroy(aObjLst[i]);
		}
		
		Percentage(4);
		
		Log("5 test : " + (Time.realtimeSinceStartup - aStartTime));

		yield return null;
		
		aObjLst = GameObject.FindGameObjectsWithTag("AvatarController");

		for (int i = 0; i < aObjLst.Length; i++)
		{
			Destroy(aObjLst[i]);
		}

		// Step 5 is not reported; the bar goes from 4 to 6 of 10.
		Percentage(6);

		Log("6 test : " + (Time.realtimeSinceStartup - aStartTime));

		yield return null;
		
		Log("7 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		aOp = Resources.UnloadUnusedAssets();
		
		Percentage(7);
		
		Log("8 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		while (!aOp.isDone)
		{
			
			yield return null;
		}
		
		Percentage(8);
		
		Log("9 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		yield return StartCoroutine(LoadLevelByWaiting(CGameSettings.CurrentResolution == CGameSettings.EResolution.Res_16_9? 4 : 6));

		Log("10 test : " + (Time.realtimeSinceStartup - aStartTime));

		yield return new WaitForEndOfFrame();

		CUIManager.Instance.HideAllPages();

		yield return new WaitForEndOfFrame();

		Percentage(9);

		Log("11 test : " + (Time.realtimeSinceStartup - aStartTime));

		#region Avoid the AndroidJavaObject exception when changed android version
		
		yield return StartCoroutine(CUIManager.Instance.ReadyInstantiationForAllPages());
		
		#endregion
		yield return new WaitForEndOfFrame();
		Log("12 test : " + (Time.realtimeSinceStartup - aStartTime));
		
		// delay to resolve the problem  of SWF Loader. SWF_UI 2014-12-12.
		yield return new WaitForSeconds(1);
		
		Percentage(10);

        MBSingleton<CEventsManager>.Instance.TriggerMatch(CDataWDS.m_UserTeamId, CDataWDS.m_opponentTeamId);

		// delay to resolve the problem of SWF Loader. SWF_UI 2014-12-12.
		yield return new WaitForSeconds(1);
		
		MBSingleton<CSceneLoadingHandler>.Instance.DeletionOfLoadingScene();
	}

    /// <summary>
    /// Unloads the scene whose name equals the enum value's name, only when it is loaded (build
    /// index above -1).
    /// </summary>
    public void UnloadScene(CGameSettings.EGameScenes name)
    {
        Scene scene = SceneManager.GetSceneByName(name.ToString());
        if (scene.buildIndex > -1)
        {
            SceneManager.UnloadSceneAsync(scene);
        }
    }

	#endregion
}
