/// <summary>
/// Game state that adds the in-game you lost/you win page on entry and removes it on exit.
/// </summary>
public class CYouLostYouWinPageState : CGameState
{
    public CYouLostYouWinPageState()
    {
    }

    public override void Initialize()
    {
        // Only base initialization runs; no state event is assigned here, unlike the other states.
        base.Initialize();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        setUpUI();
    }

    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }

    public void setUpUI()
    {
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.YOU_LOST_YOU_WIN_INGAME_PAGE, null);
    }

    private void destroyUI()
    {
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.YOU_LOST_YOU_WIN_INGAME_PAGE);
    }
}
