using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The menu screens and services from the started game: only batting's map from the
/// favourite team, the nets, multiplayer and the leaderboard with no server, the objectives,
/// achievements, mailbox, profile, credits, promotions and stadium view, and the phone build's
/// sign-in pages against the accounts kept on this machine. The first commit opens none of these
/// from the main menu's buttons; each is entered through the game state its own code opens it in.
/// </summary>
public class MenuServicesTests : IDisposable
{
    private readonly ITestOutputHelper m_output;
    private readonly CMatchDriver m_driver = new CMatchDriver();

    public MenuServicesTests(ITestOutputHelper a_output)
    {
        m_output = a_output;
    }

    public void Dispose()
    {
        // The switch and the signed-up user outlive the test (the user manager outlives a reset).
        CDebugSettings.Instance.RunningForPCBuild = true;
        Singleton<UserManager>.Instance.IsNewUser = false;
        m_driver.Dump(m_output);
    }

    /// <summary>The game started at the main menu (or, in the phone build, at its sign-in), entered into the state given.</summary>
    private CGameFSM Start(CGameState.StateEvents? a_eState = null, bool a_bPCBuild = true)
    {
        CDebugSettings.Instance.RunningForPCBuild = a_bPCBuild;
        m_driver.StartAtMainMenu();
        if (a_eState != null)
        {
            CGameFSM.Instance.TransitionTo(a_eState.Value);
        }
        return CGameFSM.Instance;
    }

    private static string Status(COnlyBattingTournamentMapPage a_map, int a_iLevel)
    {
        return a_map.CountryIcons[a_iLevel].FindComponentsInChildren<UILabel>("CurrentStatus").text;
    }

    // ---- Only batting

    /// <summary>
    /// The favourite country picked opens the map; unbought, its first country is refused; bought
    /// (the test's own approval), a locked level is not played and the first is, the chase offering
    /// the country's eleven as openers; its win, recorded as the result state records it, opens the
    /// next country when the map opens again after the match.
    /// </summary>
    [Fact]
    public void AnOnlyBattingLevelIsPlayedOnlyBoughtAndAWinOpensTheNextCountry()
    {
        CGameFSM l_fsm = Start(CGameState.StateEvents.FAV_TEAM_SELECTION_STATE);
        CMatchDriver.Page<CFavTeamSelectionPage>(CUIPage.EUIPageId.WHATS_YOUR_FAV_TEAM_PAGE).OnTeamSelected(1);
        COnlyBattingTournamentMapPage l_map = CMatchDriver.Page<COnlyBattingTournamentMapPage>(CUIPage.EUIPageId.ONLY_BATTING_TOURNAMENT_MAP_PAGE);
        Assert.Equal(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal("Not Played", Status(l_map, 0));
        Assert.False(l_fsm.m_IsOnlyBattingPurchased);

        l_map.OnPlayButtonClicked();
        Assert.Equal(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal("Buy Only Batting in the store to play it.", CMatchDriver.Page<CGenericPopupPage>(CUIPage.EUIPageId.GENERIC_POPUP).m_lblMessage.text);
        l_fsm.m_IsOnlyBattingPurchased = true;
        l_map.EnterMatch(l_map.CountryIcons[1].transform);
        l_map.OnPlayButtonClicked();
        Assert.Equal(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE, l_fsm.CurrentState.m_stateEvent);
        l_map.EnterMatch(l_map.CountryIcons[0].transform);
        l_map.OnPlayButtonClicked();

        Assert.Equal(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal(new object[] { 1, 13, "UAE" }, new object[] { l_fsm.MatchScoreManager.m_UserMatchData.m_TeamId,
            l_fsm.MatchScoreManager.m_OpponentMatchData.m_TeamId, l_fsm.MatchScoreManager.m_OpponentMatchData.m_TeamFullName });
        CNewBattingSelection l_openers = (CNewBattingSelection)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BattingSelection_PAGE);
        Assert.True(l_openers.Active);
        Assert.Equal(l_fsm.TeamData.GetTeamByID(1).m_lstOfIDPlayer.ConvertAll(a_player => a_player.m_strPlayerName),
            l_openers.m_lstOfBatsmanStrips.ConvertAll(a_strip => a_strip.GetComponent<CBatsmanStrip>().m_strPlayerName));
        l_fsm.RecordOnlyBattingResult(CWorldTourTeam.EMatchStatus.WIN);
        l_fsm.TransitionTo(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);

        l_map = CMatchDriver.Page<COnlyBattingTournamentMapPage>(CUIPage.EUIPageId.ONLY_BATTING_TOURNAMENT_MAP_PAGE);
        Assert.Equal(1, l_fsm.m_OnlyBattingLevel);
        Assert.Equal(new[] { "Played", "Not Played" }, new[] { Status(l_map, 0), Status(l_map, 1) });
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Theory]
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, 3, 3, 4)]
    [InlineData(CWorldTourTeam.EMatchStatus.LOSE, 3, 3, 3)]
    [InlineData(CWorldTourTeam.EMatchStatus.DRAW, 3, 3, 3)]
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, 1, 3, 3)]     // a level already won, replayed
    [InlineData(CWorldTourTeam.EMatchStatus.WIN, 13, 13, 13)]  // the map's last country
    public void OnlyAWinAtTheLevelReachedOpensTheNext(CWorldTourTeam.EMatchStatus a_eResult, int a_iPlayed, int a_iLevel, int a_iLevelAfter)
    {
        CGameFSM l_fsm = Start();
        PlayerPrefs.SetInt(CGameFSM.ONLY_BATTING_LEVEL_KEY, a_iLevel);
        PlayerPrefs.SetInt("rmobTeamLevel", a_iPlayed);

        l_fsm.RecordOnlyBattingResult(a_eResult);

        Assert.Equal(a_iLevelAfter, l_fsm.m_OnlyBattingLevel);
        Assert.Equal(a_iLevelAfter, PlayerPrefs.GetInt(CGameFSM.ONLY_BATTING_LEVEL_KEY));
    }

    /// <summary>Each country of the map, all open, is chased as an eleven of its own in the team table.</summary>
    [Fact]
    public void EachCountryOfTheMapIsAnElevenOfTheTeamTable()
    {
        CGameFSM l_fsm = Start();
        PlayerPrefs.SetInt(CGameFSM.ONLY_BATTING_LEVEL_KEY, COnlyBatsCountrySettings.SouthAfrica_Level);
        l_fsm.m_IsOnlyBattingPurchased = true;
        string[] l_arrTeams = { "UAE", "SCOTLAND", "IRELAND", "AFGHANISTAN", "ZIMBABWE", "BANGLADESH", "WEST INDIES", "NEW ZEALAND",
            "PAKISTAN", "ENGLAND", "SRI LANKA", "INDIA", "AUSTRALIA", "SOUTH AFRICA" };
        for (int i = 0; i < l_arrTeams.Length; i++)
        {
            l_fsm.TransitionTo(CGameState.StateEvents.FAV_TEAM_SELECTION_STATE);
            CMatchDriver.Page<CFavTeamSelectionPage>(CUIPage.EUIPageId.WHATS_YOUR_FAV_TEAM_PAGE).OnTeamSelected(3);
            COnlyBattingTournamentMapPage l_map = CMatchDriver.Page<COnlyBattingTournamentMapPage>(CUIPage.EUIPageId.ONLY_BATTING_TOURNAMENT_MAP_PAGE);
            l_map.EnterMatch(l_map.CountryIcons[i].transform);
            l_map.OnPlayButtonClicked();

            CMatchDataVO l_opponent = l_fsm.MatchScoreManager.m_OpponentMatchData;
            Assert.Equal(new object[] { l_arrTeams[i], 11 }, new object[] { l_opponent.m_TeamFullName, l_opponent.m_TeamData.Count });
            Assert.All(l_opponent.m_TeamData, a_player => Assert.Equal(l_opponent.m_TeamId, l_fsm.TeamData.GetTeamByPlayerID(a_player.ModelPlayer.m_iID).m_iID));
            Assert.Equal("NEW ZEALAND", l_fsm.MatchScoreManager.m_UserMatchData.m_TeamFullName);
        }
        Assert.Empty(m_driver.m_lstExceptions);
    }

    // ---- The nets

    /// <summary>
    /// The nets settings page picks the nets bowler's team; play loads the stadium, where that
    /// team's best bowler comes in and the user bats or bowls; a batting user's tap sends the bowler in.
    /// </summary>
    [Theory]
    [InlineData(true, CInGameState.StateEvents.BattingControlState)]
    [InlineData(false, CInGameState.StateEvents.BowlingControlState)]
    public void TheNetsSettingsLoadTheStadiumWithTheChosenTeamsBowler(bool a_bBatting, CInGameState.StateEvents a_eControl)
    {
        CGameFSM l_fsm = Start(CGameState.StateEvents.PRACTICE_NETS_SETTINGS_PAGE_STATE);
        CPracticeNetsSettingsPage l_page = CMatchDriver.Page<CPracticeNetsSettingsPage>(CUIPage.EUIPageId.PRACTICE_NETS_SETTINGS_PAGE);
        Assert.True(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.PRACTICE_NETS_SETTINGS_PAGE));
        l_page.OnTeamSelected(40003);
        l_page.OnPlayClicked(a_bBatting);
        CGameModuleHandler l_game = CGameModuleHandler.Instance;
        Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == a_eControl, 900));
        if (a_bBatting)
        {
            ((CNewBattingControlPage)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BATTING_CONTROL_PAGE)).OnTapToContinueClicked();
            Assert.True(m_driver.RunUntil(() => l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState != null
                && l_game.BowlingModuleHandler.m_BowlerFSM.CurrentState.m_StateEvent == CBowlingState.EStateEvents.BowlingRunupState, 300));
        }

        Assert.Empty(m_driver.m_lstExceptions);
        Assert.Equal(CGameFSM.EGameMode.Nets, l_fsm.CurrentGameMode);
        Assert.Equal(CGameState.StateEvents.MULTI_PLAYER_LOADING_TO_GAME, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal(l_fsm.GetBowlerModelForNets().m_iID, l_game.BowlingModuleHandler.Bowler.IGPlayer.m_iID);
        Assert.Equal(40003, l_fsm.TeamData.GetTeamByPlayerID(l_game.BowlingModuleHandler.Bowler.IGPlayer.m_iID).m_iID);
    }

    // ---- Multiplayer and the leaderboard, no server

    /// <summary>
    /// The multiplayer page lists no challengers and goes back to the main menu; the league's
    /// records and the user's rank for the reward summary come back absent.
    /// </summary>
    [Fact]
    public void MultiplayerAndTheLeaderboardFindNothingWithoutAServer()
    {
        CGameFSM l_fsm = Start(CGameState.StateEvents.MULTI_PLAYER_MAIN_MENU_STATE);
        Assert.True(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.MULTIPLAYER));
        m_driver.RunUntil(() => false, 30);
        Assert.Empty(CMultiplayerChallengersList.Instance.M_ListOfStrips ?? new System.Collections.Generic.List<CChallengersInfo>());
        l_fsm.OnMultiplayerBackButtonClick();
        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.MULTIPLAYER));

        LeagueRewardHandler l_handler = LeagueRewardHandler.Instance;
        l_handler.m_iLastLeagueRank = 3;
        l_handler.m_iRecordCount = 9;
        CMultiplayerLeaderboard.Instance.SetLastLeagueName("League7");
        m_driver.RunUntil(() => false, 3);
        Assert.Equal(0, l_handler.m_iRecordCount);
        CMultiplayerLeaderboard.Instance.GetRankForRewardSummary();
        m_driver.RunUntil(() => false, 3);
        Assert.Equal(3, l_handler.m_iLastLeagueRank);    // asked after two seconds
        m_driver.RunUntil(() => l_handler.m_iLastLeagueRank == -1, 400);

        Assert.Equal(-1, l_handler.m_iLastLeagueRank);
        Assert.Equal(LeagueRewardHandler.rewardHandlerState.none, l_handler.CurrentState);
        Assert.Equal(-99, CMultiplayerLeaderboard.m_UserRank);
        Assert.Empty(m_driver.m_lstExceptions);
    }

    // ---- The menu screens

    [Theory]
    [InlineData(CGameState.StateEvents.DAILY_OBJECTIVE_STATE, CUIPage.EUIPageId.DAILY_OBJECTIVE_PAGE)]
    [InlineData(CGameState.StateEvents.ACHIEVEMENTS_STATE, CUIPage.EUIPageId.ACHIEVEMENTS_PAGE)]
    [InlineData(CGameState.StateEvents.MAILBOX_STATE, CUIPage.EUIPageId.MAILBOX_PAGE)]
    [InlineData(CGameState.StateEvents.PROFILE_STATE, CUIPage.EUIPageId.PROFILE_LATEST_NEW_WIREFRAME)]
    [InlineData(CGameState.StateEvents.CREDITS_AND_INFO_STATE, CUIPage.EUIPageId.CREDITS_INFO_PAGE)]
    public void EachMenuScreenOpensAndItsBackGoesToTheMainMenu(CGameState.StateEvents a_eState, CUIPage.EUIPageId a_ePage)
    {
        CGameFSM l_fsm = Start(a_eState);
        CUIPage l_page = CUIManager.Instance.GetPageByEnum(a_ePage);
        Assert.True(l_fsm.GameUIManager.IsPageActive(a_ePage));

        l_page.GetType().GetMethod("OnBackClicked").Invoke(l_page, null);

        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_fsm.GameUIManager.IsPageActive(a_ePage));
        Assert.Empty(m_driver.m_lstExceptions);
    }

    /// <summary>The objectives show each objective's progress and reward; the achievements count each event ever reached.</summary>
    [Fact]
    public void TheObjectivesAndAchievementsShowEachEventsProgress()
    {
        CGameFSM l_fsm = Start();
        CUserProfileRC.Instance.UserObjectivesData = new CObjectiveAndAchievementSaveData();
        CAchievementAndObjectiveManager.Instance = null;
        CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.FacebookConnection);
        for (int i = 0; i < 25; i++)
        {
            CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.PerBall, null);
        }
        l_fsm.SetObjectiveAfterMatch();

        l_fsm.TransitionTo(CGameState.StateEvents.DAILY_OBJECTIVE_STATE);
        CDailyObjectivePage l_page = CMatchDriver.Page<CDailyObjectivePage>(CUIPage.EUIPageId.DAILY_OBJECTIVE_PAGE);
        Assert.Equal(new[] { "PerBall x60", "FacebookConnection x1", "" }, l_page.m_lstObjectiveTexts.ConvertAll(a_label => a_label.text));
        Assert.Equal(new[] { "25/60", "DONE", "" }, l_page.m_lstObjectiveProgress.ConvertAll(a_label => a_label.text));
        Assert.Equal(new[] { "500", "1000", "" }, l_page.m_lstObjectiveRewards.ConvertAll(a_label => a_label.text));
        l_fsm.TransitionTo(CGameState.StateEvents.ACHIEVEMENTS_STATE);

        Assert.Equal(new[] { "PerBall: 25", "FacebookConnection: 1" },
            CMatchDriver.Page<CAchievementsPage>(CUIPage.EUIPageId.ACHIEVEMENTS_PAGE).m_lstAchievementTexts.ConvertAll(a_label => a_label.text));
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Theory]
    [InlineData(false, 60, 500)]
    [InlineData(true, 0, 0)]
    public void AMatchsBallsCountWhenItEndsAndNotWhenItIsQuit(bool a_bQuit, int a_iProgress, int a_iReward)
    {
        CGameFSM l_fsm = Start();
        CUserProfileRC.Instance.UserObjectivesData = new CObjectiveAndAchievementSaveData();
        CAchievementAndObjectiveManager.Instance = null;
        int l_iCoins = CGameSettings.GetUserCurrency();

        for (int i = 0; i < 70; i++)
        {
            CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.PerBall, null);
        }
        if (a_bQuit)
        {
            CAchievementAndObjectiveManager.Instance.InterruptMatchAndObjectives();
        }
        l_fsm.SetObjectiveAfterMatch();

        Assert.Equal(a_iProgress, CAchievementAndObjectiveManager.Instance.GetProgress(0));
        Assert.Equal(l_iCoins + a_iReward, CGameSettings.GetUserCurrency());
    }

    [Fact]
    public void AGiftCardCollectedFromTheMailboxJoinsTheInventoryAndTheSquad()
    {
        CGameFSM l_fsm = Start();
        CUserInventory l_inventory = l_fsm.UserInventory;
        l_inventory.PendingGiftCards = CPendingGiftCards.FromString("40102;40113;");
        int l_iCards = l_inventory.GetInventoryItemCount();
        CGameSettings.SetPlayerOwn(40102, false);

        l_fsm.TransitionTo(CGameState.StateEvents.MAILBOX_STATE);
        CMailBoxPage l_page = CMatchDriver.Page<CMailBoxPage>(CUIPage.EUIPageId.MAILBOX_PAGE);
        Assert.Equal(l_fsm.PlayerData.GetPlayerData(40113).m_strPlayerName, l_page.m_lstCardNames[1].text);
        l_page.OnCollectClicked(0);

        Assert.Equal(new[] { 40113 }, l_inventory.PendingGiftCards.m_lstPlayerIds);
        Assert.Equal(l_iCards + 1, l_inventory.GetInventoryItemCount());
        Assert.Equal(40102, l_inventory.Inventory.m_lstItems[l_iCards].m_iPlayerId);
        Assert.True(CGameSettings.GetPlayerOwn(40102));
        Assert.Equal(new[] { l_fsm.PlayerData.GetPlayerData(40113).m_strPlayerName, "" }, l_page.m_lstCardNames.GetRange(0, 2).ConvertAll(a_label => a_label.text));
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Theory]
    [InlineData(CGameState.StateEvents.MAINMENU_STATE, CGameState.StateEvents.MAINMENU_STATE)]
    [InlineData(CGameState.StateEvents.ACHIEVEMENTS_STATE, CGameState.StateEvents.MAINMENU_STATE)]
    public void TheProfileShowsTheTeamAndGoesBackWhereItWasOpenedExceptToAchievements(CGameState.StateEvents a_eFrom, CGameState.StateEvents a_eBackTo)
    {
        CGameFSM l_fsm = Start(a_eFrom);
        CGameSettings.UserTeamName = "Riverside";
        CGameSettings.SetUserCurrency(1234 - CGameSettings.GetUserCurrency());

        l_fsm.TransitionTo(CGameState.StateEvents.PROFILE_STATE);
        CProfilePage l_page = CMatchDriver.Page<CProfilePage>(CUIPage.EUIPageId.PROFILE_LATEST_NEW_WIREFRAME);
        Assert.Equal(new[] { "Riverside", "1234" }, new[] { l_page.m_TeamName.text, l_page.m_Coins.text });
        l_page.OnBackClicked();

        Assert.Equal(a_eBackTo, l_fsm.CurrentState.m_stateEvent);
        Assert.False(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.PROFILE_LATEST_NEW_WIREFRAME));
        Assert.Empty(m_driver.m_lstExceptions);
    }

    /// <summary>
    /// Offline, the start-up's own step to the player's game mode (after loading) shows no
    /// promotion, even with a campaign running; the promotion state has nothing to show.
    /// </summary>
    [Fact]
    public void NoPromotionShowsOffline()
    {
        CGameFSM l_fsm = Start();
        l_fsm.m_promotionalValues = new CPromotionalPopupValues();
        l_fsm.m_promotionalValues.ReadFromJSONText(new JSON("{\"campaigns\":[{\"id\":\"5\",\"region\":\"IND\",\"startTime\":\"01/01/00,00:00:00\",\"endTime\":\"01/01/99,00:00:00\"}]}"));
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.NetworkLoading;

        l_fsm.TakeGameToCurrentGameMode();
        Assert.Equal(CGameState.StateEvents.MAINMENU_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Null(l_fsm.m_PromoValue);
        l_fsm.TransitionTo(CGameState.StateEvents.PROMOTION_POPUP_STATE);

        Assert.False(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.PROMOTION_POPUP_PAGE));
        Assert.Empty(m_driver.m_lstExceptions);
    }

    /// <summary>A quick match loaded into play; the stadium view shown there and skipped sends the batsmen in.</summary>
    [Fact]
    public void TheStadiumViewSkippedSendsTheBatsmenIn()
    {
        Start();
        m_driver.SetUpQuickMatchBatting();
        Assert.True(m_driver.RunUntil(() => CMatchDriver.InGameState == CInGameState.StateEvents.BattingControlState, 900));
        CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.StadiumViewState);
        Assert.True(CUIManager.Instance.IsPageActive(CUIPage.EUIPageId.STADIUM_VIEW_PAGE));

        CMatchDriver.Page<CStadiumViewPage>(CUIPage.EUIPageId.STADIUM_VIEW_PAGE).SendMessage("OnClickSkip");

        Assert.Equal(CInGameState.StateEvents.BattingEntryState, CMatchDriver.InGameState);
        Assert.False(CUIManager.Instance.IsPageActive(CUIPage.EUIPageId.STADIUM_VIEW_PAGE));
        Assert.Empty(m_driver.m_lstExceptions);
    }

    /// <summary>
    /// The main menu's earn-coins tile plays a rewarded video to its end, which pays 200,000 coins
    /// once; the tile then waits out its three hours, another tap paying nothing.
    /// </summary>
    [Fact]
    public void TheEarnCoinsTilePaysOnceThenWaitsForItsCooldown()
    {
        Start();
        CMainMenu l_menu = CMatchDriver.Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
        int l_iCoins = CGameSettings.GetUserCurrency();

        l_menu.OnClickADS();
        m_driver.RunUntil(() => false, 2);
        l_menu.OnClickADS();

        Assert.Equal(l_iCoins + 200000, CGameSettings.GetUserCurrency());
        Assert.False(l_menu.adAvailable);
        Assert.Equal("2:59", l_menu._adTimeHoursMins.text);
        Assert.Empty(m_driver.m_lstExceptions);
    }

    // ---- The phone build's sign-in

    /// <summary>
    /// The phone build starts at the login page; its create-account button opens the account page,
    /// which signs a new account in against the accounts on this machine, and its guest button a
    /// guest; the account is then signed into again with its password and refused with a wrong one.
    /// (The login page's own OK is refused offline: see OfflineTheLoginPageSignsNoOneIn.)
    /// </summary>
    [Fact]
    public void ThePhoneBuildSignsUpAndAGuestInAgainstTheAccountsOnThisMachine()
    {
        CGameFSM l_fsm = Start(null, false);
        UserManager l_users = Singleton<UserManager>.Instance;
        Assert.Equal(CGameState.StateEvents.LOGIN_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.True(l_fsm.GameUIManager.IsPageActive(CUIPage.EUIPageId.LOGIN_PAGE));
        l_fsm.OnLoginCreateAccountClicked();
        CCreateAccountPage l_page = CMatchDriver.Page<CCreateAccountPage>(CUIPage.EUIPageId.CREATE_ACCOUNT_PAGE);
        l_page.m_InputTeamName.value = "Riverside";
        l_page.m_InputEmail.value = "Me@Example.com";
        l_page.m_InputPassword.value = l_page.m_InputReenteredPassword.value = "s3cret";
        l_page.OnOkButtonClicked();
        m_driver.RunUntil(() => false, 2);
        Assert.Equal(new object[] { true, true, "me@example.com", "Riverside" }, new object[] { l_users.IsLoggedin, l_users.IsNewUser, l_users.UserName, CGameSettings.UserTeamName });

        l_page.OnGuestUserLogInClicked();
        m_driver.RunUntil(() => false, 2);
        Assert.Equal(new object[] { true, true, true }, new object[] { l_users.IsLoggedin, l_fsm.IsGuest, l_users.UserName.EndsWith("@guest.com") });
        l_users.LoginUsingShepHertz("me@example.com", "s3cret");
        m_driver.RunUntil(() => false, 2);

        Assert.Equal(new object[] { UserManager.ERROR_NONE, false, "me@example.com" }, new object[] { l_fsm.m_ErrorCodeLogin, l_users.IsNewUser, l_users.UserName });
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Theory]
    [InlineData("me@example.com", "wrong", UserManager.ERROR_WRONG_PASSWORD)]
    [InlineData("nobody@example.com", "s3cret", UserManager.ERROR_NO_SUCH_USER)]
    public void AWrongPasswordOrAnUnknownAccountTakesTheLoginErrorPath(string a_strEmail, string a_strPassword, int a_iError)
    {
        CGameFSM l_fsm = Start(CGameState.StateEvents.CREATE_ACCOUNT_STATE, false);
        l_fsm.OnCreateAccountOkClicked("Riverside", "me@example.com", "s3cret", "s3cret");
        m_driver.RunUntil(() => false, 2);
        l_fsm.TransitionTo(CGameState.StateEvents.LOGIN_STATE);
        l_fsm.ReinstantiateAllShephertzManager();

        Singleton<UserManager>.Instance.LoginUsingShepHertz(a_strEmail, a_strPassword);
        m_driver.RunUntil(() => false, 2);

        Assert.Equal(a_iError, l_fsm.m_ErrorCodeLogin);
        Assert.Equal("Yes", PlayerPrefs.GetString("issueOnLastLogin"));
        Assert.Contains(a_iError.ToString(), CMatchDriver.Page<CGenericPopupPage>(CUIPage.EUIPageId.GENERIC_POPUP).m_lblMessage.text);
        Assert.False(Singleton<UserManager>.Instance.IsLoggedin);
        l_fsm.OnCreateAccountOkClicked("Others", "ME@example.com", "two", "two");
        m_driver.RunUntil(() => false, 2);
        Assert.Equal(UserManager.ERROR_USER_EXISTS, l_fsm.m_RegisterUserErrorCode);
    }

    /// <summary>Offline, the login page's OK (the game's own sign-in with the saved account) tells the connection is lost and signs no one in.</summary>
    [Fact]
    public void OfflineTheLoginPageSignsNoOneIn()
    {
        CGameFSM l_fsm = Start(null, false);

        l_fsm.OnLoginOkClicked("me@example.com", "s3cret", true);

        Assert.False(Singleton<UserManager>.Instance.IsLoggedin);
        Assert.Equal("Online connection lost.", CMatchDriver.Page<CGenericPopupPage>(CUIPage.EUIPageId.GENERIC_POPUP).m_lblMessage.text);
        Assert.Empty(m_driver.m_lstExceptions);
    }
}
