using UnityEngine;

/// <summary>
/// Predicts a fielder's throw as the ball state flies it: the speed (km/h) is turned into metres a
/// second along the ground; a bounced throw flies to its bounce point at that speed and on to the
/// target at that speed times the ground's friction factor.
/// </summary>
public class CFielderThrowProjectileSimulation
{
    private CProjectileDataWithDirectionForce m_ProjectileData;
    private Vector3 m_vecEndPosition;

    /// <summary>Takes the throw to predict.</summary>
    public void InitProjectileValues(CProjectileDataWithDirectionForce a_ProjectileData)
    {
        m_ProjectileData = a_ProjectileData;
    }

    /// <summary>Time the throw takes to reach its target; the target is kept as the end position.</summary>
    public float CalculateTimeAndEndPosition()
    {
        float l_fSpeed = m_ProjectileData.m_forceMagnitude * 5.0f / 18;
        m_vecEndPosition = m_ProjectileData.m_vecEndPos;
        if (l_fSpeed <= 0f)
        {
            return 0f;
        }
        if (!m_ProjectileData.useBounceForThrowing)
        {
            return FlatDistance(m_ProjectileData.m_vecStartPos, m_vecEndPosition) / l_fSpeed;
        }
        float l_fFirstLeg = FlatDistance(m_ProjectileData.m_vecStartPos, m_ProjectileData.m_vecBouncePos) / l_fSpeed;
        float l_fSecondSpeed = l_fSpeed * CGameSettings.m_FrictionFactor;
        float l_fSecondLeg = l_fSecondSpeed > 0f ? FlatDistance(m_ProjectileData.m_vecBouncePos, m_vecEndPosition) / l_fSecondSpeed : 0f;
        return l_fFirstLeg + l_fSecondLeg;
    }

    private static float FlatDistance(Vector3 a_from, Vector3 a_to)
    {
        Vector3 l_diff = a_to - a_from;
        l_diff.y = 0;
        return l_diff.magnitude;
    }
}
