/*
 * Drives the in-match score HUD page. It pulls innings totals, the recent-ball strip, and batsman
 * and bowler figures from the match score manager and game FSM, writes them into Unity Text
 * fields, and plays milestone commentary guarded by one-shot flags held on CGameFSM. Init and
 * ResetInGameScoreHUD prepare the page, UpdateInGameScoreHUD refreshes all of it, and
 * ResetHUDForThisOverOnly clears just the ball strip. Several Set* methods fill labels for speed,
 * angles, grids, shot and AI data. The panel slides between y = 81 (up) and y = -20 (down) via
 * LeanTween, with hudUp recording which end was last targeted, and a separate feedback panel
 * slides in and back out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CNewInGameScoreHud : RI_UIPage
{
    public Text m_CountryName;

    public Text m_Score;

    public Text m_Overs;

    public Text m_TargetScore;

    public Text m_CurrentRunRate;

    public Text m_RequiredRunRate;

    public GameObject m_goTargetScore;

    public GameObject m_goRequiredRunRate;

    public GameObject m_PowerPlayIcon;

    public Text m_Batsman1;

    public Text m_Batsman2;

    public Text m_Batsman1_scroe;

    public Text m_Batsman2_Score;

    public Text m_Batsman1_Ball;

    public Text m_Batsman2_Ball;

    public Text m_Bowler;

    public Text m_BowlerOver;

    public Text m_BowlerSpeed;

    /// <summary>
    /// Ball slots of the this-over strip, filled in index order; only as many slots as there are
    /// entries (at most 10 kept) are made active, and the rest stay hidden.
    /// </summary>
    public List<CThisOverBallData> m_listOfLastOver;

    public GameObject m_goThisOver;

    public Text Difficulty;

    public Text m_SpeedLabel;

    public Text m_ShotAngleLabel;

    public Text m_RegionLabel;

    public Text m_GridLabel;

    public Text m_StrikerTierLabel;

    public Text m_BowlerTierLabel;

    public Text m_BallGridLabel;

    public Text m_BowlerTypeLabel;

    public Text m_FieldNumberLabel;

    public Text m_BallAngleLabel;

    public Text m_ShotTrajectoryTypeLabel;

    public Text m_ShotTiming;

    public Text m_ShotInline;

    public Text m_ShotAnimationName;

    public Text m_FielderCatch;

    public Animator m_Animator;

    public Text m_thisOverText;

    public GameObject downArrow;

    public GameObject upArrow;

    /// <summary>
    /// True while the panel is at, or heading to, the up position y = 81, which Start also sets;
    /// onArrowClick reads it to pick the tween direction, and DownTheHud and UpTheHud overwrite it.
    /// </summary>
    bool hudUp = true;

    public GameObject m_ObjectiveObj;

    public Text m_Objective;

    public Text m_TimingFeedback;

    public Text m_InlineFeedback;

    public GameObject m_feedbackObj;

    private void Start()
    {
        // Places the panel at the up position so it matches hudUp's initial true value and the
        // tween endpoints used below.
        gameObject.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 81f, 0);
    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void EnableTweenForBowlerSpeedPanel()
    {
        // Writes the current delivery speed from the bowling attributes through
        // SetSpeedOnlyForDisplay, so the fast-bowler remapping applies when the user is bowling.
        SetSpeedOnlyForDisplay(CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed);
    }

    public override void Init()
    {
        base.Init();

        // Live-scenario matches show an objective panel whose text is copied from the
        // live-scenario over strip description; every other mode hides it.
        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.LiveScenario)
        {
            m_ObjectiveObj.SetActive(true);
            m_Objective.text = GameFSM.m_LSOverStrip.m_overDesription.text;
        }
        else
        {
            m_ObjectiveObj.SetActive(false);
        }
    }

    public override void DeInit()
    {
        base.DeInit();
        // Null-guarded so tearing the page down still works when the objective object is not
        // assigned.
        if (m_ObjectiveObj != null)
            m_ObjectiveObj.SetActive(false);
    }

    public void ResetInGameScoreHUD()
    {
        // When the user bats, the label gets the opponent team name; otherwise it gets the user's
        // team, taken from the profile in World Tour and from the match data elsewhere. Score and
        // overs then restart at "0" and "0.0".
        if (CGameSettings.IsPlayerBatting == true)
        {

            m_CountryName.text = m_CountryName.text = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData.m_TeamName;

        }
        else
        {
            string userCountryName = string.Empty;
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldTour)
            {
                userCountryName = CUserProfileRC.Instance.RCProfileData.TeamName;
            }
            else
            {
                userCountryName = CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TeamName;
            }
            m_CountryName.text = userCountryName;
        }
        m_Score.text = "0";
        m_Overs.text = "0.0";
        // The power-play icon is re-evaluated on each reset because its visibility depends on
        // mode, tutorial state and power-play status.
        SetPowerPlayIconOnOff();
    }

    /// <summary>
    /// Hud Release function to Reset only this over stripe
    /// </summary>
    internal void ResetHUDForThisOverOnly()
    {
        // Hides every ball slot and clears its text so deliveries from the previous over stay off
        // until UpdateInGameScoreHUD activates slots again.
        for (int i = 0; i < m_listOfLastOver.Count; i++)
        {
            m_listOfLastOver[i].gameObject.SetActive(false);
            m_listOfLastOver[i].m_NewBallTxt.text = string.Empty;
        }
        m_goThisOver.SetActive(false);
        SetPowerPlayIconOnOff();
    }

    /// <summary>
    /// on and off the power play icon acordingly.
    /// </summary>
    private void SetPowerPlayIconOnOff()
    {
        //--------FTUE CHECK---------------------//
        if ((CGameFSM.Instance.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Complete) || (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Multiplayer))
        {
            //----------POWERPLAY CHECK---------------//
            if (CGameFSM.ModuleHandler.IsPowerPlayOn())
            {
                //---Checking to off the PowerPlay icon in NETS---//
                if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Nets)
                    m_PowerPlayIcon.SetActive(false);
                else
                    m_PowerPlayIcon.SetActive(true);
            }
            else
            {
                m_PowerPlayIcon.SetActive(false);
            }
        }
        else
        {
            // The icon therefore shows only when the tutorial is complete or the match is
            // multiplayer, power play is on, and the mode is not Nets.
            m_PowerPlayIcon.SetActive(false);
        }
    }
    /// <summary>
    /// Fun,: Update In Game score
    /// </summary>
    public void UpdateInGameScoreHUD()
    {
        // Outside live scenarios the objective panel is hidden and its text cleared on every
        // refresh.
        if (GameFSM.CurrentGameMode != CGameFSM.EGameMode.LiveScenario)
        {
            m_ObjectiveObj.SetActive(false);
            m_Objective.text = string.Empty;
        }

        // Which side bats decides which record supplies score and batsmen, and which supplies
        // balls bowled and the bowler; both are set in the branch below.
        CMatchDataVO BattingTeamData = null;

        CMatchDataVO BowlingTeamData = null;

        //-------Calculation for run rates---------/
        CGameFSM.Instance.MatchScoreManager.RunRateCalculations();
        string userCountryName = string.Empty;
        //-------------HUD Calculations----------------//
        if (CGameSettings.IsPlayerBatting == true)
        {
            BattingTeamData = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

            BowlingTeamData = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;

            // World Tour uses the profile team name for the user's side instead of the match
            // record's name.
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldTour)
            {
                userCountryName = CUserProfileRC.Instance.RCProfileData.TeamName;
            }
            else
            {
                userCountryName = BattingTeamData.m_TeamName;
            }

        }
        else
        {

            BattingTeamData = CGameFSM.Instance.MatchScoreManager.m_OpponentMatchData;

            BowlingTeamData = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

            userCountryName = BattingTeamData.m_TeamName;
        }
        m_CountryName.text = userCountryName;
        // Overs are derived from the bowling side's ball count: 14 balls gives floor(14/6) = 2
        // overs and 14 % 6 = 2 balls, shown as "2.2".
        int overs = (int)Mathf.Floor(BowlingTeamData.m_BallsBowled / 6.0f);
        int balls = BowlingTeamData.m_BallsBowled % 6;
        m_Overs.text = overs + "." + balls;

        // Score reads runs/wickets, e.g. "87/3".
        m_Score.text = BattingTeamData.m_TotalScore.ToString() + "/" + BattingTeamData.m_TotalWickets.ToString();
        // Team milestones form an else-if chain, so at most one commentary plays per call, and
        // each flag on CGameFSM stops a repeat. A jump from 40 to 120 plays the fifty now and the
        // hundred on the next call, because the fifty branch is skipped once its flag is set.
        if (BattingTeamData.m_TotalScore >= 50 && CGameFSM.teamhalfcentury == false)
        {
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.teamhalfcentury);
            CGameFSM.teamhalfcentury = true;
        }
        else if (BattingTeamData.m_TotalScore >= 100 && CGameFSM.teamcentury == false)
        {
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.teamcentury);
            CGameFSM.teamcentury = true;
        }
        else if (BattingTeamData.m_TotalScore >= 200 && CGameFSM.teamdoublecentury == false)
        {
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.teamdoublecentury);
            CGameFSM.teamdoublecentury = true;
        }
        else if (BattingTeamData.m_TotalScore >= 300 && CGameFSM.teamtripelcentury == false)
        {
            CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.teamtripelcentury);
            CGameFSM.teamtripelcentury = true;
        }
        // Copied as already-formatted text from the score manager, after RunRateCalculations has
        // run above.
        m_CurrentRunRate.text = CGameFSM.Instance.MatchScoreManager.m_CurrentRunRate;
        
        // Target and required run rate appear only in the second innings, where the target shown
        // is GetTargetScore() + 1 (e.g. 150 gives "151"); in the first innings both panels are
        // hidden.
        if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)
        {            //-------Emabling The Target score and Required run rate UI---------//
            m_goTargetScore.SetActive(true);
            m_goRequiredRunRate.SetActive(true);
            // m_TargetRunRate is held as a string, parsed with float.Parse and rounded to two
            // places for display.
            m_RequiredRunRate.text = CUtilities.RoundToTwoDecimalPlaces(float.Parse(CGameFSM.Instance.MatchScoreManager.m_TargetRunRate));
            m_TargetScore.text = (CGameFSM.Instance.MatchScoreManager.GetTargetScore() + 1).ToString();

        }
        else
        {
            m_goTargetScore.SetActive(false);
            m_goRequiredRunRate.SetActive(false);
        }

        //----------Thiss Over Stuff
        List<string> overData = CGameModuleHandler.Instance.MatchScoreManager.m_CurrentOverData;
        List<string> overDataTemp = new List<string>();
        // Only the last 10 entries are kept. With 13 entries, indices 3 to 12 are copied, so the
        // strip shows the most recent deliveries in order; 10 or fewer entries are used as they
        // are.
        if (CGameModuleHandler.Instance.MatchScoreManager.m_CurrentOverData.Count > 10)
        {
            for (int i = CGameModuleHandler.Instance.MatchScoreManager.m_CurrentOverData.Count - 10; i < CGameModuleHandler.Instance.MatchScoreManager.m_CurrentOverData.Count; i++)
            {
                overDataTemp.Add(CGameModuleHandler.Instance.MatchScoreManager.m_CurrentOverData[i]);
            }
            overData = overDataTemp;
        }

        // All slots are hidden first so slots beyond the current entry count stay off.
        for (int i = 0; i < m_listOfLastOver.Count; i++)
        {
            m_listOfLastOver[i].gameObject.SetActive(false);
        }
        m_thisOverText.text = string.Empty;
        // Stops at whichever runs out first, slots or entries.
        for (int i = 0; i < m_listOfLastOver.Count && i < overData.Count; i++)
        {
            m_listOfLastOver[i].gameObject.SetActive(true);
            // Entries containing "w." in any case get the red marker sprite; all others have it
            // turned off, so a reused slot loses an old marker.
            if (overData[i].ToString().ToLower().Contains("w."))
            {
                m_listOfLastOver[i].m_NewRedSprite.gameObject.SetActive(true);
            }
            else
            {
                m_listOfLastOver[i].m_NewRedSprite.gameObject.SetActive(false);
            }
            // Every full stop is stripped and the result trimmed, so "W." shows as "W".
            m_listOfLastOver[i].m_NewBallTxt.text = overData[i].ToString().Replace(".", string.Empty).Trim();
            string ballText = m_listOfLastOver[i].m_NewBallTxt.text;
            // The summary text drops newlines and appends "/" after each ball, e.g. entries "1",
            // "4", "W." give "1/4/W/".
            if (ballText.Contains("\n"))
            {
                ballText = ballText.Replace("\n", string.Empty);
            }
            m_thisOverText.text += ballText + "/";
        }


        // These stay 0 if the striker or non-striker id is not found in the batting side's team
        // list.
        int strikerScore = 0, strikerBalls = 0, nonStrikerScore = 0, nonStrikerBalls = 0;
        //-------Striker and Non-Striker Data-------//
        for (int i = 0; i < BattingTeamData.m_TeamData.Count; i++)
        {

            // Players are matched by m_iID against the FSM's current striker and non-striker; both
            // checks run for every entry.
            if (BattingTeamData.m_TeamData[i].m_ModelPlayer.m_iID == CGameFSM.Instance.GetStriker().IGPlayer.m_iID)
            {
                strikerScore = BattingTeamData.m_TeamData[i].m_RunsScored;
                strikerBalls = BattingTeamData.m_TeamData[i].m_BallsFaced;
            }

            if (BattingTeamData.m_TeamData[i].m_ModelPlayer.m_iID == CGameFSM.Instance.GetNonStriker().IGPlayer.m_iID)
            {
                nonStrikerScore = BattingTeamData.m_TeamData[i].m_RunsScored;
                nonStrikerBalls = BattingTeamData.m_TeamData[i].m_BallsFaced;
            }



        }

        // Individual milestones need an exact score of 50, 100 or 200 at refresh time, checked in
        // that order, and the one-shot flags on CGameFSM keep their commentary from replaying.
        if ((strikerScore == 50) || (nonStrikerScore == 50))
        {
            // Trigger 50 commentary
            if (CGameFSM.NonStrikerhalfcentury == false)
            {
                CGameFSM.NonStrikerhalfcentury = true;
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.halfcentury);
            }

            if (CGameFSM.Strikerhalfcentury == false)
            {
                CGameFSM.Strikerhalfcentury = true;
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.halfcentury);
            }
        }
        else if ((strikerScore == 100) || (nonStrikerScore == 100))
        {
            if (CGameFSM.Strikercentury == false)
            {
                CGameFSM.Strikercentury = true;
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.century);
            }

            if (CGameFSM.NonStrikercentury == false)
            {
                CGameFSM.NonStrikercentury = true;
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.century);
            }
        }
        else if ((strikerScore == 200) || (nonStrikerScore == 200))
        {
            if (CGameFSM.Strikerdoublecentury == false)
            {
                CGameFSM.Strikerdoublecentury = true;
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.doublecentury);
            }

            if (CGameFSM.NonStrikerdoublecentury == false)
            {
                CGameFSM.NonStrikerdoublecentury = true;
                CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.doublecentury);
            }
        }

        // Finds the current bowler by id in the bowling side; if none matches, the bowler labels
        // keep their previous text.
        for (int i = 0; i < BowlingTeamData.m_TeamData.Count; i++)
        {

            if (BowlingTeamData.m_TeamData[i].ModelPlayer.m_iID == BowlingTeamData.m_CurrentBowlerId)
            {
                m_Bowler.text = BowlingTeamData.m_TeamData[i].ModelPlayer.m_strPlayerName;
                // Figures are written as "(wickets/runs)", e.g. "(2/31)".
                m_BowlerOver.text = "(" + BowlingTeamData.m_TeamData[i].m_WicketsGained.ToString() + "/" + BowlingTeamData.m_TeamData[i].m_RunsGiven.ToString() + ")";

            }

        }



        // Names are upper-cased and trimmed; scores go in brackets and balls faced is a plain
        // number.
        m_Batsman1.text = CGameFSM.Instance.GetStriker().IGPlayer.m_strPlayerDisplayName.ToUpper().ToString().Trim();
        m_Batsman1_scroe.text = " (" + strikerScore + ")";
        m_Batsman1_Ball.text = strikerBalls.ToString();
        m_Batsman2.text = CGameFSM.Instance.GetNonStriker().IGPlayer.m_strPlayerDisplayName.ToUpper().ToString().Trim();
        m_Batsman2_Score.text = " (" + nonStrikerScore + ")";
        m_Batsman2_Ball.text = nonStrikerBalls.ToString();

        SetBattingTierAndBowlingTier();
        UpdateStrickerTierAndLevel(CGameFSM.Instance.GetStriker().IGPlayer);
        UpdateNonStrickerTierAndLevel(CGameFSM.Instance.GetNonStriker().IGPlayer);

        CMatchScoreManager.GetMatchScoreManagerInstance().setDataForStrikerAndNonStriker();

    }

    /// <summary>
    /// Only a fast bowler's speed is rescaled, and only while the user bowls; when the user bats,
    /// or for other bowlers, the raw speed is shown. Every branch rounds to one decimal.
    /// </summary>
    public void SetSpeedOnlyForDisplay(float a_Speed)
    {
        if (CGameSettings.IsPlayerBatting)
        {
            m_BowlerSpeed.text = "" + CUtilities.RoundToOneDecimalPlace(a_Speed);
        }
        else if (GameModuleHandler.BowlingModuleHandler.IsCurrentBowlerIsFastBowler())
        {
            m_BowlerSpeed.text = "" + CUtilities.RoundToOneDecimalPlace(MapBowlingSpeedToNewMaxBowlingSpeed(a_Speed));
        }
        else
        {
            m_BowlerSpeed.text = "" + CUtilities.RoundToOneDecimalPlace(a_Speed);
        }
    }

    public float MapBowlingSpeedToNewMaxBowlingSpeed(float a_speed)
    {
        // Linear remap of the 60–150 range onto 60–160. For example, 105 gives trim 45, then
        // 45*100/90 = 50 percent, then 60 + 100*50/100 = 110. Inputs at or above 150 are clamped
        // to 150 and show 160; inputs below 60 are not clamped and extend the line downward, e.g.
        // 51 becomes 50.
        float MIN_OLD_BOWLING_SPD = 60.0f;
        float MAX_OLD_BOWLING_SPD = 150.0f;

        float MIN_NEW_BOWLING_SPD = 60.0f;
        float MAX_NEW_BOWLING_SPD = 160.0f;

        if (a_speed >= MAX_OLD_BOWLING_SPD)
            a_speed = MAX_OLD_BOWLING_SPD;

        float oldBALLSPEED_RANGE = MAX_OLD_BOWLING_SPD - MIN_OLD_BOWLING_SPD;

        float trimValue = a_speed - MIN_OLD_BOWLING_SPD;
        float trimValueV2 = (trimValue * 100) / oldBALLSPEED_RANGE;

        float newBALLSPEED_RANGE = MAX_NEW_BOWLING_SPD - MIN_NEW_BOWLING_SPD;

        float newBowlingSpeed = MIN_NEW_BOWLING_SPD + ((newBALLSPEED_RANGE * trimValueV2) / 100);
        return newBowlingSpeed;
    }
    private void SetBattingTierAndBowlingTier()
    {
        // World Cup mode shows the WC-specific tier fields; other modes use BowlingTier and
        // BattingTier. The bowler label is optional and is skipped when unassigned.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldCup)
        {
            if (m_BowlerTierLabel != null)
                m_BowlerTierLabel.text = "Bowler Tier : " + (GameModuleHandler.BowlingModuleHandler.Bowler.IGPlayer.m_eWCBowlingTier).ToString();

            m_StrikerTierLabel.text = "Striker Tier : " + (CGameFSM.Instance.GetStriker().IGPlayer.m_eWCBattingTier).ToString();
        }
        else
        {
            if (m_BowlerTierLabel != null && GameModuleHandler.BowlingModuleHandler.Bowler != null)
                m_BowlerTierLabel.text = "Bowler Tier : " + (GameModuleHandler.BowlingModuleHandler.Bowler.IGPlayer.BowlingTier).ToString();

            m_StrikerTierLabel.text = "Striker Tier : " + (CGameFSM.Instance.GetStriker().IGPlayer.BattingTier).ToString();
        }
    }
    private void UpdateStrickerTierAndLevel(CIGModelPlayer a_Player)
    {
        string levelTxt = string.Empty;
        CIGModelPlayer.EPlayerTier tier = CIGModelPlayer.EPlayerTier.None;
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldTour)
        {
            levelTxt = (a_Player.CurrentBattingLevel + 1).ToString();
            tier = a_Player.BattingTier;
        }
        else
        {
            if ((int)a_Player.m_eWCBattingLevelType < 0)
            {
                levelTxt = "1";
            }
            else
            {
                levelTxt = ((int)a_Player.m_eWCBattingLevelType + 1).ToString();
            }
            tier = a_Player.m_eWCBattingTier;
        }

        switch (tier)
        {
            case CIGModelPlayer.EPlayerTier.Bronze:
                break;
            case CIGModelPlayer.EPlayerTier.Silver:
                break;
            case CIGModelPlayer.EPlayerTier.Gold:
                break;
            case CIGModelPlayer.EPlayerTier.Platinum:
                break;
            case CIGModelPlayer.EPlayerTier.Legend:
                break;
        }
    }

    private void UpdateNonStrickerTierAndLevel(CIGModelPlayer a_Player)
    {
        string levelTxt = string.Empty;
        CIGModelPlayer.EPlayerTier tier = CIGModelPlayer.EPlayerTier.None;
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldTour)
        {
            levelTxt = (a_Player.CurrentBattingLevel + 1).ToString();
            tier = a_Player.BattingTier;
        }
        else
        {
            if ((int)a_Player.m_eWCBattingLevelType < 0)
            {
                levelTxt = "1";
            }
            else
            {
                levelTxt = ((int)a_Player.m_eWCBattingLevelType + 1).ToString();
            }
            tier = a_Player.m_eWCBattingTier;
        }

        switch (tier)
        {
            case CIGModelPlayer.EPlayerTier.Bronze:
                break;
            case CIGModelPlayer.EPlayerTier.Silver:
                break;
            case CIGModelPlayer.EPlayerTier.Gold:
                break;
            case CIGModelPlayer.EPlayerTier.Platinum:
                break;
            case CIGModelPlayer.EPlayerTier.Legend:
                break;
        }
    }




    public void SetSpeedAndAngle(float speed, float angle)
    {
        // Same branching as SetSpeedOnlyForDisplay, but only the batting branch adds the "Speed: "
        // prefix; the bowling branches write the bare rounded number.
        if (CGameSettings.IsPlayerBatting)
        {
            m_SpeedLabel.text = "Speed: " + CUtilities.RoundToOneDecimalPlace(speed);
        }
        else if (GameModuleHandler.BowlingModuleHandler.IsCurrentBowlerIsFastBowler())
        {
            m_SpeedLabel.text = "" + CUtilities.RoundToOneDecimalPlace(MapBowlingSpeedToNewMaxBowlingSpeed(speed));
        }
        else
        {
            m_SpeedLabel.text = "" + CUtilities.RoundToOneDecimalPlace(speed);
        }

        m_BallAngleLabel.text = "Ball Angle: " + angle;
    }

    public void SetRegionAndGrid(string aRegion, string aGrid)
    {
        m_RegionLabel.text = "Region : " + aRegion;
        m_GridLabel.text = "Grid : " + aGrid;
        // The difficulty label is refreshed here too, from the debug settings' current difficulty
        // level.
        Difficulty.text = "Difficulty : " + CDebugSettings.Instance.CurrentDiffLevel;
    }

    public void SetBowlingAIData(string aGridNumber, string aTypeOfBowler, int aFieldNumber)
    {
        m_BallGridLabel.text = "Ball Grid : " + aGridNumber;
        m_BowlerTypeLabel.text = "Bowler Type : " + aTypeOfBowler;
        m_FieldNumberLabel.text = "Field : " + aFieldNumber;
    }

    public void SetBatsmanAngle()
    {
        m_ShotAngleLabel.text = "Shot Angle: " + CGameSettings.m_ShotAngle;
    }

    public void SetBatsmanShotTrajectoryType()
    {
        m_ShotTrajectoryTypeLabel.text = "Shot Type : " + CGameSettings.ShotTrajectoryCategory;
    }

    public void SetShotInline()
    {
        m_ShotAnimationName.text = "Shot Played : " + CGameFSM.Instance.GetStriker().m_currentShotData.m_Animation;
        // The animation label is always written; the inline label is set only when both the Text
        // and the setting are non-null.
        if (m_ShotInline != null && CGameSettings.m_ShotInline != null)
        {
            m_ShotInline.text = "Shot Inline : " + CGameSettings.m_ShotInline;
        }
    }

    public void SetShotTiming()
    {
    }

    public void SetFielderCatchData(float a_catching, float a_value)
    {
        // Optional label; nothing happens when it is not assigned.
        if (m_FielderCatch != null)
        {
            m_FielderCatch.text = "Catch Attr : " + a_catching + " : Value = " + a_value;
        }
    }

    public void onArrowClick()
    {
        // When up, the panel tweens from y = 81 to y = -20 over 0.5 s and shows the up arrow; when
        // down, it does the reverse. hudUp flips at once rather than when the tween ends, so a
        // second click mid-tween starts the opposite tween from its fixed start point.
        if (hudUp)
        {
            LeanTween.value(gameObject, new Vector3(0, 81f, 0), new Vector3(0, -20f, 0), 0.5f).setOnUpdate((Vector3 newVal) =>
            {
                // The RectTransform is fetched on each tween update, and its anchored position is
                // set to the interpolated value.
                gameObject.GetComponent<RectTransform>().anchoredPosition3D = newVal;
            });
            downArrow.SetActive(false);
            upArrow.SetActive(true);
            hudUp = false;
        }
        else
        {
            LeanTween.value(gameObject, new Vector3(0, -20f, 0), new Vector3(0, 81f, 0), 0.5f).setOnUpdate((Vector3 newVal) =>
            {
                gameObject.GetComponent<RectTransform>().anchoredPosition3D = newVal;
            });
            downArrow.SetActive(true);
            upArrow.SetActive(false);
            hudUp = true;
        }
    }

    public void DownTheHud()
    {
        // Starts from the fixed up position y = 81 regardless of where the panel currently is, and
        // marks the HUD as down.
        LeanTween.value(gameObject, new Vector3(0, 81f, 0), new Vector3(0, -20f, 0), 0.5f).setOnUpdate((Vector3 newVal) =>
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition3D = newVal;
        });
        downArrow.SetActive(false);
        upArrow.SetActive(true);
        hudUp = false;
    }

    public void UpTheHud()
    {
        // Mirror of DownTheHud: tweens from y = -20 to y = 81 and marks the HUD as up.
        LeanTween.value(gameObject, new Vector3(0, -20f, 0), new Vector3(0, 81f, 0), 0.5f).setOnUpdate((Vector3 newVal) =>
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition3D = newVal;
        });
        downArrow.SetActive(true);
        upArrow.SetActive(false);
        hudUp = true;
    }

    public void ShowTimingFeedback()
    {
        // Runs only once the tutorial-played setting is true. The panel slides from y = 55 to y =
        // -44 over 1 s, and a 3 s delayed call, timed from this call, slides it back over 1 s. It
        // therefore rests visible for about 2 s and is fully out at about 4 s, and the object is
        // left active afterwards.
        if (CGameSettings.m_userPlayedTutorial)
        {
            m_feedbackObj.SetActive(true);
            LeanTween.value(m_feedbackObj, new Vector3(0, 55f, 0), new Vector3(0, -44f, 0), 1f).setOnUpdate((Vector3 newVal) =>
            {
                m_feedbackObj.GetComponent<RectTransform>().anchoredPosition3D = newVal;
            });

            LeanTween.delayedCall(3f, delegate ()
            {
                LeanTween.value(m_feedbackObj, new Vector3(0, -44f, 0), new Vector3(0, 55f, 0), 1f).setOnUpdate((Vector3 newVal) =>
                {
                    m_feedbackObj.GetComponent<RectTransform>().anchoredPosition3D = newVal;
                });
            });
        }
    }

    private string StringFilter(string a_Str)
    {
        // Turns encoded names into readable text: underscores become spaces, every capital X
        // becomes "(" and every capital Q becomes ")". For example, "Too_XLateQ" becomes "Too
        // (Late)", and any other capital X or Q in the name is replaced too.
        a_Str = a_Str.Replace("_", " ");
        a_Str = a_Str.Replace("X", "(");
        a_Str = a_Str.Replace("Q", ")");
        return a_Str;
    }
    public void TriggerTimingPopup()
    {
        // Both feedback values are converted with ToString and then passed through StringFilter
        // before display.
        m_TimingFeedback.text = StringFilter(CGameSettings.TimingFeedback.ToString());
        m_InlineFeedback.text = StringFilter(CGameSettings.InlineFeedback.ToString());
    }

}
