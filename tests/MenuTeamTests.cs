/*
 * Drives each menu by calling its page handlers directly and then checks the saved settings, the
 * state machine's current state and whether pages are active. Every test begins with Start, which
 * resets the shared squad, the eleven and the coin balance held by CGameSettings and
 * CGameFSM.Instance before anything is clicked. Some handlers switch state within the same call
 * and are asserted at once. Others switch only after a delayed press, so RunTo steps frames
 * through m_driver until the state is entered. Each test ends by asserting that the driver caught
 * no exceptions, and Dispose writes the driver's log to the test output.
 */
using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The team menus run from the main menu of the started game through its pages' own handlers:
/// team management and the eleven, the player and team upgrades and the fatigue refill, the live
/// scenarios, the tournament's fixtures, and the world tour.
/// </summary>
public class MenuTeamTests : IDisposable
{
    /// <summary>
    /// Sink for the driver's log, written once per test by Dispose.
    /// </summary>
    private readonly ITestOutputHelper m_output;
    /// <summary>
    /// A new driver for each test instance, so each test's frames, exceptions and log are its own.
    /// </summary>
    private readonly CMatchDriver m_driver = new CMatchDriver();

    /// <summary>
    /// The default eleven that Start marks as owned and playing, and the base that the swap and
    /// live-scenario tests copy and then edit.
    /// </summary>
    private static readonly int[] s_arrFirstEleven = { 40106, 40110, 40112, 40115, 40116, 40104, 40107, 40109, 40111, 40114, 40105 };

    public MenuTeamTests(ITestOutputHelper a_output)
    {
        m_output = a_output;
    }

    /// <summary>
    /// xUnit disposes the class after each test, so the driver's log is written even when an
    /// assertion has failed.
    /// </summary>
    public void Dispose()
    {
        m_driver.Dump(m_output);
    }

    /// <summary>
    /// The game started at the main menu with the squad: the eleven (the first eleven by default)
    /// owned and playing, the substitutes owned, the rest neither, shown on the main menu's strip;
    /// the user holding the coins.
    /// </summary>
    private CMainMenu Start(int a_iCoins = 0, int[] a_arrEleven = null, params int[] a_arrSubstitutes)
    {
        // The game is brought to the main menu first, so the squad and coins below overwrite
        // whatever that start loaded.
        m_driver.StartAtMainMenu();
        // A null eleven falls back to the default. The array is only read here, so callers that
        // edit it pass their own clone.
        a_arrEleven = a_arrEleven ?? s_arrFirstEleven;
        // Every player ID is rewritten, so players from an earlier test lose ownership unless they
        // are listed again. A substitute that is also in the eleven is simply owned and playing.
        foreach (int l_iID in CGameFSM.Instance.PlayerIds)
        {
            CGameSettings.SetPlayerOwn(l_iID, a_arrEleven.Contains(l_iID) || a_arrSubstitutes.Contains(l_iID));
            CGameSettings.SetPlayerPartofEleven(l_iID, a_arrEleven.Contains(l_iID));
        }
        // The balance is given the difference from what is already held, which the tests expect to
        // end at exactly a_iCoins. With 300 held and 5000 wanted, it is given 4700.
        CGameSettings.SetUserCurrency(a_iCoins - CGameSettings.GetUserCurrency());
        CMainMenu l_menu = CMatchDriver.Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE);
        // The strips are rebuilt so the main menu shows the eleven just written rather than the
        // one loaded at start.
        l_menu.setStrips();
        return l_menu;
    }

    /// <summary>Runs the frames a delayed button press takes, until the state is entered.</summary>
    private bool RunTo(CGameState.StateEvents a_eState)
    {
        // Polls the current state once per frame. The second argument bounds the frames run, and
        // the false result is what the callers' Assert.True reports.
        return m_driver.RunUntil(() => CGameFSM.Instance.CurrentState.m_stateEvent == a_eState, 100);
    }

    [Fact]
    public void ASubstituteIsSwappedIntoTheElevenFromTeamManagement()
    {
        // 40099 is the only substitute, so it is the one tile the swap can pick.
        CMainMenu l_menu = Start(0, null, 40099);
        l_menu.OnClickTeamManagement();
        Assert.True(RunTo(CGameState.StateEvents.TEAM_MANAGEMENT_STATE));
        CTeamManagement l_page = CMatchDriver.Page<CTeamManagement>(RI_UIPage.EUIPageId.TEAM_MANAGEMENT);
        Assert.Equal(11, l_page._playingEleven.Count);

        // Picking a tile in the eleven enters the swap state straight away, with no frames run,
        // and switches the list to the substitutes.
        l_page._playingEleven.Find(a_tile => a_tile.m_id == 40112).onClickSwap();
        Assert.Equal(CGameState.StateEvents.SWAP_PLAYER_STATE, CGameFSM.Instance.CurrentState.m_stateEvent);
        Assert.True(l_page.substitutesToggle.isOn);
        // Choosing the substitute completes the swap in the same call and returns to team
        // management.
        l_page._substitutes.Find(a_tile => a_tile.m_id == 40099).OnClickTile();

        Assert.Equal(CGameState.StateEvents.TEAM_MANAGEMENT_STATE, CGameFSM.Instance.CurrentState.m_stateEvent);
        Assert.True(CGameSettings.GetPlayerPartofEleven(40099));
        Assert.False(CGameSettings.GetPlayerPartofEleven(40112));
        // The flag records that the eleven changed.
        Assert.True(CGameFSM.Instance.teamChanged);
        Assert.Contains(l_page._playingEleven, a_tile => a_tile.m_id == 40099);
        l_page.onClickBack();
        Assert.True(RunTo(CGameState.StateEvents.MAINMENU_STATE));
        // Back on the main menu, the strips list the new eleven: the substitute is in and the
        // player swapped out is gone.
        Assert.Contains(l_menu._cPlayerOrderMainMenuRef, a_strip => a_strip.m_id == 40099);
        Assert.DoesNotContain(l_menu._cPlayerOrderMainMenuRef, a_strip => a_strip.m_id == 40112);
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Theory]
    [InlineData(40112, 40099, true)]    // an owned substitute for a player of the eleven
    [InlineData(40112, 40102, false)]   // a player not owned
    [InlineData(40112, 40110, false)]   // a player already in the eleven
    [InlineData(40099, 40102, false)]   // the player swapped out is not in the eleven
    [InlineData(40112, 40113, false)]   // a fifth overseas player
    [InlineData(40110, 40113, true)]    // an overseas player for an overseas player
    public void ASwapKeepsTheElevenWithinTheSquadsLimits(int a_iOut, int a_iIn, bool a_bSwapped)
    {
        // Cloned so the shared default eleven is not changed for later tests.
        int[] l_arrEleven = (int[])s_arrFirstEleven.Clone();
        l_arrEleven[Array.IndexOf(l_arrEleven, 40116)] = 40098;   // four overseas: 40098 40105 40110 40115
        // 40099 and 40113 are owned substitutes. 40102 is neither owned nor in the eleven, which
        // makes it the unowned case.
        Start(0, l_arrEleven, 40099, 40113);
        CGameFSM l_fsm = CGameFSM.Instance;
        l_fsm.ChangeToTeamManagement();
        // The swap state is entered directly with the player going out, skipping the page's tiles.
        l_fsm.ChangeToSwapPlayerState(a_iOut);

        // SwapIn is called on the state object itself and its result is compared with the case's
        // expectation.
        bool l_bSwapped = l_fsm.GetStateByTransitionEvent<CSwapPlayerState>(CGameState.StateEvents.SWAP_PLAYER_STATE).SwapIn(a_iIn);

        Assert.Equal(a_bSwapped, l_bSwapped);
        Assert.Equal(a_bSwapped, CGameSettings.GetPlayerPartofEleven(a_iIn) && !CGameSettings.GetPlayerPartofEleven(a_iOut));
        // Whether the swap is taken or refused, exactly eleven players stay marked as playing. A
        // refused swap changes neither flag.
        Assert.Equal(11, Array.FindAll(l_fsm.PlayerIds, CGameSettings.GetPlayerPartofEleven).Length);
        // A refused swap leaves the game in the swap state, while a completed one returns to team
        // management.
        Assert.Equal(a_bSwapped ? CGameState.StateEvents.TEAM_MANAGEMENT_STATE : CGameState.StateEvents.SWAP_PLAYER_STATE, l_fsm.CurrentState.m_stateEvent);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void APlayerUpgradedFromTheMainMenusStripIsPaidFromCoinsOrAsksForThem(bool a_bEnoughCoins)
    {
        CMainMenu l_menu = Start();
        // The first strip's player is the one upgraded, and the page must open on that same
        // player.
        CPlayerOrderMainMenu l_strip = l_menu._cPlayerOrderMainMenuRef[0];
        l_strip.onClickUpgrade();
        Assert.True(RunTo(CGameState.StateEvents.PLAYER_UPGRADE_STATE));
        CPlayerUpgradeManagement l_page = CMatchDriver.Page<CPlayerUpgradeManagement>(RI_UIPage.EUIPageId.PLAYER_UPGRADE_PAGE);
        int l_iBatting = CGameSettings.GetPlayerCurrentBTUpgrade(l_strip.m_id);
        Assert.Equal(l_strip.m_id, l_page.m_currentSelectedPlayerID);
        // Two presses stage two batting points. The cost is read only after staging, so it covers
        // both.
        l_page.onClickBattingUpgradePlus();
        l_page.onClickBattingUpgradePlus();
        int l_iCost = l_page.upgradeCost;
        Assert.True(l_iCost > 0);
        // The balance is set to exactly the cost, or one coin short.
        CGameSettings.SetUserCurrency((a_bEnoughCoins ? l_iCost : l_iCost - 1) - CGameSettings.GetUserCurrency());

        l_page.OnClickUpgradeButton();

        // With enough coins, batting rises by the two staged points and the balance falls to 0.
        // One coin short, nothing is bought and the balance stays at cost minus one.
        Assert.Equal(a_bEnoughCoins ? l_iBatting + 2 : l_iBatting, CGameSettings.GetPlayerCurrentBTUpgrade(l_strip.m_id));
        Assert.Equal(a_bEnoughCoins ? 0 : l_iCost - 1, CGameSettings.GetUserCurrency());
        // Being short opens the insufficient coins page rather than taking a partial payment.
        Assert.Equal(!a_bEnoughCoins, CMatchDriver.Page<RI_UIPage>(RI_UIPage.EUIPageId.INSUFFICIENT_COINS).Active);
        l_page.onClickBack();
        Assert.True(RunTo(CGameState.StateEvents.MAINMENU_STATE));
        Assert.Empty(m_driver.m_lstExceptions);
    }

    /// <summary>
    /// A player never upgraded, upgraded from the main menu's strip (batting +2, fielding +1):
    /// his skills rise from his starting ones, shown on the page reopened, and his level on the
    /// page and on the strip.
    /// </summary>
    [Fact]
    public void AnUpgradeFromTheMainMenuRaisesThePlayersSkillsAndLevel()
    {
        CPlayerOrderMainMenu l_strip = Start(4500000)._cPlayerOrderMainMenuRef[0];   // 40104: 65/30/53 at the start
        // The level on the strip before the upgrade.
        Assert.Equal("49", l_strip.m_PlayerOverValue.text);
        l_strip.onClickUpgrade();
        Assert.True(RunTo(CGameState.StateEvents.PLAYER_UPGRADE_STATE));
        CPlayerUpgradeManagement l_page = CMatchDriver.Page<CPlayerUpgradeManagement>(RI_UIPage.EUIPageId.PLAYER_UPGRADE_PAGE);
        // Batting +2 and fielding +1 take the commented 65/30/53 to 67/30/54, with bowling
        // unchanged at 30. 4500000 coins cover the cost.
        l_page.onClickBattingUpgradePlus();
        l_page.onClickBattingUpgradePlus();
        l_page.onClickFieldingUpgradePlus();

        l_page.OnClickUpgradeButton();

        Assert.Equal(new[] { 67, 30, 54 }, new[] { CGameSettings.GetPlayerCurrentBTUpgrade(l_strip.m_id), CGameSettings.GetPlayerCurrentBOUpgrade(l_strip.m_id), CGameSettings.GetPlayerCurrentFDUpgrade(l_strip.m_id) });
        // The level rises from 49 to 50 on the page at once.
        Assert.Equal("50", l_page.overAll.text);
        l_page.onClickBack();
        Assert.True(RunTo(CGameState.StateEvents.MAINMENU_STATE));
        // The strip shows the new level after the return to the main menu.
        Assert.Equal("50", l_strip.m_PlayerOverValue.text);
        // The page is reopened on the same page object, and it must read the saved skills rather
        // than its staged values.
        l_strip.onClickUpgrade();
        Assert.True(RunTo(CGameState.StateEvents.PLAYER_UPGRADE_STATE));
        Assert.Equal(new[] { "67", "30", "54" }, new[] { l_page.battingSkillOverall.text, l_page.bowlingSkill.text, l_page.fieldingSkill.text });
        Assert.Empty(m_driver.m_lstExceptions);
    }

    /// <summary>
    /// Skill points staged on the upgrade page and left unpaid by going back: the page opened
    /// again starts at no cost, and its upgrade button takes no coins.
    /// </summary>
    [Fact]
    public void AnUpgradeLeftUnpaidCostsNothingWhenThePageIsOpenedAgain()
    {
        CPlayerOrderMainMenu l_strip = Start(4500000)._cPlayerOrderMainMenuRef[0];
        l_strip.onClickUpgrade();
        Assert.True(RunTo(CGameState.StateEvents.PLAYER_UPGRADE_STATE));
        CPlayerUpgradeManagement l_page = CMatchDriver.Page<CPlayerUpgradeManagement>(RI_UIPage.EUIPageId.PLAYER_UPGRADE_PAGE);
        // One batting point is staged and left unpaid by going back.
        l_page.onClickBattingUpgradePlus();
        l_page.onClickBack();
        Assert.True(RunTo(CGameState.StateEvents.MAINMENU_STATE));
        l_strip.onClickUpgrade();
        Assert.True(RunTo(CGameState.StateEvents.PLAYER_UPGRADE_STATE));

        // The staged point is not carried into the reopened page, so the upgrade button charges
        // nothing and the balance stays at 4500000.
        l_page.OnClickUpgradeButton();

        Assert.Equal(4500000, CGameSettings.GetUserCurrency());
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TheTeamUpgradeBuysAPlayersSkillsToTheFullOrAsksForCoins(bool a_bEnoughCoins)
    {
        CMainMenu l_menu = Start();
        // Each skill's last upgrade is 100; a batting point costs 50, a fielding point 25.
        CGameSettings.SetPlayerID_ObscuredPrefs(40106, 40106);
        // The values are set so that bowling is already full and batting and fielding are short of
        // 100.
        CGameSettings.SetPlayerCurrentBTUpgrade(40106, 90);
        CGameSettings.SetPlayerCurrentBOUpgrade(40106, 100);
        CGameSettings.SetPlayerCurrentFDUpgrade(40106, 96);
        l_menu.OnClickTeamManagement();
        Assert.True(RunTo(CGameState.StateEvents.TEAM_MANAGEMENT_STATE));
        CMatchDriver.Page<CTeamManagement>(RI_UIPage.EUIPageId.TEAM_MANAGEMENT).onClickUpgradeTeam();
        Assert.True(RunTo(CGameState.StateEvents.TEAM_UPGRADE_STATE));
        // A frame for the rows to start (each finds its page).
        m_driver.RunUntil(() => false, 1);
        CTeamUpgradeManagement l_page = CMatchDriver.Page<CTeamUpgradeManagement>(RI_UIPage.EUIPageId.TEAM_UPGRADE_PAGE);
        // There is one row per player in the eleven.
        Assert.Equal(11, l_page.m_lstRows.Count);
        CTeamUpgrade l_target = l_page.m_lstRows.Find(a_row => a_row.m_Id == 40106);
        // Batting goes from 90 to 100, which is 10 points at 50. Fielding goes from 96 to 100,
        // which is 4 points at 25. Bowling is already at 100 and adds nothing. The total is 500 +
        // 100 = 600.
        int l_iCost = 10 * 50 + 4 * 25;
        Assert.Equal(l_iCost, l_page.GetUpgradeCost(40106));
        // After Start(), the balance is 0, so it is given exactly 600, or 599.
        CGameSettings.SetUserCurrency((a_bEnoughCoins ? l_iCost : l_iCost - 1) - CGameSettings.GetUserCurrency());

        l_target.onClickUpgradeTeam();

        Assert.Equal(a_bEnoughCoins ? 0 : l_iCost - 1, CGameSettings.GetUserCurrency());
        // A row buys a skill to its full value of 100 or buys nothing. No partial upgrade is left
        // when coins run short.
        Assert.Equal(a_bEnoughCoins ? 100 : 90, CGameSettings.GetPlayerCurrentBTUpgrade(40106));
        Assert.Equal(a_bEnoughCoins, l_target.isBattingUpgraded && l_target.isFieldingUpgraded);
        // Bowling already at 100 counts as upgraded either way.
        Assert.True(l_target.isBowlingUpgraded);
        Assert.Equal(!a_bEnoughCoins, CMatchDriver.Page<RI_UIPage>(RI_UIPage.EUIPageId.INSUFFICIENT_COINS).Active);
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Theory]
    [InlineData(5000, 0, true, 3000)]
    [InlineData(1000, 0, false, 1000)]
    [InlineData(5000, 4500, true, 500)]
    public void ACoinRefillPaysItsCostOrAsksForCoins(int a_iCoins, int a_iStoredCost, bool a_bRefilled, int a_iCoinsAfter)
    {
        // A refill takes the stored cost when one is set. With none set, the first case shows 2000
        // taken (5000 down to 3000), and the third shows a stored 4500 taken (5000 down to 500).
        // With 1000 coins the player stays fatigued at 80 and the balance is unchanged.
        CPlayerOrderMainMenu l_strip = Start(a_iCoins)._cPlayerOrderMainMenuRef[0];
        int l_iID = l_strip.m_id;
        // The player is registered before the fatigue values are written, as in the team upgrade
        // test.
        CGameSettings.SetPlayerID_ObscuredPrefs(l_iID, l_iID);
        CGameSettings.SetIsPlayerFatigue(l_iID, true);
        CGameSettings.SetPlayerCurrentFatigue(l_iID, 80f);
        CGameSettings.SetPlayerFTMoney(l_iID, a_iStoredCost);

        l_strip.OnClickReplenish();

        Assert.Equal(!a_bRefilled, CGameSettings.GetIsPlayerFatigue(l_iID));
        Assert.Equal(a_bRefilled ? 0f : 80f, CGameSettings.GetPlayerCurrentFatigue(l_iID));
        Assert.Equal(a_iCoinsAfter, CGameSettings.GetUserCurrency());
        // Only a refused refill opens the insufficient coins page.
        Assert.Equal(!a_bRefilled, CMatchDriver.Page<RI_UIPage>(RI_UIPage.EUIPageId.INSUFFICIENT_COINS).Active);
    }

    /// <summary>
    /// The strip's refill by a rewarded ad (the stand-in's ad is ready and plays to its end): the
    /// player is refilled and no coins are taken.
    /// </summary>
    [Fact]
    public void ARefillByAnAdTakesNoCoins()
    {
        CPlayerOrderMainMenu l_strip = Start(5000)._cPlayerOrderMainMenuRef[0];
        int l_iID = l_strip.m_id;
        CGameSettings.SetPlayerID_ObscuredPrefs(l_iID, l_iID);
        CGameSettings.SetIsPlayerFatigue(l_iID, true);
        CGameSettings.SetPlayerCurrentFatigue(l_iID, 80f);

        // The ad's refill clears the fatigue flag while the balance stays at 5000.
        l_strip.OnClickReplenish_WithAD();

        Assert.False(CGameSettings.GetIsPlayerFatigue(l_iID));
        Assert.Equal(5000, CGameSettings.GetUserCurrency());
        Assert.Empty(m_driver.m_lstExceptions);
    }

    /// <summary>The live scenario page opened from the main menu, and its over strip.</summary>
    private COverStrip OpenLiveScenarios(CMainMenu a_menu, string a_strOver)
    {
        // The page opens through a delayed press, so the state is awaited before the page is read.
        a_menu.OnLiveScenario();
        Assert.True(RunTo(CGameState.StateEvents.LIVE_SCENARIO_STATE));
        CLiveScenarios l_page = CMatchDriver.Page<CLiveScenarios>(RI_UIPage.EUIPageId.LIVE_SCENARIO);
        Assert.True(l_page.Active);
        // The strip is found by its GameObject's name. A name that is not in the list leaves Find
        // returning null, and GetComponent then throws.
        return l_page.m_lstofGameobject.Find(a_go => a_go.name == a_strOver).GetComponent<COverStrip>();
    }

    [Fact]
    public void ALiveScenarioOverIsChosenFromTheMainMenuAndStartsItsMatch()
    {
        // With the default eleven, the chase over needs no purchase, so its play button is shown.
        COverStrip l_chase = OpenLiveScenarios(Start(), "overs_21");
        CLiveScenarios l_page = CMatchDriver.Page<CLiveScenarios>(RI_UIPage.EUIPageId.LIVE_SCENARIO);
        Assert.Equal("MUMBAI", l_page.m_OpponentTeamText.text);
        // Only two over strips are listed, in this order.
        Assert.Equal(new[] { "overs_21", "overs_20" }, l_page.m_lstofGameobject.ConvertAll(a_go => a_go.name).FindAll(a_name => a_name.StartsWith("overs")));
        Assert.True(l_chase.PlayButton.activeSelf);
        Assert.Equal("Defend 12 runs.", l_page.m_lstofGameobject.Find(a_go => a_go.name == "overs_20").GetComponent<COverStrip>().m_overDesription.text);

        // Play goes straight into the second innings entry state with no frames run, the user
        // batting against a target of 14 in 6 balls.
        l_chase.OnPlayButtonClick();

        CGameFSM l_fsm = CGameFSM.Instance;
        Assert.Equal(CGameState.StateEvents.SECOND_INNING_ENTRY_STATE, l_fsm.CurrentState.m_stateEvent);
        Assert.Equal(CGameFSM.EGameMode.LiveScenario, l_fsm.CurrentGameMode);
        Assert.Equal(CGameSettings.EMatchInnings.SecondInning, CGameSettings.ECurrentInning);
        Assert.True(CGameSettings.IsPlayerBatting);
        Assert.Equal(14, CGameSettings.LiveScenarioTargetScore);
        Assert.Equal(6, CGameSettings.MaxBallToLoopAGame);
        // The two team IDs and the striker and bowler are checked as set by the scenario's data.
        Assert.Equal(40005, l_fsm.MatchScoreManager.m_UserMatchData.m_TeamId);
        Assert.Equal(40003, l_fsm.MatchScoreManager.m_OpponentMatchData.m_TeamId);
        Assert.Equal(40106, l_fsm.Current_LS_MatchData.CurrentStrikerID);
        Assert.Equal(43005, l_fsm.Current_LS_MatchData.CurrentBolwerID);
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ALiveScenarioOverNeedingAPlayerIsUnlockedByCoinsOrAsksForThem(bool a_bEnoughCoins)
    {
        int[] l_arrEleven = (int[])s_arrFirstEleven.Clone();
        // 40110 is swapped out and, with no substitutes given, Start leaves it unowned, so the
        // chase over needs it bought.
        l_arrEleven[Array.IndexOf(l_arrEleven, 40110)] = 40099;
        CMainMenu l_menu = Start(0, l_arrEleven);
        // The price the over's buy button must charge is the player's own cost.
        int l_iCost = CGameFSM.Instance.GetPlayerCostById(40110);
        Assert.True(l_iCost > 0);
        // Start(0) left the balance at 0, so the value given here becomes the whole balance: the
        // cost, or one coin short.
        CGameSettings.SetUserCurrency(a_bEnoughCoins ? l_iCost : l_iCost - 1);
        COverStrip l_chase = OpenLiveScenarios(l_menu, "overs_21");
        // An unowned required player hides play and shows the buy total instead.
        Assert.False(l_chase.PlayButton.activeSelf);
        Assert.Equal(l_iCost, l_chase.TotalCost);

        // The buy either owns the player and spends every coin, or leaves the balance and opens
        // the insufficient coins page.
        l_chase.onClickBuy();

        Assert.Equal(a_bEnoughCoins, CGameSettings.GetPlayerOwn(40110));
        Assert.Equal(a_bEnoughCoins ? 0 : l_iCost - 1, CGameSettings.GetUserCurrency());
        Assert.Equal(!a_bEnoughCoins, CMatchDriver.Page<RI_UIPage>(RI_UIPage.EUIPageId.INSUFFICIENT_COINS).Active);
        CLiveScenarios l_page = CMatchDriver.Page<CLiveScenarios>(RI_UIPage.EUIPageId.LIVE_SCENARIO);
        // The strip is fetched again from the page after the buy. Play shows only when the player
        // was bought.
        Assert.Equal(a_bEnoughCoins, l_page.m_lstofGameobject.Find(a_go => a_go.name == "overs_21").GetComponent<COverStrip>().PlayButton.activeSelf);
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Fact]
    public void AWonLiveScenarioOverIsKeptCompletedForItsStrip()
    {
        // Play sets the chosen over as the current scenario, and the result setter reads it.
        OpenLiveScenarios(Start(), "overs_20").OnPlayButtonClick();
        CMatchScoreManager l_score = CGameFSM.Instance.MatchScoreManager;
        // The result is forced to a win rather than played.
        l_score.MatchResult = CWorldTourTeam.EMatchStatus.WIN;

        l_score.SetLiveScenarioResult();

        // Only the over that was played is recorded as completed.
        Assert.True(CGameSettings.getLiveScenarioOverResult("overs_20"));
        Assert.False(CGameSettings.getLiveScenarioOverResult("overs_21"));
    }

    [Fact]
    public void TheTournamentOpensOnAFreshScheduleAndPlaysOnToTheUsersNextMatchThenResets()
    {
        CMainMenu l_menu = Start();
        // The saved schedule is deleted so the tournament builds a fresh one.
        SerializedSave.DeleteFile("User_IPLTourData");
        CGameFSM l_fsm = CGameFSM.Instance;
        l_menu.OnClickT20();
        Assert.True(RunTo(CGameState.StateEvents.IPL_TOURNAMENT_STATE));
        CFixturePage l_page = CMatchDriver.Page<CFixturePage>(RI_UIPage.EUIPageId.FIXTURE_PAGE);
        Assert.True(l_page.Active);
        Assert.Equal(CGameFSM.EGameMode.IPLTournament, l_fsm.CurrentGameMode);
        // 56 matches with two teams each give 112 places, which is 14 for each of the eight teams
        // checked below.
        Assert.Equal(56, l_fsm.m_lstOfIPLTeamFixture.Count);
        Assert.All(new[] { 40001, 40002, 40003, 40004, 40005, 40006, 40007, 40008 },
            a_id => Assert.Equal(14, l_fsm.m_lstOfIPLTeamFixture.FindAll(a_match => a_match.HasTeam(a_id)).Count));
        // The user's first fixture in the list must be the ongoing match the fixture page shows.
        CWorldTourTeam l_first = l_fsm.m_lstOfIPLTeamFixture.Find(a_match => a_match.HasTeam(l_fsm.m_KKRTeamID));
        Assert.Same(l_first, l_fsm.m_OnGoingIPLMatch);
        Assert.True(l_first.HasTeam(l_page.m_currentMatchTeam_01) && l_first.HasTeam(l_page.m_currentMatchTeam_02));

        // The tournament's match count starts at 1 on a fresh schedule.
        Assert.Equal(1, l_fsm.GetTournamentMatchId());
        // Recording the user's result also plays on through the other teams' matches up to the
        // user's next one.
        l_fsm.RecordIPLMatchResult(CWorldTourTeam.EMatchStatus.WIN, l_fsm.m_KKRTeamID, 1.5f);

        Assert.Equal(CWorldTourTeam.EMatchStatus.WIN, l_first.m_MatchStatus);
        // The first unplayed fixture must be the user's own. Every fixture before it has a status
        // other than NOT_STARTED.
        int l_iNextUserMatch = l_fsm.m_lstOfIPLTeamFixture.FindIndex(a_match => a_match.m_MatchStatus == CWorldTourTeam.EMatchStatus.NOT_STARTED);
        Assert.True(l_fsm.m_lstOfIPLTeamFixture[l_iNextUserMatch].HasTeam(l_fsm.m_KKRTeamID));
        Assert.All(l_fsm.m_lstOfIPLTeamFixture.GetRange(0, l_iNextUserMatch), a_match => Assert.NotEqual(CWorldTourTeam.EMatchStatus.NOT_STARTED, a_match.m_MatchStatus));
        // Recording the result saves the schedule.
        Assert.True(SerializedSave.FileExist("User_IPLTourData"));

        // Reset opens a confirmation popup, and the schedule is wiped only after the yes click.
        l_page.OnResetTournamentClick();
        CRestTournament l_popup = CMatchDriver.Page<CRestTournament>(RI_UIPage.EUIPageId.RESET_TOUNAMENT_POPUP);
        Assert.True(l_popup.Active);
        l_popup.ResetTournamentYesClick();

        // After confirming, the popup closes, the fixture page stays open, the save is deleted and
        // every fixture is unplayed again.
        Assert.False(l_popup.Active);
        Assert.True(l_page.Active);
        Assert.False(SerializedSave.FileExist("User_IPLTourData"));
        Assert.All(l_fsm.m_lstOfIPLTeamFixture, a_match => Assert.Equal(CWorldTourTeam.EMatchStatus.NOT_STARTED, a_match.m_MatchStatus));
        Assert.Empty(m_driver.m_lstExceptions);
    }

    /// <summary>
    /// No main menu button opens the world tour: the game takes the player to it as his current
    /// game mode (TakeGameToCurrentGameMode, as signing in or the starter pack does). A trophy,
    /// then its first match, then the user's team are chosen on the tour's pages, and its match
    /// goes to the toss.
    /// </summary>
    [Fact]
    public void AWorldTourMatchIsChosenOnTheTourPagesAndGoesToTheToss()
    {
        Start();
        // The saved tour is deleted so it starts from its first trophy.
        SerializedSave.DeleteFile("User_WorldTourData");
        CGameFSM l_fsm = CGameFSM.Instance;
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.WorldTour;
        // The mode set just above routes the game to the trophy selection, in the same call.
        l_fsm.TakeGameToCurrentGameMode();
        Assert.Equal(CGameState.StateEvents.WORLD_TOUR_TROPHY_SELECT_STATE, l_fsm.CurrentState.m_stateEvent);
        // The first fixture of season 1 is the trophy picked, and season 1 is passed with its ID.
        CFixtures l_asiaCup = l_fsm.m_CurrentTourData.Tour.GetSeason(1).m_lstOfFixtures[0];

        ((CWorldTourProgressionTrophySelectPage)CUIManager.Instance.GetPageByEnum(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TROPHY_SELECT_PAGE)).OnTrophySelected(1, l_asiaCup.m_iID);
        Assert.Equal(CGameState.StateEvents.WORLD_TOUR_TROPHY_FIXTURE_STATE, l_fsm.CurrentState.m_stateEvent);
        ((CWorldTourProgressionTrophyFixturesPage)CUIManager.Instance.GetPageByEnum(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TROPHY_FIXTURES_PAGE)).OnMatchClicked(0);
        Assert.Equal(CGameState.StateEvents.WORLD_TOUR_TEAM_SELECT_STATE, l_fsm.CurrentState.m_stateEvent);
        CWorldTourProgressionTeamSelectPage l_teams = (CWorldTourProgressionTeamSelectPage)CUIManager.Instance.GetPageByEnum(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TEAM_SELECT_PAGE);
        // The second team in the list is the opponent, and m_BELROVANTeamID is the user's team.
        int l_iOpponent = l_fsm.TeamData.ListOfTeams[1].m_iID;
        l_teams.OnTeamSelected(l_fsm.m_BELROVANTeamID);
        // A one-over match is asked for. The toss comes after a delay, so it is awaited below.
        l_teams.OnPlayClicked(l_iOpponent, new COvers { m_NumberOfOver = 1 });

        Assert.True(RunTo(CGameState.StateEvents.TOSS_STATE));
        Assert.Equal(CGameFSM.EGameMode.WorldTour, l_fsm.CurrentGameMode);
        Assert.Equal(l_fsm.m_BELROVANTeamID, l_fsm.UserTeamID);
        Assert.Equal(l_iOpponent, l_fsm.OppositionTeamID);
        Assert.Empty(m_driver.m_lstExceptions);
    }

    [Fact]
    public void TheWorldCupUnboughtAsksForItAndStaysAtTheMainMenu()
    {
        Start();
        CGameFSM l_fsm = CGameFSM.Instance;
        l_fsm.CurrentGameMode = CGameFSM.EGameMode.WorldCup;

        // The World Cup mode, not bought, returns to the main menu.
        l_fsm.TakeGameToCurrentGameMode();

        Assert.True(RunTo(CGameState.StateEvents.MAINMENU_STATE));
        // A generic popup is shown, and the team selection page is never created.
        Assert.NotNull(CUIManager.Instance.GetPageByEnum(CUIPage.EUIPageId.GENERIC_POPUP));
        Assert.Null(CUIManager.Instance.GetPageByEnum(CUIPage.EUIPageId.WORLD_TOUR_PROGRESSION_TEAM_SELECT_PAGE));
        Assert.Empty(m_driver.m_lstExceptions);
    }
}
