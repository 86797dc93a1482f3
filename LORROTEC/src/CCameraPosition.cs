using UnityEngine;

/// <summary>Position of a camera preset.</summary>
public class CCameraPosition
{
    /// <summary>The camera's position in the world.</summary>
    public Vector3 Position;
}
