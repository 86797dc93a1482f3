using System;

/// <summary>
/// A ball position kept as three numbers, as ball data is saved and read back for replays.
/// </summary>
[Serializable]
public class CBallPosition
{
    public float m_Position_X;
    public float m_Position_Y;
    public float m_Position_Z;
}
