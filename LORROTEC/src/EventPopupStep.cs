/*
 * Step that shows the in-game event popups page and asks it to display the chosen popup.
 */
using UnityEngine;

internal class EventPopupStep : BaseExecutionStep
{
    public CNewIngameEventPopups.eInGamePopUp a_PopupToShow;
    public CNewIngameEventPopups.IngamePopupDelegate popUpCompletedCallBack;
    public EventPopupStep()
    {}

    public override void ExecuteStep()
    {
        base.ExecuteStep();

        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.INGAME_EVENT_POPUPS_PAGE);

        CNewIngameEventPopups lIngameEventPopUps = 
        (RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_EVENT_POPUPS_PAGE)) as CNewIngameEventPopups;
        // The popup is shown with zero delay. a_PopupToShow and popUpCompletedCallBack must be
        // assigned before ExecuteStep, because the callback is handed straight to the page.
        lIngameEventPopUps.ShowPopUp(a_PopupToShow,0.0f,popUpCompletedCallBack);
     }
}
