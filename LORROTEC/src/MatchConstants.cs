/// <summary>
/// Fixed rules of a cricket match.
/// </summary>
public static class MatchConstants
{
    /// <summary>Legal deliveries in one over.</summary>
    public const int maxBallsInOver = 6;
}
