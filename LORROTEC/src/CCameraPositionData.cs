/// <summary>Ids of the camera presets kept in the camera positions data.</summary>
public class CCameraPositionData
{
    /// <summary>
    /// ON_SIDE and OFF_SIDE follow a hit to either side; SLIP watches the slips; LOOPING_LEFT and
    /// LOOPING_RIGHT follow a lofted ball; FIELDING presets stand round the ground.
    /// </summary>
    public enum ID
    {
        ON_SIDE,
        OFF_SIDE,
        SLIP,
        LOOPING_LEFT,
        LOOPING_RIGHT,
        FIELDING,
    }
}
