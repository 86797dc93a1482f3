/// <summary>
/// Batsman region data.
/// </summary>
public class CBatsmanRegionData 
{
	public int m_RegionId;
	public string m_RegionName;
	/// <summary>
	/// These are the angle bounds of this region, used to classify the shot direction.
	/// </summary>
	public float m_MinAngle;
	public float m_MaxAngle;
}
