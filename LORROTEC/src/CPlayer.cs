/// <summary>A player of the user's squad as the team screens show it: in the playing eleven or a substitute.</summary>
public class CPlayer : CObjectBehaviour
{
    /// <summary>Where the player is in the squad.</summary>
    public enum EArea
    {
        Playing11,
        Substitute,
    }

    /// <summary>Where the player is in the squad; dragging the player moves him between the two.</summary>
    public EArea Area;
}
