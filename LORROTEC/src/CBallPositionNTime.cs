using UnityEngine;

/// <summary>
/// One point of a bowled trajectory: where the ball is and how long after release it gets there.
/// </summary>
public class CBallPositionNTime
{
    public Vector3 m_position;
    public float m_time;
}
