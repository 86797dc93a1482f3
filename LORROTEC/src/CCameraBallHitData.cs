using UnityEngine;

/// <summary>A bat-ball hit as the camera sees it: the direction, elevation and strength of the shot.</summary>
public class CCameraBallHitData
{
    /// <summary>Direction the ball leaves the bat in.</summary>
    public Vector3 m_vDirection;
    /// <summary>Elevation of the shot, in degrees.</summary>
    public float m_fElevation;
    /// <summary>Strength of the shot.</summary>
    public float m_fForce;

    public CCameraBallHitData()
    {
    }

    public CCameraBallHitData(Vector3 a_vDirection, float a_fElevation, float a_fForce)
    {
        m_vDirection = a_vDirection;
        m_fElevation = a_fElevation;
        m_fForce = a_fForce;
    }
}
