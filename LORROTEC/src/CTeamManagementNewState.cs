/// <summary>
/// The card team management screen (NGUI): its page shows while the state is active.
/// </summary>
public class CTeamManagementNewState : CGameState
{
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.TEAMMANAGEMENT_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GameFSM.CurrentGameMode = CGameFSM.EGameMode.ManageTeam;
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.PLAYERCARD_SCENE, null);
    }

    public override void OnExit()
    {
        base.OnExit();
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.PLAYERCARD_SCENE);
    }
}
