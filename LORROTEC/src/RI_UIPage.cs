using UnityEngine;

/// <summary>
/// Base of the uGUI pages. Each page is kept by RI_UIManager under the id set on it in the scene:
/// ShowPage makes it active and runs Init, HidePage runs DeInit and makes it inactive, and while
/// it is active the manager runs its OnGameUpdate every frame (pages may keep their own Update).
/// </summary>
public class RI_UIPage : MonoBehaviour
{
    /// <summary>Ids under which RI_UIManager keeps the pages.</summary>
    public enum EUIPageId
    {
        RUNNING_CONTROL_PAGE, BATSMAN_ENTRY_PAGE, BATSMAN_EXIT_PAGE, BATTING_CONTROL_PAGE, BATTING_ORDER_SELECTION_PAGE,
        PAUSE_BUTTON_PAGE, BOWLING_CONTROL_PAGE, BOWLING_ORDER_SELECTION_PAGE, INGAME_SCORE_HUD_PAGE,
        INGAME_EVENT_POPUPS_PAGE, Loading_PAGE, PAUSE_PAGE, DRS_POPUP, DRS_InfoPage, FATIGUE_POPUP, TEAM_MANAGEMENT,
        BattingSelection_PAGE, BowlingSelection_PAGE, RESET_TOUNAMENT_POPUP, HAWKKYE_SKIP_PAGE, INFORMATION_PANEL,
        INSUFFICIENT_COINS, PLAYER_UPGRADE_POPUP, TEAM_UPGRADE_POPUP, MAIN_MENU_PAGE, RESUME_MATCH_PAGE,
        SCORE_CARD_PAGE, BatsmanGameEntry, QUIT_GAME_POPUP, OVER_COMPLETE_INDICATOR_PAGE, PLAYER_UPGRADE_PAGE,
        FIXTURE_PAGE, REGISTRATION_PAGE, SETTINGS_PAGE, SKIP_PAGE, SPLASH_PAGE, RESULT_PAGE, TOURNAMENT_POPUP,
        LIVE_SCENARIO, START_PLAYERS_SELECTION, SCORECARD, STORE_PAGE, UPGRADE_BEFORE_MATCH, QUICK_MATCH, TOSS_PAGE, TEAM_UPGRADE_PAGE,
    }

    /// <summary>Shot the batting control page records: lofted or along the ground.</summary>
    public enum eShotDirectionAndType
    {
        eShotLoft,
        eShotGround,
    }

    /// <summary>Id this page is kept under, set on the page in the scene.</summary>
    public EUIPageId m_PageId;

    /// <summary>True while the page is shown (its object is active).</summary>
    public bool Active
    {
        get { return gameObject.activeSelf; }
    }

    /// <summary>The game's state machine.</summary>
    public CGameFSM GameFSM
    {
        get { return CGameFSM.Instance; }
    }

    /// <summary>The in-game module handler.</summary>
    public CGameModuleHandler GameModuleHandler
    {
        get { return CGameModuleHandler.Instance; }
    }

    private void Awake()
    {
        // Pages under RI_UIManager are found by it when it wakes; this covers pages that wake later.
        if (RI_UIManager.Instance != null)
        {
            RI_UIManager.Instance.RegisterPage(this);
        }
    }

    private void Start()
    {
        OnStart();
    }

    /// <summary>Runs from Unity's Start, unless the page declares its own Start.</summary>
    protected virtual void OnStart()
    {
    }

    /// <summary>Fills the page; RI_UIManager.ShowPage runs it each time the page is shown.</summary>
    public virtual void Init()
    {
    }

    /// <summary>Clears the page; RI_UIManager.HidePage runs it before the page is made inactive.</summary>
    public virtual void DeInit()
    {
    }

    /// <summary>Runs every frame while the page is active, driven by RI_UIManager.</summary>
    protected virtual void OnGameUpdate(float a_fDeltaTime)
    {
    }

    /// <summary>RI_UIManager's per-frame entry into OnGameUpdate.</summary>
    internal void GameUpdate(float a_fDeltaTime)
    {
        OnGameUpdate(a_fDeltaTime);
    }
}
