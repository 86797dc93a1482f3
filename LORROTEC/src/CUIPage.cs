using UnityEngine;

/// <summary>
/// Base of the NGUI pages. On waking a page runs Initialize (where each page sets its id) and puts
/// itself in CUIManager's available pages under that id; CUIManager.AddPage then shows it, starts
/// it, updates it each frame while it is active and calls back the requester, and RemovePage hides
/// and stops it.
/// </summary>
public class CUIPage : CObjectBehaviour
{
    /// <summary>Ids under which CUIManager keeps the pages; a fallback prefab is named after its id.</summary>
    public enum EUIPageId
    {
        ACHIEVEMENTS_PAGE, BG_Filler, BATTING_CONTROL_PAGE, TWEAKABLE_ATTRIBUTES, INGAME_SCORE_HUD_PAGE,
        PAUSE_BUTTON, INGAME_EVENT_POPUPS, BOWLING_NO_BALL_CONTROL, BOWLING_ORDER_SELECTION_PAGE, STORE_PAGE,
        CREATE_ACCOUNT_PAGE, CROSS_PROMOTION_LOGIN_PAGE, GENERIC_POPUP, CREDITS_INFO_PAGE, GameLoading,
        DAILY_OBJECTIVE_PAGE, FTUE_STARTER_PACK_OPEN, FTUE_STARTER_PACK_TAP, WHATS_YOUR_FAV_TEAM_PAGE,
        PURCHASE_COMMON_FLOW_PAGE, RUNNING_CONTROL_PAGE, TOURNAMENT_FIXTURE_PAGE, GUEST_USER_LOGIN_DETAILS,
        NETWORK_CALLBACK_WAIT, MAIN_MENU_PAGE, PROMOTION_POPUP_PAGE, QUICK_MATCH_PAGE, MAILBOX_PAGE, LOGIN_PAGE,
        CROSS_PROMOTION_PAGE, DataSync, MULTIPLAYER, MULTIPLAYER_TEAM_SELECT_PAGE, NAME_YOUR_TEAM_PAGE,
        ONLY_BATTING_REWARD_POPUP, ONLY_BATTING_TOURNAMENT_MAP_PAGE, OPPONENT_SELECTION_AND_LOCATION_PAGE,
        PAUSE_PAGE, BOWLING_CONTROL_PAGE, PLAYERCARD_SCENE, PROFILE_LATEST_NEW_WIREFRAME, REMOVE_ADS,
        SCENE_LOADING, SCREEN_RESOLUTION_CHECK_POPUP, SKIP, STADIUM_VIEW_PAGE, SUPERSTAR_OF_THE_DAY,
        FTUE_BATTING, FTUE_BOWLING, FTUE_TEAMMANAGEMENT, HOW_TO_PLAY, PRACTICE_NETS_SETTINGS_PAGE,
        WORLD_TOUR_PROGRESSION_TEAM_SELECT_PAGE, WORLD_TOUR_PROGRESSION_TROPHY_FIXTURES_PAGE,
        WORLD_TOUR_PROGRESSION_TROPHY_SELECT_PAGE, YOU_LOST_YOU_WIN_INGAME_PAGE, WORLD_TOUR_CUP_RESULTS_PAGE,
    }

    /// <summary>What CUIManager.AddPage calls once the page is shown and started, with the page.</summary>
    public delegate void OnDownloadCompleteCallBack(CUIPage aPage);

    /// <summary>Id this page is kept under; set by Initialize or, for pages that do not set it, in the scene.</summary>
    public EUIPageId m_PageId;

    /// <summary>Set by CUIManager.AddPage; DownloadingComplete calls it.</summary>
    public OnDownloadCompleteCallBack callBack;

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
        Initialize();
        if (CUIManager.Instance == null)
        {
            Debug.LogWarning("CUIPage " + m_PageId + " woke before CUIManager; it is not available");
            return;
        }
        // A page woken later under the same id (a reloaded scene, a fallback) replaces the old one.
        CUIManager.Instance.AvailableUIPageDictionary[m_PageId] = this;
    }

    /// <summary>Runs when the page wakes, before it is made available; pages set m_PageId here.</summary>
    public virtual void Initialize()
    {
    }

    /// <summary>Builds the page's repeated content ahead of use; InstantiatePage runs it.</summary>
    public virtual void Instantiations()
    {
    }

    /// <summary>Called by CUIManager.ReadyInstantiationForAllPages, one page a frame.</summary>
    public void InstantiatePage()
    {
        Instantiations();
    }

    /// <summary>Makes the page's object active.</summary>
    public void ShowPage()
    {
        gameObject.SetActive(true);
    }

    /// <summary>Makes the page's object inactive.</summary>
    public void HidePage()
    {
        gameObject.SetActive(false);
    }

    /// <summary>Calls back whoever asked CUIManager for this page, if anyone did.</summary>
    public void DownloadingComplete()
    {
        if (callBack != null)
        {
            callBack(this);
        }
    }
}
