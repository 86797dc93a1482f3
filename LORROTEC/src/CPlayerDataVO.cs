/// <summary>
/// Names a player's state in a match as the selection pages read it.
/// </summary>
public class CPlayerDataVO
{
    /// <summary>A batsman's dismissal state; values of CGameSettings.EWicketType.</summary>
    public static class EWicketStatus
    {
        public const CGameSettings.EWicketType NOT_OUT = CGameSettings.EWicketType.NOT_OUT;
    }
}
