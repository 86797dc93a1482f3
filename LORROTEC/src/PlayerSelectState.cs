/// <summary>
/// Game state for START_PLAYER_SELECTION_STATE: entering shows the start-players selection page and
/// exiting hides it, each after the base handler runs.
/// </summary>
public class PlayerSelectState : CGameState
{
    public PlayerSelectState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        // Set after base.Initialize so it overrides any value the base assigned.
        m_stateEvent = CGameState.StateEvents.START_PLAYER_SELECTION_STATE;

    }

    public override void Init()
    {
        base.Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.START_PLAYERS_SELECTION);
    }

    public override void OnExit()
    {
        base.OnExit();
        
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.START_PLAYERS_SELECTION);
    }
}
