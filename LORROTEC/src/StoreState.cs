/// <summary>
/// Game state for the STORE_PAGE event that shows the store page when entered and hides it when
/// left, running the base handlers first.
/// </summary>
public class StoreState : CGameState
{
    public StoreState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.STORE_PAGE;

    }

    public override void Init()
    {
        base.Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.STORE_PAGE);
    }

    public override void OnExit()
    {
        base.OnExit();
        
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.STORE_PAGE);
    }
}
