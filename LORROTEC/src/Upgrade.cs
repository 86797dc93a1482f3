/// <summary>
/// One step of a player's upgrade track: the skill value at which the step is reached. Batting,
/// bowling, fielding and shot-unlock steps add what the step grants.
/// </summary>
[System.Serializable]
public class Upgrade
{
    /// <summary>The skill value (out of 100) at which this step is reached.</summary>
    public int UpgradeValue;
}
