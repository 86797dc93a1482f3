/*
 * Confirmation popup for quitting. On Yes during gameplay or the scorecard, it closes the match
 * UI, marks the game as force-quit, unpauses, resets the in-game state, sends analytics events,
 * destroys the avatars and calls QuitToGame. On Yes anywhere else, it sends an event and quits the
 * application. Cancel sends an event chosen by state and mode, resets the time scale and hides
 * only this popup.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System.Collections.Generic;


public class QuitGame : RI_UIPage {

	public void onClickYes() {

		// Only these two game states take the in-match quit path.
		if ( GameFSM.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY_STATE ||
		    GameFSM.CurrentState.m_stateEvent == CGameState.StateEvents.SCORECARD_STATE  )
         {
			CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);    
            
			if (CGameFSM.Instance.m_BowlingMarkerObject != null)  
				CGameFSM.Instance.m_BowlingMarkerObject.SetActive(false);

			RI_UIManager.Instance.HideAllpages ();

			// Marks the match as force-quit and clears the pause flag, then puts the in-game state
			// machine into None.
			CGameSettings.GameForceQuit = true;
			CGameFSM.Instance.PauseGame = false;
			CGameFSM.Instance.InGameChangeStateTo ( CInGameState.StateEvents.None);
			RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE);
			RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE); 

            CNetworkManager.Instance.sendSwrveEvent("action.ingame_quitmatch_yes");


            // Converts the ball limit to whole overs by integer division, so both 12 and 15 balls
            // give 2.
            int ballsToLoopInOvers = CGameSettings.MaxBallToLoopAGame / 6;


            Dictionary<string, string> eventDictionary = new Dictionary<string, string>();
            eventDictionary.Add("user_id", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString("UserID", string.Empty));

            // Holds completed overs, the total balls divided by 6, so 14 balls give 2.
            int ballNumber = CGameFSM.Instance.MatchScoreManager.GetTotalBalls() / 6;
			// Any innings other than FirstInning is reported as the second innings.
			if (CGameSettings.ECurrentInning == CGameFSM.EMatchInnings.FirstInning) {
                                // The event depends on whether the user is batting: IPLTournament
                                // sends a fixed tournament event, LiveScenario sends none, and
                                // every other mode sends a name built from overs and completed
                                // overs, e.g. action.quit_match_2_FirstInning_Batting_1.
                                if (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_bIsBatting)
                                {
                                        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
                                        {
                                                CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament_FirstInning_Batting", eventDictionary);
                                        }
                                        else if (GameFSM.CurrentGameMode != CGameFSM.EGameMode.LiveScenario)
                                        {
                                                CNetworkManager.Instance.sendSwrveEventWithParams("action.quit_match_" + ballsToLoopInOvers + "_FirstInning_Batting_" + ballNumber, eventDictionary);
                                        }
                                }
                                else
                                {
                                        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
                                        {
                                                CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament_FirstInning_Bowling", eventDictionary);
                                        }
                                        else if (GameFSM.CurrentGameMode != CGameFSM.EGameMode.LiveScenario)
                                        {
                                                CNetworkManager.Instance.sendSwrveEventWithParams("action.quit_match_" + ballsToLoopInOvers + "_FirstInning_Bowling_" + ballNumber, eventDictionary);
                                        }
                                }
                        }
                        else
                        {
                                // Makes the same three-way choice by mode as the first innings,
                                // with SecondInning in the names.
                                if (CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_bIsBatting)
                                {
                                        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
                                        {
                                                CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament_SecondInning_Batting", eventDictionary);
                                        }
                                        else if (GameFSM.CurrentGameMode != CGameFSM.EGameMode.LiveScenario)
                                        {
                                                
                                                CNetworkManager.Instance.sendSwrveEventWithParams("action.quit_match_" + ballsToLoopInOvers + "_SecondInning_Batting_" + ballNumber, eventDictionary);
                                        }
                                }
                                else
                                {
                                        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
                                        {
                                                CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament_SecondInning_Bowling", eventDictionary);
                                        }
                                        else if (GameFSM.CurrentGameMode != CGameFSM.EGameMode.LiveScenario)
                                        {
                                                CNetworkManager.Instance.sendSwrveEventWithParams("action.quit_match_" + ballsToLoopInOvers + "_SecondInning_Bowling_" + ballNumber, eventDictionary);
                                        }
                                }
                        }


            

			// Avatars are destroyed before QuitToGame; this runs in every game mode, including
			// LiveScenario, where no per-innings event was sent.
			CGameModuleHandler.Instance.DestroyAllAvatar ();
			CGameFSM.Instance.QuitToGame();  
		} else {
        //Swrve Events
        CNetworkManager.Instance.sendSwrveEvent("action.mainmenu_quitmatch_yes");

		// Outside gameplay and the scorecard, Yes exits the application; Unity ignores
		// Application.Quit in the editor.
		Application.Quit();
            
        
        }
	}
	
	public void onClickCancel() {

		 
        // Only GAMEPLAY_STATE counts as in-game here, so cancelling from the scorecard sends the
        // main-menu cancel event.
        if( GameFSM.CurrentState.m_stateEvent == CGameState.StateEvents.GAMEPLAY_STATE )
        {
            // LiveScenario sends no cancel event.
            if( GameFSM.CurrentGameMode == CGameFSM.EGameMode.LiveScenario)
            {
                  
            }
            else
            {
                CNetworkManager.Instance.sendSwrveEvent("action.ingame_quitmatch_cancel");
            }

        }
        else
        {
            //Swrve events 
            CNetworkManager.Instance.sendSwrveEvent("action.mainmenu_quitmatch_cancel");
        }
		

        // Restores normal game speed whichever branch ran; this method does not touch the pause
        // flag that onClickYes clears.
        Time.timeScale = 1;
		RI_UIManager.Instance.HidePage (RI_UIPage.EUIPageId.QUIT_GAME_POPUP);
    }
}
