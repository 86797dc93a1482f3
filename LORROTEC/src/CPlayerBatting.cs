using System;

using UnityEngine;

/// <summary>
/// Keeps raw batting stats in the m_f fields. The public getters add the batting coach buff when it
/// is on, so reading a property and reading its field can give different values.
/// </summary>
[System.Serializable]
public class CPlayerBatting
{
    public float m_fPower;
    public float m_fElevation;
    public float m_fTiming;
    public float m_fInline;

    private float m_PowerFactor;
    private float m_AccuracyFactor;
    private float m_AbilityFactor;
    private float m_ElevationFactor;

    public float m_overall;


    /// <summary>
    /// Batting const for this batsman.Batsman stat.He can hit sixes easily if his power is average.
    /// </summary>
    public float Power
    {
        get
        {
			// The buff is applied on read and never stored. Writing Power = Power while the buff
			// is on saves the raw value plus the buff.
			return (CGameSettings.m_bIsBattingCoachBuffOn) ? m_fPower + CCoachBuff._BuffStatsBatting : m_fPower;
        }
        set
        {
            m_fPower = value;
        }
    }

    /// <summary>
    /// Elevation const for this batsman.Batsman stat.He can hit towards 3rd man if his elevation is higher.
    /// </summary>
    public float Elevation
    {
        get
        {
			return (CGameSettings.m_bIsBattingCoachBuffOn) ? m_fElevation + CCoachBuff._BuffStatsBatting : m_fElevation;
        }
        set
        {
            m_fElevation = value;
        }
    }
    /// <summary>
    /// Timing const for this batstman.Batsman stat.He can hit to different direction,if timing is good.
    /// </summary>
    public float Ability
    {
        get
        {
			return (CGameSettings.m_bIsBattingCoachBuffOn) ? m_fTiming + CCoachBuff._BuffStatsBatting : m_fTiming;
        }
        set
        {
            m_fTiming = value;
        }
    }

    /// <summary>
    /// Inline tyiming.Batsman stat.How much he is able to hit toward the bowler direction.
    /// </summary>
    public float Accuracy
    {
        get
        {
			return (CGameSettings.m_bIsBattingCoachBuffOn) ? m_fInline + CCoachBuff._BuffStatsBatting : m_fInline;
        }
        set
        {
            m_fInline = value;
        }
    }

    public CPlayerBatting()
    {

    }
    /// <summary>
    /// Construtor for creating batting attributes based on relative percentage .
    /// Customize batsman -50% ,skilled -> 80% elite -> 100% and pro ->120%.
    /// Batting attribute for higher chracter is higher then forgg compares to lower character type.
    /// </summary>
    /// <param name="percentage">Percentage.Mutiply percentage with 'a_PlayerBattingDetail' variable to get the final batting attribute value.</param>
    public CPlayerBatting(CPlayerBatting a_PlayerBattingDetail, int percentage)
    {
        // Scales every stat and every level factor by percentage/100. Example: power 60 at 50
        // gives 30, and at 120 gives 72.
        Power = a_PlayerBattingDetail.m_fPower * percentage / 100f;
        Elevation = a_PlayerBattingDetail.m_fElevation * percentage / 100f;
        m_fTiming = a_PlayerBattingDetail.m_fTiming * percentage / 100f;
        m_fInline = a_PlayerBattingDetail.m_fInline * percentage / 100f;

        // The level factors are scaled too, so growth per level in SetBattingAttributeByTier is
        // scaled by the same percentage.
        m_PowerFactor = a_PlayerBattingDetail.m_PowerFactor * percentage / 100f;
        m_AccuracyFactor = a_PlayerBattingDetail.m_AccuracyFactor * percentage / 100f;
        m_AbilityFactor = a_PlayerBattingDetail.m_AbilityFactor * percentage / 100f;
        m_ElevationFactor = a_PlayerBattingDetail.m_ElevationFactor * percentage / 100f;
        ///Overall
        m_overall = (Power + Elevation + m_fTiming + m_fInline) / 4.0f;
    }
    /// <summary>
    /// Constructor.
    /// Creating Batsman batting attribute profile.
    /// </summary>
    /// <param name="a_fPower">A f power.This is batting power.</param>
    /// <param name="a_fElevation">A f elevation.How much likely he can hit towards leg side.</param>
    /// <param name="a_fTiming">A f timing.How much likely he can hit behind the bowler.</param>
    /// <param name="a_fInline">A f inline.How much likely he can hit towards off side.</param>
    public CPlayerBatting(int a_fPower,int a_fElevation,int a_fTiming,int a_fInline)
    {
        // Unlike the other constructors, this one leaves the factors at 0 and does not compute
        // m_overall.
        Power = a_fPower;
        Elevation = a_fElevation;
        m_fTiming = a_fTiming;
        m_fInline = a_fInline;
    }
    /// <summary>
    /// Constructor.
    /// Make Batting attribute from clone.
    /// </summary>
    /// <param name="a_PlayerBattingDetail">A player batting detail.CPlayerBatting format</param>
    public CPlayerBatting(CPlayerBatting a_PlayerBattingDetail)
    {
        // Copies the raw fields, not the property getters, so the coach buff is not baked into the
        // clone.
        Power = a_PlayerBattingDetail.m_fPower;
        Elevation = a_PlayerBattingDetail.m_fElevation;
        m_fTiming = a_PlayerBattingDetail.m_fTiming;
        m_fInline = a_PlayerBattingDetail.m_fInline;
        m_PowerFactor = a_PlayerBattingDetail.m_PowerFactor;
        m_AccuracyFactor = a_PlayerBattingDetail.m_AccuracyFactor;
        m_AbilityFactor = a_PlayerBattingDetail.m_AbilityFactor;
        m_ElevationFactor = a_PlayerBattingDetail.m_ElevationFactor;

        ///Overall
        m_overall = (Power + Elevation + m_fTiming + m_fInline) / 4.0f;
    }

    /// <summary>
    /// Improve the batting attributes according to the player's level.
    /// Higher level will get very high batting attributes progress.
    /// </summary>
    /// <param name="a_eBattingLevelType">CIGModelPlayer. EPlayerLevel enum</param>
    public void SetBattingAttributeByTier(CIGModelPlayer.EPlayerLevel a_eBattingLevelType)
    {
        // Any level whose int value is zero or negative is treated as 0, which leaves the stats
        // unchanged.
        int nLevel;
        if ((int)a_eBattingLevelType > 0)
        {
           nLevel = (int)a_eBattingLevelType;
        }
        else
        {
            nLevel = 0;
        }
        // The property is read again on each call and the result is stored. Calling this twice
        // applies the level growth twice. Example: power 50, factor 2, level 3 gives 56, and a
        // second call gives 62.
        Power = (m_fPower + nLevel * m_PowerFactor);
        // Change Batting Ability like Timing factor & tiImg Factor
        Ability = (m_fTiming + nLevel * m_AbilityFactor);
        // Change Batting Accuracy like Inline factor
        Accuracy = (m_fInline + nLevel * m_AccuracyFactor);
       // Change Batting Elevation like Elevation factor
        Elevation = (m_fElevation + nLevel * m_ElevationFactor);
    }


    /// <summary>
    /// Make the batting attribute clone.
    /// Elite and pro player will store common batting attribute and assgin from it.
    /// </summary>
    /// <param name="a_PlayerBattingDetail">EliteplayerBattingProfile</param>
    public void SetBattingAttribute(CPlayerBatting a_PlayerBattingDetail)
    {
        // Copies the stats and factors but does not recompute m_overall, which keeps its previous
        // value.
        Power = a_PlayerBattingDetail.m_fPower;
        m_fElevation = a_PlayerBattingDetail.m_fElevation;
        m_fTiming = a_PlayerBattingDetail.m_fTiming;
        m_fInline = a_PlayerBattingDetail.m_fInline;
        m_PowerFactor = a_PlayerBattingDetail.m_PowerFactor;
        m_AccuracyFactor = a_PlayerBattingDetail.m_AccuracyFactor;
        m_AbilityFactor = a_PlayerBattingDetail.m_AbilityFactor;
        m_ElevationFactor = a_PlayerBattingDetail.m_ElevationFactor;
    }

    public float PowerFactor
    {
        get
        {
            return m_PowerFactor;
        }
        set
        {
            m_PowerFactor = value;
        }
    }
    public float AccuracyFactor
    {
        get
        {
            return m_AccuracyFactor;
        }
        set
        {
            m_AccuracyFactor = value;
        }
    }
    public float AbilityFactor
    {
        get
        {
            return m_AbilityFactor;
        }
        set
        {
            m_AbilityFactor = value;
        }
    }
    public float ElevationFactor
    {
        get
        {
            return m_ElevationFactor;
        }
        set
        {
            m_ElevationFactor = value;
        }
    }
}
