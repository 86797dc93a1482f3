using System.Collections;

/// <summary>
/// World tour trophy selection state. Entry adds the trophy select page; once loaded, it sets up
/// the top bar and, one frame later, shows the next tutorial step if the world map highlight step
/// is complete. Exit ends a running trophy highlight step before removing the page. Popup2 answers
/// go to the fixture-complete handler, except that an OK while logged out goes to the main menu.
/// </summary>
public class CWorldTourProgressionTrophySelectState : CGameState
{
    public CWorldTourProgressionTrophySelectState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.WORLD_TOUR_TROPHY_SELECT_STATE;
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
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TROPHY_SELECT_PAGE, OnPageLoaded);
    }

    private void destroyUI()
    {
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTrophyHighlight,CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }

        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TROPHY_SELECT_PAGE);
    }

    private void OnPageLoaded(CUIPage aPage)
    {
        var trophySelect = aPage as CWorldTourProgressionTrophySelectPage;
        trophySelect.SetUpTopBar();
        // Started by name, so the string must match the coroutine method's name exactly.
        StartCoroutine("RaiseFTUEEvent");
    }

    IEnumerator RaiseFTUEEvent()
    {
        // Waits one frame before checking the tutorial step.
        yield return null;
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldMapHighlight,CFTUEManager.eFTUEStateStatus.Complete))
        {
            GameFSM.FTUEManager.EventRaiseForShow();
        }
    }

    public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupOkClicked(a_PopUpId);

        if (a_PopUpId == CGenericPopupPage.EPopupId.Popup2)
        {
            if (CGameSettings.m_IsPlayerLoggedOut)
            {
                // The logout flag is cleared before the transition so it is acted on once.
                CGameSettings.m_IsPlayerLoggedOut = false;
                CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
            }
            else
            {
                GameFSM.OnFixtureCompleteGenericPopupResponseClicked();
            }
        }
    }

    public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupCancelClicked(a_PopUpId);
        if (a_PopUpId == CGenericPopupPage.EPopupId.Popup2)
        {
            // Cancel runs the fixture-complete handler without checking the logout flag, unlike
            // OK.
            GameFSM.OnFixtureCompleteGenericPopupResponseClicked();
        }
    }
}
