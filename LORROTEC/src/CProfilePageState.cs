/*
 * Game state for the profile screen. Entering adds the profile page with no load callback, and
 * leaving removes it. An OK on a generic popup after a logout clears the logout flag and returns
 * to the main menu, as in the multiplayer team select state.
 */
using UnityEngine;

public class CProfilePageState : CGameState
{
    public CProfilePageState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.PROFILE_STATE;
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
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.PROFILE_LATEST_NEW_WIREFRAME, null);
    }
    private void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(
            CUIPage.EUIPageId.PROFILE_LATEST_NEW_WIREFRAME);
    }
    public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId)
    {
        base.OnGenericPopupOkClicked(a_PopUpId);
        if (CGameSettings.m_IsPlayerLoggedOut)
        {
            CGameSettings.m_IsPlayerLoggedOut = false;
            CGameFSM.Instance.TransitionTo(StateEvents.MAINMENU_STATE, false);
        }
    }
}
