/// <summary>
/// World tour team selection state that adds the team select page on entry and removes it on exit.
/// Once the page loads it sets up the top bar, wires card-selection and play listeners, and shows
/// the next tutorial step if the world fixture highlight step is complete; either listener removes
/// the team-selection tutorial step while it is executing.
/// </summary>
public class CWorldTourProgressionTeamSelectState : CGameState
{
    public CWorldTourProgressionTeamSelectState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.WORLD_TOUR_TEAM_SELECT_STATE;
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

    public void setUpUI()
    {
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TEAM_SELECT_PAGE, OnPageLoaded);
    }

    private void destroyUI()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TEAM_SELECT_PAGE);
    }

    private void OnPageLoaded(CUIPage aPage)
    {
        var playerSelect = aPage as CWorldTourProgressionTeamSelectPage;
        playerSelect.SetUpTopBar();
        playerSelect.SetSelectedTeamListener(PlayerCardSelected);
        playerSelect.SetWorlTourPlayListener(WorlTourPlayClicked);

        // Shows the next tutorial overlay only once the fixture highlight step of the world cup
        // match tutorial is complete.
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldFixtureHightlight,CFTUEManager.eFTUEStateStatus.Complete))
        {
            GameFSM.FTUEManager.EventRaiseForShow();
        }
    }

    private void PlayerCardSelected()
    {
        
        // Selecting a card closes the select-team tutorial step if it is running; the play button
        // does the same.
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectTeamForMatch,CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }
        

    }

    //Event ListerNer Callbacks
    private void WorlTourPlayClicked()
    {
        
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourSelectTeamForMatch,CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }
        
    }

    public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupOkClicked(a_PopUpId);

        if (CGameSettings.m_IsPlayerLoggedOut)
        {
            // The logout flag is cleared before moving to the main menu, so a later OK click does
            // not repeat the transition.
            CGameSettings.m_IsPlayerLoggedOut = false;
            CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        }
    }

}
