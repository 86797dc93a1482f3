/// <summary>
/// Kinds of batting shot animation. Timed and guided shots are capped by the bowler's speed; power
/// shots are not.
/// </summary>
public class CBatsmanShotAnimationType
{
    public enum BatsmanShotAnimationType
    {
        PowerShot,
        TimedShot,
        GuidedShot,
    }
}
