/*
 * Game state for the promotional popup: entering adds no page here and only runs the base
 * behaviour, while leaving removes the promotion popup page through the UI manager.
 */
using UnityEngine;

public class CPromotionalPopupPageState : CGameState
{
    public CPromotionalPopupPageState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.PROMOTION_POPUP_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
    }
    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }

    private void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(
            CUIPage.EUIPageId.PROMOTION_POPUP_PAGE);
    }
}
