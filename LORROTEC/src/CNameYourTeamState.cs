/*
 * Game state for naming the team. Entering adds the name-your-team page; when the UI manager
 * returns the created page, its logo choices are loaded and its Next button is wired to this
 * state. Both points also drive the first-time walkthrough: the next hint is shown once the
 * open-all-cards step is complete, and it is removed when Next is tapped during the logo-select
 * step. Leaving removes the page.
 */
using UnityEngine;

public class CNameYourTeamState : CGameState
{
    /// <summary>
    /// As a C# enum these fifteen names take the values 0 to 14 in declaration order, so
    /// GenericLogo_1 is 0 and GenericLogo_15 is 14.
    /// </summary>
    public enum EnumTeamLogos
    {
        GenericLogo_1,
        GenericLogo_2,
        GenericLogo_3,
        GenericLogo_4,
        GenericLogo_5,
        GenericLogo_6,
        GenericLogo_7,
        GenericLogo_8,
        GenericLogo_9,
        GenericLogo_10,
        GenericLogo_11,
        GenericLogo_12,
        GenericLogo_13,
        GenericLogo_14,
        GenericLogo_15,
    }

    #region Public Function

    public CNameYourTeamState() { }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.NAME_YOUR_TEAM_STATE;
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

    #region Private Function
    public void setUpUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(
            CUIPage.EUIPageId.NAME_YOUR_TEAM_PAGE,
            OnPageCreated);
    }

    private void OnPageCreated(CUIPage a_Page)
    {
        CNameYourTeamPage pageObject = a_Page.GetComponent<CNameYourTeamPage>();
        pageObject.LoadLogos();
        pageObject.RegisterForNextButtonClick(OnNextButtonClicked);

        // The hint is shown only after the walkthrough has completed the open-all-cards step, so
        // it appears on top of the page that was just created.
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch,
            CFTUEManager.eFTUEState.WorldTourOpenAllCards, CFTUEManager.eFTUEStateStatus.Complete))
        {
            GameFSM.FTUEManager.EventRaiseForShow();
        }
    }

    private void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(
            CUIPage.EUIPageId.NAME_YOUR_TEAM_PAGE);
    }

    private void OnNextButtonClicked(int a_SelectedLogoId)
    {
        //WC fwalkthrough - tap on next in team select data
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch,
            CFTUEManager.eFTUEState.WorldTourSelectTeamLogo, CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }
    }
    #endregion
}
