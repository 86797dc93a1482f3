/// <summary>The NGUI page where the user's side for a multiplayer challenge is shown before it starts.</summary>
public class CMultiplayerTeamSelectPage : CUIPage
{
    public UILabel m_TopBarTitle;
    public UILabel m_TopBarCoins;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.MULTIPLAYER_TEAM_SELECT_PAGE;
    }

    /// <summary>Shows the page's title and the user's coins.</summary>
    public void SetUpTopBar()
    {
        CWorldTourProgressionTrophySelectPage.SetTopBar(m_TopBarTitle, m_TopBarCoins, "MULTIPLAYER");
    }
}
