/*
 * Mailbox state keyed MAILBOX_STATE. It adds MAILBOX_PAGE through CUIManager when entered, with a
 * null callback, and removes that page when left.
 */
using UnityEngine;
using LORROTEC;

public class CMailBoxState : CGameState
{
    public CMailBoxState()
        : base()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.MAILBOX_STATE;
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
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.MAILBOX_PAGE, null);
    }

    void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.MAILBOX_PAGE);
    }

    void OnPageLoaded(CUIPage aPage)
    {

    }
}
