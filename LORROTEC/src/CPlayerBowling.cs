using System;

using UnityEngine;

/// <summary>
/// Same layout as batting: the raw stats live in the m_f fields, and the Speed, Accuracy and
/// Ability getters add the bowling coach buff when it is on.
/// </summary>
[System.Serializable]
public class CPlayerBowling
{
    /// <summary>
    /// Bowling Speed attribute ->This value will play a very important role in bowling.The higher it is the faster the player can bowl.
    /// </summary>
    public float m_fSpeed;
    /// <summary>
    /// Bowling Spin Attribute.This atrribute will make ball bounce off the pitch.Higher "m_fSpin" make ball bounce more.
    /// </summary>
    public float m_fSpin;
    /// <summary>
    /// Bowling Accuracy Attribute.This value will decide whether the player can bowl straight or inswing or outswing.
    /// </summary> 
    public float m_fAccuracy;
    /// <summary>
    /// Factor value on speed for this customized player
    /// </summary>
    public float m_PowerFactor;
    /// <summary>
    /// Factor value on accuracvy for this customized player
    /// </summary>
    public float m_AccuracyFactor;
    /// <summary>
    /// Factor value on spin for this customized player
    /// </summary>
    public float m_AbilityFactor;
    public float m_overall;

    /// <summary>
    /// Bowling Speed property.Please see "m_fSpeed" for description.
    /// </summary>
    public float Speed
    {
        get
        {
			// The buff is added only on read, so anything that saves a getter value while the buff
			// is on stores the raw stat plus the buff.
			return (CGameSettings.m_bIsBowlingCoachBuffOn) ? m_fSpeed + CCoachBuff._BuffStatsBowling : m_fSpeed;
        }
        set
        {
            m_fSpeed = value;
        }
    }

    /// <summary>
    /// Bowling Accuracy property.Please refer to m_fAccuracy for description.
    /// </summary>
    public float Accuracy
    {
        get
        {
			return (CGameSettings.m_bIsBowlingCoachBuffOn) ? m_fAccuracy + CCoachBuff._BuffStatsBowling : m_fAccuracy;
        }
        set
        {
            m_fAccuracy = value;
        }
    }

    /// <summary>
    /// Bowling Spin property.Please see "m_fSpin" for description.
    /// </summary>
    public float Ability
    {
        get
        {
			return (CGameSettings.m_bIsBowlingCoachBuffOn) ? m_fSpin + CCoachBuff._BuffStatsBowling :m_fSpin;
        }
        set
        {
            m_fSpin = value;
        }
    }

    public CPlayerBowling()
    {

    }
    /// <summary>
    /// Construvtor.
    /// Bowling attribute based on percentage multiplies.
    /// Customize bowler-%50 ,pro bowler -100%.
    /// </summary>
    /// <param name="a_bowlingAttributes">A bowling attributes.copy bowling attribute from it.</param>
    /// <param name="percentage">Percentage.By default it is 50% for customize.Other level for pro and elite bowler.</param>
    public CPlayerBowling(CPlayerBowling a_bowlingAttributes, int percentage)
    {
        // Scales the three stats and their level factors by percentage/100. Example: speed 80 at
        // 50 gives 40.
        m_fSpeed = a_bowlingAttributes.m_fSpeed * percentage / 100f;
        m_fSpin = a_bowlingAttributes.m_fSpin * percentage / 100f;
        m_fAccuracy = a_bowlingAttributes.m_fAccuracy * percentage / 100f;
        m_PowerFactor = a_bowlingAttributes.m_PowerFactor * percentage / 100f;
        m_AccuracyFactor = a_bowlingAttributes.m_AccuracyFactor * percentage / 100f;
        m_AbilityFactor = a_bowlingAttributes.m_AbilityFactor * percentage / 100f;
        ///Overall
        m_overall = (m_fSpeed + m_fSpin + m_fAccuracy) / 3.0f;
    }
    /// <summary>
    /// Constructor.
    /// Copy bowling attribute.
    /// </summary>
    /// <param name="a_bowlingAttributes">A bowling attributes.Required to copy from it.</param>
    public CPlayerBowling(CPlayerBowling a_bowlingAttributes)
    {
        m_fSpeed = a_bowlingAttributes.m_fSpeed;
        m_fSpin = a_bowlingAttributes.m_fSpin;
        m_fAccuracy = a_bowlingAttributes.m_fAccuracy;
        m_PowerFactor = a_bowlingAttributes.m_PowerFactor;
        m_AccuracyFactor = a_bowlingAttributes.m_AccuracyFactor;
        m_AbilityFactor = a_bowlingAttributes.m_AbilityFactor;
        ///Overall
        m_overall = (m_fSpeed + m_fSpin + m_fAccuracy) / 3.0f;
    }

    /// <summary>
    /// The factors stay 0 here, so SetBowlingAttributeByTier has no effect on a bowler built this
    /// way.
    /// </summary>
    public CPlayerBowling(int a_Speed, int a_fSpin, int a_Accuracy)
    {
        m_fSpeed = a_Speed;
        m_fSpin = a_fSpin;
        m_fAccuracy = a_Accuracy;
        ///Overall
        m_overall = (m_fSpeed + m_fSpin + m_fAccuracy) / 3.0f;
    }

    /// <summary>
    /// Copies stats and factors but leaves m_overall as it was.
    /// </summary>
    public void SetBowlingAttribute(CPlayerBowling a_bowlingAttributes)
    {
        m_fSpeed = a_bowlingAttributes.m_fSpeed;
        m_fSpin = a_bowlingAttributes.m_fSpin;
        m_fAccuracy = a_bowlingAttributes.m_fAccuracy;
        m_PowerFactor = a_bowlingAttributes.m_PowerFactor;
        m_AccuracyFactor = a_bowlingAttributes.m_AccuracyFactor;
        m_AbilityFactor = a_bowlingAttributes.m_AbilityFactor;
    }



    /// <summary>
    /// Improve the bowling attributes according to the player's level.
    /// Higher level will get very high bowling attributes progress .
    /// </summary>
    /// <param name="m_eBowlingLevelType">EPlayerLevel param</param>
    public void SetBowlingAttributeByTier(CIGModelPlayer.EPlayerLevel m_eBowlingLevelType)
    {
        // A level whose int value is zero or negative counts as 0.
        int nLevel;
        if ((int)m_eBowlingLevelType > 0)
        {
            nLevel = (int)m_eBowlingLevelType;
        }
        else
        {
            nLevel = 0;
        }
        //Change Speed
        Speed = (m_fSpeed + nLevel * SpeedFactor);
        //Change Bowling Accuracy
        Accuracy = (m_fAccuracy + nLevel * AccuracyFactor);
        // Change Bowling Ability
        Ability = (m_fSpin + nLevel * AbilityFactor);

    }

    public float SpeedFactor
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
}
