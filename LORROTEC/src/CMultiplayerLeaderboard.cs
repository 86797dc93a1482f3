using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


//This Class is used to instantiate  the leaderboard List 
public class CMultiplayerLeaderboard : MBSingleton<CMultiplayerLeaderboard> 
{
    private CMultiplayerLeaderboard() { }


    public enum eLeaderBoardState
    {
        none,
        GetRank,
        GetTop_3_Rankers,
        GetLeaderBoardList,
        editRecord,
        addRecord,
        GetOpponentRank, 
        editOpponentRecord, 
        GetChallengersScore, 
        GetUserLatestScore,
        GetOpponentlatestScore
    }

    private eLeaderBoardState m_CurrentLeaderboardState;

    /// <summary>
    /// -99 is the marker for "user has no leaderboard record yet". Several branches test for it.
    /// </summary>
    public static int m_UserRank = -99;
    private int offset;

    private static string m_UserScoreId = string.Empty;
    private static string m_opponentScoreID = string.Empty;

    private static string m_lastLeagueName;
    private static double userScoreOnLeaderboard;
    [HideInInspector]
    public bool isGetLeaderBoardRecord;

    private List<CMultiplayerLeaderBoardRecord> m_ListOfStrips;
    //Storing Top_3 Ranker User_ID To Know whos the Top 2 and Current Player
    private List<string> userIdList=new List<string>();
    
    public eLeaderBoardState M_CurrentLeaderboardState
    {
        get { return m_CurrentLeaderboardState; }
    }

    public static double UserScoreOnLeaderboard
    {
        get { return userScoreOnLeaderboard; }
        set { userScoreOnLeaderboard = value; }
    }

    public List<CMultiplayerLeaderBoardRecord> M_ListOfStrips
    {
        get { return m_ListOfStrips; }
    }

    /// <summary>
    /// To Initialize Leaderboard Mechanism
    /// </summary>
    public override void Initialize()
    {
        isGetLeaderBoardRecord = false;
        // A rank request only starts from the idle state, so repeated calls while a request is in
        // flight are ignored.
        if (CGameSettings.isAnyLeagueRunning && Singleton<UserManager>.Instance.UserName.IsNotNullOrEmpty())
        {
            if (m_CurrentLeaderboardState == eLeaderBoardState.none)
            {
                m_CurrentLeaderboardState = eLeaderBoardState.GetRank;
                GetUserRankingIDForLeagueLeaderboard(CCurrentLeagueInformation.Instance.M_leagueLeaderboard, Singleton<UserManager>.Instance.UserName);
            }
        }
    }

    //Test For local Player
    public void GetUserLatestScore()
    {
        // Without a user record, the code skips straight to fetching the opponent's score.
        if (m_UserRank == -99)
        {
            GetOpponentLatestScore();
        }
        else
        {
            m_CurrentLeaderboardState = eLeaderBoardState.GetUserLatestScore;
        }            
    }

    //Test For Opponent
    public void GetOpponentLatestScore()
    {
        m_CurrentLeaderboardState = eLeaderBoardState.GetOpponentlatestScore;
    }

    public void getChallengersScore(string challengersID)
    {
        m_CurrentLeaderboardState = eLeaderBoardState.GetChallengersScore;
    }

    /// <summary>
    /// To Get The Last league name which is played so the Leaderboard's 'old league name' can be assigned to both the user points
    /// Only After assigning The name to all the user Leaderboard can be updated to 'Normal Name' i.e - 'Set latest'
    /// </summary>
    /// <param name="_lastLeagueName"></param>
    public void SetLastLeagueName(string _lastLeagueName)
    {
        CMultiplayerLeaderboard.m_lastLeagueName = _lastLeagueName;
        StartCoroutine(GetGameTotalRecordFromLastLeague());
    }

    public void GetRankForRewardSummary()
    {
        StartCoroutine(GetRankFromLastLeague());
    }

    /// <summary>
    /// Get the Total Score of all the user At particular time after the game starts played at any time during the league,Both in offline or online
    /// </summary>
    /// <returns></returns>
    private IEnumerator GetGameTotalRecord()
    {
        yield return null;
        if (LeagueRewardHandler.Instance.CurrentState == LeagueRewardHandler.rewardHandlerState.none)
            LeagueRewardHandler.Instance.CurrentState = LeagueRewardHandler.rewardHandlerState.GetTotalRecord;
    }

    /// <summary>
    /// The one-frame delay lets the caller finish first. The state only advances if the reward
    /// handler is idle, so a busy handler drops the request.
    /// </summary>
    private IEnumerator GetGameTotalRecordFromLastLeague()
    {
        yield return null;
        if (LeagueRewardHandler.Instance.CurrentState == LeagueRewardHandler.rewardHandlerState.none)
            LeagueRewardHandler.Instance.CurrentState = LeagueRewardHandler.rewardHandlerState.GetTotalRecordForLastLeague;
    }

    private IEnumerator GetRankFromLastLeague()
    {
        // Waits 2 seconds before asking for the last league rank. It sets the state regardless of
        // what the handler is currently doing.
        yield return new WaitForSeconds(2f);
        LeagueRewardHandler.Instance.CurrentState = LeagueRewardHandler.rewardHandlerState.GetuserRankForLastLeague;
    }

    /// <summary>
    /// To ReInitialize LeaderBoard from Multiplayer Page every staring of the page
    /// </summary>
    public void ReInitialize()
    {
        if (m_CurrentLeaderboardState == eLeaderBoardState.none)
        {
            if (CGameSettings.isAnyLeagueRunning && Singleton<UserManager>.Instance.UserName.IsNotNullOrEmpty())
            {
            }
        }
    }

    /// <summary>
    /// To Save users total scores that played with the league prefeb to the leaderBoard
    /// </summary>
    /// <param name="score"></param>
    public void SaveScoreToLeaderboard(double score)
    {
        // Only acts when the leaderboard is idle. A user who already has a record gets it edited
        // by score id. A new user gets the initial score added to their first saved score.
        if (m_CurrentLeaderboardState == eLeaderBoardState.none)
        {
            if (m_UserRank != -99)
            {
                m_CurrentLeaderboardState = eLeaderBoardState.editRecord;
                EditScoreForLeagueLeaderboard(m_UserScoreId, score);
            }
            else
            {
                score += CGameSettings.MultiplayerInitialScore;
                m_CurrentLeaderboardState = eLeaderBoardState.addRecord;
                SaveScoreToLeagueLeaderboard(CCurrentLeagueInformation.Instance.M_leagueLeaderboard, Singleton<UserManager>.Instance.UserName, score);
            }
        }

    }

    /// <summary>
    /// To Get Opponents Ranking ID when the user finds an oponent at the multiplayer page
    /// </summary>
    public void GetOpponentRankingIDForLeagueLeaderboard()
    {
        m_CurrentLeaderboardState = eLeaderBoardState.GetOpponentRank;
        GetUserRankingIDForLeagueLeaderboard(CCurrentLeagueInformation.Instance.M_leagueLeaderboard, CMultiplayerPage.Instance.OpponentName);
    }

    #region Deprecated Code
    private void GetUserRankingIDForLeagueLeaderboard(string leaderboardname, string userName)
    {
    }

    private void GetTodaysLeagueLeaderBoard(string a_strLeaderboardName)
    {
        int numberOfRecord = CGameSettings.LeaderboardMaxRecordToShow;
        if (m_UserRank != -99)
        {
            // Near the top, with a negative offset and rank below 10, the count shrinks by the
            // offset. For example, a max of 10 with offset -3 gives 10 + 1 - 3 = 8 records.
            if (offset < 0 && m_UserRank < 10)
            {
                numberOfRecord = CGameSettings.LeaderboardMaxRecordToShow + 1 + offset;
            }
        }
    }

    private void GetLeaderboardTop_3_Rankers(string a_strLeaderboardName)
    {
        int offset = this.offset;
        // The offset is capped at 3 so this query asks for at most the top 3 rows.
        if (offset > 3)
            offset = 3;
    }

    private void EditScoreForLeagueLeaderboard(string scoreID, double score)
    {
    }

    private void SaveScoreToLeagueLeaderboard(string leaderboardname, string userName, double score)
    {
    }
    #endregion

    #region Callback from requests
    public void OnSuccess(object response)
    {
    }

    public void OnException(Exception e)
    {
    }
    #endregion

    /// <summary>
    /// This Funtion is only used to query leaderboard to show in the online 
    /// you get the Top Rankers or the Nearby Rankers depending upon user Rank
    /// </summary>
    private void GetLeaderBoardRecord()
    {
        userIdList.Clear();
        if (m_ListOfStrips == null)
            m_ListOfStrips = new List<CMultiplayerLeaderBoardRecord>();
        m_ListOfStrips.Clear();
        offset = 0;
        if (m_UserRank == -99)
            offset = 0;
        else
            offset = m_UserRank - 1 - CGameSettings.LeaderboardMaxRecordToShow / 2;

        // Only offset <= 0 matters here, since it already implies offset < 3. A user near the top
        // fetches one plain list; anyone else fetches the top 3 first.
        if (offset < 3 && offset <= 0)
        {
            m_CurrentLeaderboardState = eLeaderBoardState.GetLeaderBoardList;
            GetTodaysLeagueLeaderBoard(CCurrentLeagueInformation.Instance.M_leagueLeaderboard);
        }
        else
        {
            m_CurrentLeaderboardState = eLeaderBoardState.GetTop_3_Rankers;
            GetLeaderboardTop_3_Rankers(CCurrentLeagueInformation.Instance.M_leagueLeaderboard);
        }
    }
}
