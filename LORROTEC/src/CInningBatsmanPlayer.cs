using System;

/// <summary>
/// A batsman of a live scenario innings. The status marks the batsmen at the crease: "x1"/"y1"
/// the striker, "x2"/"y2" the non-striker.
/// </summary>
[Serializable]
public class CInningBatsmanPlayer
{
    public string playerID;
    public string status;
    public int runs;
    public int balls;
}
