/// <summary>
/// Batting hand constants the batsman-entry page compares a player's batting hand with.
/// </summary>
public static class BattingHand
{
    public static readonly CPlayerModel.EPlayerHandness emumRIGHT = CPlayerModel.EPlayerHandness.Right;
}
