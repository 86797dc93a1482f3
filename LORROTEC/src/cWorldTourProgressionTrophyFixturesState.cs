using System.Collections;
using UnityEngine;

/// <summary>
/// World tour trophy fixtures state. Entry adds the fixtures page; when it loads, the loading scene
/// is removed and, if the trophy highlight tutorial step is complete, the next tutorial step is
/// shown at the end of that frame. Exit ends a running fixture highlight step before removing the
/// page. Popup handlers route to the main menu or to the FSM's confirmation handlers.
/// </summary>
public class CWorldTourProgressionTrophyFixturesState : CGameState
{
    public CWorldTourProgressionTrophyFixturesState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.WORLD_TOUR_TROPHY_FIXTURE_STATE;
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
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TROPHY_FIXTURES_PAGE, OnPageLoaded);
    }

    private void destroyUI()
    {
        // A fixture highlight step still executing is ended while its page still exists, then the
        // page is removed.
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldFixtureHightlight,CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }

        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TROPHY_FIXTURES_PAGE);
    }

    private void OnPageLoaded(CUIPage aPage)
    {
        MBSingleton<CSceneLoadingHandler>.Instance.DeletionOfLoadingScene();
        var worldTour = aPage as CWorldTourProgressionTrophyFixturesPage;

        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTrophyHighlight, CFTUEManager.eFTUEStateStatus.Complete))
        {
            // Showing is deferred to the end of the frame by the coroutine below rather than done
            // inside the load callback.
            StartCoroutine(FTUEEventRaiseForShowInNextFrame());
        }
    }


    public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupCancelClicked(a_PopUpId);
        // Cancelling Popup3 goes to the main menu, the same as confirming it.
        if (a_PopUpId == CGenericPopupPage.EPopupId.Popup3)
        {
            CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        }
    }

    public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupOkClicked(a_PopUpId);

        // A pending logout wins over the popup id: for example, logged out with Popup2 only clears
        // the flag and goes to the main menu, without the loose-progress handler.
        if (CGameSettings.m_IsPlayerLoggedOut)
        {
            CGameSettings.m_IsPlayerLoggedOut = false;

            CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        }
        else if (a_PopUpId == CGenericPopupPage.EPopupId.Popup2)
        {
            GameFSM.OnMatchPlayLooseProgressConfirmationOkClicked();
        }
        else if (a_PopUpId == CGenericPopupPage.EPopupId.PopUp4)
        {
            GameFSM.OnCancelTourLooseProgressConfirmationOkClicked();
        }
        else if (a_PopUpId == CGenericPopupPage.EPopupId.Popup3)
        {
            CGameFSM.Instance.TransitionTo(CGameState.StateEvents.MAINMENU_STATE);
        }

    }

    IEnumerator FTUEEventRaiseForShowInNextFrame()
    {
        yield return new WaitForEndOfFrame();
        GameFSM.FTUEManager.EventRaiseForShow();
    }

}
