/*
 * Game state for the settings screen: entering shows the settings page through RI_UIManager, and
 * leaving hides it again through the same manager.
 */
using UnityEngine;

public class CSettingsPageState : CGameState
{
    #region Public Function

    public CSettingsPageState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.SETTINGS_STATE;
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

    #region Private Function
    public void setUpUI()
    {
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.SETTINGS_PAGE);

    }

    private void destroyUI()
    {
        base.OnEnter();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.SETTINGS_PAGE);
    }

    #endregion
}
