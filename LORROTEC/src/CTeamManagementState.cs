/// <summary>
/// Shows the team management page for as long as this state is active.
/// </summary>
public class CTeamManagementState : CGameState
{
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.TEAM_MANAGEMENT_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.TEAM_MANAGEMENT);
    }

    public override void OnExit()
    {
        base.OnExit();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.TEAM_MANAGEMENT);
    }
}
