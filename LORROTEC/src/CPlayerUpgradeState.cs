/*
 * Game state for player upgrades: entering shows the upgrade page through RI_UIManager, leaving
 * hides it, and the update and Init overrides only forward to the base class.
 */
using UnityEngine;

public class CPlayerUpgradeState : CGameState
{
    /// <summary>
    /// Public and starting at 1001, so other code can read or set it.
    /// </summary>
    public int LastPlayerClickID = 1001;

    #region Public Functions

    public CPlayerUpgradeState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.PLAYER_UPGRADE_STATE;
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
    }

    public override void Init()
    {
        base.Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.PLAYER_UPGRADE_PAGE);
    }

    public override void OnExit()
    {
        base.OnExit();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PLAYER_UPGRADE_PAGE);
    }
    #endregion
}
