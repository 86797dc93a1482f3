using System;

/// <summary>
/// A trajectory point as saved with a ball's data: its position, its time after release, and the
/// key it was stored under in the trajectory (the ball's z), so a replay can rebuild the points.
/// </summary>
[Serializable]
public class CBallPositionInVector3NTime
{
    public float m_positionX;
    public float m_positionY;
    public float m_positionZ;
    public float m_time;
    public float m_key;
}
