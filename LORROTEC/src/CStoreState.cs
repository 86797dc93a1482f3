/// <summary>
/// The store of card packs and currencies (NGUI): its page shows while the state is active. Set
/// beforehand for a start page (SetDirectlyFor), the store opens straight on buying that currency,
/// once.
/// </summary>
public class CStoreState : CGameState
{
    /// <summary>Where the store opens.</summary>
    public enum StartPage
    {
        Store,
        Silver,
    }

    private StartPage m_eStartPage = StartPage.Store;

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.STORE_STATE;
    }

    /// <summary>The store is to open on this page the next time it is entered.</summary>
    public void SetDirectlyFor(StartPage a_ePage)
    {
        m_eStartPage = a_ePage;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        GameFSM.CurrentGameMode = CGameFSM.EGameMode.Store;
        CUIManager.Instance.AddPage(CUIPage.EUIPageId.STORE_PAGE, null);
        if (m_eStartPage == StartPage.Silver)
        {
            CUIManager.Instance.AddPage(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE, OnBuyCurrencyPageAdded);
        }
        m_eStartPage = StartPage.Store;
    }

    public override void OnExit()
    {
        base.OnExit();
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE);
        CUIManager.Instance.RemovePage(CUIPage.EUIPageId.STORE_PAGE);
    }

    private void OnBuyCurrencyPageAdded(CUIPage a_page)
    {
        (a_page as CPurchaseCommonFlowPage).ShowPopupOfType(CDynamicPopupPurchaseHandler.EShowPopupType.InSufficentGold, CDynamicPopupPurchaseHandler.EPurchaseType.None);
    }
}
