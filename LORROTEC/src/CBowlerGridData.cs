using System.Xml.Serialization;

/// <summary>
/// One cell of a bowler's pitching grid: whether the AI may pitch there and the speed and angle
/// ranges it bowls with. Row and column are the cell's place in the grid, set after loading; they
/// index the pitching regions (CBowlingAIBallPitchingData).
/// </summary>
public class CBowlerGridData
{
    [XmlAttribute]
    public bool m_isRegionAvailable;
    [XmlAttribute]
    public float m_speedMin;
    [XmlAttribute]
    public float m_speedMax;
    [XmlAttribute]
    public float m_angleMin;
    [XmlAttribute]
    public float m_angleMax;
    [XmlIgnore]
    public int m_row;
    [XmlIgnore]
    public int m_col;
}
