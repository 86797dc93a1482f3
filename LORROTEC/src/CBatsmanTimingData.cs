/// <summary>
/// Holds two floats, a plateau and a drop angle, set by the constructor.
/// </summary>
public class CBatsmanTimingData
{
	public CBatsmanTimingData(float a_Plataue, float a_DropAngle)
	{
		m_Plataue = a_Plataue;
		m_DropAngle = a_DropAngle;
	}

	public float m_Plataue;

	public float m_DropAngle;
}
