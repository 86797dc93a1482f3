/// <summary>
/// Game state for QUICK_MATCH_STATE that shows the quick-match page on entry and hides it on exit.
/// </summary>
public class QuickMatchState : CGameState
{
public QuickMatchState()
{
}

public override void Initialize()
{
    base.Initialize();
    m_stateEvent = CGameState.StateEvents.QUICK_MATCH_STATE;

}

public override void Init()
{
    base.Init();
}

public override void OnEnter()
{
    base.OnEnter();
    
    // Shown only after base.OnEnter has run.
    RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.QUICK_MATCH);
}

public override void OnExit()
{
    base.OnExit();
    
    RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.QUICK_MATCH);
}
}
