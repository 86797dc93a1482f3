/// <summary>
/// Innings names as the bowling module compares them with CGameSettings.ECurrentInning; they are
/// the values of CGameSettings.EMatchInnings.
/// </summary>
public static class MatchInnings
{
    public const CGameSettings.EMatchInnings FIRST_INNING = CGameSettings.EMatchInnings.FirstInning;
}
