/*
 * Game state while the user controls the bat. Entering shows the batting controls and pause
 * button, clears the bowling marker and marks the bowler as no longer bowling; leaving hides them
 * again. A timer driven by OnStartTimer and OnStopTimer measures time after a control click and
 * publishes it through CGameSettings.
 */
using UnityEngine;

public class CBattingControlState : CInGameState
{

    private GameObject m_marker;
    private float timeAfterClickOnControls;
    private bool m_startTimer;
    public CBattingControlState()
    {
    }

    #region CInGameState implementation
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.BattingControlState;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        // The timer and its total are reset here and nowhere else, so a second start within one
        // visit keeps adding to the earlier total.
        m_startTimer = false;
        timeAfterClickOnControls = 0;
        CGameFSM.Instance.DeleteBowlingMarker();
        RI_UIManager.Instance.ShowPage( RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE );
        GameFSM.ShowPauseButton();
        CGameFSM.Instance.isBowlerbowlling = false;
        RI_UIManager.Instance.HidePage( RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE  );

        if( CDebugSettings.Instance.IsAttributeEditCheatOn )
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage( CUIPage.EUIPageId.TWEAKABLE_ATTRIBUTES, null );
        }

        CInGameScoreHudPage inGamePage = GameFSM.GameUIManager.GetPageByEnum( CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE ) as CInGameScoreHudPage;
        if( inGamePage != null)
        {
            inGamePage.EnableTweenAnimation();
        }
    }


    public override void OnExit()
    {
        base.OnExit();
        RI_UIManager.Instance.HidePage( RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE );
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage( CUIPage.EUIPageId.PAUSE_BUTTON );

        // The marker is deleted on both enter and exit, so none is left behind from this state.
        CGameFSM.Instance.DeleteBowlingMarker();
        m_marker = null;

    }



    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
        if (m_startTimer)
        {
            timeAfterClickOnControls += a_fDeltaTime;
        }
        else
        {
            // While the timer is stopped, the total is copied out every frame. After a start,
            // three 0.02 s frames and a stop, m_flastballHitTime becomes 0.06; before any start it
            // stays 0.
            CGameSettings.m_flastballHitTime = timeAfterClickOnControls;
        }

    }

    public void OnStartTimer()
    {
        m_startTimer = true;
    }

    public void OnStopTimer()
    {
        m_startTimer = false;
    }

    #endregion
}
