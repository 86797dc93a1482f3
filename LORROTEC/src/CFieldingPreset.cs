/*
 * Serializable data record for one fielding preset, holding its name and type enums, a normal and
 * a power-play display name, and nine fielder position slots, plus a foldout flag for editor
 * display.
 */
using UnityEngine;

[System.Serializable]
public class CFieldingPreset {

    /// <summary>
    /// Entries after None take implicit values counting up from 1, and Unity saves enum fields as
    /// integers, so inserting or reordering entries changes which preset saved data points to.
    /// </summary>
    public enum EFieldingPresetName
    {
        None = 0,
        LegSpinAttack1,
        LegSpinAttack2,
        OffSpinAttack1,
        LegSpinDefense1,
        LegSpinDefense2,
        LegSpinDefense3,
        LegSpinDefense4,
        PaceDefense1,
        PaceDefense5,
        OffSpinDefense2,
        OffSpinDefense4,
        OffSpinDefense5,
    }

    public enum EFieldingPresetType
    {
        /// <summary>
        /// NONE is 0, so a fresh preset starts as this type.
        /// </summary>
        NONE = 0,
        POWER_PLAY,
    }

    //////////////////BW VARIABLES////////

    //BW preset Data
    public EFieldingPresetName m_FieldingPreset;     // Preset Name
    public EFieldingPresetType m_FieldingPresetType; // Preset Type
    public string m_NormalName;                  //Preset Normal name
    public string m_PowerPlayName;                  //Preset Powerplay name
    //Position Name 
    public CFielderSetting.EFieldingPositionName m_FielderPosition1;   
    /// <summary>
    /// Nine separate fields rather than an array, so code reading positions must name each slot.
    /// </summary>
    public CFielderSetting.EFieldingPositionName m_FielderPosition2;
    public CFielderSetting.EFieldingPositionName m_FielderPosition3;
    public CFielderSetting.EFieldingPositionName m_FielderPosition4;
    public CFielderSetting.EFieldingPositionName m_FielderPosition5;
    public CFielderSetting.EFieldingPositionName m_FielderPosition6;
    public CFielderSetting.EFieldingPositionName m_FielderPosition7;
    public CFielderSetting.EFieldingPositionName m_FielderPosition8;
    public CFielderSetting.EFieldingPositionName m_FielderPosition9;

    //Editor variable
    bool  m_bFielderPresetFoldout;
    /// <summary>
    /// The backing field is private without SerializeField, so Unity does not save the foldout
    /// state and it resets when reloaded.
    /// </summary>
    public bool FielderPresetFoldout
    {
        get { return (m_bFielderPresetFoldout); }
        set { m_bFielderPresetFoldout = value; }
    }
    //End
    //////////////////BW VARIABLES////////
}
