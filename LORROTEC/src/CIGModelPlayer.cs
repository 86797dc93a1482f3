/*
 * Serializable model of one player: name and id, integer and enum levels for batting and bowling,
 * the tiers derived from those levels, objects holding batting, bowling and fielding attributes,
 * and lists of upgrade thresholds. Each skill keeps two parallel sets of level, tier and integer
 * level, a regular set and a WC set. The current game mode, read from CGameFSM.Instance, selects
 * the regular set in WorldTour, Nets and Multiplayer and the WC set in every other mode. Setting a
 * level type through its property also recomputes its tier in groups of three levels. The
 * difficulty methods shift a tier up or down and then reset the level to the first level of that
 * tier. The ByTier methods pass the mode-selected level into the attribute objects, so levels need
 * to be set before those methods are called.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Marked serializable so Unity can store the public fields of this class. Private fields without
/// SerializeField, such as the two foldout flags, are not serialized by Unity.
/// </summary>
[System.Serializable]
public class CIGModelPlayer 
{
    #region PublicMembers.
    public string m_strPlayerName = string.Empty;
    public string m_strPlayerDisplayName = string.Empty;
    public int m_iID = 0;
    /// <summary>
    /// Integer levels kept separately from the enum level types below. No method in this class
    /// converts between the two forms, and SetTierData copies only the WC pair of integers.
    /// </summary>
    public int m_iPlayerBattingLevel = 0;
    public int m_iPlayerBowlingLevel = 0;

    /// <summary>
    /// WC integer levels. Both the copy constructor and SetTierData carry these over from the
    /// source player.
    /// </summary>
    public int m_iPlayerWCBattingLevel = 0;
    public int m_iPlayerWCBowlingLevel = 0;

    /// <summary>
    /// Attribute objects are created new in both constructors. SetBatsmanData, SetBowlingData and
    /// SetFieldingData copy values into the existing objects, while the properties below replace
    /// the references.
    /// </summary>
    public CPlayerModel m_PlayerModelDetail = null;
    public CPlayerBatting m_PlayerBatting = null;
    public CPlayerBowling m_PlayerBowling = null;
    public CPlayerFielding m_PlayerFielding = null;

    //Bowler Type
    public EBowlerType m_PlayerBowlerType = EBowlerType.None;


    //Foldout Visible Or Not.
    private bool m_bFoldout = false;
    /// <summary>
    /// The copy constructor resets both foldout flags to false and does not copy them from the
    /// source.
    /// </summary>
    private bool m_bparameterFoldout = false;
    /// <summary>
    /// Regular tiers start as None. The level type setters rewrite them, and the BattingTier and
    /// BowlingTier getters also rewrite them on every read, so None only lasts until the first set
    /// or read.
    /// </summary>
    public EPlayerTier m_eBattingTier = EPlayerTier.None;
    public EPlayerTier m_eBowlingTier = EPlayerTier.None;
    /// <summary>
    /// A level type of Level1 belongs to the Bronze group. A tier recomputed from these defaults is
    /// therefore Bronze, even though the stored tier starts as None.
    /// </summary>
    public EPlayerLevel m_eBattingLevelType = EPlayerLevel.Level1;
    public EPlayerLevel m_eBowlingLevelType = EPlayerLevel.Level1;

    /// <summary>
    /// WC tiers are written only by the WC level setters, SetTierData and the copy constructor.
    /// Until one of those runs they stay None while their level types read Level1, so the tier
    /// getters can return None in modes outside WorldTour, Nets and Multiplayer.
    /// </summary>
    public EPlayerTier m_eWCBattingTier = EPlayerTier.None;
    public EPlayerTier m_eWCBowlingTier = EPlayerTier.None;
    public EPlayerLevel m_eWCBattingLevelType = EPlayerLevel.Level1;
    public EPlayerLevel m_eWCBowlingLevelType = EPlayerLevel.Level1;

    /// <summary>
    /// PlayerType decides which of the batting or bowling tier and level methods act at all; most
    /// of them do nothing for other types.
    /// </summary>
    public EPlayerType m_PlayerType = EPlayerType.batsman;
    
    public int PerUPBat = 0;
    public int PerUPBowl = 0;
    public int PerUPField = 0;

    /// <summary>
    /// Threshold lists scanned by the GetIndex methods. A null list would make those scans fail on
    /// Count, and the default constructor avoids this by creating all four lists.
    /// </summary>
    public List<BattingUpgrade> ListOfBattingUpgrade = null;
    public List<BowlingUpgrade> ListOfBowlingUpgrade = null;
    public List<FieldingUpgrade> ListOfFieldingUpgrade = null;
    public List<shotUnlockUpgrade> ListOfShotUnlockUpgrade = null;

    #endregion

	#region API
    /// <summary>
    /// Default Constructor.
    /// </summary>
    public CIGModelPlayer()
    {
        // The batting, bowling and fielding objects are assigned through properties that only
        // store the reference. The effect is the same as writing the fields directly.
        m_PlayerModelDetail = new CPlayerModel();
        PlayerBatting = new CPlayerBatting();
        PlayerBowling = new CPlayerBowling();
        PlayerFielding = new CPlayerFielding();
        // The lists start empty, so every GetIndex method returns 0 until entries are added.
        ListOfBattingUpgrade = new List<BattingUpgrade>();
        ListOfBowlingUpgrade = new List<BowlingUpgrade>();
        ListOfFieldingUpgrade = new List<FieldingUpgrade>();
        ListOfShotUnlockUpgrade = new List<shotUnlockUpgrade>();
    }
    /// <summary>
    /// player creat.
    /// </summary>   
    public CIGModelPlayer(CIGModelPlayer aPlayer)
    {
        // Identity, level and tier values are copied exactly as stored. The tiers are not
        // recomputed from the levels here, so the copy keeps any mismatch the source has.
        m_iID = aPlayer.m_iID;

        m_strPlayerName = aPlayer.m_strPlayerName;
        m_strPlayerDisplayName = aPlayer.m_strPlayerDisplayName;

        m_PlayerBowlerType = aPlayer.m_PlayerBowlerType;

        m_iPlayerBattingLevel = aPlayer.m_iPlayerBattingLevel;
        m_iPlayerBowlingLevel = aPlayer.m_iPlayerBowlingLevel;
        m_iPlayerWCBattingLevel = aPlayer.m_iPlayerWCBattingLevel;
        m_iPlayerWCBowlingLevel = aPlayer.m_iPlayerWCBowlingLevel;
        // A copy always starts with both foldout flags false, whatever the source holds.
        m_bFoldout = false;
        m_bparameterFoldout = false;
        m_eBattingTier = aPlayer.m_eBattingTier;
        m_eBowlingTier = aPlayer.m_eBowlingTier;
        m_eBattingLevelType = aPlayer.m_eBattingLevelType;
        m_eBowlingLevelType = aPlayer.m_eBowlingLevelType;

        m_eWCBattingTier = aPlayer.m_eWCBattingTier;
        m_eWCBowlingTier = aPlayer.m_eWCBowlingTier;
        m_eWCBattingLevelType = aPlayer.m_eWCBattingLevelType;
        m_eWCBowlingLevelType = aPlayer.m_eWCBowlingLevelType;

        m_iPlayerWCBattingLevel = aPlayer.m_iPlayerWCBattingLevel;
        m_iPlayerWCBowlingLevel = aPlayer.m_iPlayerWCBowlingLevel;
        PlayerType = aPlayer.PlayerType;

        // The attribute objects are rebuilt through their own copy constructors, so the copy holds
        // separate instances from the source.
        m_PlayerModelDetail = new CPlayerModel(aPlayer.m_PlayerModelDetail);
        m_PlayerBatting = new CPlayerBatting(aPlayer.m_PlayerBatting);
        m_PlayerBowling = new CPlayerBowling(aPlayer.m_PlayerBowling);
        m_PlayerFielding = new CPlayerFielding(aPlayer.m_PlayerFielding);
        // The upgrade lists are assigned by reference and not copied. Both players hold the same
        // list objects, so an entry added through either player is seen by both.
        ListOfBattingUpgrade = aPlayer.ListOfBattingUpgrade;
        ListOfBowlingUpgrade = aPlayer.ListOfBowlingUpgrade;
        ListOfFieldingUpgrade = aPlayer.ListOfFieldingUpgrade;
        ListOfShotUnlockUpgrade = aPlayer.ListOfShotUnlockUpgrade;
    }

    #endregion

    #region Property.
    /// <summary>
    /// this variable store the type of player like batsman oans bowler.
    /// </summary>
    public EPlayerType PlayerType
    {
        get { return m_PlayerType; }
        set { m_PlayerType = value; }
    }


    /// <summary>
    /// Scans every entry and keeps the last index whose UpgradeValue is at or below the given
    /// value. It returns 0 when the list is empty or nothing matches. With thresholds 0, 10 and 25
    /// and a value of 12, indexes 0 and 1 match and 1 is returned. The loop never stops early, so
    /// an unsorted list yields the last qualifying position rather than the one with the highest
    /// threshold.
    /// </summary>
    public int GetIndex_Batting(int battingUpgradevalue)
    {
        int indx = 0;
        for (int i = 0; i < ListOfBattingUpgrade.Count; i++)
        {
            BattingUpgrade bu = ListOfBattingUpgrade[i];

            if (battingUpgradevalue >= bu.UpgradeValue)
            {
                indx = i;
            }
        }

        return indx;
    }

    /// <summary>
    /// Same scan over ListOfBowlingUpgrade. A value below the first threshold returns 0, exactly
    /// like a value that matches only the first entry, so callers cannot tell the two cases apart.
    /// </summary>
    public int GetIndex_Bowling(int bowlingUpgradevalue)
    {
        int indx = 0;
        for (int i = 0; i < ListOfBowlingUpgrade.Count; i++)
        {
            BowlingUpgrade bu = ListOfBowlingUpgrade[i];

            if (bowlingUpgradevalue >= bu.UpgradeValue)
            {
                indx = i;
            }
        }

        return indx;
    }

	/// <summary>
	/// Same scan over ListOfFieldingUpgrade. With thresholds 5, 20 and 40, a value of 30 matches
	/// indexes 0 and 1 and returns 1.
	/// </summary>
	public int GetIndex_Fielding(int FieldingUpgradevalue)
	{
		int indx = 0;
		for (int i = 0; i < ListOfFieldingUpgrade.Count; i++)
		{
			FieldingUpgrade bu = ListOfFieldingUpgrade[i];
			
			if (FieldingUpgradevalue >= bu.UpgradeValue)
			{
				indx = i;
			}
		}
		
		return indx;
	}

    /// <summary>
    /// this variable store the type of of bowler.And return default Medium_RH.
    /// </summary>
    public EBowlerType PlayerBowlerType
    {
        get 
        {
            // The getter never returns None: an unset type reads as Medium_RH, while the field
            // itself keeps None. Code that reads m_PlayerBowlerType directly, such as the copy
            // constructor, still sees None.
            if (m_PlayerBowlerType != EBowlerType.None)
                return m_PlayerBowlerType;
            else
                return EBowlerType.Medium_RH;
        }
        set { m_PlayerBowlerType = value; }
    }

    public CPlayerModel PlayerModelDetail
    {
        get
        {
            return m_PlayerModelDetail;
        }
        set
        {
            m_PlayerModelDetail = value;

        }
    }
    /// <summary>
    /// These properties only get and set the reference. Assigning one replaces the object, whereas
    /// SetBatsmanData and its siblings copy attributes into the existing object.
    /// </summary>
    public CPlayerBatting PlayerBatting
    {
        get
        {
            return m_PlayerBatting;
        }
        set
        {
            m_PlayerBatting = value;

        }
    }
    public CPlayerBowling PlayerBowling
    {
        get
        {
            return m_PlayerBowling;
        }
        set
        {
            m_PlayerBowling = value;

        }
    }

    public CPlayerFielding PlayerFielding
    {
        get
        {
            return m_PlayerFielding;
            
        }
        set
        {
            m_PlayerFielding = value;
   
        }
    }

    public EPlayerTier BattingTier
    {
        get
        {
            // Each read first recomputes m_eBattingTier from BattingLevelType in groups of three:
            // Level1-3 Bronze, 4-6 Silver, 7-9 Gold, 10-12 Platinum and 13-15 Legend. For example,
            // Level8 gives Gold. Because of this recompute, a tier written through the setter
            // lasts only until the next read.
            switch (BattingLevelType)
            {
                case EPlayerLevel.Level1:
                case EPlayerLevel.Level2:
                case EPlayerLevel.Level3:
                    m_eBattingTier = EPlayerTier.Bronze;
                    break;

                case EPlayerLevel.Level4:
                case EPlayerLevel.Level5:
                case EPlayerLevel.Level6:
                    m_eBattingTier = EPlayerTier.Silver;
                    break;

                case EPlayerLevel.Level7:
                case EPlayerLevel.Level8:
                case EPlayerLevel.Level9:
                    m_eBattingTier = EPlayerTier.Gold;
                    break;

                case EPlayerLevel.Level10:
                case EPlayerLevel.Level11:
                case EPlayerLevel.Level12:
                    m_eBattingTier = EPlayerTier.Platinum;
                    break;
                case EPlayerLevel.Level13:
                case EPlayerLevel.Level14:
                case EPlayerLevel.Level15:
                    m_eBattingTier = EPlayerTier.Legend;
                    break;
            }
            // Outside WorldTour, Nets and Multiplayer the WC tier is returned instead. It is not
            // recomputed here, so it holds whatever the WCBattingLevelType setter, SetTierData or
            // the copy constructor last stored, which may still be None. The regular tier is
            // recomputed before this check even when the WC one is returned.
            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.WorldTour && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.Nets && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.Multiplayer)
            {
                return m_eWCBattingTier;
            }
            return m_eBattingTier;
        }
        set
        {
            // Stores the tier without changing BattingLevelType. The getter above overwrites the
            // stored tier from the level on its next read.
            m_eBattingTier = value;
        }
    }

    public EPlayerTier BowlingTier
    {
        get
        {
            // Same recompute as BattingTier, applied to the bowling level and tier. For example,
            // Level13 gives Legend.
            switch (BowlingLevelType)
            {
                case EPlayerLevel.Level1:
                case EPlayerLevel.Level2:
                case EPlayerLevel.Level3:
                    m_eBowlingTier = EPlayerTier.Bronze;
                    break;

                case EPlayerLevel.Level4:
                case EPlayerLevel.Level5:
                case EPlayerLevel.Level6:
                    m_eBowlingTier = EPlayerTier.Silver;
                    break;

                case EPlayerLevel.Level7:
                case EPlayerLevel.Level8:
                case EPlayerLevel.Level9:
                    m_eBowlingTier = EPlayerTier.Gold;
                    break;

                case EPlayerLevel.Level10:
                case EPlayerLevel.Level11:
                case EPlayerLevel.Level12:
                    m_eBowlingTier = EPlayerTier.Platinum;
                    break;
                case EPlayerLevel.Level13:
                case EPlayerLevel.Level14:
                case EPlayerLevel.Level15:
                    m_eBowlingTier = EPlayerTier.Legend;
                    break;
            }
            // Same mode split as BattingTier: the WC bowling tier is returned as stored, without
            // recomputing it from WCBowlingLevelType.
            if (CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.WorldTour && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.Nets && CGameFSM.Instance.CurrentGameMode != CGameFSM.EGameMode.Multiplayer)
                return m_eWCBowlingTier;
            return m_eBowlingTier;
        }
        set
        {
            m_eBowlingTier = value;
        }
    }
     public EPlayerLevel WCBattingLevelType
     {
         get
         {
             return m_eWCBattingLevelType;
         }

         set
         {
             // The WC tier is recomputed when the WC level is set rather than when the tier is
             // read. For example, setting Level11 stores Platinum in m_eWCBattingTier.
             m_eWCBattingLevelType = value;

             switch (m_eWCBattingLevelType)
             {
                 case EPlayerLevel.Level1:
                 case EPlayerLevel.Level2:
                 case EPlayerLevel.Level3:
                     m_eWCBattingTier = EPlayerTier.Bronze;
                     break;

                 case EPlayerLevel.Level4:
                 case EPlayerLevel.Level5:
                 case EPlayerLevel.Level6:
                     m_eWCBattingTier = EPlayerTier.Silver;
                     break;

                 case EPlayerLevel.Level7:
                 case EPlayerLevel.Level8:
                 case EPlayerLevel.Level9:
                     m_eWCBattingTier = EPlayerTier.Gold;
                     break;

                 case EPlayerLevel.Level10:
                 case EPlayerLevel.Level11:
                 case EPlayerLevel.Level12:
                     m_eWCBattingTier = EPlayerTier.Platinum;
                     break;
                 case EPlayerLevel.Level13:
                 case EPlayerLevel.Level14:
                 case EPlayerLevel.Level15:
                     m_eWCBattingTier = EPlayerTier.Legend;
                     break;
             }
         }
     }

     public EPlayerLevel WCBowlingLevelType
     {
         get
         {
             return m_eWCBowlingLevelType;
         }
         set
         {
             // Same as WCBattingLevelType, for bowling. For example, setting Level2 stores Bronze
             // in m_eWCBowlingTier.
             m_eWCBowlingLevelType = value;

             switch (m_eWCBowlingLevelType)
             {
                 case EPlayerLevel.Level1:
                 case EPlayerLevel.Level2:
                 case EPlayerLevel.Level3:
                     m_eWCBowlingTier = EPlayerTier.Bronze;
                     break;

                 case EPlayerLevel.Level4:
                 case EPlayerLevel.Level5:
                 case EPlayerLevel.Level6:
                     m_eWCBowlingTier = EPlayerTier.Silver;
                     break;

                 case EPlayerLevel.Level7:
                 case EPlayerLevel.Level8:
                 case EPlayerLevel.Level9:
                     m_eWCBowlingTier = EPlayerTier.Gold;
                     break;

                 case EPlayerLevel.Level10:
                 case EPlayerLevel.Level11:
                 case EPlayerLevel.Level12:
                     m_eWCBowlingTier = EPlayerTier.Platinum;
                     break;
                 case EPlayerLevel.Level13:
                 case EPlayerLevel.Level14:
                 case EPlayerLevel.Level15:
                     m_eWCBowlingTier = EPlayerTier.Legend;
                     break;
             }
         }
     }

    public EPlayerLevel BattingLevelType
    {
        get { return m_eBattingLevelType; }
        set
        {
            // Setting the level also rewrites m_eBattingTier with the same three-level grouping,
            // which keeps level and tier in step. Writing m_eBattingLevelType directly, as
            // SetPlayerLevel and SetTierData do, skips this update.
            m_eBattingLevelType = value;

            switch (m_eBattingLevelType)
            {
                case EPlayerLevel.Level1:
                case EPlayerLevel.Level2:
                case EPlayerLevel.Level3:
                    m_eBattingTier = EPlayerTier.Bronze;
                    break;

                case EPlayerLevel.Level4:
                case EPlayerLevel.Level5:
                case EPlayerLevel.Level6:
                    m_eBattingTier = EPlayerTier.Silver;
                    break;

                case EPlayerLevel.Level7:
                case EPlayerLevel.Level8:
                case EPlayerLevel.Level9:
                    m_eBattingTier = EPlayerTier.Gold;
                    break;

                case EPlayerLevel.Level10:
                case EPlayerLevel.Level11:
                case EPlayerLevel.Level12:
                    m_eBattingTier = EPlayerTier.Platinum;
                    break;
                case EPlayerLevel.Level13:
                case EPlayerLevel.Level14:
                case EPlayerLevel.Level15:
                    m_eBattingTier = EPlayerTier.Legend;
                    break;
            }
        }
    }
    public EPlayerLevel BowlingLevelType
    {
        get { return m_eBowlingLevelType; }
        set
        {
            m_eBowlingLevelType = value;

            // Switches on the property, which reads back the value just stored, so the result is
            // the same as switching on the field.
            switch (BowlingLevelType)
            {
                case EPlayerLevel.Level1:
                case EPlayerLevel.Level2:
                case EPlayerLevel.Level3:
                    m_eBowlingTier = EPlayerTier.Bronze;
                    break;

                case EPlayerLevel.Level4:
                case EPlayerLevel.Level5:
                case EPlayerLevel.Level6:
                    m_eBowlingTier = EPlayerTier.Silver;
                    break;

                case EPlayerLevel.Level7:
                case EPlayerLevel.Level8:
                case EPlayerLevel.Level9:
                    m_eBowlingTier = EPlayerTier.Gold;
                    break;

                case EPlayerLevel.Level10:
                case EPlayerLevel.Level11:
                case EPlayerLevel.Level12:
                    m_eBowlingTier = EPlayerTier.Platinum;
                    break;
                case EPlayerLevel.Level13:
                case EPlayerLevel.Level14:
                case EPlayerLevel.Level15:
                    m_eBowlingTier = EPlayerTier.Legend;
                    break;
            }

        }
    }


    public bool Foldout
    {
        get { return m_bFoldout; }
        set { m_bFoldout = value; }
    }
    public bool ParameterFoldout
    {
        get { return m_bparameterFoldout; }
        set { m_bparameterFoldout = value; }
    }




    #endregion

    #region methods

    /// <summary>
    /// this meathod set body enums.
    /// </summary>
    public void SetBodyEnums(CPlayerModel a_PlayerModelDetail)
    {
        // Copies appearance, skill, character and handedness values one field at a time into the
        // existing PlayerModelDetail instead of replacing it. Other holders of that object
        // therefore see the change, and any field not named here keeps its current value.
        PlayerModelDetail.m_PlayerHeadType = a_PlayerModelDetail.m_PlayerHeadType;
        PlayerModelDetail.m_PlayerHairStyle = a_PlayerModelDetail.m_PlayerHairStyle;
        PlayerModelDetail.m_PlayerBeardStyle = a_PlayerModelDetail.m_PlayerBeardStyle;
        PlayerModelDetail.m_PlayerBat = a_PlayerModelDetail.m_PlayerBat;
        PlayerModelDetail.m_PlayerBody = a_PlayerModelDetail.m_PlayerBody;
        PlayerModelDetail.m_PlayerGloves = a_PlayerModelDetail.m_PlayerGloves;
        PlayerModelDetail.m_PlayerHelmet = a_PlayerModelDetail.m_PlayerHelmet;
        PlayerModelDetail.m_PlayerLogo = a_PlayerModelDetail.m_PlayerLogo;
        PlayerModelDetail.m_PlayerPad = a_PlayerModelDetail.m_PlayerPad;
        PlayerModelDetail.m_PlayerProgression = a_PlayerModelDetail.m_PlayerProgression;
        PlayerModelDetail.m_PlayerShoe = a_PlayerModelDetail.m_PlayerShoe;
        PlayerModelDetail.m_PlayerGoggles = a_PlayerModelDetail.m_PlayerGoggles;
        PlayerModelDetail.m_PlayerCap = a_PlayerModelDetail.m_PlayerCap;
        PlayerModelDetail.m_SkillType = a_PlayerModelDetail.m_SkillType;
        PlayerModelDetail.m_CharacterType = a_PlayerModelDetail.m_CharacterType;
        PlayerModelDetail.m_eCharacterHeight = a_PlayerModelDetail.m_eCharacterHeight;
        PlayerModelDetail.m_eBattingHand = a_PlayerModelDetail.m_eBattingHand;
        PlayerModelDetail.m_eBowlingHand = a_PlayerModelDetail.m_eBowlingHand;


    }

    internal void SetTierData(CIGModelPlayer a_cIgModelPlayer)
    {
        // Copies bowler type, player type, the WC integer levels and every regular and WC tier and
        // level type straight into the fields. The level setters do not run, so tiers are taken
        // exactly as stored rather than recomputed. The bowler type is read through the source's
        // getter, so a source holding None yields Medium_RH here. The regular integer levels are
        // left unchanged.
        PlayerBowlerType = a_cIgModelPlayer.PlayerBowlerType;
        m_eBattingTier = a_cIgModelPlayer.m_eBattingTier;
        m_eBowlingTier = a_cIgModelPlayer.m_eBowlingTier;
        m_eBattingLevelType = a_cIgModelPlayer.m_eBattingLevelType;
        m_eBowlingLevelType = a_cIgModelPlayer.m_eBowlingLevelType;

        m_eWCBattingTier = a_cIgModelPlayer.m_eWCBattingTier;
        m_eWCBowlingTier = a_cIgModelPlayer.m_eWCBowlingTier;
        m_eWCBattingLevelType = a_cIgModelPlayer.m_eWCBattingLevelType;
        m_eWCBowlingLevelType = a_cIgModelPlayer.m_eWCBowlingLevelType;

        m_iPlayerWCBattingLevel = a_cIgModelPlayer.m_iPlayerWCBattingLevel;
        m_iPlayerWCBowlingLevel = a_cIgModelPlayer.m_iPlayerWCBowlingLevel;
        PlayerType = a_cIgModelPlayer.PlayerType;
    }

    internal void SetBatsmanData(CPlayerBatting aCPlayerBatting)
    {
        // Hands the source to the existing batting object's own copy method, so the reference
        // stays the same. The fielding and bowling methods below work the same way.
        PlayerBatting.SetBattingAttribute(aCPlayerBatting);
    }
	public void SetFieldingData(CPlayerFielding playerFielding)
    {
        PlayerFielding.SetPlayerFieldingAttributes(playerFielding);
    }
    public void SetBowlingData(CPlayerBowling playerBowling)
    {
        PlayerBowling.SetBowlingAttribute(playerBowling);
    }

    internal void SetBatsmanDataBytier()
    {
        // Uses the regular batting level in WorldTour, Nets and Multiplayer and the WC level in
        // all other modes, the same split the tier getters use. The batting object then applies
        // its attributes for that level. If no level has been set yet, the default Level1 is used.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldTour || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Nets || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Multiplayer)
        {
            PlayerBatting.SetBattingAttributeByTier(BattingLevelType);
        }
        else
        {
            PlayerBatting.SetBattingAttributeByTier(WCBattingLevelType);
        }
    }

	public void SetFieldingDataByTier()
	{
        // Fielding has no level of its own in this class. It is driven by the bowling level type,
        // regular or WC under the same mode rule.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldTour || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Nets || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Multiplayer)
        {
            PlayerFielding.SetFieldingAttributeByTier(BowlingLevelType);
        }
        else
        {
            PlayerFielding.SetFieldingAttributeByTier(WCBowlingLevelType);
        }
	}

    public void SetBowlingDataByTier()
    {
        // Bowling counterpart of SetBatsmanDataBytier, choosing between BowlingLevelType and
        // WCBowlingLevelType by game mode.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldTour || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Nets || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.Multiplayer)
        {
            PlayerBowling.SetBowlingAttributeByTier(BowlingLevelType);
        }
        else
        {
            PlayerBowling.SetBowlingAttributeByTier(WCBowlingLevelType);
        }
    }




    /// <summary>
    /// this meathod set the plyer tier baaes on the difficulty level n a_PlayerType .
    /// </summary>  
    public void SetPlayerBowlingTier(CIGTeam.ETeamDifficulty a_MatchType, EPlayerTier a_tier)
    {
        // Routes on PlayerType. A batsman is handed to SetPlayerBattingTier, a bowler has its tier
        // shifted by difficulty here, and any other type, including allrounder, changes nothing.
        // Each of the two methods hands off only the type the other one handles itself, so they
        // cannot call each other in a loop.
        switch (PlayerType)
        {
            case EPlayerType.batsman:
                SetPlayerBattingTier(a_MatchType, a_tier);
                break;
            case EPlayerType.bowler:

                // The difficulty shifts the tier two down on Beginner and one down on Amateur,
                // with Bronze as the floor. SemiPro keeps the tier. Pro moves it one up and
                // WorldClass two up, with Legend as the ceiling. For example, Silver becomes
                // Bronze, Bronze, Silver, Gold and Platinum across the five difficulties.
                switch (a_MatchType)
                {
                    case CIGTeam.ETeamDifficulty.Beginner:

                        // On Beginner, Platinum maps down to Silver and Legend maps down to Gold.
                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                            case EPlayerTier.Silver:
                            case EPlayerTier.Gold:
                                m_eBowlingTier = EPlayerTier.Bronze;
                                break;

                            case EPlayerTier.Platinum:
                                m_eBowlingTier = EPlayerTier.Silver;
                                break;

                            case EPlayerTier.Legend:
                                m_eBowlingTier = EPlayerTier.Gold;
                                break;

                        }
                        break;

                    case CIGTeam.ETeamDifficulty.Amateur:

                        // Amateur: one tier down with a Bronze floor. For example, Gold gives
                        // Silver and Legend gives Platinum.
                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                            case EPlayerTier.Silver:
                                m_eBowlingTier = EPlayerTier.Bronze;
                                break;

                            case EPlayerTier.Gold:
                                m_eBowlingTier = EPlayerTier.Silver;
                                break;

                            case EPlayerTier.Platinum:
                                m_eBowlingTier = EPlayerTier.Gold;
                                break;

                            case EPlayerTier.Legend:
                                m_eBowlingTier = EPlayerTier.Platinum;
                                break;
                        }
                        break;

                    case CIGTeam.ETeamDifficulty.SemiPro:

                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                                m_eBowlingTier = EPlayerTier.Bronze;
                                break;

                            case EPlayerTier.Silver:
                                m_eBowlingTier = EPlayerTier.Silver;
                                break;

                            case EPlayerTier.Gold:
                                m_eBowlingTier = EPlayerTier.Gold;
                                break;

                            case EPlayerTier.Platinum:
                                m_eBowlingTier = EPlayerTier.Platinum;
                                break;

                            case EPlayerTier.Legend:
                                m_eBowlingTier = EPlayerTier.Legend;
                                break;
                        }
                        break;

                    case CIGTeam.ETeamDifficulty.Pro:

                        // Pro: one tier up with a Legend ceiling, so Platinum and Legend both give
                        // Legend.
                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                                m_eBowlingTier = EPlayerTier.Silver;
                                break;

                            case EPlayerTier.Silver:
                                m_eBowlingTier = EPlayerTier.Gold;
                                break;

                            case EPlayerTier.Gold:
                                m_eBowlingTier = EPlayerTier.Platinum;
                                break;

                            case EPlayerTier.Platinum:
                            case EPlayerTier.Legend:
                                m_eBowlingTier = EPlayerTier.Legend;
                                break;
                        }
                        break;

                    case CIGTeam.ETeamDifficulty.WorldClass:

                        // WorldClass: two tiers up. Gold and everything above it lands on Legend.
                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                                m_eBowlingTier = EPlayerTier.Gold;
                                break;

                            case EPlayerTier.Silver:
                                m_eBowlingTier = EPlayerTier.Platinum;
                                break;

                            case EPlayerTier.Gold:
                            case EPlayerTier.Platinum:
                            case EPlayerTier.Legend:
                                m_eBowlingTier = EPlayerTier.Legend;
                                break;

                        }
                        break;
                }
                // Resets the level to the lowest level of the resulting tier through
                // BowlingLevelType, whose setter recomputes the same tier. Any position within the
                // tier is lost, so Gold always becomes Level7. A tier of None, or a difficulty
                // outside the five cases, leaves m_eBowlingTier unchanged and it is applied as it
                // was.
                setBowlingLevelBaseOnTier(m_eBowlingTier);
                break;
            default:
                
                break;
        }
       

    }

    private void setBowlingLevelBaseOnTier(EPlayerTier a_tier)
    {
        // Maps each tier to the first level of its group, enum values 0, 3, 6, 9 and 12. None
        // falls to the default branch and leaves the level unchanged.
        switch (a_tier)
        {
            case EPlayerTier.Bronze:
                BowlingLevelType = EPlayerLevel.Level1;
                break;

            case EPlayerTier.Silver:
                BowlingLevelType = EPlayerLevel.Level4;
                break;

            case EPlayerTier.Gold:
                BowlingLevelType = EPlayerLevel.Level7;
                break;

            case EPlayerTier.Platinum:
                BowlingLevelType = EPlayerLevel.Level10;
                break;

            case EPlayerTier.Legend:
                BowlingLevelType = EPlayerLevel.Level13;
                break;
            default:
                break;

        }
    }

    private void setBattingLevelBaseOnTier(EPlayerTier a_tier)
    {
        // Batting counterpart of setBowlingLevelBaseOnTier. For example, Platinum sets Level10,
        // and the setter then stores Platinum again as the batting tier.
        switch (a_tier)
        {
            case EPlayerTier.Bronze:
                BattingLevelType = EPlayerLevel.Level1;
                break;

            case EPlayerTier.Silver:
                BattingLevelType = EPlayerLevel.Level4;
                break;

            case EPlayerTier.Gold:
                BattingLevelType = EPlayerLevel.Level7;
                break;

            case EPlayerTier.Platinum:
                BattingLevelType = EPlayerLevel.Level10;
                break;

            case EPlayerTier.Legend:
                BattingLevelType = EPlayerLevel.Level13;
                break;
            default:
                break;

        }
    }

    private void setBattingLevel()
    {
    }
    private void setLevelByDifficulty(EPlayerLevel a_level)
    {
        // Only a batsman gets the batting level. Every other type, including allrounder,
        // WicketKeeper and Fielder, gets the bowling level. Both paths go through the setters, so
        // the matching tier is recomputed.
        if (PlayerType == EPlayerType.batsman)
        {
            BattingLevelType = a_level;
        }
        else
        {
            BowlingLevelType = a_level;
        }
    }
    private void SetLevelData(EPlayerLevel a_Level, EPlayerLevel a_level01, EPlayerLevel a_level02, EPlayerLevel a_level03, EPlayerLevel a_level04, EPlayerLevel a_level05, EPlayerLevel a_level06, EPlayerLevel a_level07, EPlayerLevel a_level08, EPlayerLevel a_level09, EPlayerLevel a_level10, EPlayerLevel a_level11, EPlayerLevel a_level12,EPlayerLevel a_level13,EPlayerLevel a_level14 ,EPlayerLevel a_level15)
    {
        // Uses a_Level to pick one of the fifteen level arguments, in order, and applies it
        // through setLevelByDifficulty. For example, a_Level of Level3 applies a_level03. Every
        // named EPlayerLevel value has a case, so only a value outside the enum's range would
        // apply nothing.
        switch (a_Level)
        {
            case EPlayerLevel.Level1:
                setLevelByDifficulty(a_level01);
                break;

            case EPlayerLevel.Level2:
                setLevelByDifficulty(a_level02);
                break;

            case EPlayerLevel.Level3:
                setLevelByDifficulty(a_level03);
                break;
            case EPlayerLevel.Level4:
                setLevelByDifficulty(a_level04);
                break;

            case EPlayerLevel.Level5:
                setLevelByDifficulty(a_level05);
                break;

            case EPlayerLevel.Level6:
                setLevelByDifficulty(a_level06);
                break;
            case EPlayerLevel.Level7:
                setLevelByDifficulty(a_level07);
                break;

            case EPlayerLevel.Level8:
                setLevelByDifficulty(a_level08);
                break;

            case EPlayerLevel.Level9:
                setLevelByDifficulty(a_level09);
                break;
            case EPlayerLevel.Level10:
                setLevelByDifficulty(a_level10);
                break;

            case EPlayerLevel.Level11:
                setLevelByDifficulty(a_level11);
                break;

            case EPlayerLevel.Level12:
                setLevelByDifficulty(a_level12);
                break;
            case EPlayerLevel.Level13:
                setLevelByDifficulty(a_level13);
                break;

            case EPlayerLevel.Level14:
                setLevelByDifficulty(a_level14);
                break;

            case EPlayerLevel.Level15:
                setLevelByDifficulty(a_level15);
                break;
        }
    }
    
    public void SetPlayerLevel(CIGTeam.ETeamLevelDifficulty a_MatchType, EPlayerType a_PlayerType, EPlayerLevel a_battinglevel, EPlayerLevel a_bowlinglevel)
    {
        // Looks up batting and bowling levels separately in the AI difficulty table and writes the
        // fields directly, bypassing the setters. The stored tiers are therefore not updated until
        // the tier getters recompute them on their next read. Unlike SetPlayerBattingLevel, this
        // sets both levels whatever PlayerType is.
        m_eBattingLevelType = GetPlayerLevel(a_MatchType, a_battinglevel);
        m_eBowlingLevelType = GetPlayerLevel(a_MatchType, a_bowlinglevel);
    }

    private EPlayerLevel GetPlayerLevel(CIGTeam.ETeamLevelDifficulty a_MatchType, EPlayerLevel a_level)
    {
        // Returns the AI level of the first entry, in list order, whose team level and player
        // level both match. Later duplicates are ignored. With no match the result is Level1, not
        // the input level, so an unmatched Level9 becomes Level1.
        foreach (CCardLevel cl in CGameFSM.Instance.TeamData.m_lstOfAIDifficulty)
        {
            if (cl.m_eTeamLevel == a_MatchType && cl.m_playerlevel == a_level)
            {
                //User Batting Bowling Level Change 
                return cl.m_AIPlayerlevel;
            }            
        }
        return EPlayerLevel.Level1;
    }

    public void SetPlayerBattingLevel(CIGTeam.ETeamLevelDifficulty a_MatchType, EPlayerLevel a_level)
    {
        DebugUtils.Log("Match Type : " + a_MatchType);
        DebugUtils.Log(m_strPlayerName + " User Team Player Level : " + a_level + " Player Type " + PlayerType.ToString());
        // Acts only for a batsman: the first matching entry in the AI difficulty table sets
        // BattingLevelType through its setter, which also refreshes the batting tier. With no
        // match the level stays as it was, unlike GetPlayerLevel, which falls back to Level1.
        switch (PlayerType)
        {
            case EPlayerType.batsman:
                foreach (CCardLevel cl in CGameFSM.Instance.TeamData.m_lstOfAIDifficulty)
                {
                    if (cl.m_eTeamLevel == a_MatchType && cl.m_playerlevel == a_level)
                    {
                        //User Batting Bowling Level Change 
                        BattingLevelType = cl.m_AIPlayerlevel;
                        DebugUtils.Log(" Opp Team Player Batting Level : " + BattingLevelType);
                        // This break leaves the foreach as soon as one match is applied, so later
                        // duplicates in the table are ignored. The break after the loop then ends
                        // the switch case.
                        break;
                    }

                }
        
                break;
        }
    }

    public void SetPlayerBowlingLevel(CIGTeam.ETeamLevelDifficulty a_MatchType, EPlayerLevel a_level)
    {
        DebugUtils.Log("Match Type : " + a_MatchType);
        DebugUtils.Log(m_strPlayerName + " User Team Player Level : " + a_level + " Player Type " + PlayerType.ToString());
        // Mirror of SetPlayerBattingLevel for a bowler, writing through BowlingLevelType so the
        // bowling tier is refreshed. Any other type, including allrounder, only produces the two
        // log lines.
        switch (PlayerType)
        {
            case EPlayerType.bowler:
                foreach (CCardLevel cl in CGameFSM.Instance.TeamData.m_lstOfAIDifficulty)
                {
                    if (cl.m_eTeamLevel == a_MatchType && cl.m_playerlevel == a_level)
                    {
                        //User Batting Bowling Level Change 
                        BowlingLevelType = cl.m_AIPlayerlevel;
                        DebugUtils.Log(" Opp Team Player Bowling Level : " + BowlingLevelType);
                        break;
                    }

                }
                break;
        }
    }

    /// <summary>
    /// this meathod set the plyer tier baaes on the difficulty level n a_PlayerType .
    /// </summary>  
    public void SetPlayerBattingTier(CIGTeam.ETeamDifficulty a_MatchType, EPlayerTier a_tier)
    {
        DebugUtils.Log("Match Type : " + a_MatchType);
        DebugUtils.Log(m_strPlayerName + " User Team Player Tier : " + a_tier);
        DebugUtils.Log(m_strPlayerName + "Old batting tier : " + m_eBattingTier);
        // Mirror of SetPlayerBowlingTier with the roles swapped. A bowler is sent there, a batsman
        // uses the same difficulty table on m_eBattingTier, and any other type only produces the
        // log lines. The logged old tier is the stored field, which may differ from what the
        // BattingTier getter returns in the current mode.
        switch (PlayerType)
        {
            case EPlayerType.bowler:
                SetPlayerBowlingTier( a_MatchType, a_tier);
                break;
            case EPlayerType.batsman:

                switch (a_MatchType)
                {
                    case CIGTeam.ETeamDifficulty.Beginner:

                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                            case EPlayerTier.Silver:
                            case EPlayerTier.Gold:
                                // Beginner: two tiers down with a Bronze floor. For example,
                                // Platinum gives Silver.
                                m_eBattingTier = EPlayerTier.Bronze;
                                break;

                            case EPlayerTier.Platinum:
                                m_eBattingTier = EPlayerTier.Silver;
                                break;

                            case EPlayerTier.Legend:
                                m_eBattingTier = EPlayerTier.Gold;
                                break;

                        }
                        break;

                    case CIGTeam.ETeamDifficulty.Amateur:

                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                            case EPlayerTier.Silver:
                                m_eBattingTier = EPlayerTier.Bronze;
                                break;

                            case EPlayerTier.Gold:
                                m_eBattingTier = EPlayerTier.Silver;
                                break;

                            case EPlayerTier.Platinum:
                                m_eBattingTier = EPlayerTier.Gold;
                                break;

                            case EPlayerTier.Legend:
                                m_eBattingTier = EPlayerTier.Platinum;
                                break;
                        }
                        break;

                    case CIGTeam.ETeamDifficulty.SemiPro:

                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                                m_eBattingTier = EPlayerTier.Bronze;
                                break;

                            case EPlayerTier.Silver:
                                m_eBattingTier = EPlayerTier.Silver;
                                break;

                            case EPlayerTier.Gold:
                                m_eBattingTier = EPlayerTier.Gold;
                                break;

                            case EPlayerTier.Platinum:
                                m_eBattingTier = EPlayerTier.Platinum;
                                break;

                            case EPlayerTier.Legend:
                                m_eBattingTier = EPlayerTier.Legend;
                                break;
                        }
                        break;

                    case CIGTeam.ETeamDifficulty.Pro:

                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                                m_eBattingTier = EPlayerTier.Silver;
                                break;

                            case EPlayerTier.Silver:
                                m_eBattingTier = EPlayerTier.Gold;
                                break;

                            case EPlayerTier.Gold:
                                m_eBattingTier = EPlayerTier.Platinum;
                                break;

                            case EPlayerTier.Platinum:
                            case EPlayerTier.Legend:
                                m_eBattingTier = EPlayerTier.Legend;
                                break;
                        }
                        break;

                    case CIGTeam.ETeamDifficulty.WorldClass:

                        switch (a_tier)
                        {
                            case EPlayerTier.Bronze:
                                m_eBattingTier = EPlayerTier.Gold;
                                break;

                            case EPlayerTier.Silver:
                                m_eBattingTier = EPlayerTier.Platinum;
                                break;

                            case EPlayerTier.Gold:
                            case EPlayerTier.Platinum:
                            case EPlayerTier.Legend:
                                m_eBattingTier = EPlayerTier.Legend;
                                break;
                            
                        }
                        break;
                }
                // Resets the batting level to the first level of the resulting tier. For example,
                // Legend gives Level13, and a tier left at None keeps the current level.
                setBattingLevelBaseOnTier(m_eBattingTier);

                break;
            default:
                break;
        }
        DebugUtils.Log(m_strPlayerName + "New Batting Tier : " + m_eBattingTier);
    }

	public int CurrentBattingLevel
	{
		get {
			// Returns the numeric value of the regular level, with Level1 read as 0. Since Level1
			// is already 0, the result matches the cast: Level5 gives 4. It ignores the WC level
			// whatever the game mode.
			if(m_eBattingLevelType > EPlayerLevel.Level1)
				return (int)m_eBattingLevelType;
			return 0;
		}
	}
	
	public int CurrentBowlingLevel
	{
		get {
			// Bowling counterpart of CurrentBattingLevel. For example, Level13 gives 12.
			if(m_eBowlingLevelType > EPlayerLevel.Level1)
				return (int)m_eBowlingLevelType;
			return 0;
		}
	}
    private void setBattingParameter(EPlayerLevel m_eBattingLevelType)
    {
     }


    /// <summary>
    /// this enum is tell in bowling type like is player bowler type is fast or legspin etc.
    /// </summary>
    public enum EBowlerType
    {
        /// <summary>
        /// None is 0. The plain styles use 1 to 4 and the handed variants 25 to 32, so values are
        /// neither contiguous nor grouped by style. The PlayerBowlerType getter replaces None with
        /// Medium_RH.
        /// </summary>
        None = 0,
        LegSpin = 1,
        LegSpin_RH = 25,
        LegSpin_LH = 26,
        OffSpin = 2,
        OffSpin_RH = 27,
        OffSpin_LH = 28,
        Fast = 3,
        Fast_RH = 29,
        Fast_LH = 30,
        Medium = 4,
        Medium_RH = 31,
        Medium_LH = 32,

    }

    public enum EPlayerLevel
    {
        /// <summary>
        /// Zero-based, so each value is one less than the number in its name. The tier groups
        /// therefore cover values 0-2, 3-5, 6-8, 9-11 and 12-14.
        /// </summary>
        Level1 = 0,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        Level10,
        Level11,
        Level12,
        Level13,
        Level14,
        Level15
    }

    public enum EPlayerTier
    {
        /// <summary>
        /// Bronze through Legend run from 0 to 4 in rising order. None is last with value 5, so in
        /// a numeric comparison it ranks above every real tier.
        /// </summary>
        Bronze = 0,
       
        Silver ,
     
        Gold ,
      
        Platinum,

        Legend,

        None
    }

    /// <summary>
    /// this enum is tell in player is bowler fielder batsman or allrounder.
    /// </summary>
    public enum EPlayerType
    {
        /// <summary>
        /// Values are explicit and not in name order: WicketKeeper is 3 and Fielder is 4. The tier
        /// and single-level methods act only on batsman and bowler, while setLevelByDifficulty
        /// sends every non-batsman value to bowling.
        /// </summary>
        batsman = 0,
        bowler = 1,
        allrounder = 2,
        Fielder = 4,
        WicketKeeper = 3,
    
    };
    #endregion
}
