/*
 * Holds the look and role choices for one customizable player: head, hair, beard, kit pieces,
 * height, skill type, character type, batting and bowling hand, wicketkeeper flag and bowling
 * action. Every choice is a public field set in the Unity inspector, and a few have defaults at
 * their declarations. The copy constructor copies all twenty of these fields from another model,
 * so a variant can start from an existing player and change only some parts. Most choices are
 * enums whose stored numbers select the part, so the enum values matter more than their names.
 */
using System;

using UnityEngine;

/// <summary>
/// Serializable lets Unity show and save the public fields. Enum fields are saved by their number,
/// so renumbering an enum member changes what previously saved players load as.
/// </summary>
[System.Serializable]
public class CPlayerModel
{
    /// <summary>
    /// The backing field is public so Unity serializes it, and the BattingHand property only passes
    /// it through. With no initializer it starts as Right, the member with value 0.
    /// </summary>
    public EPlayerHandness m_eBattingHand;
    /// <summary>
    /// Batting hand type property
    /// </summary>
    public EPlayerHandness BattingHand
    {
        get
        {
            return m_eBattingHand;
        }
        set
        {
            m_eBattingHand = value;
        }
    }

    /// <summary>
    /// Starts as Right for the same reason as the batting hand. BowlingHand is a plain pass-through
    /// with no checks.
    /// </summary>
    public EPlayerHandness m_eBowlingHand;
    /// <summary>
    /// Bowling hand type property
    /// </summary>
    public EPlayerHandness BowlingHand
    {
        get
        {
            return m_eBowlingHand;
        }
        set
        {
            m_eBowlingHand = value;
        }
    }

    /// <summary>
    /// Leaves the field initializers in effect: head_asian_01, hair_african_01, beard_african_01,
    /// logo_01, Medium height and BowlerAnimation.NONE. Every other enum field takes its 0 member:
    /// for example bat_01, helmet_01, cap_01 (not None), skill None and character None.
    /// m_bWicketKeeper is false.
    /// </summary>
    public CPlayerModel()
    {
    }

    /// <summary>
    /// Creating duplicate clone of CPlayerModel data.
    /// Use it to make different combination for same customize batsman.
    /// </summary>
    /// <param name="aModel">Customize Batsman reference</param>
    public CPlayerModel(CPlayerModel aModel)
    {
        // aModel is dereferenced at once, so passing null throws a NullReferenceException before
        // any field is set.
        m_PlayerHeadType = aModel.m_PlayerHeadType;
        m_PlayerHairStyle = aModel.m_PlayerHairStyle;
        m_PlayerBeardStyle = aModel.m_PlayerBeardStyle;
        m_PlayerBat = aModel.m_PlayerBat;
        m_PlayerBody = aModel.m_PlayerBody;
        m_PlayerHelmet = aModel.m_PlayerHelmet;
        m_PlayerGloves = aModel.m_PlayerGloves;
        m_PlayerLogo = aModel.m_PlayerLogo;
        m_PlayerPad = aModel.m_PlayerPad;
        m_PlayerProgression = aModel.m_PlayerProgression;
        m_PlayerShoe = aModel.m_PlayerShoe;
        m_PlayerGoggles = aModel.m_PlayerGoggles;
        m_PlayerCap = aModel.m_PlayerCap;
        m_SkillType = aModel.m_SkillType;
        m_CharacterType = aModel.m_CharacterType;
        m_eCharacterHeight = aModel.m_eCharacterHeight;
        // The hand fields are copied directly rather than through their properties. This gives the
        // same result, because the properties add no logic.
        m_eBattingHand = aModel.m_eBattingHand;
        m_eBowlingHand = aModel.m_eBowlingHand;
        m_BowlingAnimation = aModel.m_BowlingAnimation;
        // The wicketkeeper flag is copied as well, so a variant keeps keeper duty unless it is
        // changed afterwards.
        m_bWicketKeeper = aModel.m_bWicketKeeper;
    }
    #region MODEL_ENUMS //For displaying enumns on inspector
    /// <summary>
    /// Player head are list of heads.Categorize by continent.
    /// </summary>
    public enum EPlayerHeads
    {
        /// <summary>
        /// Head values run from 1 to 9 and have no 0 member. An unset EPlayerHeads would hold 0 and
        /// match no head, which is why m_PlayerHeadType has an initializer.
        /// </summary>
        head_african_01 = 1,
        head_african_02 = 2,
        head_african_03 = 3,
        head_asian_01 = 4,
        head_asian_02 = 5,
        head_asian_03 = 6,
        head_european_01 = 7,
        head_european_02 = 8,
        head_european_03 = 9,
    }
    /// <summary>
    /// Batsman hair styles enumn containing all possiable hair styles.
    /// </summary>
    public enum EPlayerHairStyle
    {
        /// <summary>
        /// None (-1) means no hair. Styles are grouped by region in number order: european 1–11,
        /// african 12–20 and asian 21–32.
        /// </summary>
        None = -1,
        hair_european_01 = 1,
        hair_european_02 = 2,
        hair_european_03 = 3,
        hair_european_04 = 4,
        hair_european_05 = 5,
        hair_european_06 = 6,
        hair_european_07 = 7,
        hair_european_08 = 8,
        hair_european_09 = 9,
        hair_european_10 = 10,
        hair_european_11 = 11,
        hair_african_01 = 12,
        hair_african_02 = 13,
        hair_african_03 = 14,
        hair_african_04 = 15,
        hair_african_05 = 16,
        hair_african_06 = 17,
        hair_african_07 = 18,
        hair_african_08 = 19,
        hair_african_09 = 20,
        hair_asian_01 = 21,
        hair_asian_02 = 22,
        hair_asian_03 = 23,
        hair_asian_04 = 24,
        hair_asian_05 = 25,
        hair_asian_06 = 26,
        hair_asian_07 = 27,
        hair_asian_08 = 28,
        hair_asian_09 = 29,
        hair_asian_10 = 30,
        hair_asian_11 = 31,
        hair_asian_12 = 32,
    }
    /// <summary>
    /// Batsman beard styles enumn contaning all possiable beards styles.
    /// </summary>
    public enum EPlayerBeardStyle
    {
        /// <summary>
        /// None (-1) means no beard. Styles are european 1–7, african 8–11 and asian 12–18, so the
        /// same region has different ranges here than in the hair enum.
        /// </summary>
        None = -1,
        beard_european_01 = 1,
        beard_european_02 = 2,
        beard_european_03 = 3,
        beard_european_04 = 4,
        beard_european_05 = 5,
        beard_european_06 = 6,
        beard_european_07 = 7,
        beard_african_01 = 8,
        beard_african_02 = 9,
        beard_african_03 = 10,
        beard_african_04 = 11,
        beard_asian_01 = 12,
        beard_asian_02 = 13,
        beard_asian_03 = 14,
        beard_asian_04 = 15,
        beard_asian_05 = 16,
        beard_asian_06 = 17,
        beard_asian_07 = 18,
    }

    /// <summary>
    /// Helmet, gloves, bat, shoe, pad, body, progression and goggles have no explicit values. They
    /// count up from 0, so an unset field always holds the first member.
    /// </summary>
    public enum EPlayerHelment
    {
        helmet_01,
        helmet_02,
    }
    public enum EPlayerGloves
    {
        gloves_01,
        gloves_02,
    }
    public enum EPlayerBat
    {
        bat_01,
        bat_02,
    }
    public enum EPlayerLogo
    {
        /// <summary>
        /// Logo values run from 1 to 210, and each name's suffix equals its number. There is no 0
        /// member, so m_PlayerLogo is initialized to logo_01.
        /// </summary>
        logo_01 = 1,
        logo_02 = 2,
        logo_03 = 3,
        logo_04 = 4,
        logo_05 = 5,
        logo_06 = 6,
        logo_07 = 7,
        logo_08 = 8,
        logo_09 = 9,
        logo_10 = 10,
        logo_11 = 11,
        logo_12 = 12,
        logo_13 = 13,
        logo_14 = 14,
        logo_15 = 15,
        logo_16 = 16,
        logo_17 = 17,
        logo_18 = 18,
        logo_19 = 19,
        logo_20 = 20,
        logo_21 = 21,
        logo_22 = 22,
        logo_23 = 23,
        logo_24 = 24,
        logo_25 = 25,
        logo_26 = 26,
        logo_27 = 27,
        logo_28 = 28,
        logo_29 = 29,
        logo_30 = 30,
        logo_31 = 31,
        logo_32 = 32,
        logo_33 = 33,
        logo_34 = 34,
        logo_35 = 35,
        logo_36 = 36,
        logo_37 = 37,
        logo_38 = 38,
        logo_39 = 39,
        logo_40 = 40,
        logo_41 = 41,
        logo_42 = 42,
        logo_43 = 43,
        logo_44 = 44,
        logo_45 = 45,
        logo_46 = 46,
        logo_47 = 47,
        logo_48 = 48,
        logo_49 = 49,
        logo_50 = 50,
        logo_51 = 51,
        logo_52 = 52,
        logo_53 = 53,
        logo_54 = 54,
        logo_55 = 55,
        logo_56 = 56,
        logo_57 = 57,
        logo_58 = 58,
        logo_59 = 59,
        logo_60 = 60,
        logo_61 = 61,
        logo_62 = 62,
        logo_63 = 63,
        logo_64 = 64,
        logo_65 = 65,
        logo_66 = 66,
        logo_67 = 67,
        logo_68 = 68,
        logo_69 = 69,
        logo_70 = 70,
        logo_71 = 71,
        logo_72 = 72,
        logo_73 = 73,
        logo_74 = 74,
        logo_75 = 75,
        logo_76 = 76,
        logo_77 = 77,
        logo_78 = 78,
        logo_79 = 79,
        logo_80 = 80,
        logo_81 = 81,
        logo_82 = 82,
        logo_83 = 83,
        logo_84 = 84,
        logo_85 = 85,
        logo_86 = 86,
        logo_87 = 87,
        logo_88 = 88,
        logo_89 = 89,
        logo_90 = 90,
        logo_91 = 91,
        logo_92 = 92,
        logo_93 = 93,
        logo_94 = 94,
        logo_95 = 95,
        logo_96 = 96,
        logo_97 = 97,
        logo_98 = 98,
        logo_99 = 99,
        logo_100 = 100,
        logo_101 = 101,
        logo_102 = 102,
        logo_103 = 103,
        logo_104 = 104,
        logo_105 = 105,
        logo_106 = 106,
        logo_107 = 107,
        logo_108 = 108,
        logo_109 = 109,
        logo_110 = 110,
        logo_111 = 111,
        logo_112 = 112,
        logo_113 = 113,
        logo_114 = 114,
        logo_115 = 115,
        logo_116 = 116,
        logo_117 = 117,
        logo_118 = 118,
        logo_119 = 119,
        logo_120 = 120,
        logo_121 = 121,
        logo_122 = 122,
        logo_123 = 123,
        logo_124 = 124,
        logo_125 = 125,
        logo_126 = 126,
        logo_127 = 127,
        logo_128 = 128,
        logo_129 = 129,
        logo_130 = 130,
        logo_131 = 131,
        logo_132 = 132,
        logo_133 = 133,
        logo_134 = 134,
        logo_135 = 135,
        logo_136 = 136,
        logo_137 = 137,
        logo_138 = 138,
        logo_139 = 139,
        logo_140 = 140,
        logo_141 = 141,
        logo_142 = 142,
        logo_143 = 143,
        logo_144 = 144,
        logo_145 = 145,
        logo_146 = 146,
        logo_147 = 147,
        logo_148 = 148,
        logo_149 = 149,
        logo_150 = 150,
        logo_151 = 151,
        logo_152 = 152,
        logo_153 = 153,
        logo_154 = 154,
        logo_155 = 155,
        logo_156 = 156,
        logo_157 = 157,
        logo_158 = 158,
        logo_159 = 159,
        logo_160 = 160,
        logo_161 = 161,
        logo_162 = 162,
        logo_163 = 163,
        logo_164 = 164,
        logo_165 = 165,
        logo_166 = 166,
        logo_167 = 167,
        logo_168 = 168,
        logo_169 = 169,
        logo_170 = 170,
        logo_171 = 171,
        logo_172 = 172,
        logo_173 = 173,
        logo_174 = 174,
        logo_175 = 175,
        logo_176 = 176,
        logo_177 = 177,
        logo_178 = 178,
        logo_179 = 179,
        logo_180 = 180,
        logo_181 = 181,
        logo_182 = 182,
        logo_183 = 183,
        logo_184 = 184,
        logo_185 = 185,
        logo_186 = 186,
        logo_187 = 187,
        logo_188 = 188,
        logo_189 = 189,
        logo_190 = 190,
        logo_191 = 191,
        logo_192 = 192,
        logo_193 = 193,
        logo_194 = 194,
        logo_195 = 195,
        logo_196 = 196,
        logo_197 = 197,
        logo_198 = 198,
        logo_199 = 199,
        logo_200 = 200,
        logo_201 = 201,
        logo_202 = 202,
        logo_203 = 203,
        logo_204 = 204,
        logo_205 = 205,
        logo_206 = 206,
        logo_207 = 207,
        logo_208 = 208,
        logo_209 = 209,
        logo_210 = 210,
    }
    public enum EPlayerShoe
    {
        shoes_01,
        shoes_02,
        shoes_03,
    }
    public enum EPlayerPad
    {
        pad_01,
        pad_02,
    }
    public enum EPlayerBody
    {
        /// <summary>
        /// Body has a single member. Every model therefore resolves to body_01, whether or not the
        /// field is set.
        /// </summary>
        body_01,
    }

    /// <summary>
    /// Short is 0, Medium 1 and Tall 2. New models start at Medium through the field initializer
    /// rather than at the 0 value.
    /// </summary>
    public enum EPlayerHeight
    {
        Short,
        Medium,
        Tall,
    }
    public enum EPlayerProgression
    {
        progression_01,
    }
    public enum EPlayerGoggles
    {
        goggles_01,
        goggles_02,
    }
    public enum EPlayerCap
    {
        /// <summary>
        /// Because None takes -1, cap_01 becomes 0 and cap_02 becomes 1. A cap field that was never
        /// assigned therefore holds cap_01, not None.
        /// </summary>
        None = -1,
        cap_01,
        cap_02,
    }
    public enum ESkillType
    {
        /// <summary>
        /// Batsman is 1, Bowler 2 and Fielder 3. Wicketkeeping is the separate m_bWicketKeeper
        /// flag, so a keeper can have any of these skills.
        /// </summary>
        None = 0,
        Batsman,
        Bowler,
        Fielder
    }
    public enum ECharacterType
    {
        /// <summary>
        /// Asian is 1, African 2 and European 3. This order differs from the region grouping in the
        /// head, hair and beard enums, so a character type number cannot be mapped directly to a
        /// range of heads or styles.
        /// </summary>
        None = 0,
        Asian,
        African,
        European,
    }

    public enum EPlayerHandness
    {
        /// <summary>
        /// Right is 0, so both hand fields default to right-handed.
        /// </summary>
        Right,
        Left,
    }
    #endregion MODEL_ENUMS

    #region MODELS_LIST //Players model and head sets.
    // Head type for this customize player.
    public EPlayerHeads m_PlayerHeadType = EPlayerHeads.head_asian_01;

    // Hair style for this customized player.
    public EPlayerHairStyle m_PlayerHairStyle = EPlayerHairStyle.hair_african_01;

    // Beard style for this customized player.
    public EPlayerBeardStyle m_PlayerBeardStyle = EPlayerBeardStyle.beard_african_01;

    // Player bat type.
    public EPlayerBat m_PlayerBat;

    // Player body
    public EPlayerBody m_PlayerBody;

    // Player helmet type.
    public EPlayerHelment m_PlayerHelmet;

    // Player gloves type.
    public EPlayerGloves m_PlayerGloves;

    // Player logo type.
    public EPlayerLogo m_PlayerLogo = EPlayerLogo.logo_01;

    // Player pad type.
    public EPlayerPad m_PlayerPad;

    // Player height type
    public EPlayerHeight m_eCharacterHeight = EPlayerHeight.Medium;

    // Player progression type.
    public EPlayerProgression m_PlayerProgression;

    // Player shoe type.
    public EPlayerShoe m_PlayerShoe;

    /// <summary>
    /// Batsman goggles type .This goggles will used in batsman indoor training.
    /// </summary>
    public EPlayerGoggles m_PlayerGoggles;

    /// <summary>
    /// Batsman Cap type .This cap will used in bowler indoor training.
    /// </summary>
    public EPlayerCap m_PlayerCap;
    #endregion MODELS_LIST

    //Player expertise type
    public ESkillType m_SkillType;

    //Player also be Wicketkeeper
    public bool m_bWicketKeeper;

    //Player Character Type
    public ECharacterType m_CharacterType;

    /// <summary>
    /// Bowling action for this customized bowler
    /// </summary>
    public CAnimationEnums.BowlerAnimation m_BowlingAnimation = CAnimationEnums.BowlerAnimation.NONE;

    /// <summary>
    /// Method to make a batsman player model
    /// </summary>
    public void MakeBatsmanPlayerModel()
    {
        
    }
}
