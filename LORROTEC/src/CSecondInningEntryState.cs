/*
 * Game state entered between innings. It records the inning start time for the user's role. It
 * then either picks a bowler at once or marks both order selections as inning start and shows a
 * selection screen. A batsmen or bowler pick fills the striker, non-striker and bowler ids in the
 * user and opponent match data and sets up the other side automatically. It then switches to
 * gameplay. Leaving hides the selection page that matches the batting flag.
 */
using UnityEngine;

public class CSecondInningEntryState : CGameState
{
    #region Public Functions

    public CSecondInningEntryState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.SECOND_INNING_ENTRY_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        CGameSettings.m_AfterScoreCard = false;

        CDataWDS.OnFirstInningComplete();

        //player timing set here
        if (CGameSettings.IsPlayerBatting)
        {
            // Stored as a string of seconds since startup, in the batting or the bowling slot
            // depending on the user's role.
            CGameSettings.playerinningTimimgBatting = Time.realtimeSinceStartup.ToString();
        }
        else
        {
            CGameSettings.playerinningTimimgBowling = Time.realtimeSinceStartup.ToString();
        }


        // Once the batting tutorial's BattingEnd step is complete, no screen is shown and the
        // first player in the user's team list becomes the bowler at once.
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting,
                                     CFTUEManager.eFTUEState.BattingEnd, CFTUEManager.eFTUEStateStatus.Complete))
        {
            BowlerSelected(CGameModuleHandler.Instance.MatchScoreManager.m_UserMatchData.
                                                            m_TeamData[0].ModelPlayer.m_iID);
        }
        else
        {
            CGameSettings.m_BattingOrderSelection =
                CGameSettings.EOrderSelectionLocation.INNING_START;
            CGameSettings.m_BowlingOrderSelection =
                CGameSettings.EOrderSelectionLocation.INNING_START;
            SetUI();
        }

        GameFSM.SetIsInGameCameraSwitched();
    }

    public override void OnExit()
    {

        base.OnExit();
        destroyUI();
    }

    /// <summary>
    /// A batting user gets the batting selection page. A bowling user who has played the tutorial
    /// gets the bowling order page, which is built, filled with the user's match data and set to
    /// call BowlerSelected on a pick. Otherwise the first listed player bowls with no screen. The
    /// pause button is hidden only when a page is shown.
    /// </summary>
    private void SetUI()
    {
        if (CGameSettings.IsPlayerBatting)
        {
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BattingSelection_PAGE);
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
        }
        else if (CGameSettings.m_userPlayedTutorial)
        {
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
            // The explicit cast throws if the page registered under this id is not a
            // CNewBowlingSelectionPage.
            CNewBowlingSelectionPage page = 
                (CNewBowlingSelectionPage)
                RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
            page.Instantiations();
            page.FillData(CGameModuleHandler.Instance.MatchScoreManager.m_UserMatchData,
                                     BowlerSelected);
        }
        else
        {
            BowlerSelected(CGameModuleHandler.Instance.MatchScoreManager.m_UserMatchData.
                                                                m_TeamData[0].ModelPlayer.m_iID);
        }
    }

    private void OnBattingSelectionPageCreated(CUIPage page)
    {
        CBattingSelectionPage batting_page = page as CBattingSelectionPage;
        batting_page.CreateBattingSelectionPlayersGrid(BatsmanSelected);

        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, 
                                                CFTUEManager.eFTUEState.WorldTourSelectBowler,
                                                CFTUEManager.eFTUEStateStatus.Complete))
        {
            GameFSM.FTUEManager.EventRaiseForShow();
        }
    }

    /// <summary>
    /// Unpacks the new batting page's striker and non-striker list indexes into the overload below.
    /// </summary>
    public void BatsmanSelected(CNewBattingSelection page)
    {
        BatsmanSelected(page.strikerIndex, page.NonstrikerIndex);
    }

    /// <summary>
    /// The arguments are positions in the user's m_TeamData list, not player ids, and each is
    /// mapped to that player's id; for example, 0 and 1 make the first two listed players striker
    /// and non-striker. The opponent team is then sorted by bowling data, and the bowling AI picks
    /// its bowler before gameplay starts.
    /// </summary>
    private void BatsmanSelected(int aStrikerIndexInList, int aNonStrikerIndexInList)
    {
        //WC fwalkthrough - tap on player card in batting order selection
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch,
            CFTUEManager.eFTUEState.WorldTourBattingOrder, CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }

        GameModuleHandler.MatchScoreManager.m_UserMatchData.CurrentStrikerId =
            GameModuleHandler.MatchScoreManager.
            m_UserMatchData.m_TeamData[aStrikerIndexInList].ModelPlayer.m_iID;
        GameModuleHandler.MatchScoreManager.m_UserMatchData.CurrentNonStrikerId =
            GameModuleHandler.MatchScoreManager.
            m_UserMatchData.m_TeamData[aNonStrikerIndexInList].ModelPlayer.m_iID;

        GameModuleHandler.BowlingModuleHandler.SortTeamByBowlingData(GameModuleHandler.MatchScoreManager.m_OpponentMatchData);
        GameModuleHandler.BowlingModuleHandler.BowlingAI.GetAIBowlerSelection(GameModuleHandler.MatchScoreManager.m_OpponentMatchData);

        MBSingleton<CSceneLoadingHandler>.Instance.SwitchToGamePlay();

    }

    public void OnBowlingSelectionPageCreated(CUIPage aPage)
    {
        CBowlingSelectionPage newPage = aPage as CBowlingSelectionPage;
        newPage.FillData(CGameModuleHandler.Instance.MatchScoreManager.m_UserMatchData,
            BowlerSelected);

        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch,
            CFTUEManager.eFTUEState.WorldTourSelectTeamForMatch, CFTUEManager.eFTUEStateStatus.Complete))
        {
            GameFSM.FTUEManager.EventRaiseForShow();
        }
    }

    /// <summary>
    /// Stores the given player id as the user's bowler. The opponent team is sorted by batting
    /// data, and its first two entries become striker and non-striker. For each of these three
    /// players, a bowling or batting index that still equals 12 is set by calling SetBowlingIndex
    /// or SetBattingIndex with that player's id.
    /// </summary>
    public void BowlerSelected(int aId)
    {
        //WC fwalkthrough - tap on player card in bowling selection
        if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch,
            CFTUEManager.eFTUEState.WorldTourSelectBowler, CFTUEManager.eFTUEStateStatus.Executing))
        {
            GameFSM.FTUEManager.EventRaiseForRemoval();
        }

        GameModuleHandler.MatchScoreManager.m_UserMatchData.m_CurrentBowlerId = aId;
        CTeamDataVO matchData =
             GameModuleHandler.MatchScoreManager.m_UserMatchData.GetPlayerByID(GameModuleHandler.MatchScoreManager.m_UserMatchData.m_CurrentBowlerId);
        if (matchData.m_BowlingIndex == 12)
        {
            GameModuleHandler.MatchScoreManager.m_UserMatchData.SetBowlingIndex(
                GameModuleHandler.MatchScoreManager.m_UserMatchData.m_CurrentBowlerId);
        }

        // The sort must run before m_TeamData[0] and [1] are read, because those positions decide
        // the opponent's opening pair.
        GameModuleHandler.BatsmanModuleHandler.SortTeamByBattingData(GameModuleHandler.MatchScoreManager.m_OpponentMatchData);

        GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentStrikerId =
             GameModuleHandler.MatchScoreManager.m_OpponentMatchData.m_TeamData[0].ModelPlayer.m_iID;
        CTeamDataVO matchDataStriker =
             GameModuleHandler.MatchScoreManager.m_OpponentMatchData.GetPlayerByID(GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentStrikerId);
        if (matchDataStriker.m_BattingIndex == 12)
        {
            GameModuleHandler.MatchScoreManager.m_OpponentMatchData.SetBattingIndex(
                GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentStrikerId);
        }

        GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentNonStrikerId =
             GameModuleHandler.MatchScoreManager.m_OpponentMatchData.m_TeamData[1].ModelPlayer.m_iID;
        CTeamDataVO matchDataNonStriker =
             GameModuleHandler.MatchScoreManager.m_OpponentMatchData.GetPlayerByID(GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentNonStrikerId);
        if (matchDataNonStriker.m_BattingIndex == 12)
        {
            GameModuleHandler.MatchScoreManager.m_OpponentMatchData.SetBattingIndex(
                GameModuleHandler.MatchScoreManager.m_OpponentMatchData.CurrentNonStrikerId);
        }

        MBSingleton<CSceneLoadingHandler>.Instance.SwitchToGamePlay();
    }

    private void destroyUI()
    {
        // The page is chosen by the batting flag at exit time, mirroring the batting and bowling
        // split that SetUI made on entry.
        if (CGameSettings.IsPlayerBatting)
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BattingSelection_PAGE);
        }
        else
        {
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BOWLING_ORDER_SELECTION_PAGE);
        }
    }

    #endregion
}
