/*
 * Handles the game state machine's reactions to player input and service callbacks, from in-match
 * running taps to menu back buttons and the login, account and password flows. Most handlers play
 * a button sound, call TransitionTo or ChangeStateToMainMenu, and share state through static
 * CGameSettings flags, PlayerPrefs keys and PreviousState. Login callbacks pass results as object
 * arrays in which a false first element means success. AllDataRetrive is the coroutine that
 * applies locally stored data, recounts world tour progress and routes the game through
 * TakeGameToCurrentGameMode. The world tour helpers read the fixture counters and m_bCompleted
 * flags that UpdateWorldTourData rebuilds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;
using System;
using System.Security.Cryptography;
using System.Text;

public partial class CGameFSM : CFSM
{
    // intercept running input to cancel the run
    internal void DownRunningControlClicked()
    {
        // A cancel already in progress swallows further taps, so a second tap cannot re-issue
        // CancelRun or fall through to the other branches.
        if (CGameSettings.m_bCancelTheRunNow == true)
        {
            return;
        }
        // The parity of the provisional runs chooses the meaning of the tap. With 0 or 2 runs the
        // tap queues, extends or cancels running. With 1 or 3 runs it restarts running after a
        // completed run.
        if (ModuleHandler.BatsmanModuleHandler.m_ProvisionalRuns % 2 == 0)
        {
            // If either batsman is finishing a run, the tap is queued as the next run rather than
            // applied at once.
            if (GetStrikerFSMCurrentState() == CStrikerState.StateEvents.CompleteRun || GetNonStrikerFSMCurrentState() == CNonStrikerState.StateEvents.CompleteRun)
            {
                SetQueuedRunning();
            }
            else if (CGameSettings.m_bBatsmanCrossOverDone)  // with the input dropping from a batsman
            {
                // Once the batsmen have crossed, the run can no longer be cancelled, so the tap is
                // kept as a request for a consecutive run for both batsmen.
                CGameSettings.m_bStrikerConsecutiveRun = true;
                CGameSettings.m_bNonStrikerConsecutiveRun = true;
            }
            else if (CGameSettings.m_bBatsmanRunningStarted && CGameSettings.m_bCancelTheRunNow == false)
            {
                // The flag is set before the state changes so the guard at the top of the method
                // rejects any tap that arrives during the cancel.
                CGameSettings.m_bCancelTheRunNow = true;
                StrikerChangeStateTo(CStrikerState.StateEvents.CancelRun);
                NonStrikerChangeStateTo(CNonStrikerState.StateEvents.CancelRun);

                // During the batting cancel-run tutorial step, that step is marked for removal and
                // the running control's collider is disabled; FTUEShowForCancelRun is the
                // counterpart that shows the step and turns the collider back on.
                if (FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingCancelRun, CFTUEManager.eFTUEStateStatus.Executing))
                {
                    FTUEManager.EventRaiseForRemoval();
                    ((CRunningControlPage)GameUIManager.GetPageByEnum(CUIPage.EUIPageId.RUNNING_CONTROL_PAGE)).DisableCollider();
                }
            }
        }
        else
        {
            // On an odd run count, running restarts only when the batsmen have not yet crossed and
            // at least one of them has completed a run.
            if (CGameSettings.m_bBatsmanCrossOverDone == false && (CGameSettings.m_bStrikerARunCompleted == true || CGameSettings.m_bNonStrikerARunCompleted == true))
            {
                CGameSettings.m_bBatsmanRunningStarted = true;
                StrikerChangeStateTo(CStrikerState.StateEvents.Run);
                NonStrikerChangeStateTo(CNonStrikerState.StateEvents.Run);
            }
        }
    }

    /// <summary>
    /// Coroutine that waits 0.3 seconds before showing the tutorial step and re-enabling the
    /// running control collider, so the step does not appear on the same frame as the earlier
    /// input.
    /// </summary>
    private IEnumerator FTUEShowForCancelRun()
    {
        yield return new WaitForSeconds(0.3f);
        FTUEManager.EventRaiseForShow();
        ((CRunningControlPage)GameUIManager.GetPageByEnum(CUIPage.EUIPageId.RUNNING_CONTROL_PAGE)).EnableCollider();
    }

    /// <summary>
    /// Stops whatever this overload played last before starting the new sound, so event sounds
    /// started here do not overlap one another.
    /// </summary>
    public void PlayIngameEventSounds(SoundType soundToPlay)
    {
        p_SoundManagerInstance.StopSound(lastplayed);
        lastplayed = soundToPlay;
        p_SoundManagerInstance.PlaySound(soundToPlay);
    }

    /// <summary>
    /// The positional overload does not record the sound in lastplayed, so a later call to the
    /// other overload stops only what that overload last played.
    /// </summary>
    public void PlayIngameEventSounds(SoundType soundToPlay, Vector3 a_AudioSourcePos)
    {
        p_SoundManagerInstance.PlaySound(soundToPlay, a_AudioSourcePos);
    }

    /// <summary>
    /// Passes the fielder on to the module handler singleton, which holds the throw target;
    /// getThrowTargetTransform reads it back from the same place.
    /// </summary>
    internal void setThrowPosition(CFielder a_Fielder)
    {
        CGameModuleHandler.Instance.setThrowPosition(a_Fielder);
    }

    internal Transform getThrowTargetTransform()
    {
        return CGameModuleHandler.Instance.getThrowTargetTransform();
    }

    /// <summary>
    /// Has an empty body; every screen change in this class still calls it, so sound placed here
    /// would play on all of those transitions.
    /// </summary>
    public void PlayScreenTransitionSound()
    {
    }

    /// <summary>
    /// Resumes a saved quick match from the live scenario data or the regular match data, depending
    /// on the live scenario flag, and then reports the resume as an event.
    /// </summary>
    public void OnResumeMatchClick()
    {
        CMatchData matchData;
        if (CGameSettings.m_PlayingLiveScenarioQuickMatch == true)
        {
            matchData = CGameModuleHandler.Instance.m_LSmatchdata;
        }
        else
        {
            matchData = CGameModuleHandler.Instance.m_matchdata;
        }
        MatchScoreManager.ResumeMatch(matchData);
        CurrentGameMode = CGameFSM.EGameMode.QuickMatch;
        // Sets the resume flag that TeamSelectionNextButtonClicked checks, so a resumed match does
        // not transition to the toss.
        CGameSettings.ResumeMatch = true;

        if (CGameSettings.m_PlayingLiveScenarioQuickMatch == true)
        {
            // Over count for the event name, from balls per game divided by 6. For example, 30
            // balls gives 5 and the event "action.LS_5_resume".
            int totalOvers = CGameSettings.MaxBallToLoopAGame / 6;

            // The event fields give the user's coins, team strength, the opponent's full name, and
            // the user's runs, wickets and batting flag at the point of resume.
            Dictionary<string, string> eventFields = new Dictionary<string, string>();
            eventFields.Add("coins", CGameSettings.GetUserCurrency().ToString());
            eventFields.Add("team_strength", CGameSettings.TeamOverall.ToString());
            eventFields.Add("opponentteam", MatchScoreManager.m_OpponentMatchData.m_TeamFullName);
            eventFields.Add("runs", MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
            eventFields.Add("wickets", MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
            eventFields.Add("batting", MatchScoreManager.m_UserMatchData.m_bIsBatting.ToString());

            CNetworkManager.Instance.sendSwrveEventWithParams("action.LS_" + totalOvers.ToString() + "_resume", eventFields);
        }
        else
        {
            // Same fields as the live scenario branch; only the event prefix differs, QM_ instead
            // of LS_.
            int totalOvers = CGameSettings.MaxBallToLoopAGame / 6;
            Dictionary<string, string> eventFields = new Dictionary<string, string>();
            eventFields.Add("coins", CGameSettings.GetUserCurrency().ToString());
            eventFields.Add("team_strength", CGameSettings.TeamOverall.ToString());
            eventFields.Add("opponentteam", MatchScoreManager.m_OpponentMatchData.m_TeamFullName);
            eventFields.Add("runs", MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
            eventFields.Add("wickets", MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
            eventFields.Add("batting", MatchScoreManager.m_UserMatchData.m_bIsBatting.ToString());

            CNetworkManager.Instance.sendSwrveEventWithParams("action.QM_" + totalOvers.ToString() + "_resume", eventFields);
        }

        // Resuming always enters the first innings entry state, whatever the saved innings.
        TransitionTo(CGameState.StateEvents.FIRST_INNING_ENTRY_STATE);
    }
    /// <summary>
    /// Stores the chosen teams and stadium, then sets the match length only when the tutorial has
    /// been played. Otherwise nothing beyond team initialisation happens here.
    /// </summary>
    public void TeamSelectionNextButtonClicked(int a_UserTeamID, int a_OppentTeamID, int a_StadiumId, COvers a_OversCout)
    {
        UserTeamID = a_UserTeamID;
        OppositionTeamID = a_OppentTeamID;
        CGameSettings.CurrentStadiumID = a_StadiumId;

        // Runs after the team IDs are assigned, so the score manager initialises from the IDs just
        // chosen.
        MatchScoreManager.InitialiseTeams();

        CGameSettings.m_userPlayedTutorial = CGameSettings.GetUserPlayerTutorial();

        if (CGameSettings.m_userPlayedTutorial == true)
        {
            // The debug one-ball setting overrides the chosen over count with a raw ball count.
            if (CDebugSettings.Instance.m_bOneBallOver == true)
            {
                CGameSettings.MaxBallToLoopAGame = CDebugSettings.Instance.m_iNumberOfBall;
            }
            else
            {
                // Balls per game are six per over. For example, 20 overs gives 120 balls, which
                // OnResumeMatchClick later divides by 6 back to 20 for its event name.
                CGameSettings.MaxBallToLoopAGame = 6 * a_OversCout.m_NumberOfOver;
            }
            CGameSettings.PowerPlayOvers = a_OversCout.m_PowerPlayOver;

            // A resumed match skips the toss.
            if (!ResumeMatch)
            {
                TransitionTo(CGameState.StateEvents.TOSS_STATE);
            }
        }
    }

    public void TeamSelectionBackButtonClicked()
    {
        SoundManager.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);

        PlayScreenTransitionSound();

        TransitionTo(CGameState.StateEvents.QUICKMATCH_MAIN_MENU_STATE);
    }

    #region GameSoundManager

    // For Sound Management

    public CGameSoundManager SoundManager
    {
        // Lazily fetches the sound manager on first access and caches it in m_SoundManager, so
        // later reads don't look it up again.
        get
        {
            if (m_SoundManager == null)
            {
                m_SoundManager = CGameSoundManager.GetSoundManagerInstance();
            }

            return m_SoundManager;
        }
    }
    #endregion

    /// <summary>
    /// Sets the user's current bowler and then re-arms bowling. The new bowler is applied before
    /// the bowling module goes idle and before the batting/bowling and camera checks, and the
    /// wicket keeper is reset last.
    /// </summary>
    internal void OnBowlerSelectionByUser(int aId)
    {
        ModuleHandler.MatchScoreManager.m_UserMatchData.m_CurrentBowlerId = aId;
        // The variable holds the chosen bowler's record even though it is named for batsman stats.
        CTeamDataVO batsmanStats = ModuleHandler.MatchScoreManager.m_UserMatchData.GetPlayerByID(ModuleHandler.MatchScoreManager.m_UserMatchData.m_CurrentBowlerId);

        // To Make him bowler if he is an Allrounder
        if (batsmanStats.m_BowlingIndex == 12)
        {
            ModuleHandler.MatchScoreManager.m_UserMatchData.SetBowlingIndex(ModuleHandler.MatchScoreManager.m_UserMatchData.m_CurrentBowlerId);
        }

        // Must follow the assignment of m_CurrentBowlerId and the bowling index, because the
        // module handler changes to the bowler stored in the match data.
        ModuleHandler.ChangeToNewBowler();
        //Enable Bowling Button
        ModuleHandler.BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingIdleState);
        ModuleHandler.CheckBattingOrBowling();
        ModuleHandler.CameraStateCheck();

        //Idle State for Wicket keeper Start
        ModuleHandler.WicketKeeperModuleHandler.ChangeStateTo(CWicketKeeperState.EStateEvents.WicketKeeperIdleState);
        PlayScreenTransitionSound();
    }

    public void OnBowlingSelectionNext()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BowlingSelection_PAGE);
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        PlayScreenTransitionSound();
    }
    public void OnSettingsButtonBack()
    {
        PlayScreenTransitionSound();
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        ChangeStateToMainMenu();
    }

    public void OnSettingsFaceBookButtonClick()
    {
    }
    /// <summary>
    /// Only the first element, the success flag, decides the outcome. Success raises the connection
    /// objective event, and failure does nothing. The cast throws if the array is shorter or holds
    /// other types.
    /// </summary>
    void OnFacebookLoginCompleted(params object[] a_arrObj)
    {
        bool Result = (bool)a_arrObj[0];
        string FaceBookId = (string)a_arrObj[1];
        if (Result == true)
        {
            CAchievementAndObjectiveManager.Instance.SetValueChange(CAchievementAndObjectiveManager.eObjectiveEventType.FacebookConnection);
        }
    }

    // for world tour back button
    public void OnWorldTourBackButtonClick()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        PlayScreenTransitionSound();
        ChangeStateToMainMenu();
    }

    /// <summary>
    /// Rebuilds the world tour counters from each team's match status, so saved totals never
    /// accumulate twice. Does nothing when no tour is loaded.
    /// </summary>
    void UpdateWorldTourData()
    {
        // Updation Tour Match Status as per user complication. i.e: Win - 2 Points, Draw - 1 Point.
        if (m_CurrentTourData != null && m_CurrentTourData.Tour != null)
        {
            int lTotalTrophyCount = 0;
            int lTrophyWonCount = 0;

            foreach (CSeason seasonData in m_CurrentTourData.Tour.m_lstOfSeason)
            {
                // Season and fixture totals are zeroed first because the loops below only add to
                // them.
                seasonData.SeasonPointsEarned = 0;
                seasonData.SeasonTotalPoints = 0;
                foreach (CFixtures fixtureData in seasonData.m_lstOfFixtures)
                {
                    fixtureData.m_MatchPlayed = 0;
                    fixtureData.m_MatchWon = 0;
                    fixtureData.m_MatchDrawn = 0;
                    fixtureData.UserPointForFixture = 0;

                    foreach (CWorldTourTeam teamData in fixtureData.m_lstOfTeam)
                    {
                        // Any status other than NONE counts as played, including statuses that
                        // score no points.
                        if (teamData.m_MatchStatus != CWorldTourTeam.EMatchStatus.NONE)
                        {
                            fixtureData.m_MatchPlayed++;
                        }

                        switch (teamData.m_MatchStatus)
                        {
                            case CWorldTourTeam.EMatchStatus.WIN:
                                fixtureData.UserPointForFixture += 2;
                                fixtureData.m_MatchWon++;
                                break;
                            case CWorldTourTeam.EMatchStatus.DRAW:
                                fixtureData.UserPointForFixture += 1;
                                fixtureData.m_MatchDrawn++;
                                break;
                        }
                        // The season's possible points grow by 2 per team whether or not the match
                        // is played. For example, a fixture with 3 teams adds 6.
                        seasonData.SeasonTotalPoints += 2;
                    }
                    // For Complete the Tour
                    if (fixtureData.m_MatchPlayed == fixtureData.m_lstOfTeam.Count && fixtureData.UserPointForFixture >= fixtureData.m_iMinimumPoints)
                    {
                        fixtureData.m_bCompleted = true;
                    }
                    else
                    {
                        fixtureData.m_bCompleted = false;
                    }
                    seasonData.SeasonPointsEarned += fixtureData.m_iUserPointForFixture;

                    // Every fixture counts toward the trophy total, and only completed ones count
                    // as won.
                    lTotalTrophyCount++;

                    if (fixtureData.m_bCompleted)
                    {
                        lTrophyWonCount++;
                    }
                }
            }

            m_CurrentTourData.Tour.TotalTrophyCount = lTotalTrophyCount;
            m_CurrentTourData.Tour.TrophyWonCount = lTrophyWonCount;
        }
    }

    /// <summary>
    /// Returns true when some fixture is partly played (at least one match but not all) and it is
    /// not the selected season and fixture. Needs a loaded tour, since m_CurrentTourData and Tour
    /// are read without a null check.
    /// </summary>
    public bool IsCurrentlyPlayingOtherFixture(int a_SelectedSeasonId, int a_SelectedFixtureId)
    {
        foreach (CSeason seasonData in m_CurrentTourData.Tour.m_lstOfSeason)
        {
            foreach (CFixtures fixtureData in seasonData.m_lstOfFixtures)
            {
                // For Complete the Tour
                if (fixtureData.m_MatchPlayed > 0 && fixtureData.m_MatchPlayed < fixtureData.m_lstOfTeam.Count) // For Complete the Tour
                {
                    // A mismatch in either the season or the fixture ID is enough; the method
                    // returns at the first partly played fixture that differs.
                    if (a_SelectedSeasonId != seasonData.m_iID)
                    {
                        return true;
                    }

                    if (a_SelectedFixtureId != fixtureData.m_iID)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first fixture, in season then fixture order, that has matches played and is not
    /// completed, or null. It depends on the m_bCompleted flags set by UpdateWorldTourData.
    /// </summary>
    public CFixtures GetCurrentPlayingFixture()
    {
        foreach (CSeason seasonData in m_CurrentTourData.Tour.m_lstOfSeason)
        {
            foreach (CFixtures fixtureData in seasonData.m_lstOfFixtures)
            {
                // This test differs from IsCurrentlyPlayingOtherFixture. A fixture of 3 teams with
                // all 3 played but only 2 points against a minimum of 4 is returned here, yet it
                // is not partly played there.
                if (fixtureData.m_MatchPlayed > 0 && !fixtureData.m_bCompleted) // For Complete the Tour
                {
                    return fixtureData;
                }
            }
        }

        return null;
    }

    public void OnMultiplayerBackButtonClick()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        PlayScreenTransitionSound();
        ChangeStateToMainMenu();
    }

    public void OnProfilePageBackClicked()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        PlayScreenTransitionSound();
        // When the profile was opened from the results page, it returns to the world tour results
        // without a profile update there and then clears the one-shot flag.
        if (CGameSettings.ComingFromResultPage == true)
        {
            CGameSettings.ComingToResultPageFromProfilePage = true;
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.BG_Filler);

            // Told not to update the profile before the transition, so the results state enters
            // with that setting already in place.
            GetStateByTransitionEvent<CWorldTourProgressionResultsState>(CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE).SetUpdateProfileAtWorldTour(false);
            TransitionTo(CGameState.StateEvents.WORLD_TOUR_RESULTS_STATE);
            CGameSettings.ComingFromResultPage = false;
        }
        else
        {
            // With no previous state the button does nothing.
            if (PreviousState != null)
            {
                // Achievements and leaderboard send the user to the main menu instead of back into
                // them.
                if (PreviousState.m_stateEvent == CGameState.StateEvents.ACHIEVEMENTS_STATE || PreviousState.m_stateEvent == CGameState.StateEvents.LEADERBOARD_STATE)
                {
                    ChangeStateToMainMenu();
                }
                else
                {
                    TransitionTo(PreviousState);
                }
            }
        }
    }

    /// <summary>
    /// Opens the card catalogue after the team management transition, so the catalogue opens on the
    /// page that the transition shows.
    /// </summary>
    public void OnProfileBuyMoreClicked()
    {
        TransitionTo(CGameState.StateEvents.TEAMMANAGEMENT_STATE);
        CTeamManagementNewPage.Instance.ShowCardCatalogue();
    }

    public void OnProfileViewPlayersClicked()
    {
        TransitionTo(CGameState.StateEvents.TEAMMANAGEMENT_STATE);
    }

    public void OnLeaderBoardBackClicked()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        PlayScreenTransitionSound();
        // Only the main menu and profile are handled as previous states; from any other state the
        // button plays its sound and stays put. PreviousState is read without a null check.
        if (PreviousState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE)
        {
            TransitionTo(CGameState.StateEvents.MAINMENU_STATE, false);
        }
        else if (PreviousState.m_stateEvent == CGameState.StateEvents.PROFILE_STATE)
        {
            TransitionTo(CGameState.StateEvents.PROFILE_STATE, false);
        }
    }

    public void OnLeaderBoardReportTeamNameClicked(int a_TeamID, string a_TeamName, string a_Reason)
    {
        string CricketCardBattleMail = "report.user@support.example";
        string Subject = "Abusive Team Name";
        string Message = string.Format("Team Name : {0} Reason : {1}", a_TeamName, a_Reason);

        // Subject and body are escaped with Uri.EscapeDataString so spaces and colons become
        // percent-encoded and the mailto URL stays valid. For example, a space becomes %20.
        Subject = Uri.EscapeDataString(Subject);
        Message = Uri.EscapeDataString(Message);
        Application.OpenURL("mailto:" + CricketCardBattleMail + "?subject=" + Subject + "&body=" + Message);
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
    }

    public void OnLeaderBoardButtonsClicked()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
    }

    public void OnBattingSelectionNext()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BattingSelection_PAGE);
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        PlayScreenTransitionSound();
    }

    public void OnBattingSelectionBack()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        PlayScreenTransitionSound();
    }

    // login menu page
    public void OnLoginOkClicked(string a_UserEmail, string a_UserPassWord , bool a_showGenericPopup)
    {
        if (NetworkManager.Instance.IsOnline)
        {
            //Logging in without facebook
            DebugUtils.Log("LOGIN OK CLICKED !!!", 0, DebugCategory.ALL);

            ReinstantiateAllShephertzManager();
            DebugUtils.Log("a_UserEmail -- " + a_UserEmail);
            // Logs a masked placeholder instead of the password.
            DebugUtils.Log("password -- ********");
            Singleton<UserManager>.Instance.LoginUsingShepHertz(a_UserEmail, a_UserPassWord);

            // When the generic popup is requested, the login and guest detail pages are removed
            // before the popup is added, so only the popup stays on screen while the login runs.
            if (a_showGenericPopup)
            {
                CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.CROSS_PROMOTION_LOGIN_PAGE);
                CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GUEST_USER_LOGIN_DETAILS);
                CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnLoginAccount);
            }
        }
        else
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnLoginAccountInternetConnectionLost);
        }
    }

    public void LoadUserProfile(params object[] a_arrObj)
    {
    }

    public void LoadInventory(params object[] a_arrObj)
    {
    }

    /// <summary>
    /// Callback for the login. The team name is copied from PlayerPrefs, where
    /// OnCreateAccountOkClicked saves it, before the result is examined.
    /// </summary>
    public void LoginCompleted(params object[] a_arrObj)
    {
        CGameSettings.UserTeamName = PlayerPrefs.GetString("teamname");
        CUserProfileRC.Instance.RCProfileData.TeamName = PlayerPrefs.GetString("teamname");

        // A false first element means the login succeeded; the second element is an error code,
        // stored in either case.
        bool result = (bool)a_arrObj[0];
        int error_code = (int)a_arrObj[1];

        m_ErrorCodeLogin = error_code;

        if (!result)
        {
            PostLoginComplete();
        }
        else
        {
            // On failure it records an issue marker in PlayerPrefs and replaces the pending popup
            // with the login error popup.
            PlayerPrefs.SetString("issueOnLastLogin", "Yes");

            CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnLoginAccountError);
        }
    }

    public void PostLoginComplete()
    {
        // The flag is set before version data loads, so code that runs after the load can tell
        // this load came from a login.
        isComingFromLogin = true;
        VersionData.Instance.LoadVersionData();
    }

    void PostAllAssetBundlesDownloaded()
    {
        // A new user gets default inventory and profile data. An existing user's inventory is
        // loaded by user name.
        if (Singleton<UserManager>.Instance.IsNewUser)
        {
            CGameSettings.GenericPopupText = "Creating default data for inventory and user profile basic, i.e. coins etc";
            Singleton<StorageManager>.Instance.CreateDefaultData(LoadUpdateNetworkCall.CreateInventoryAndUserProfile);
        }
        else
        {
            Singleton<CUserInventory>.Instance.LoadUpdatedInventory(Singleton<UserManager>.Instance.UserName);
        }
    }


    // helps us get the game data only
    public IEnumerator AllDataRetrive()
    {
        DebugUtils.Log("################# All data retrive : ", 4, DebugCategory.USER5);
        bool skipLocalLoad = false;
        if (CDebugSettings.Instance.m_bLoadOnlyFromLocal && LocalUserLoggedInOrNot())
        {
            // When offline, or when ignorecalls is set, the callback is invoked with an empty
            // string and true, and the local file read below is skipped.
            if (!Singleton<NetworkManager>.Instance.IsOnline || CGameFSM.ignorecalls == true)
            {
                PostUserDataLoadedCallback(string.Empty, true);
                skipLocalLoad = true;
            }
        }

        if (!skipLocalLoad && CDebugSettings.Instance.m_bLoadOnlyFromLocal && LocalUserLoggedInOrNot())
        {
            string responseGameSpecific = Singleton<StorageManager>.Instance.ReadFromGameSpecificData();
            string localStr = Singleton<StorageManager>.Instance.ReadFromUserData();

            DebugUtils.Log("AllDataRetrive :" +
                "\nresponseGameSpecific = " + responseGameSpecific +
                "\nresponseUserData = " + localStr, 4, DebugCategory.USER2);

            // Both stored strings must be non-empty. If either is empty, nothing is applied and
            // the method continues with whatever data is already loaded.
            if (!string.IsNullOrEmpty(responseGameSpecific) && !string.IsNullOrEmpty(localStr))
            {
                JSON responseGameSpecificObj = new JSON(responseGameSpecific);
                JSON responseUserDataObj = new JSON(localStr);

                // Each setter reads its own part of the game-specific JSON. The inventory is set
                // separately from the user data JSON.
                SetUserDaliyObjective(responseGameSpecificObj);
                SetUserProfile(responseGameSpecificObj);
                setUserStorage(responseGameSpecificObj);
                setAchievement(responseGameSpecificObj);
                setWorldTourSeasonData(responseGameSpecificObj);
                setWorldTourFixtureData(responseGameSpecificObj);
                setWorldTourTeamData(responseGameSpecificObj);
                setWorldCupInfo(responseGameSpecificObj);
                setWorldCupGroupStageData(responseGameSpecificObj);
                setWorldCupQualifierStageData(responseGameSpecificObj);
                setWorldCupSemiFinalStageData(responseGameSpecificObj);
                setWorldCupFinalStageData(responseGameSpecificObj);
                setRemoveAdInfo(responseGameSpecificObj);
                setOnlyBattingInfo(responseGameSpecificObj);


                setPlayerCountryLevelInfo(responseGameSpecificObj);
                setOnlyBattingLevelInfo(responseGameSpecificObj);
                setQuickMatch_Over2(responseGameSpecificObj);
                setQuickMatch_Over5(responseGameSpecificObj);
                setQuickMatch_Over20(responseGameSpecificObj);
                setMultiplayerLeagueMatchCount(responseGameSpecificObj);
                setMultiplayerRewadDetails(responseGameSpecificObj);

                Singleton<CUserInventory>.Instance.SetUserInventoryPC(responseUserDataObj);
            }

        }

        // Holds the loading flow while a splash tutorial step is executing: 15 seconds for the
        // first step, 10 for the second and 5 for the third.
        if (FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Splash)
        {
            if (FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.Splash1, CFTUEManager.eFTUEStateStatus.Executing))
            {
                yield return new WaitForSeconds(15f);
            }
            else if (FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.Splash2, CFTUEManager.eFTUEStateStatus.Executing))
            {
                yield return new WaitForSeconds(10f);
            }
            else if (FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.Splash3, CFTUEManager.eFTUEStateStatus.Executing))
            {
                yield return new WaitForSeconds(5f);
            }
        }
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);

        //Update World Tour Data From Save File for Session
        UpdateWorldTourData();


        if (GameUIManager.GetPageByEnum(CUIPage.EUIPageId.GameLoading) != null)
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GameLoading);
        }

        // The first pass routes through TakeGameToCurrentGameMode. Later passes send a logged-in
        // user without starter cards to the guest details popup or the registration path, and send
        // everyone else to the main menu.
        if (m_CheckFtueOnce == false)
        {
            TakeGameToCurrentGameMode();
            m_CheckFtueOnce = true;
        }
        else
        {
            if (Singleton<UserManager>.Instance.IsLoggedin && CUserProfileRC.Instance.RCProfileData.FTUECardsGranted == false)
            {
                if (IsGuest)
                {
                    CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GUEST_USER_LOGIN_DETAILS, ShowGuestUserDetailsPopup);
                }
                else
                {
                    CGameFSM.Instance.OnRegisterOK();
                }
            }
            else
            {
                ChangeStateToMainMenu();
            }
        }
    }

    public void AfterDailyObjectiveRecived()
    {
        CMainMenuPage mainMenuPage = GameUIManager.GetPageByEnum(CUIPage.EUIPageId.MAIN_MENU_PAGE) as CMainMenuPage;

        if (mainMenuPage != null)
        {
            mainMenuPage.UpdateDailyObjectives(CUserProfileRC.Instance.UserObjectivesData, CAchievementAndObjectiveManager.Instance.GetListOfDailyObjectives());
        }
    }

    void ShowGuestUserDetailsPopup(CUIPage aPage)
    {
        
    }

    /// <summary>
    /// Routes to the screen for CurrentGameMode. A user without starter cards always goes to the
    /// starter pack first, whatever the mode.
    /// </summary>
    public void TakeGameToCurrentGameMode()
    {
        if (CUserProfileRC.Instance.RCProfileData.FTUECardsGranted == false)
        {
            TransitionTo(CGameState.StateEvents.FTUE_STARTER_PACK);
            return;
        }

        switch (CurrentGameMode)
        {
            case CGameFSM.EGameMode.ManageTeam:
                TransitionTo(CGameState.StateEvents.TEAMMANAGEMENT_STATE);
                break;

            case CGameFSM.EGameMode.Store:
                TransitionTo(CGameState.StateEvents.STORE_STATE);
                break;

            // World tour and world cup both enter through OnWorldCupEntry.
            case CGameFSM.EGameMode.WorldTour:
                OnWorldCupEntry();
                break;

            case CGameFSM.EGameMode.WorldCup:
                OnWorldCupEntry();
                break;

            case EGameMode.NetworkLoading:
                if (Singleton<UserManager>.Instance.IsLoggedin)
                {
                    // Local and server data are compared only when both per-user timestamps exist
                    // and at least one of them is "0". The keys are suffixed with the last
                    // logged-in user.
                    if (PlayerPrefs.HasKey("UpdatedOnUserDataLocal_" + Instance.LastLoggedInUser) && PlayerPrefs.HasKey("UpdatedOnGameDataLocal_" + Instance.LastLoggedInUser))
                    {
                        if (PlayerPrefs.GetString("UpdatedOnUserDataLocal_" + Instance.LastLoggedInUser) == "0" || PlayerPrefs.GetString("UpdatedOnGameDataLocal_" + Instance.LastLoggedInUser) == "0")
                        {
                            Instance.CompareResult = Singleton<StorageManager>.Instance.CompareLocalAndServerData();
                        }
                    }
                }

                // The campaign is fetched only when online. Otherwise a previously stored
                // m_PromoValue, if any, is used in the check below.
                if (NetworkManager.Instance.IsOnline && m_promotionalValues != null)
                {
                    m_PromoValue = m_promotionalValues.GetCampaign(PromoCampaign.Regions.IND, 5);
                }
                // The promotion popup shows only after the tutorial is complete, while online,
                // when neither time equals the literal "00/00/00,00:00:00", and when the start
                // time has passed but the end time has not.
                if (m_PromoValue != null && FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Complete && NetworkManager.Instance.IsOnline &&
                   m_PromoValue.m_startTime != "00/00/00,00:00:00" && m_PromoValue.m_endTime != "00/00/00,00:00:00" &&
                    MBSingleton<CGameTimer>.Instance.IsTimePassed(m_PromoValue.m_startTime) == true && MBSingleton<CGameTimer>.Instance.IsTimePassed(m_PromoValue.m_endTime) == false)
                {
                    InitialiseTimerForCampaign();
                    CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.PROMOTION_POPUP_PAGE);
                }

                CGameSettings.m_userPlayedTutorial = CGameSettings.GetUserPlayerTutorial();

                // A user who has not played the tutorial loads the bowling marker before entering
                // the tutorial state.
                if (CGameSettings.m_userPlayedTutorial)
                {
                    ChangeStateToMainMenu();
                }
                else
                {
                    Instance.LoadBowlingMarker();
                    ChangeStateToTutorial();
                }
                break;

            default:
                ChangeStateToMainMenu();
                break;
        }
    }

    /// <summary>
    /// Runs the older comparison only when a "UserSave" file exists in the persistent data path,
    /// and stores the result in CompareResult.
    /// </summary>
    public void CompareAndFixTheLocalFiles()
    {
        string fileSinglePath = string.Empty;
        fileSinglePath = Application.persistentDataPath + "/UserSave";
        if (File.Exists(fileSinglePath) == true)
        {
            Instance.CompareResult = Singleton<StorageManager>.Instance.CompareLocalAndServerDataOld(fileSinglePath);
        }
    }

    public void OnLoginBackClicked()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);

        PlayScreenTransitionSound();
        TransitionTo(CGameState.StateEvents.CROSS_PROMOTION_LOGIN_STATE);
    }

    public void OnCrossPromotionLoginBackClicked()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);

        PlayScreenTransitionSound();
        // Skip-tutorial is a one-shot flag: it re-checks the tutorial status once and then clears
        // the flag.
        if (CGameSettings.SkipFTUEClicked)
        {
            CheckForFTUEStatus();
            CGameSettings.SkipFTUEClicked = false;
        }
        else
        {
            ChangeStateToMainMenu();
        }
    }

    public void OnLoginCreateAccountClicked()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);
        PlayScreenTransitionSound();
        TransitionTo(CGameState.StateEvents.CREATE_ACCOUNT_STATE);
    }

    /// <summary>
    /// When offline, it shows a popup without contacting the server. Otherwise it requests the
    /// reset and shows a popup that ForgotPasswordCallBack replaces later.
    /// </summary>
    public void OnLoginForgotPasswordClicked(string a_UserEmail)
    {
        if (!NetworkManager.Instance.IsOnline)
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnForgotPasswordUserOffline);
        }
        else
        {
            Singleton<UserManager>.Instance.ResetUserPassword(a_UserEmail);
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnForgotPasswordClick);
        }
    }

    public void ForgotPasswordCallBack(params object[] a_arrObj)
    {
        // A false result means the reset request succeeded. The error code is read only on
        // failure.
        bool result = (bool)a_arrObj[0];
        if (!result)
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnForgotPasswordSuccessful);
        }
        else
        {
            int error_code = (int)a_arrObj[1];
            CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnForgotPasswordFailed);
        }
    }

    public void OnCreateAccountOkClicked(string a_TeamName, string a_UserEmail, string a_Password, string a_ReEnterPassword)
    {
        // The team name is saved before the account is created, because LoginCompleted reads it
        // back from PlayerPrefs.
        PlayerPrefs.SetString("teamname", a_TeamName);
        //Creating Shepherdz Account
        Singleton<UserManager>.Instance.CreateShepHertzUser(a_TeamName, a_Password, a_UserEmail);
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnCreateAccountPopUp);
    }

    /// <summary>
    /// Stores the error code in every case. A true result means registration failed and swaps the
    /// pending popup for the failure popup. A false result changes nothing here.
    /// </summary>
    public void RegisterUserCallBack(bool result, int errorCode)
    {
        m_RegisterUserErrorCode = errorCode;
        if (result)
        {
            DebugUtils.Log("Error Code :: " + errorCode);
            DebugUtils.Log("RegisterUserCallBack : If result is TRUE that means the user is not logged in and there are some errors");
            CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.GENERIC_POPUP);
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, OnRegisterFailed);
        }
    }

    public void OnCreateAccountBackClicked()
    {
        p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_procricket_button_press1_03);

        PlayScreenTransitionSound();
        if (PreviousState.m_stateEvent == CGameState.StateEvents.LOGIN_STATE)
            TransitionTo(CGameState.StateEvents.CROSS_PROMOTION_LOGIN_STATE);
        else
            TransitionTo(CGameState.StateEvents.CROSS_PROMOTION_LOGIN_STATE);
    }
}
