using UnityEngine;

/// <summary>Rotation of a camera preset, as Euler angles.</summary>
public class CCameraRotation
{
    /// <summary>The camera's Euler angles in degrees.</summary>
    public Vector3 Rotation;
}
