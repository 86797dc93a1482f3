/*
 * Game state for registration: entering shows the registration page and leaving hides it, both
 * through RI_UIManager.
 */
using UnityEngine;

public class CRegistrationState : CGameState
{
    #region Public Functions
    public CRegistrationState() { }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.REGISTRATION_STATE;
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

    #endregion

    #region Private Functions

    public void setUpUI()
    {
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.REGISTRATION_PAGE);
    }

    private void destroyUI()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.REGISTRATION_PAGE);
    }

    /// <summary>
    /// Restarts the game state machine by calling StartFromHere on its singleton instance.
    /// </summary>
    public void AfterRegistrationCallback()
    {
        CGameFSM.Instance.StartFromHere();
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
    }

    #endregion
}
