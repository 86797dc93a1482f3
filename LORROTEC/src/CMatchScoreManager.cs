using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The score of the match in play: both sides' match data (totals, players' figures, current
/// batsmen and bowler), the record of every ball, the this-over strip, run rates, partnerships
/// and the bowlers' runs of wickets for a hat-trick, and the result. It scores each ball from the
/// per-ball settings when the ball is reset, and is what a saved match is copied from and resumed
/// into.
/// </summary>
public class CMatchScoreManager
{
    public CMatchDataVO m_UserMatchData;
    public CMatchDataVO m_OpponentMatchData;
    /// <summary>Every recorded ball of the match, both innings, in order.</summary>
    public List<CBallDataVO> BallDataVO = new List<CBallDataVO>();
    /// <summary>Texts of the balls of the current over, as the score HUD shows them.</summary>
    public List<string> m_CurrentOverData = new List<string>();
    public string m_CurrentRunRate = "0";
    public string m_TargetRunRate = "0";
    public List<CPartnership> m_lstOfPartnership = new List<CPartnership>();
    /// <summary>Bowler id to the wickets he has taken in a row in this innings.</summary>
    public Dictionary<int, int> m_ListHattrickCheck = new Dictionary<int, int>();
    public CWorldTourTeam.EMatchStatus MatchResult = CWorldTourTeam.EMatchStatus.NotPlayed;
    public string MatchResultDescription = string.Empty;

    // Debug read-outs of the last delivery, shown by the debug pages.
    public string dmo_batsmanGrid;
    public string dmo_accuracy;
    public string dmo_bowlerType;
    public string dmo_bowlerHand;
    public string dmo_bowlerTier;
    public int dmo_row;
    public int dmo_col;

    private static readonly int[,] POWER_PLAY_OVERS = { { 2, 1 }, { 5, 2 }, { 10, 3 }, { 20, 6 } };

    /// <summary>The score manager of the game FSM, or null when there is no FSM.</summary>
    public static CMatchScoreManager GetMatchScoreManagerInstance()
    {
        return CGameFSM.Instance != null ? CGameFSM.Instance.MatchScoreManager : null;
    }

    /// <summary>The side batting now.</summary>
    public CMatchDataVO BattingTeam
    {
        get { return CGameSettings.IsPlayerBatting ? m_UserMatchData : m_OpponentMatchData; }
    }

    /// <summary>The side bowling now.</summary>
    public CMatchDataVO BowlingTeam
    {
        get { return CGameSettings.IsPlayerBatting ? m_OpponentMatchData : m_UserMatchData; }
    }

    #region Match set-up and resume

    /// <summary>
    /// Starts a new match between the FSM's user and opposition teams: builds both sides from the
    /// team table (the user's own club from his playing eleven when one is picked), makes a
    /// quick-match opponent as strong as the AI level percentage set on the setup page, and clears
    /// the score.
    /// </summary>
    public void InitialiseTeams()
    {
        CGameFSM l_fsm = CGameFSM.Instance;
        int l_iPercentage = CGameSettings.getAILevelPercentage();
        if (l_iPercentage <= 0 || l_fsm.CurrentGameMode != CGameFSM.EGameMode.QuickMatch)
        {
            l_iPercentage = 100;
        }
        m_UserMatchData = CreateMatchData(l_fsm.UserTeamID, UserPlayers(l_fsm), 100);
        m_OpponentMatchData = CreateMatchData(l_fsm.OppositionTeamID, l_fsm.TeamData.GetTeamByID(l_fsm.OppositionTeamID).m_lstOfIDPlayer, l_iPercentage);
        m_UserMatchData.m_TeamOverAllStrength = CGameSettings.TeamOverall;
        m_OpponentMatchData.m_TeamOverAllStrength = Mathf.RoundToInt(CGameSettings.TeamOverall * l_iPercentage / 100f);

        BallDataVO = new List<CBallDataVO>();
        m_CurrentOverData = new List<string>();
        m_lstOfPartnership = new List<CPartnership>();
        m_ListHattrickCheck = new Dictionary<int, int>();
        m_CurrentRunRate = "0";
        m_TargetRunRate = "0";
        MatchResult = CWorldTourTeam.EMatchStatus.NotPlayed;
        MatchResultDescription = string.Empty;
        CGameSettings.ECurrentInning = CGameSettings.EMatchInnings.FirstInning;
        CGameSettings.m_bIsFreeHit = false;
        CGameSettings.OverComplete = false;
        CGameSettings.bMatchEnded = false;
    }

    private static List<CIGModelPlayer> UserPlayers(CGameFSM a_fsm)
    {
        List<CIGModelPlayer> l_lstEleven = new List<CIGModelPlayer>();
        if (a_fsm.PlayerIds != null && a_fsm.PlayerData != null)
        {
            foreach (int l_iID in a_fsm.PlayerIds)
            {
                if (CGameSettings.GetPlayerPartofEleven(l_iID))
                {
                    CIGModelPlayer l_player = a_fsm.PlayerData.GetPlayerData(l_iID);
                    if (l_player != null)
                    {
                        l_lstEleven.Add(l_player);
                    }
                }
            }
        }
        // The user's eleven play for his own club; for any other team he plays its own players.
        return l_lstEleven.Count >= 11 && a_fsm.UserTeamID == a_fsm.m_BELROVANTeamID ? l_lstEleven : a_fsm.TeamData.GetTeamByID(a_fsm.UserTeamID).m_lstOfIDPlayer;
    }

    private static CMatchDataVO CreateMatchData(int a_iTeamID, List<CIGModelPlayer> a_lstPlayers, int a_iPercentage)
    {
        CIGTeam l_team = CGameFSM.Instance.TeamData.GetTeamByID(a_iTeamID);
        CMatchDataVO l_data = new CMatchDataVO();
        l_data.m_TeamId = a_iTeamID;
        l_data.m_TeamFullName = l_team.m_strTeamName;
        l_data.m_TeamName = l_team.m_strScroeBoardName;
        l_data.m_strDressName = l_team.m_strAssetExtension;
        l_data.m_TeamData = new List<CTeamDataVO>();
        foreach (CIGModelPlayer l_player in a_lstPlayers)
        {
            CTeamDataVO l_vo = new CTeamDataVO();
            l_vo.ModelPlayer = new CIGModelPlayer(l_player);
            if (a_iPercentage != 100)
            {
                l_vo.ModelPlayer.PlayerBatting = new CPlayerBatting(l_player.PlayerBatting, a_iPercentage);
                l_vo.ModelPlayer.PlayerBowling = new CPlayerBowling(l_player.PlayerBowling, a_iPercentage);
            }
            // 12 marks a player not yet given a batting or bowling position.
            l_vo.m_BattingIndex = 12;
            l_vo.m_BowlingIndex = 12;
            l_data.m_TeamData.Add(l_vo);
        }
        return l_data;
    }

    /// <summary>
    /// Takes over a saved match: both sides, the balls, the over strip, rates, partnerships and
    /// hat-trick runs, and puts the match settings (teams, innings, length, side batting, stadium,
    /// camera, free hit) back as they were when it was saved.
    /// </summary>
    public void ResumeMatch(CMatchData a_matchData)
    {
        m_UserMatchData = a_matchData.m_UserMatchData;
        m_OpponentMatchData = a_matchData.m_OpponentMatchData;
        BallDataVO = a_matchData.BallDataVO ?? new List<CBallDataVO>();
        m_CurrentOverData = a_matchData.CurrentOverData ?? new List<string>();
        m_CurrentRunRate = a_matchData.m_CurrentRunRate;
        m_TargetRunRate = a_matchData.m_TargetRunRate;
        m_lstOfPartnership = a_matchData.m_lstOfPartnership ?? new List<CPartnership>();
        m_ListHattrickCheck = a_matchData.m_ListHattrickCheck ?? new Dictionary<int, int>();
        MatchResult = a_matchData.MatchResult;
        MatchResultDescription = a_matchData.MatchResultDescription ?? string.Empty;

        CGameFSM.Instance.UserTeamID = m_UserMatchData.m_TeamId;
        CGameFSM.Instance.OppositionTeamID = m_OpponentMatchData.m_TeamId;
        CGameSettings.ECurrentInning = a_matchData.currentMatchInning;
        CGameSettings.MaxBallToLoopAGame = a_matchData.OverCount * CGameSettings.m_ballsPerOver;
        for (int i = 0; i < POWER_PLAY_OVERS.GetLength(0); i++)
        {
            if (POWER_PLAY_OVERS[i, 0] == a_matchData.OverCount)
            {
                CGameSettings.PowerPlayOvers = POWER_PLAY_OVERS[i, 1];
            }
        }
        CGameSettings.IsPlayerBatting = a_matchData.m_Current_BattingTeam_ID == m_UserMatchData.m_TeamId;
        CGameSettings.CurrentStadiumID = a_matchData.CurrentStadiumID;
        CCameraSetting.m_SwitchInGameCamera = a_matchData.m_SwitchInGameCamera;
        CBallDataVO l_last = a_matchData.GetLastBallData();
        CGameSettings.m_bIsFreeHit = l_last != null && NextBallIsFreeHit(l_last, false);
        CGameSettings.OverComplete = false;
        CGameSettings.bMatchEnded = false;
    }

    /// <summary>Clears the saved tournament match and the score, and starts the tournament again from a fresh one.</summary>
    public void RestartTournament()
    {
        if (CGameModuleHandler.Instance != null)
        {
            CGameModuleHandler.Instance.DeleteTournamentMatchData();
        }
        CGameFSM.Instance.RestartIPLTournament();
        BallDataVO = new List<CBallDataVO>();
        m_CurrentOverData.Clear();
        m_lstOfPartnership.Clear();
        m_ListHattrickCheck.Clear();
        MatchResult = CWorldTourTeam.EMatchStatus.NotPlayed;
        MatchResultDescription = string.Empty;
    }

    /// <summary>
    /// Debug: puts the players-data player picked on the debug page (CGameFSM._debugPlayerId) in
    /// the striker's place in the batting side's data.
    /// </summary>
    public void SetDebugPlayerData()
    {
        CGameFSM l_fsm = CGameFSM.Instance;
        CIGModelPlayer l_player = l_fsm.PlayerData != null ? l_fsm.PlayerData.GetPlayerData(l_fsm._debugPlayerId) : null;
        CTeamDataVO l_striker = BattingTeam != null ? BattingTeam.GetPlayerByID(BattingTeam.CurrentStrikerId) : null;
        if (l_player != null && l_striker != null)
        {
            l_striker.ModelPlayer = new CIGModelPlayer(l_player);
            BattingTeam.CurrentStrikerId = l_player.m_iID;
        }
    }

    #endregion

    #region Per ball

    /// <summary>
    /// Before a ball is decided: tells whether its dismissal is a hat-trick, the bowler's third
    /// wicket in a row.
    /// </summary>
    public void GameEventTesting()
    {
        CGameSettings.EWicketType l_wicket = WicketOfThisBall();
        int l_iInARow;
        CGameSettings.m_GotHatRick = BowlingTeam != null && IsBowlersWicket(l_wicket)
            && m_ListHattrickCheck.TryGetValue(BowlingTeam.m_CurrentBowlerId, out l_iInARow) && l_iInARow == 2;
    }

    /// <summary>Before a legal ball is recorded: marks the over complete when it is the over's last ball.</summary>
    public void TestOverComplete()
    {
        if (!CGameSettings.ReplayMode && (BowlingTeam.m_BallsBowled + 1) % CGameSettings.m_ballsPerOver == 0)
        {
            CGameSettings.OverComplete = true;
        }
    }

    /// <summary>
    /// Records the ball just played from the per-ball settings and scores it: totals, extras,
    /// the batsman's and the bowler's figures, wickets and fall of wickets, the partnership, the
    /// hat-trick run, the over strip and the run rates. Sets whether the next ball is a free hit,
    /// and keeps the module handler's match data on this record.
    /// </summary>
    public void SetCurrentBallData()
    {
        CBallDataVO l_ball = new CBallDataVO();
        l_ball.m_BallType = CGameSettings.m_EBallType;
        l_ball.m_bIsFreeHit = CGameSettings.m_bIsFreeHit;
        l_ball.m_BatsmanId = BattingTeam.CurrentStrikerId;
        l_ball.m_BowlerId = BowlingTeam.m_CurrentBowlerId;
        l_ball.m_RunsScored = CGameSettings.ScoreScored;
        l_ball.m_Wicket = WicketOfThisBall();
        l_ball.m_bByes = !CGameSettings.m_bBallHit && l_ball.m_RunsScored > 0;
        l_ball.m_bBatsmanCrossOverDone = CGameSettings.m_bBatsmanCrossOverDone;
        l_ball.m_ifieldsetID = CGameSettings.m_ifieldsetID;
        l_ball.m_iFielderId = CGameSettings.CurrentFielderId;
        l_ball.BatsmanAnimation = CGameSettings.CurrentBatsmanAnimation;
        if (CGameSettings.m_bBoundaryHit && l_ball.m_RunsScored == 6)
        {
            l_ball.m_BoundaryRunType = LORROTEC.BOUNDARY_RUN_TYPE.SIX;
            l_ball.m_CurrentBallBoundryType = CBallDataVO.eBallBoundryType.six;
        }
        else if (CGameSettings.m_bBoundaryHit && l_ball.m_RunsScored == 4)
        {
            l_ball.m_BoundaryRunType = LORROTEC.BOUNDARY_RUN_TYPE.FOUR;
            l_ball.m_CurrentBallBoundryType = CBallDataVO.eBallBoundryType.four;
        }
        bool l_bNonStrikerOut = false;
        CGameModuleHandler l_handler = CGameModuleHandler.Instance;
        if (l_handler != null)
        {
            RecordDelivery(l_handler, l_ball);
            l_bNonStrikerOut = l_ball.m_Wicket == CGameSettings.EWicketType.RUNOUT && l_handler.BatsmanModuleHandler != null
                && l_handler.BatsmanModuleHandler.NonStriker != null && l_handler.BatsmanModuleHandler.NonStriker.m_IsBatsmanOut;
        }
        AddBall(l_ball, l_bNonStrikerOut);

        if (l_handler != null)
        {
            if (l_handler.m_matchdata == null)
            {
                l_handler.m_matchdata = new CMatchData();
            }
            l_handler.m_matchdata.setMacthData(this);
        }
    }

    /// <summary>
    /// Scores a recorded ball into the sides batting and bowling now, adds it to the match record
    /// and the over strip, and sets the free hit for the next ball. a_bNonStrikerOut tells that a
    /// run-out dismissed the non-striker.
    /// </summary>
    public void AddBall(CBallDataVO a_ball, bool a_bNonStrikerOut)
    {
        CMatchDataVO l_bat = BattingTeam;
        CMatchDataVO l_bowl = BowlingTeam;
        CTeamDataVO l_striker = l_bat.GetPlayerByID(a_ball.m_BatsmanId);
        CTeamDataVO l_bowler = l_bowl.GetPlayerByID(a_ball.m_BowlerId) ?? new CTeamDataVO();
        int l_iRuns = a_ball.m_RunsScored;
        int l_iTotal = l_iRuns;

        switch (a_ball.m_BallType)
        {
            case CGameSettings.EBallType.WIDE_BALL:
                // One wide, and any runs taken are wides as well; all of it is charged to the bowler.
                l_iTotal = 1 + l_iRuns;
                l_bat.m_TotalExtras += l_iTotal;
                l_bowler.m_WideBall++;
                l_bowler.m_RunsGiven += l_iTotal;
                break;
            case CGameSettings.EBallType.NO_BALL:
                l_iTotal = 1 + l_iRuns;
                l_bat.m_TotalExtras += 1;
                l_bowler.m_NoBall++;
                l_bowler.m_RunsGiven += 1;
                if (l_striker != null) l_striker.m_BallsFaced++;
                ScoreRuns(a_ball, l_bat, l_striker, l_bowler);
                break;
            default:
                l_bowl.m_BallsBowled++;
                l_bowler.m_BallsBowled++;
                if (l_striker != null) l_striker.m_BallsFaced++;
                ScoreRuns(a_ball, l_bat, l_striker, l_bowler);
                break;
        }
        l_bat.m_TotalScore += l_iTotal;

        if (a_ball.IsWicket)
        {
            l_bat.m_TotalWickets++;
            CTeamDataVO l_out = a_bNonStrikerOut ? l_bat.GetPlayerByID(l_bat.CurrentNonStrikerId) : l_striker;
            if (l_out != null)
            {
                l_out.m_WicketType = a_ball.m_Wicket;
                l_out.m_bStillToBat = false;
                l_out.m_WicketTakerBowlerId = a_ball.m_BowlerId;
                l_out.m_WicketTakerBowlerName = l_bowler.ModelPlayer != null ? l_bowler.ModelPlayer.m_strPlayerName : string.Empty;
                CTeamDataVO l_fielder = l_bowl.GetPlayerByID(a_ball.m_iFielderId);
                l_out.m_WicketTakerFielderId = l_fielder != null ? a_ball.m_iFielderId : -1;
                l_out.m_WicketTakerFielderName = l_fielder != null ? l_fielder.ModelPlayer.m_strPlayerName : string.Empty;
                l_out.m_WicketString = WicketText(a_ball.m_Wicket, l_out);
            }
            l_bat.m_FOW += (l_bat.m_FOW.Length > 0 ? ", " : string.Empty) + l_bat.m_TotalScore + "-" + l_bat.m_TotalWickets;
        }

        // The hat-trick run: a bowler's wicket adds one, any other legal ball of his ends it.
        if (IsBowlersWicket(a_ball.m_Wicket))
        {
            l_bowler.m_WicketsGained++;
            int l_iInARow;
            m_ListHattrickCheck.TryGetValue(a_ball.m_BowlerId, out l_iInARow);
            m_ListHattrickCheck[a_ball.m_BowlerId] = l_iInARow + 1;
        }
        else if (a_ball.IsLegal && !a_ball.IsWicket)
        {
            m_ListHattrickCheck[a_ball.m_BowlerId] = 0;
        }

        CPartnership l_stand = CurrentPartnership(l_bat);
        l_stand.m_iRuns += l_iTotal;
        if (a_ball.IsLegal) l_stand.m_iBalls++;

        BallDataVO.Add(a_ball);
        m_CurrentOverData.Add(BallText(a_ball));
        CGameSettings.m_bIsFreeHit = NextBallIsFreeHit(a_ball, CGameSettings.m_bIsFreeHit);
        RunRateCalculations();
    }

    private static void ScoreRuns(CBallDataVO a_ball, CMatchDataVO a_bat, CTeamDataVO a_striker, CTeamDataVO a_bowler)
    {
        if (a_ball.m_bByes)
        {
            a_bat.m_TotalExtras += a_ball.m_RunsScored;
            a_bowler.m_ByeRuns += a_ball.m_RunsScored;
            return;
        }
        a_bowler.m_RunsGiven += a_ball.m_RunsScored;
        if (a_striker == null) return;
        a_striker.m_RunsScored += a_ball.m_RunsScored;
        if (a_ball.m_BoundaryRunType == LORROTEC.BOUNDARY_RUN_TYPE.FOUR) a_striker.m_Fours++;
        if (a_ball.m_BoundaryRunType == LORROTEC.BOUNDARY_RUN_TYPE.SIX) a_striker.m_Sixes++;
    }

    /// <summary>A no-ball gives a free hit; a legal ball uses it up; a wide keeps it.</summary>
    private static bool NextBallIsFreeHit(CBallDataVO a_ball, bool a_bFreeHitNow)
    {
        switch (a_ball.m_BallType)
        {
            case CGameSettings.EBallType.NO_BALL: return true;
            case CGameSettings.EBallType.WIDE_BALL: return a_bFreeHitNow || a_ball.m_bIsFreeHit;
            default: return false;
        }
    }

    /// <summary>
    /// The dismissal the per-ball settings give this ball: on a free hit or a no-ball only a
    /// run-out stands (read from the temporary wicket type); on a wide a run-out or a stumping.
    /// </summary>
    private static CGameSettings.EWicketType WicketOfThisBall()
    {
        switch (CGameSettings.m_EBallType)
        {
            case CGameSettings.EBallType.NO_BALL:
                return CGameSettings.TempWicketType == CGameSettings.EWicketType.RUNOUT ? CGameSettings.EWicketType.RUNOUT : CGameSettings.EWicketType.NOT_OUT;
            case CGameSettings.EBallType.WIDE_BALL:
                if (CGameSettings.m_bIsFreeHit) return CGameSettings.EWicketType.NOT_OUT;
                return CGameSettings.WicketType == CGameSettings.EWicketType.RUNOUT || CGameSettings.WicketType == CGameSettings.EWicketType.STUMPING ? CGameSettings.WicketType : CGameSettings.EWicketType.NOT_OUT;
            default:
                if (CGameSettings.m_bIsFreeHit)
                {
                    return CGameSettings.TempWicketType == CGameSettings.EWicketType.RUNOUT ? CGameSettings.EWicketType.RUNOUT : CGameSettings.EWicketType.NOT_OUT;
                }
                return CGameSettings.WicketType;
        }
    }

    private static bool IsBowlersWicket(CGameSettings.EWicketType a_wicket)
    {
        return a_wicket != CGameSettings.EWicketType.NOT_OUT && a_wicket != CGameSettings.EWicketType.UMPIRE_NOT_OUT && a_wicket != CGameSettings.EWicketType.RUNOUT;
    }

    private static string WicketText(CGameSettings.EWicketType a_wicket, CTeamDataVO a_out)
    {
        string l_strBowler = a_out.m_WicketTakerBowlerName;
        switch (a_wicket)
        {
            case CGameSettings.EWicketType.BOWLED: return "b " + l_strBowler;
            case CGameSettings.EWicketType.LBW: return "lbw b " + l_strBowler;
            case CGameSettings.EWicketType.CATCH: return "c " + a_out.m_WicketTakerFielderName + " b " + l_strBowler;
            case CGameSettings.EWicketType.STUMPING: return "st " + a_out.m_WicketTakerFielderName + " b " + l_strBowler;
            case CGameSettings.EWicketType.HIT_WICKET: return "hit wicket b " + l_strBowler;
            default: return "run out";
        }
    }

    /// <summary>The ball as the over strip shows it: runs, "W." for a wicket, Wd and Nb for extras.</summary>
    private static string BallText(CBallDataVO a_ball)
    {
        string l_strExtra = a_ball.m_BallType == CGameSettings.EBallType.WIDE_BALL ? "Wd" : a_ball.m_BallType == CGameSettings.EBallType.NO_BALL ? "Nb" : string.Empty;
        string l_strRuns = a_ball.m_RunsScored.ToString() + (a_ball.m_bByes && l_strExtra.Length == 0 ? "B" : string.Empty);
        if (l_strExtra.Length > 0)
        {
            l_strRuns = a_ball.m_RunsScored > 0 ? a_ball.m_RunsScored + l_strExtra : l_strExtra;
        }
        return a_ball.IsWicket ? "W.\n" + l_strRuns : l_strRuns;
    }

    private void RecordDelivery(CGameModuleHandler a_handler, CBallDataVO a_ball)
    {
        if (a_handler.BatsmanModuleHandler != null)
        {
            a_ball.m_ProvisionalRuns = a_handler.BatsmanModuleHandler.m_ProvisionalRuns;
        }
        // The shot as it left the bat (kept live for the replay) and the striker's clip.
        a_ball.m_vecStartPos = ToPosition(CGameSettings.m_vecShotStartPos);
        a_ball.m_vecDirection = ToPosition(CGameSettings.m_vecShotDirection);
        CProjectileDataWithDirectionElevation l_shot = a_handler.GetBallBatHitdata();
        if (l_shot != null && CGameSettings.m_bBallHit)
        {
            a_ball.m_ShotStrength = l_shot.forceMagnitude;
            a_ball.m_ShotElevation = l_shot.elevationAngle;
        }
        if (CGameSettings.IsPlayerBatting)
        {
            // The user's shot for the replay to play again: when he swiped (from his tap to
            // continue, as the replay counts it), which way and grounded or lofted.
            a_ball.m_fShotTime = CGameSettings.m_flastballHitTime;
            a_ball.m_vDirectionalSwipe_X = CGameSettings.m_vDirectionalSwipe.x;
            a_ball.m_vDirectionalSwipe_Y = CGameSettings.m_vDirectionalSwipe.y;
            a_ball.m_vDirectionalSwipe_Z = CGameSettings.m_vDirectionalSwipe.z;
            a_ball.m_ShotType = CGameSettings.ShotType == CGameSettings.EShotType.Grounded
                ? CDataDiloging.SBallDeliveryDetails.EShotType.m_GroundShot : CDataDiloging.SBallDeliveryDetails.EShotType.m_LoftedShot;
        }
        a_ball.BT_BlendTreeWeight = CGameSettings.BlendTreeWeight;
        a_ball.m_ShotAnimationWeight = CGameSettings.ShotAnimationWeight;
        a_ball.a_AnimationHash = CGameSettings.AnimationHash;
        // The bowled flight, point by point, for the replay and the hawk-eye.
        Dictionary<float, CBallPositionNTime> l_dicPoints = a_handler.BowlingModuleHandler != null ? a_handler.BowlingModuleHandler.GetBowlingTrajectoryPointsList() : null;
        if (l_dicPoints != null)
        {
            foreach (KeyValuePair<float, CBallPositionNTime> l_point in l_dicPoints)
            {
                a_ball.m_lstOfPoints.Add(new CBallPositionInVector3NTime { m_positionX = l_point.Value.m_position.x, m_positionY = l_point.Value.m_position.y, m_positionZ = l_point.Value.m_position.z, m_time = l_point.Value.m_time, m_key = l_point.Key });
            }
        }
        CBowlingData l_bowling = a_handler.m_bowlingData;
        if (l_bowling == null)
        {
            return;
        }
        a_ball.m_stratPos = ToPosition(l_bowling.startPosition);
        a_ball.m_bouncePos = ToPosition(l_bowling.BouncePosition);
        a_ball.m_endPos = ToPosition(l_bowling.endPosition);
        a_ball.BowlingData_bowlingSide = l_bowling.bowlingSide;
        a_ball.BowlingData_SpinAngle = l_bowling.SpinAngle;
        a_ball.BowlingData_isNoBall = l_bowling.isNoBall;
        if (l_bowling.BowlingAttributes != null)
        {
            a_ball.BowlingData__fSpeed = l_bowling.BowlingAttributes.m_fSpeed;
            a_ball.BowlingData__fSpin = l_bowling.BowlingAttributes.m_fSpin;
            a_ball.BowlingData__fAccuracy = l_bowling.BowlingAttributes.m_fAccuracy;
            a_ball.BowlingData__AbilityFactor = l_bowling.BowlingAttributes.m_AbilityFactor;
            a_ball.BowlingData__SpeedFactor = l_bowling.BowlingAttributes.m_PowerFactor;
            a_ball.BowlingData__AccuracyFactor = l_bowling.BowlingAttributes.m_AccuracyFactor;
        }
    }

    private static CBallPosition ToPosition(Vector3 a_position)
    {
        CBallPosition l_pos = new CBallPosition();
        l_pos.m_Position_X = a_position.x;
        l_pos.m_Position_Y = a_position.y;
        l_pos.m_Position_Z = a_position.z;
        return l_pos;
    }

    /// <summary>The last ball recorded was a dismissal.</summary>
    public bool ISWicketOnLastBall()
    {
        return BallDataVO.Count > 0 && BallDataVO[BallDataVO.Count - 1].IsWicket;
    }

    #endregion

    #region Totals and rates

    /// <summary>Runs of the side batting now.</summary>
    public int GetTotalScore()
    {
        return BattingTeam.m_TotalScore;
    }

    /// <summary>Runs to pass: the total of the side that batted first (0 in the first innings).</summary>
    public int GetTargetScore()
    {
        return BowlingTeam.m_TotalScore;
    }

    /// <summary>Wickets lost by the side batting now.</summary>
    public int GetTotalWickets()
    {
        return BattingTeam.m_TotalWickets;
    }

    /// <summary>Legal balls bowled in this innings.</summary>
    public int GetTotalBalls()
    {
        return BowlingTeam.m_BallsBowled;
    }

    /// <summary>
    /// Sets the current run rate (runs an over so far) and, in the second innings, the rate the
    /// chasing side needs over the balls left.
    /// </summary>
    public void RunRateCalculations()
    {
        CMatchDataVO l_bat = BattingTeam;
        int l_iBalls = GetTotalBalls();
        l_bat.m_CurrentRunRate = l_iBalls > 0 ? l_bat.m_TotalScore * (float)CGameSettings.m_ballsPerOver / l_iBalls : 0f;
        m_CurrentRunRate = CUtilities.RoundToTwoDecimalPlaces(l_bat.m_CurrentRunRate);
        if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)
        {
            int l_iBallsLeft = CGameSettings.MaxBallToLoopAGame - l_iBalls;
            int l_iRunsNeeded = Math.Max(0, GetTargetScore() + 1 - l_bat.m_TotalScore);
            l_bat.m_RequiredRunRate = l_iBallsLeft > 0 ? l_iRunsNeeded * (float)CGameSettings.m_ballsPerOver / l_iBallsLeft : 0f;
            m_TargetRunRate = l_bat.m_RequiredRunRate.ToString("0.00");
        }
    }

    /// <summary>Keeps the partnership of the two batsmen now at the crease open.</summary>
    public void setDataForStrikerAndNonStriker()
    {
        if (BattingTeam != null)
        {
            CurrentPartnership(BattingTeam);
        }
    }

    private CPartnership CurrentPartnership(CMatchDataVO a_bat)
    {
        CPartnership l_last = m_lstOfPartnership.Count > 0 ? m_lstOfPartnership[m_lstOfPartnership.Count - 1] : null;
        if (l_last == null || !l_last.IsBetween(a_bat.CurrentStrikerId, a_bat.CurrentNonStrikerId))
        {
            l_last = new CPartnership { m_iBatsman1Id = a_bat.CurrentStrikerId, m_iBatsman2Id = a_bat.CurrentNonStrikerId };
            m_lstOfPartnership.Add(l_last);
        }
        return l_last;
    }

    /// <summary>Clears the over strip; the over's figures stay readable from the ball record.</summary>
    public void ResetThisOverData()
    {
        m_CurrentOverData.Clear();
    }

    /// <summary>
    /// Balls of the over in progress, or of the over just completed: back from the last ball to
    /// the legal ball that ended the over before.
    /// </summary>
    private List<CBallDataVO> CurrentOverBalls()
    {
        List<CBallDataVO> l_lstOver = new List<CBallDataVO>();
        int l_iBalls = GetTotalBalls();
        int l_iLegal = l_iBalls % CGameSettings.m_ballsPerOver == 0 && l_iBalls > 0 ? CGameSettings.m_ballsPerOver : l_iBalls % CGameSettings.m_ballsPerOver;
        int l_iSeen = 0;
        for (int i = BallDataVO.Count - 1; i >= 0; i--)
        {
            CBallDataVO l_ball = BallDataVO[i];
            if (BowlingTeam.GetPlayerByID(l_ball.m_BowlerId) == null || (l_ball.IsLegal && l_iSeen == l_iLegal))
            {
                break;
            }
            if (l_ball.IsLegal) l_iSeen++;
            l_lstOver.Add(l_ball);
        }
        return l_lstOver;
    }

    /// <summary>Runs off the bat in the current over.</summary>
    public int GetRunsThisOver()
    {
        return CurrentOverBalls().FindAll(a_ball => !a_ball.m_bByes && a_ball.m_BallType != CGameSettings.EBallType.WIDE_BALL).ConvertAll(a_ball => a_ball.m_RunsScored).Sum();
    }

    /// <summary>Wickets in the current over.</summary>
    public int GetWicketsThisOver()
    {
        return CurrentOverBalls().FindAll(a_ball => a_ball.IsWicket).Count;
    }

    /// <summary>No-balls in the current over.</summary>
    public int GetNoBallsThisOver()
    {
        return CurrentOverBalls().FindAll(a_ball => a_ball.m_BallType == CGameSettings.EBallType.NO_BALL).Count;
    }

    /// <summary>Wides in the current over.</summary>
    public int GetWideThisOver()
    {
        return CurrentOverBalls().FindAll(a_ball => a_ball.m_BallType == CGameSettings.EBallType.WIDE_BALL).Count;
    }

    /// <summary>Byes in the current over, with the runs taken on wides.</summary>
    public int GetByesThisOver()
    {
        return CurrentOverBalls().FindAll(a_ball => a_ball.m_bByes || a_ball.m_BallType == CGameSettings.EBallType.WIDE_BALL).ConvertAll(a_ball => a_ball.m_RunsScored).Sum();
    }

    /// <summary>Balls bowled by the side with this team id.</summary>
    public List<CBallDataVO> GetBallData(int a_teamID)
    {
        CMatchDataVO l_team = m_UserMatchData.m_TeamId == a_teamID ? m_UserMatchData : m_OpponentMatchData;
        return BallDataVO.FindAll(a_ball => l_team.GetPlayerByID(a_ball.m_BowlerId) != null);
    }

    /// <summary>A player to keep wicket when a side has no keeper: its first batsman, else its first player.</summary>
    public CTeamDataVO GetWicketKeeperFromTheList(List<CTeamDataVO> a_lstTeam)
    {
        CTeamDataVO l_keeper = a_lstTeam.Find(a_player => a_player.ModelPlayer.PlayerType == CIGModelPlayer.EPlayerType.batsman);
        return l_keeper ?? (a_lstTeam.Count > 0 ? a_lstTeam[0] : null);
    }

    /// <summary>
    /// First innings over: the second starts with the sides swapped, a clear over strip,
    /// partnerships and hat-trick runs, and no free hit.
    /// </summary>
    public void ResetAfterInningData()
    {
        CGameSettings.ECurrentInning = CGameSettings.EMatchInnings.SecondInning;
        CGameSettings.IsPlayerBatting = !CGameSettings.IsPlayerBatting;
        CGameSettings.m_bIsFreeHit = false;
        CGameSettings.OverComplete = false;
        m_CurrentOverData.Clear();
        m_lstOfPartnership.Clear();
        m_ListHattrickCheck.Clear();
        RunRateCalculations();
    }

    #endregion

    #region Result

    /// <summary>
    /// Decides the result for the user from both totals and describes it: the side batting second
    /// wins by the wickets it had left, the side batting first by the runs it won by.
    /// </summary>
    public void SetMatchResult()
    {
        int l_iUser = m_UserMatchData.m_TotalScore;
        int l_iOpponent = m_OpponentMatchData.m_TotalScore;
        MatchResult = l_iUser > l_iOpponent ? CWorldTourTeam.EMatchStatus.WIN : l_iUser < l_iOpponent ? CWorldTourTeam.EMatchStatus.LOSE : CWorldTourTeam.EMatchStatus.DRAW;
        if (MatchResult == CWorldTourTeam.EMatchStatus.DRAW)
        {
            MatchResultDescription = "MATCH TIED";
            return;
        }
        CMatchDataVO l_winner = MatchResult == CWorldTourTeam.EMatchStatus.WIN ? m_UserMatchData : m_OpponentMatchData;
        CMatchDataVO l_loser = l_winner == m_UserMatchData ? m_OpponentMatchData : m_UserMatchData;
        // The side batting at the end is the side that batted second.
        if (l_winner == BattingTeam)
        {
            int l_iLeft = CGameSettings.m_MaxWickets - l_winner.m_TotalWickets;
            MatchResultDescription = l_winner.m_TeamFullName + " WON BY " + l_iLeft + (l_iLeft == 1 ? " WICKET" : " WICKETS");
        }
        else
        {
            int l_iBy = l_winner.m_TotalScore - l_loser.m_TotalScore;
            MatchResultDescription = l_winner.m_TeamFullName + " WON BY " + l_iBy + (l_iBy == 1 ? " RUN" : " RUNS");
        }
    }

    /// <summary>
    /// A quick match has ended: the kept copy of the match is emptied so it cannot be resumed, and
    /// the match is counted among those of its length won.
    /// </summary>
    public void SetQuikMatchResult()
    {
        CGameModuleHandler l_handler = CGameModuleHandler.Instance;
        if (l_handler != null && l_handler.m_matchdata != null)
        {
            l_handler.m_matchdata.setEndMacthData(this);
        }
        if (MatchResult != CWorldTourTeam.EMatchStatus.WIN)
        {
            return;
        }
        switch (CGameSettings.MaxBallToLoopAGame / CGameSettings.m_ballsPerOver)
        {
            case 2: CGameFSM.Instance.m_QuickMatch_Over_2++; break;
            case 5: CGameFSM.Instance.m_QuickMatch_Over_5++; break;
            case 20: CGameFSM.Instance.m_QuickMatch_Over_20++; break;
        }
    }

    /// <summary>A live scenario over won is kept as completed, under its over number, where its strip reads it.</summary>
    public void SetLiveScenarioResult()
    {
        CIPLMatchData l_data = CGameFSM.Instance.Current_LS_MatchData;
        if (l_data != null && MatchResult == CWorldTourTeam.EMatchStatus.WIN)
        {
            CGameSettings.setLiveScenarioOverResult(l_data.overNumber, true);
        }
    }

    /// <summary>Writes the result into the tournament fixture being played: status, winner and the user's run rate.</summary>
    public void SetIPLTournamentResult()
    {
        CWorldTourTeam l_fixture = CGameFSM.Instance.m_OnGoingIPLMatch;
        if (l_fixture == null)
        {
            return;
        }
        l_fixture.m_MatchStatus = MatchResult;
        l_fixture.m_winningTeamID = MatchResult == CWorldTourTeam.EMatchStatus.WIN ? m_UserMatchData.m_TeamId
            : MatchResult == CWorldTourTeam.EMatchStatus.LOSE ? m_OpponentMatchData.m_TeamId : -1;
        float l_fUser = m_OpponentMatchData.m_BallsBowled > 0 ? m_UserMatchData.m_TotalScore * 6f / m_OpponentMatchData.m_BallsBowled : 0f;
        float l_fOpp = m_UserMatchData.m_BallsBowled > 0 ? m_OpponentMatchData.m_TotalScore * 6f / m_UserMatchData.m_BallsBowled : 0f;
        l_fixture.m_RunRate = l_fUser - l_fOpp;
    }

    #endregion
}
