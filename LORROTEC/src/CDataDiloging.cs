/// <summary>
/// Names for the details recorded of each delivery.
/// </summary>
public class CDataDiloging
{
    /// <summary>Details of one delivery.</summary>
    public class SBallDeliveryDetails
    {
        /// <summary>Whether the shot was played along the ground or lofted.</summary>
        public enum EShotType
        {
            m_GroundShot,
            m_LoftedShot,
        }
    }
}
