/// <summary>
/// Game state for UPGRADE_BEFORE_MATCH that shows the matching upgrade page on entry and hides it
/// on exit, each after the base enter or exit handler.
/// </summary>
public class UpgradeBeforeMatchState : CGameState
{
    public UpgradeBeforeMatchState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.UPGRADE_BEFORE_MATCH;

    }

    public override void Init()
    {
        base.Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.UPGRADE_BEFORE_MATCH);
    }

    public override void OnExit()
    {
        base.OnExit();
        
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.UPGRADE_BEFORE_MATCH);
    }
}
