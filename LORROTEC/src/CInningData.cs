using System;

/// <summary>
/// The match part of a live scenario's over JSON: the two teams and what is left to play (runs,
/// wickets and balls). Field names match the JSON keys.
/// </summary>
[Serializable]
public class CInningData
{
    public int userTeamID;
    public int opponentTeamID;
    public int totalRunsRemaining;
    public int totalWicketsRemaining;
    public int totalBallsRemaining;
}
