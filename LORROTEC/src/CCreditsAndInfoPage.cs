/// <summary>
/// The credits and info page (NGUI): the game's credits; its back button returns to the main menu.
/// </summary>
public class CCreditsAndInfoPage : CUIPage
{
    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.CREDITS_INFO_PAGE;
    }

    /// <summary>Back to the main menu.</summary>
    public void OnBackClicked()
    {
        GameFSM.ChangeStateToMainMenu();
    }
}
