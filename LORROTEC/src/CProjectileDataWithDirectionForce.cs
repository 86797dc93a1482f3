using UnityEngine;

/// <summary>
/// A fielder's throw from a start point to an end point at a speed (km/h) under a gravity, maybe
/// bouncing once on the way at m_vecBouncePos.
/// </summary>
public class CProjectileDataWithDirectionForce
{
    public Vector3 m_vecStartPos;
    public Vector3 m_vecEndPos;
    public float m_DistanceOfBall;
    public float m_Time;
    public bool useBounceForThrowing;
    public Vector3 m_vecBouncePos;
    public float m_forceMagnitude;
    public float m_Gravity;
    public Vector3 m_RigidBodyVelocityAtBouce;
    public bool isBounced;
}
