using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The field placings asset (Resources "Data/AllFielderPositionData"): where each named fielding
/// position is for a right-handed striker (mirrored across the pitch for a left-hander), and the
/// presets, nine positions each, that the captain or the AI sets for a kind of bowler.
/// </summary>
public class CFielderSetting : ScriptableObject
{
    /// <summary>The fielding positions; stored by number in the asset, so new names go at the end.</summary>
    public enum EFieldingPositionName
    {
        None = 0,
        Slip,
        Gully,
        Point,
        Cover,
        MidOff,
        MidOn,
        MidWicket,
        SquareLeg,
        FineLeg,
        ThirdMan,
        ShortLeg,
        SillyPoint,
        DeepPoint,
        DeepCover,
        LongOff,
        LongOn,
        DeepMidWicket,
        DeepSquareLeg,
        DeepFineLeg,
        ShortThirdMan,
    }

    /// <summary>One named position and where it is.</summary>
    [Serializable]
    public class CFielderPosition
    {
        public EFieldingPositionName m_PositionName;
        public Vector3 m_Position;
    }

    public List<CFielderPosition> m_ListOfFielderPositions = new List<CFielderPosition>();
    public List<CFieldingPreset> m_ListOfFieldingPresets = new List<CFieldingPreset>();

    /// <summary>Where the position is (the origin if the asset lacks it); gives back the position's name.</summary>
    public Vector3 GetFielderPosition(EFieldingPositionName a_Position, out EFieldingPositionName a_PositionName)
    {
        a_PositionName = a_Position;
        CFielderPosition l_found = m_ListOfFielderPositions.Find(a_pos => a_pos.m_PositionName == a_Position);
        return l_found != null ? l_found.m_Position : Vector3.zero;
    }

    /// <summary>Index of the preset in the list; the first preset when it is missing.</summary>
    public int GetIndexInListForPreset(CFieldingPreset.EFieldingPresetName a_Preset)
    {
        int l_index = m_ListOfFieldingPresets.FindIndex(a_p => a_p.m_FieldingPreset == a_Preset);
        return l_index < 0 ? 0 : l_index;
    }

    /// <summary>A defensive preset for the kind of bowler.</summary>
    public CFieldingPreset.EFieldingPresetName SetFieldSettingToDefence(CIGModelPlayer.EBowlerType a_eBowlerType)
    {
        return PickPreset(a_eBowlerType, "Defense", CFieldingPreset.EFieldingPresetType.NONE);
    }

    /// <summary>An attacking preset for the kind of bowler; a defensive one when it has none.</summary>
    public CFieldingPreset.EFieldingPresetName SetFieldSettingToAttacking(CIGModelPlayer.EBowlerType a_eBowlerType)
    {
        return PickPreset(a_eBowlerType, "Attack", CFieldingPreset.EFieldingPresetType.NONE);
    }

    /// <summary>A power-play preset (few fielders outside the circle) for the kind of bowler; a defensive one when it has none.</summary>
    public CFieldingPreset.EFieldingPresetName SetFieldSettingForPowerPlay(CIGModelPlayer.EBowlerType a_eBowlerType)
    {
        return PickPreset(a_eBowlerType, string.Empty, CFieldingPreset.EFieldingPresetType.POWER_PLAY);
    }

    /// <summary>A random preset of the bowler's kind, of the mode and type asked, else of his ordinary defensive ones.</summary>
    private CFieldingPreset.EFieldingPresetName PickPreset(CIGModelPlayer.EBowlerType a_eBowlerType, string a_strMode, CFieldingPreset.EFieldingPresetType a_eType)
    {
        string l_strKind = BowlerKind(a_eBowlerType);
        List<CFieldingPreset> l_candidates = m_ListOfFieldingPresets.FindAll(a_p => a_p.m_FieldingPresetType == a_eType
            && a_p.m_FieldingPreset.ToString().StartsWith(l_strKind + a_strMode, StringComparison.Ordinal));
        if (l_candidates.Count == 0)
        {
            l_candidates = m_ListOfFieldingPresets.FindAll(a_p => a_p.m_FieldingPresetType == CFieldingPreset.EFieldingPresetType.NONE
                && a_p.m_FieldingPreset.ToString().StartsWith(l_strKind + "Defense", StringComparison.Ordinal));
        }
        if (l_candidates.Count == 0)
        {
            return CFieldingPreset.EFieldingPresetName.None;
        }
        return l_candidates[UnityEngine.Random.Range(0, l_candidates.Count)].m_FieldingPreset;
    }

    private static string BowlerKind(CIGModelPlayer.EBowlerType a_eBowlerType)
    {
        string l_strType = a_eBowlerType.ToString();
        if (l_strType.StartsWith("LegSpin", StringComparison.Ordinal)) return "LegSpin";
        if (l_strType.StartsWith("OffSpin", StringComparison.Ordinal)) return "OffSpin";
        return "Pace";
    }
}
