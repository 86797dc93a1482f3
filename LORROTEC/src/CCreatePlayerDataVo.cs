/// <summary>
/// Names used when a player's data is made: the levels a saved skill value stands for.
/// </summary>
public class CCreatePlayerDataVo
{
    /// <summary>Skill levels, stored as their numbers (1 to 4).</summary>
    public enum PlayerLevel
    {
        Level_1 = 1,
        Level_2,
        Level_3,
        Level_4,
    }
}
