/// <summary>
/// Batting hand constants the hawk-eye view compares a player's batting hand with.
/// </summary>
public static class EBattingHand
{
    public static readonly CPlayerModel.EPlayerHandness RH = CPlayerModel.EPlayerHandness.Right;
}
