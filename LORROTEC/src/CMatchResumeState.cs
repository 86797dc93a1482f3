/*
 * Match resume state that shows RESUME_MATCH_PAGE through RI_UIManager when entered and hides it
 * when left. GameUpdate only forwards to the base.
 */
using UnityEngine;
using LORROTEC;

public class CMatchResumeState : CGameState
{
    public CMatchResumeState()
        : base()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.MATCH_RESUME_STATE;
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
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
    }

    void destroyUI()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RESUME_MATCH_PAGE);
    }

    public void ResumeMatch()
    {
    }

    public void CancelResumeMatch()
    {
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
    }
}
