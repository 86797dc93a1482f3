/// <summary>
/// Holds one challenger entry: an opponent ID, the points deducted and the points scored, each
/// exposed through a plain read-write property with no checks.
/// </summary>
public class CChallengersInfo
{
    private string m_OpponentID;
    private int m_PointsDeducted;
    private int m_scoredPoint;

    public string M_OpponentID
    {
        get { return m_OpponentID; }
        set { m_OpponentID = value; }
    }

    public int M_PointsDeducted
    {
        get { return m_PointsDeducted; }
        set { m_PointsDeducted = value; }
    }

    public int M_scoredPoint
    {
        get { return m_scoredPoint; }
        set { m_scoredPoint = value; }
    }
}
