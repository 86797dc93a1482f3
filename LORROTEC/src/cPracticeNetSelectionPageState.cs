/// <summary>
/// Game state for the practice nets settings page: entering adds that page and sets the game mode
/// to Nets, exiting removes the page.
/// </summary>
public class CPracticeNetSelectionPageState : CGameState
{
    public CPracticeNetSelectionPageState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.PRACTICE_NETS_SETTINGS_PAGE_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        setUpUI();
        // Nets mode is set on every entry and is not reset on exit.
        GameFSM.CurrentGameMode = CGameFSM.EGameMode.Nets;

    }

    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }

    public void setUpUI()
    {
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.PRACTICE_NETS_SETTINGS_PAGE, null);
    }

    private void destroyUI()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.PRACTICE_NETS_SETTINGS_PAGE);
    }
}
