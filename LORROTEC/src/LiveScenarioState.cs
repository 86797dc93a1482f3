/// <summary>
/// Game state for LIVE_SCENARIO_STATE that shows the live-scenario page when entered and hides it
/// when left, after the base enter and exit logic runs.
/// </summary>
public class LiveScenarioState : CGameState
{
    public LiveScenarioState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.LIVE_SCENARIO_STATE;

    }

    public override void Init()
    {
        base.Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.LIVE_SCENARIO);
    }

    public override void OnExit()
    {
        base.OnExit();
        
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.LIVE_SCENARIO);
    }
}
