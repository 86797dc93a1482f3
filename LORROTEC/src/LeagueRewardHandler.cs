// Stand-in: there is no game server, so a league request finds no records and no rank, and no
// league reward is ever granted.
using UnityEngine;

/// <summary>
/// Fetches the league records and the user's rank in the last league, for the league rewards.
/// The leaderboard sets CurrentState to ask; the handler answers on its next frame and goes back
/// to none.
/// </summary>
public class LeagueRewardHandler : MBSingleton<LeagueRewardHandler>
{
    /// <summary>What the handler has been asked to fetch.</summary>
    public enum rewardHandlerState
    {
        none,
        GetTotalRecord,
        GetTotalRecordForLastLeague,
        GetuserRankForLastLeague,
    }

    /// <summary>The request in hand; none when idle.</summary>
    public rewardHandlerState CurrentState = rewardHandlerState.none;

    /// <summary>The records and rank the last request found (none without a server).</summary>
    public int m_iRecordCount;
    public int m_iLastLeagueRank = -1;

    private void Update()
    {
        if (CurrentState == rewardHandlerState.none)
        {
            return;
        }
        switch (CurrentState)
        {
            case rewardHandlerState.GetTotalRecord:
            case rewardHandlerState.GetTotalRecordForLastLeague:
                m_iRecordCount = 0;
                break;
            case rewardHandlerState.GetuserRankForLastLeague:
                m_iLastLeagueRank = -1;
                break;
        }
        DebugUtils.Log("LeagueRewardHandler: " + CurrentState + " finds nothing offline");
        CurrentState = rewardHandlerState.none;
    }
}
