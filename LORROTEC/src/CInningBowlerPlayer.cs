using System;

/// <summary>
/// A bowler of a live scenario innings; status "x" or "y" marks the one bowling now.
/// </summary>
[Serializable]
public class CInningBowlerPlayer
{
    public string playerID;
    public string status;
    public int balls;
    public int runs;
    public int wickets;
}
