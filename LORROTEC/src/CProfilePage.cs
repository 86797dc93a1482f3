/// <summary>
/// The user's profile page (NGUI): the team's name and the user's coins, with the buttons the game
/// state machine answers (back, buy more players, view the players).
/// </summary>
public class CProfilePage : CUIPage
{
    public UILabel m_TeamName;
    public UILabel m_Coins;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.PROFILE_LATEST_NEW_WIREFRAME;
    }

    protected override void OnStart()
    {
        base.OnStart();
        m_TeamName.text = CGameSettings.UserTeamName;
        m_Coins.text = CGameSettings.GetUserCurrencyInString(CGameSettings.GetUserCurrency());
    }

    public void OnBackClicked()
    {
        GameFSM.OnProfilePageBackClicked();
    }

    public void OnBuyMoreClicked()
    {
        GameFSM.OnProfileBuyMoreClicked();
    }

    public void OnViewPlayersClicked()
    {
        GameFSM.OnProfileViewPlayersClicked();
    }
}
