/// <summary>
/// Game state for IPL_TOURNAMENT_STATE that shows the fixture page when entered and hides it when
/// left, each after the base handler runs.
/// </summary>
public class IPLTournamentState : CGameState
{
    public IPLTournamentState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        // Assigned after base.Initialize, so this value replaces anything the base set.
        m_stateEvent = CGameState.StateEvents.IPL_TOURNAMENT_STATE;
    }

    public override void Init()
    {
        base.Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FIXTURE_PAGE);
    }

    public override void OnExit()
    {
        base.OnExit();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.FIXTURE_PAGE);
    }
}
