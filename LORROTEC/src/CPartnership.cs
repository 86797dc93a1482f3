using System;

/// <summary>
/// The stand between two batsmen: who they are, and the runs and legal balls added while they
/// batted together. The score manager opens a new one whenever a batsman comes in.
/// </summary>
[Serializable]
public class CPartnership
{
    public int m_iBatsman1Id;
    public int m_iBatsman2Id;
    public int m_iRuns;
    public int m_iBalls;

    /// <summary>True when the partnership is between these two batsmen, in either order.</summary>
    public bool IsBetween(int a_iBatsman1, int a_iBatsman2)
    {
        return (m_iBatsman1Id == a_iBatsman1 && m_iBatsman2Id == a_iBatsman2) || (m_iBatsman1Id == a_iBatsman2 && m_iBatsman2Id == a_iBatsman1);
    }
}
