/// <summary>
/// The script on the bowling marker that the bowling control page and state keep a reference to;
/// nothing in the game's code calls into it.
/// </summary>
public class CMarkerAdjustment : CObjectBehaviour
{
}
