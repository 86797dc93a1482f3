/*
 * Saves parts of a user's game data with StorageManager.UpdateGameCollection and reads them back
 * through CGameFSM.PostUserDataLoadedCallback. It then drives the pause menu and the team naming
 * through the machine's button handlers. NewGameFSM gives each test its own user name and deletes
 * that user's collection file under Application.persistentDataPath, so one test does not read
 * another's save. NewSession puts the machine back to first-run values between saving and loading,
 * so a value after the load that differs from those came from the save. NewPage and NewState set a
 * component's fields on an inactive object before activating it, because Unity runs Awake on
 * activation.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The user's game data saved by StorageManager.UpdateGameCollection and read back by the
/// start-up's loaders, and the pause menu's options, replay and quit.
/// </summary>
public class GameDataTests
{
    /// <summary>A game state registered under the event it is given.</summary>
    public class CGivenState : CGameState
    {
        /// <summary>
        /// Set by NewState before the object is activated, and copied into m_stateEvent by
        /// Initialize.
        /// </summary>
        public StateEvents m_eEvent;
        /// <summary>
        /// m_stateEvent is assigned after base.Initialize, so the given event is what the machine
        /// finds this state under, as the gameplay asserts below show.
        /// </summary>
        public override void Initialize() { base.Initialize(); m_stateEvent = m_eEvent; }
    }

    private static CGameFSM NewGameFSM(string a_strUser)
    {
        EngineLoop.Reset();
        new GameObject("RI_UIManager").AddComponent<RI_UIManager>();
        CGameFSM l_fsm = new GameObject("GameFSM").AddComponent<CGameFSM>();
        // The user manager and the machine are both given the test's user, and the file deleted
        // next carries the same name after an underscore.
        Singleton<UserManager>.Instance.UserName = a_strUser;
        l_fsm.LastLoggedInUser = a_strUser;
        // Deleting the file up front means a later load sees only what this test saved.
        File.Delete(Path.Combine(Application.persistentDataPath, StorageManager.m_GameSpecificUserDataCollection + "_" + a_strUser));
        return l_fsm;
    }

    /// <summary>A new session: the tours fresh from Resources, nothing bought, no world cup, one count left from before.</summary>
    private static void NewSession(CGameFSM a_fsm)
    {
        SerializedSave.DeleteFile("User_WorldTourData");
        SerializedSave.DeleteFile("User_WorldCupData");
        a_fsm.WorldTourData = CTourData.Load("User_WorldTourData", "Tour/WorldTour");
        a_fsm.WorldCupData = CTourData.Load("User_WorldCupData", "Tour/WorldCup");
        a_fsm.m_IsRemoveAdPurchased = false;
        // Nothing here ever saves this count, and the test checks it is still 7 after the load.
        a_fsm.m_QuickMatch_Over_2 = 7;
        a_fsm.m_QuickMatch_Over_5 = 0;
        a_fsm.WorldCup_PlayerTeamID = "-1";
        a_fsm.m_UserNoOfMatchecsPlayed = 0;
        // The five-over count lives in PlayerPrefs too, so it is reset there as well as on the
        // machine.
        PlayerPrefs.SetInt("QuickMatchMode_5", 0);
    }

    [Theory]
    [InlineData("worldtour")]
    [InlineData("worldcup")]
    [InlineData("quickmatch")]
    [InlineData("removeads")]
    public void SavedGameDataIsReadBack(string a_strPart)
    {
        // Each case gets its own user name, so the four saved files stay separate.
        CGameFSM l_fsm = NewGameFSM("saver-" + a_strPart);
        NewSession(l_fsm);
        StorageManager l_storage = Singleton<StorageManager>.Instance;
        // Each case changes one part of the data and saves only that part, using the
        // LoadUpdateNetworkCall value named for it.
        switch (a_strPart)
        {
            case "worldtour":
                CFixtures l_fixture = l_fsm.WorldTourData.Tour.m_lstOfSeason[0].m_lstOfFixtures[0];
                l_fixture.m_lstOfTeam[1].m_MatchStatus = CWorldTourTeam.EMatchStatus.WIN;
                l_fixture.m_lstOfTeam[1].m_winningTeamID = 6;
                l_fixture.m_lstOfTeam[1].m_RunRate = 1.25f;
                l_fixture.m_MatchPlayed = 1;
                l_fixture.UserPointForFixture = 2;
                l_fsm.WorldTourData.Tour.m_lstOfSeason[0].SeasonPointsEarned = 2;
                l_storage.UpdateGameCollection(LoadUpdateNetworkCall.UpdateUserWorldTourDataRC);
                break;
            case "worldcup":
                List<CFixtures> l_stages = l_fsm.WorldCupData.Tour.m_lstOfSeason[0].m_lstOfFixtures;
                // The last fixture of the world cup's first season is changed, so the save and
                // load must reach the end of that list and not only its start.
                l_stages[l_stages.Count - 1].m_lstOfTeam[0].m_MatchStatus = CWorldTourTeam.EMatchStatus.WIN;
                l_fsm.WorldCup_PlayerTeamID = "4";
                l_fsm.m_UserNoOfMatchecsPlayed = 9;
                l_storage.UpdateGameCollection(LoadUpdateNetworkCall.UpdateUserWorldCUPDataRC);
                break;
            case "quickmatch":
                // The count is put in PlayerPrefs before the save. NewSession then sets both
                // PlayerPrefs and m_QuickMatch_Over_5 to 0, yet after the load both hold 3.
                PlayerPrefs.SetInt("QuickMatchMode_5", 3);
                l_storage.UpdateGameCollection(LoadUpdateNetworkCall.UpdateUserQuickMatch_Over_5);
                break;
            case "removeads":
                l_fsm.m_IsRemoveAdPurchased = true;
                l_storage.UpdateGameCollection(LoadUpdateNetworkCall.UpdateUserRemoveAd);
                break;
        }

        // The next session reads it back as the start-up does offline, from this machine's file.
        NewSession(l_fsm);
        l_fsm.PostUserDataLoadedCallback(string.Empty, true);

        CFixtures l_loaded = l_fsm.WorldTourData.Tour.m_lstOfSeason[0].m_lstOfFixtures[0];
        bool l_bTour = a_strPart == "worldtour";
        // Every part not saved in this case must still hold its NewSession value. For example,
        // team 1's status stays NONE and its run rate 0 unless the world tour was the part saved.
        Assert.Equal(l_bTour ? CWorldTourTeam.EMatchStatus.WIN : CWorldTourTeam.EMatchStatus.NONE, l_loaded.m_lstOfTeam[1].m_MatchStatus);
        Assert.Equal(l_bTour ? 6 : 0, l_loaded.m_lstOfTeam[1].m_winningTeamID);
        Assert.Equal(l_bTour ? 1.25f : 0f, l_loaded.m_lstOfTeam[1].m_RunRate);
        Assert.Equal(l_bTour ? 2 : 0, l_loaded.UserPointForFixture);
        Assert.Equal(l_bTour ? 2 : 0, l_fsm.WorldTourData.Tour.m_lstOfSeason[0].SeasonPointsEarned);
        bool l_bCup = a_strPart == "worldcup";
        List<CFixtures> l_loadedStages = l_fsm.WorldCupData.Tour.m_lstOfSeason[0].m_lstOfFixtures;
        Assert.Equal(l_bCup, l_loadedStages[l_loadedStages.Count - 1].m_lstOfTeam[0].m_MatchStatus == CWorldTourTeam.EMatchStatus.WIN);
        Assert.Equal(l_bCup ? "4" : "-1", l_fsm.WorldCup_PlayerTeamID);
        Assert.Equal(l_bCup ? 9 : 0, l_fsm.m_UserNoOfMatchecsPlayed);
        Assert.Equal(a_strPart == "quickmatch" ? 3 : 0, l_fsm.m_QuickMatch_Over_5);
        Assert.Equal(a_strPart == "quickmatch" ? 3 : 0, PlayerPrefs.GetInt("QuickMatchMode_5"));
        Assert.Equal(a_strPart == "removeads", l_fsm.m_IsRemoveAdPurchased);
        // A count that was never saved keeps its value.
        Assert.Equal(7, l_fsm.m_QuickMatch_Over_2);
    }

    [Fact]
    public void TheObjectivesStorageAndAchievementsAreReadBack()
    {
        CGameFSM l_fsm = NewGameFSM("saver-objectives");
        // l_save is the profile's live object and the asserts read it after the load, so the
        // loader has to fill this same instance rather than put a new one in its place.
        CObjectiveAndAchievementSaveData l_save = CUserProfileRC.Instance.UserObjectivesData;
        l_save.m_lstDailyProgress = new List<int> { 3, 0, 12 };
        // The value a=b holds an equals sign and must come back unchanged.
        l_save.m_dicLocalStorage = new Dictionary<string, string> { { "streak", "4" }, { "last", "a=b" } };
        l_save.m_lstAchievements = new List<int> { 9, 1 };
        // Three separate calls save the daily progress, the local storage and the achievements,
        // one part each.
        Singleton<StorageManager>.Instance.UpdateGameCollection(LoadUpdateNetworkCall.UpdateUserDailyObjectives);
        Singleton<StorageManager>.Instance.UpdateGameCollection(LoadUpdateNetworkCall.UpdateUserLocalStoageRC);
        Singleton<StorageManager>.Instance.UpdateGameCollection(LoadUpdateNetworkCall.UpdateUserAchivementRC);
        // The in-memory lists are emptied after saving, so the values checked below can only come
        // from storage.
        l_save.m_lstDailyProgress = new List<int>();
        l_save.m_dicLocalStorage = new Dictionary<string, string>();
        l_save.m_lstAchievements = new List<int>();

        l_fsm.PostUserDataLoadedCallback(string.Empty, true);

        Assert.Equal(new[] { 3, 0, 12 }, l_save.m_lstDailyProgress);
        Assert.Equal("4", l_save.m_dicLocalStorage["streak"]);
        Assert.Equal("a=b", l_save.m_dicLocalStorage["last"]);
        Assert.Equal(new[] { 9, 1 }, l_save.m_lstAchievements);
    }

    private static RI_UIPage NewPage(RI_UIPage.EUIPageId a_eId)
    {
        // Unity does not run Awake for a component added to an inactive object, so m_PageId is set
        // first and the page wakes only when activated.
        GameObject l_go = new GameObject(a_eId.ToString());
        l_go.SetActive(false);
        l_go.AddComponent<RI_UIPage>().m_PageId = a_eId;
        l_go.SetActive(true);
        // It is switched off again so the page starts hidden. The lookup then returns the page the
        // manager registered under this ID.
        l_go.SetActive(false);
        return RI_UIManager.Instance.GetPagebyID(a_eId);
    }

    private static void NewState(CGameState.StateEvents a_eEvent)
    {
        GameObject l_go = new GameObject(a_eEvent.ToString());
        l_go.SetActive(false);
        // As in NewPage, the event is set before activation, so Awake runs with it already in
        // place.
        l_go.AddComponent<CGivenState>().m_eEvent = a_eEvent;
        l_go.SetActive(true);
    }

    [Fact]
    public void PauseMenuOptionsReturnReplayStartsAgainAndQuitLeaves()
    {
        CGameFSM l_fsm = NewGameFSM("pauser");
        l_fsm.m_TeamData = new CIGTeamData();
        foreach (int l_iTeam in new[] { 1, 2 })
        {
            List<CIGModelPlayer> l_players = new List<CIGModelPlayer>();
            for (int i = 0; i < 11; i++)
            {
                // IDs are team × 100 + index, so team 2's fourth player is 203.
                l_players.Add(new CIGModelPlayer { m_iID = l_iTeam * 100 + i, m_strPlayerName = "P" + i });
            }
            l_fsm.m_TeamData.ListOfTeams.Add(new CIGTeam { m_iID = l_iTeam, m_strTeamName = "TEAM" + l_iTeam, m_strScroeBoardName = "T" + l_iTeam, m_lstOfIDPlayer = l_players });
        }
        l_fsm.UserTeamID = 1;
        l_fsm.OppositionTeamID = 2;
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.QuickMatch;
        RI_UIPage l_pause = NewPage(RI_UIPage.EUIPageId.PAUSE_PAGE);
        RI_UIPage l_settings = NewPage(RI_UIPage.EUIPageId.SETTINGS_PAGE);
        NewState(CGameState.StateEvents.GAMEPLAY_STATE);
        NewState(CGameState.StateEvents.MAINMENU_STATE);
        // CTossState is added without a given event, and the replay check below finds it under
        // TOSS_STATE.
        new GameObject("Toss").AddComponent<CTossState>();
        l_fsm.TransitionTo(CGameState.StateEvents.GAMEPLAY_STATE);
        l_fsm.MatchScoreManager.InitialiseTeams();
        // A nonzero score makes the replay's reset visible, as 40 must become 0.
        l_fsm.MatchScoreManager.m_UserMatchData.m_TotalScore = 40;

        // Options open the settings over the paused match; their back returns to the pause menu.
        l_fsm.OnPauseButtonClicked();
        l_fsm.OnOptionsButtonClicked();
        Assert.True(l_settings.Active);
        Assert.False(l_pause.Active);
        l_fsm.onMenuSettingsBackClick();
        Assert.False(l_settings.Active);
        Assert.True(l_pause.Active);
        Assert.Equal(CGameState.StateEvents.GAMEPLAY_STATE, l_fsm.CurrentState.m_stateEvent);

        // Replay abandons the match and plays it again from the toss.
        l_fsm.OnReplayButtonClicked();
        Assert.Equal(CGameState.StateEvents.TOSS_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal(0, l_fsm.MatchScoreManager.m_UserMatchData.m_TotalScore);
        Assert.False(l_fsm.PauseGame);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(l_pause.Active);
        // Besides resetting the match, replay sets the static GameForceQuit flag on CGameSettings.
        Assert.True(CGameSettings.GameForceQuit);

        // Quit leaves for the main menu.
        l_fsm.TransitionTo(CGameState.StateEvents.GAMEPLAY_STATE);
        l_fsm.OnPauseButtonClicked();
        l_fsm.OnQuitToGameButtonClicked();
        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_fsm.PauseGame);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NamingTheTeamOpensTheWorldTourAndOnlyBattingBackGoesToTheMainMenu()
    {
        CGameFSM l_fsm = NewGameFSM("namer");
        NewState(CGameState.StateEvents.NAME_YOUR_TEAM_STATE);
        NewState(CGameState.StateEvents.WORLD_TOUR_TROPHY_SELECT_STATE);
        NewState(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);
        NewState(CGameState.StateEvents.MAINMENU_STATE);
        // The world tour mode is set before naming, and after naming m_CurrentTourData points at
        // WorldTourData itself.
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.WorldTour;
        // A player who has played the tutorial, entering the world tour.
        CGameSettings.SetUserPlayerTutorial(true);
        l_fsm.TransitionTo(CGameState.StateEvents.NAME_YOUR_TEAM_STATE);

        l_fsm.NameYourTeamNext("Riverside");
        Assert.Equal("Riverside", CUserProfileRC.Instance.RCProfileData.TeamName);
        Assert.Equal(CGameState.StateEvents.WORLD_TOUR_TROPHY_SELECT_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Same(l_fsm.WorldTourData, l_fsm.m_CurrentTourData);

        l_fsm.TransitionTo(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);
        // From the only-batting map, this back handler goes to the main menu rather than to any
        // earlier state.
        l_fsm.QuickMatcheBackButtonPressed();
        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
    }
}
