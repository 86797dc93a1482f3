/// <summary>
/// The net practice settings page (NGUI): the team whose best bowler comes to the nets (the
/// first team other than the user's until one is picked), that bowler's tier and hand, and
/// whether the user bats or bowls; play takes the game from the menus to the nets.
/// </summary>
public class CPracticeNetsSettingsPage : CUIPage
{
    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.PRACTICE_NETS_SETTINGS_PAGE;
    }

    protected override void OnStart()
    {
        base.OnStart();
        if (GameFSM.TeamData.GetTeamByID(GameFSM.m_NetsTeamID) == null)
        {
            GameFSM.m_NetsTeamID = GameFSM.TeamData.ListOfTeams.Find(a_team => a_team.m_iID != GameFSM.m_BELROVANTeamID).m_iID;
        }
    }

    /// <summary>The nets bowler comes from the team a_iTeamID.</summary>
    public void OnTeamSelected(int a_iTeamID)
    {
        GameFSM.m_NetsTeamID = a_iTeamID;
    }

    /// <summary>The nets bowler bowls at a_eTier with a_eHand.</summary>
    public void OnBowlerSelected(CIGModelPlayer.EPlayerTier a_eTier, CPlayerModel.EPlayerHandness a_eHand)
    {
        GameFSM.m_NetsBowlerTier = a_eTier;
        GameFSM.m_NetsBowlerHanded = a_eHand;
    }

    /// <summary>The user bats (a_bBatting) or bowls at the nets: the game goes from the menus to the nets.</summary>
    public void OnPlayClicked(bool a_bBatting)
    {
        CGameSettings.IsPlayerBatting = a_bBatting;
        MBSingleton<CSceneLoadingHandler>.Instance.SwitchToNets();
    }

    /// <summary>Back to the main menu.</summary>
    public void OnBackClicked()
    {
        GameFSM.ChangeStateToMainMenu();
    }
}
