/*
 * Game state for the opening batsmen walking out. A resumed match, or a user who has not played
 * the tutorial, takes the skip path at once; otherwise it notifies the game FSM and advances the
 * first-time user flow. Leaving removes the skip page and signals the tutorial when its
 * batsman-entry step is running.
 */
using UnityEngine;

public class CBattingEntryState : CInGameState {

    public CBattingEntryState()
    {
    }

    #region CInGameState implementation
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.BattingEntryState;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        if( CGameSettings.ResumeMatch || !CGameSettings.m_userPlayedTutorial )
        {
            CGameFSM.Instance.OnSkipButtonClick();
        }
        else
        {
            // This is cleared only on the normal path; the skip path leaves GameForceQuit as it
            // was.
            CGameSettings.GameForceQuit = false;
            GameFSM.OnBatsmanGameEntry();
            if( GameFSM.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Splash )
            {
                // CompleteFTUE runs before the next test, so that test sees whatever status this
                // call leaves.
                GameFSM.FTUEManager.CompleteFTUE();
            }
            if ( CGameFSM.Instance.FTUEManager.TestConditions( CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.SplashEnd, CFTUEManager.eFTUEStateStatus.Complete ) )
            {
                GameFSM.FTUEManager.CheckFTUEStatus();
            }

            if ( CGameSettings.IsPlayerBatting )
            {
                DebugUtils.Log("@Openingbatsman Entry", 3, DebugCategory.USER6);
            }
        }
    }

    public override void OnExit()
    {
        base.OnExit();
        GameFSM.RemoveSkipPage();
        if( CGameFSM.Instance.FTUEManager.TestConditions( CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingBatsmanEntry, CFTUEManager.eFTUEStateStatus.Executing ))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }
        
        if( CGameSettings.IsPlayerBatting )
        {
            DebugUtils.Log("@Openingbatsman Exit", 3, DebugCategory.USER6);
        }
    }
    #endregion
}
