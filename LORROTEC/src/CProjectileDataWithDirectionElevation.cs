using UnityEngine;

/// <summary>
/// A shot or deflection launched from a start point along a direction, lifted by an elevation
/// angle (degrees) and driven by a force magnitude (the launch speed).
/// </summary>
public class CProjectileDataWithDirectionElevation
{
    public Vector3 vecStartPos;
    public float elevationAngle;
    public Vector3 vecDirection;
    public float forceMagnitude;

    /// <summary>Sets the x of the direction, keeping y and z.</summary>
    public void setvecDirection_X(float a_fX)
    {
        vecDirection.x = a_fX;
    }

    /// <summary>Sets the y of the direction, keeping x and z.</summary>
    public void setvecDirection_Y(float a_fY)
    {
        vecDirection.y = a_fY;
    }

    /// <summary>Sets the z of the direction, keeping x and y.</summary>
    public void setvecDirection_Z(float a_fZ)
    {
        vecDirection.z = a_fZ;
    }
}
