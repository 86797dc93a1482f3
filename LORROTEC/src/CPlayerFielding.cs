using System;

using UnityEngine;

/// <summary>
/// Fielding stats have no coach buff, so each property reads its field directly. Reflexes has no
/// level factor and is not part of m_overall.
/// </summary>
[System.Serializable]
public class CPlayerFielding
{
    /// <summary>
    /// Player running speed.The higher the m_fRunningSpeed the faster he can run while fielding.
    /// </summary>
    public float m_fRunningSpeed;
    /// <summary>
    /// Player dexterity attribute.Player's adaptability characteristics.
    /// </summary>
    public float m_fDexterity;
    /// <summary>
    /// Throwing accuracy for this fielder.The higher it is the player can throw(shot or boco) the ball accurately towards the stump. 
    /// </summary>
    public float m_fThrowing;
    /// <summary>
    /// Fielding reflexes.Fielder's reflexes is like an instinct.Hg has the ability to act instantly.
    /// </summary>
    public float m_fReflexes;
    /// <summary>
    /// Fielder's catching attribute.Higher the m_fCatching,the ball can be caught more accurately.
    /// </summary>
    public float m_fCatching;

    //FACTORS
    private float m_RunningSpeedFactor;
    private float m_DexterityFactor;
    private float m_CatchingFactor;
    private float m_ThrowingFactor;
    public float m_overall;


    /// <summary>
    /// Fielder's running speed property.the higher it is the more speed he has while filding.
    /// </summary>
    public float RunningSpeed
    {
        get
        {
            return m_fRunningSpeed;

        }
        set
        {
            m_fRunningSpeed = value;
        }
    }

    /// <summary>
    /// Player adapatibility property.Please see "m_fDexterity" for more information.
    /// </summary>
    public float Dexterity
    {
        get
        {
            return m_fDexterity;
        }
        set
        {
            m_fDexterity = value;
        }
    }

    /// <summary>
    /// Ability of catching the ball property.Please see m_fCatching for description.
    /// </summary>
    public float Catching
    {
        get
        {
            return m_fCatching;
        }
        set
        {
            m_fCatching = value;
        }
    }

    /// <summary>
    /// Ball throwability property.Please see "m_fThrowing" for description.
    /// </summary>
    public float Throwing
    {
        get
        {
            return m_fThrowing;
        }
        set
        {
            m_fThrowing = value;
        }
    }

    public CPlayerFielding()
    {

    }
    /// <summary>
    /// Create fielding attribute based on percentage basis.
    /// Customize fielder -50%,pro and elite fielder works based at their level.
    /// </summary>   
    /// <param name="a_fieldingAttributes">Player_ Fielding data set.Refer to the CPlayerFielding datatype</param>
    /// <param name="percentage">Percentage.If it is 50 then the fielder can get 50% attribute of his actual attribute.</param>
    public CPlayerFielding(CPlayerFielding a_fieldingAttributes, int percentage)
    {
        // Scales all five stats and the four factors by percentage/100. Example: catching 70 at 50
        // gives 35.
        m_fRunningSpeed = a_fieldingAttributes.m_fRunningSpeed * percentage / 100f;
        m_fDexterity = a_fieldingAttributes.m_fDexterity * percentage / 100f;
        m_fThrowing = a_fieldingAttributes.m_fThrowing * percentage / 100f;
        m_fReflexes = a_fieldingAttributes.m_fReflexes * percentage / 100f;
        m_fCatching = a_fieldingAttributes.m_fCatching * percentage / 100f;

        m_RunningSpeedFactor = a_fieldingAttributes.m_RunningSpeedFactor * percentage / 100f;
        m_DexterityFactor = a_fieldingAttributes.m_DexterityFactor * percentage / 100f;
        m_CatchingFactor = a_fieldingAttributes.m_CatchingFactor * percentage / 100f;
        m_ThrowingFactor = a_fieldingAttributes.m_ThrowingFactor * percentage / 100f;
        ///Overall
        m_overall = (m_fRunningSpeed + m_fDexterity + m_fThrowing + m_fCatching) / 4.0f;
    }
    /// <summary>
    /// Copy fielding attritubes.Use it only while increase fielding stat.
    /// </summary>
    /// <param name="a_fieldingAttributes">Player_ Fielding data set.Refer to the CPlayerFielding datatype</param>
    public CPlayerFielding(CPlayerFielding a_fieldingAttributes)
    {
        m_fRunningSpeed = a_fieldingAttributes.m_fRunningSpeed;
        m_fDexterity = a_fieldingAttributes.m_fDexterity;
        m_fThrowing = a_fieldingAttributes.m_fThrowing;
        m_fReflexes = a_fieldingAttributes.m_fReflexes;
        m_fCatching = a_fieldingAttributes.m_fCatching;

        m_RunningSpeedFactor = a_fieldingAttributes.m_RunningSpeedFactor;
        m_DexterityFactor = a_fieldingAttributes.m_DexterityFactor;
        m_CatchingFactor = a_fieldingAttributes.m_CatchingFactor;
        m_ThrowingFactor = a_fieldingAttributes.m_ThrowingFactor;
        ///Overall
        m_overall = (m_fRunningSpeed + m_fDexterity + m_fThrowing + m_fCatching) / 4f;
    }

    /// <summary>
    /// Constructor.
    /// Set fielding attribute from fielded datatype.
    /// </summary>
    /// <param name="a_fRunningSpeed">A f running speed.Fast running will help the fielder to reach the ball sooner.</param>
    /// <param name="a_fDexterity">A f dexterity.How much coordinated player's movement & adaptibility towards to the play.</param>
    /// <param name="a_fThrowing">A f throwing.Required for throwing the ball accurately towards the stump.</param>
    /// <param name="a_fCatching">A f catching.player's catching ability,can he do it instantly or no.</param>
    public CPlayerFielding(int a_fRunningSpeed, int a_fDexterity, int a_fThrowing, int a_fCatching)
    {
        // m_fReflexes and all the factors stay 0 when a fielder is built from this constructor.
        m_fRunningSpeed = a_fRunningSpeed;
        m_fDexterity = a_fDexterity;
        m_fThrowing = a_fThrowing;
        m_fCatching = a_fCatching;
        ///Overall
        m_overall = (m_fRunningSpeed + m_fDexterity + m_fThrowing + m_fCatching) / 4f;
    }

  


    /// <summary>
    /// Set the player fielding attribute from a player clone.
    /// </summary>
    /// <param name="a_fieldingAttributes"></param>
    public void SetPlayerFieldingAttributes(CPlayerFielding a_fieldingAttributes)
    {
        // Copies every stat and factor, including reflexes, but does not recompute m_overall.
        m_fRunningSpeed = a_fieldingAttributes.m_fRunningSpeed;
        m_fDexterity = a_fieldingAttributes.m_fDexterity;
        m_fThrowing = a_fieldingAttributes.m_fThrowing;
        m_fReflexes = a_fieldingAttributes.m_fReflexes;
        m_fCatching = a_fieldingAttributes.m_fCatching;

        m_RunningSpeedFactor = a_fieldingAttributes.m_RunningSpeedFactor;
        m_DexterityFactor = a_fieldingAttributes.m_DexterityFactor;
        m_CatchingFactor = a_fieldingAttributes.m_CatchingFactor;
        m_ThrowingFactor = a_fieldingAttributes.m_ThrowingFactor;
    }


    /// <summary>
    /// Improve the fielding attributes according to the player's level.
    /// Higher level will get very high fielding attributes progress .
    /// </summary>
    /// <param name="m_eBowlingLevelType">EPlayerLevel param</param>
    public void SetFieldingAttributeByTier(CIGModelPlayer.EPlayerLevel m_eBowlingLevelType)
    {
        // Any level whose int value is not positive counts as 0. The parameter is named after
        // bowling, but here it sets the fielding level.
        int nLevel;
        if ((int)m_eBowlingLevelType > 0)
        {
            nLevel = (int)m_eBowlingLevelType;
        }
        else
        {
            nLevel = 0;
        }
        //Change Running Speed
        RunningSpeed = (m_fRunningSpeed + nLevel * RunningSpeedFactor);
        //Change Dexterity
        Dexterity = (m_fDexterity + nLevel * DexterityFactor);
        // Change Catching
        Catching = (m_fCatching + nLevel * CatchingFactor);
        // Change Throwing
        Throwing = (m_fThrowing + nLevel * ThrowingFactor);
    }
    public float RunningSpeedFactor
    {
        get
        {
            return m_RunningSpeedFactor;
        }
        set
        {
            m_RunningSpeedFactor = value;
        }
    }
    public float DexterityFactor
    {
        get
        {
            return m_DexterityFactor;
        }
        set
        {
            m_DexterityFactor = value;
        }
    }
    public float CatchingFactor
    {
        get
        {
            return m_CatchingFactor;
        }
        set
        {
            m_CatchingFactor = value;
        }
    }
    public float ThrowingFactor
    {
        get
        {
            return m_ThrowingFactor;
        }
        set
        {
            m_ThrowingFactor = value;
        }
    }
}
