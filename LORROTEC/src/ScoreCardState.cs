/// <summary>
/// Game state for SCORECARD_STATE that shows the scorecard page on entry and hides it on exit.
/// </summary>
public class ScoreCardState : CGameState
{
    public ScoreCardState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.SCORECARD_STATE;

    }

    public override void Init()
    {
        base.Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SCORECARD);
        // The pause button page is hidden while the scorecard is up, and OnExit does not show it
        // again.
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
    }

    public override void OnExit()
    {
        base.OnExit();
        
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SCORECARD);
    }
}
