/*
 * Intermediate state that covers the switch between two states. SetLoadingParameters records the
 * target, LoadGameScene runs the target's ExecuteLoading as a coroutine, and AfterLoadingComplete
 * hands over by calling the target's LoadingComplete and then transitioning to it. While it is
 * active, it shows the Loading page and stops background music; every frame it hides the in-game
 * score, batting and bowling pages if they are active.
 */
using UnityEngine;
using System.Collections;

public class CLoadingState : CGameState
{
    private StateEvents m_NextStateEvent;
    private StateEvents m_PreviousStateEvent;
    private CGameState m_NextState;

    public CLoadingState()
    {
    }

    public void SetLoadingParameters(StateEvents aPrevious, StateEvents aNext)
    {
        m_NextStateEvent = aNext;
        m_PreviousStateEvent = aPrevious;
    }

    public override void Initialize()
    {
        m_stateEvent = StateEvents.LOADING_STATE;
        base.Initialize();
    }

    public override void OnEnter()
    {
        GameFSM.p_SoundManagerInstance.StopBackgroundMusic();
        CGameSettings.LoadingText = "Loading...";
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.Loading_PAGE);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
    }
    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
        RI_UIPage page1 = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        if (page1.Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        }
        RI_UIPage page2 = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE);
        if (page2.Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE);
        }
        RI_UIPage page3 = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
        if (page3.Active)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
        }
    }
    public IEnumerator LoadGameScene()
    {
        // m_NextState is resolved here, so AfterLoadingComplete depends on LoadGameScene having
        // run first for the same target.
        m_NextState = GetFSM().GetStateByTransitionEvent<CGameState>(m_NextStateEvent);
        yield return StartCoroutine(m_NextState.ExecuteLoading());
    }

    public override void LoadingComplete()
    {
        base.LoadingComplete();
    }

    public void AfterLoadingComplete()
    {
        // The target's LoadingComplete runs before TransitionTo moves the FSM to it, and the
        // screen transition sound plays after the move.
        m_NextState.LoadingComplete();
        TransitionTo(m_NextStateEvent);
        GetFSM().PlayScreenTransitionSound();
    }
}
