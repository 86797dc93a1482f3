/// <summary>
/// Progress of the match for the events mode (WDS): the teams it was started with, which the
/// events manager fires the match with, and the overs, wickets and innings played so far.
/// </summary>
public static class CDataWDS
{
    public static int m_UserTeamId;
    public static int m_opponentTeamId;
    public static int m_iOversCompleted;
    public static int m_iBatsmenOut;
    public static bool m_bFirstInningComplete;

    /// <summary>A new match starts: takes its teams and clears the progress.</summary>
    public static void OnFirstIningStart()
    {
        if (CGameFSM.Instance != null)
        {
            m_UserTeamId = CGameFSM.Instance.UserTeamID;
            m_opponentTeamId = CGameFSM.Instance.OppositionTeamID;
        }
        m_iOversCompleted = 0;
        m_iBatsmenOut = 0;
        m_bFirstInningComplete = false;
    }

    /// <summary>A batsman has left the field.</summary>
    public static void OnBatsmanExit()
    {
        m_iBatsmenOut++;
    }

    /// <summary>An over has ended.</summary>
    public static void OnOverComplete()
    {
        m_iOversCompleted++;
    }

    /// <summary>The first innings has ended.</summary>
    public static void OnFirstInningComplete()
    {
        m_bFirstInningComplete = true;
    }
}
