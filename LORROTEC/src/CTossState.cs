/// <summary>
/// The toss of a new quick match: shows the toss page, whose choice of batting or bowling moves
/// the game on to the first innings.
/// </summary>
public class CTossState : CGameState
{
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.TOSS_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.TOSS_PAGE);
    }

    public override void OnExit()
    {
        base.OnExit();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.TOSS_PAGE);
    }
}
