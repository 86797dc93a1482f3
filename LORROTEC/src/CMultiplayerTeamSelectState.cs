/*
 * Game state for the multiplayer team select screen. Entering asks the UI manager to add the team
 * select page, and the load callback sets up that page's top bar. Leaving removes the same page.
 * While this state is active, an OK on any generic popup that follows a logout sends the game back
 * to the main menu.
 */
using UnityEngine;

public class CMultiplayerTeamSelectState : CGameState
{
    #region Public Functions
    public CMultiplayerTeamSelectState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        // Tags the state with its event id, which is the value the state machine transitions on.
        m_stateEvent = StateEvents.MULTIPAYER_TEAM_SELECT_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        setUpUI();
    }

    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }

    #endregion

    #region Private Functions
    public void setUpUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(
            CUIPage.EUIPageId.MULTIPLAYER_TEAM_SELECT_PAGE,
            OnPageLoaded);
    }

    private void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(
            CUIPage.EUIPageId.MULTIPLAYER_TEAM_SELECT_PAGE);
    }

    private void OnPageLoaded(CUIPage aPage)
    {
        CMultiplayerTeamSelectPage page = aPage as CMultiplayerTeamSelectPage;
        page.SetUpTopBar();
    }

    void PlayerCardSelected()
    {
    }

    void WorlTourPlayClicked()
    {
    }

    public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupOkClicked(a_PopUpId);
        // The flag is cleared before the transition, so the same logout is not acted on again by
        // other states that check it, such as the profile state.
        if (CGameSettings.m_IsPlayerLoggedOut)
        {
            CGameSettings.m_IsPlayerLoggedOut = false;
            CGameFSM.Instance.TransitionTo(StateEvents.MAINMENU_STATE, false);
        }
    }
    #endregion
}
