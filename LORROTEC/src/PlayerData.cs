/*
 * Holds one player card: identity, base batting, bowling and fielding stats, per-level growth
 * factors, levels, price fields, model indices and four upgrade lists. The JSON constructor parses
 * a server record and passes each upgrade string to UpgradeArraySpliter, which fills the matching
 * list. The copy constructor clones a card and can move it to a new level. The read-only
 * properties work out live stats as base plus level times factor, and prices come from the
 * CMasterTables economy tables, indexed by tier or by current level.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class CPlayerData
{
	/// <summary>
	/// Chooses which list UpgradeArraySpliter fills and how many comma fields it reads per entry.
	/// </summary>
	public enum UpgradeType{
		Batting,
		Bowling,
		Fielding,
		Shot
	};
	public int m_Id;
	public int m_CurrentBattingLevel;
	public int m_CurrentBowlingLevel;
	/// <summary>
	/// m_BattingLevel and m_BowlingLevel drive every derived stat, the tier and the prices below;
	/// the JSON constructor never sets them, so they start at 0 there.
	/// </summary>
	public int m_BattingLevel;
	public int m_BowlingLevel;
	public int m_WCBattingLevel;
	public int m_WCBowlingLevel;
	
	public string m_PlayerName;
	public string m_DisplayName;
	public string m_PlayerImageSmall;
	public string m_PlayerImageLarge;
	
	public int m_TeamId;
	public string m_TeamName;
	
	public int m_BattingPower;
	public int m_BattingAccuracy;
	public int m_BattingAbility;
	public int m_BattingElevation;
	
	public int m_BowlingPower;
	public int m_BowlingAccuracy;
	public int m_BowlingAbility;
	
	public int m_FieldingRunningSpeed;
	public int m_FieldingDexterity;
	public int m_FieldingCatching;
	public int m_FieldingThrowing;
	
	/// <summary>
	/// Growth per level: each derived stat is the base value plus the level times this factor, cut
	/// to an int. The JSON constructor does not read any factor, so they stay 0 unless set
	/// elsewhere.
	/// </summary>
	public float m_BattingPowerFactor;
	public float m_BattingAccuracyFactor;
	public float m_BattingAbilityFactor;
	public float m_BattingElevationFactor;
	
	public float m_BowlingPowerFactor;
	public float m_BowlingAccuracyFactor;
	public float m_BowlingAbilityFactor;
	
	public float m_FieldingRunningSpeedFactor;
	public float m_FieldingDexterityFactor;
	public float m_FieldingCatchingFactor;
	public float m_FieldingThrowingFactor;
	
	public string SpecialPower;
	
	public int m_PlayerType;
	public string m_PlayerTypeIcon;
	public int m_PlayerBowlerType;
	public int m_PlayerHand;
	public int m_BuyValueBase;
	public float m_BuyValueFactor;
	public int m_BuyCurrencyType;
	public int m_SellValueBase;
	public float m_SellValueFactor;
	public int m_SellCurrencyType;
	
	// Prefab indices
	public int m_HeadModel;
	public int m_HairModel;
	public int m_BeardModel;
	public int m_BatModel;
	public int m_BodyModel;
	public int m_GlovesModel;
	public int m_PadModel;
	public int m_ShoeModel;
	public int m_LogoModel;
	public int m_ProgressionModel;
	
	public int m_HelmetModel;
	public int m_GogglesModel;
	public int m_CapModel;
	public int m_FielderHairModel;
	
	/// <summary>
	/// Read from JSON only when present; otherwise they stay 0.
	/// </summary>
	public int PerUPBat;
	public int PerUPBowl;
	public int PerUPField;
	
	/// <summary>
	/// One list per UpgradeType. Both the JSON constructor and the copy constructor give them
	/// values; the parameterless constructor leaves them null.
	/// </summary>
	public List<BattingUpgrade> ListOfBattingUpgrade;
	public List<BowlingUpgrade> ListOfBowlingUpgrade;
	public List<FieldingUpgrade> ListOfFieldingUpgrade;
	public List<shotUnlockUpgrade> ListOfShotUnlockUpgrade;

	/// <summary>
	/// Not set by any constructor and not copied, so every new card starts unselected.
	/// </summary>
	bool m_IsThisCardSelected = false;
	/// <summary>
	/// Resets the scalar and string fields through Initialise. Model indices, PerUP values and
	/// upgrade lists keep their field defaults.
	/// </summary>
	public CPlayerData ()
	{
		Initialise();
	}
	
	/// <summary>
	/// Keys guarded by a Value != string.Empty check are optional and keep 0 when blank. Keys
	/// without the check go straight to int.Parse, which throws FormatException on text that is not
	/// an integer, so the whole constructor fails.
	/// </summary>
	public CPlayerData( JSON a_jsonObj )
	{
		m_Id = int.Parse(a_jsonObj["pid"]);
		m_PlayerName = a_jsonObj["pn"];
		m_DisplayName = a_jsonObj["pdspn"];
		// Images, team name and type icon are not taken from JSON; they start empty here.
		m_PlayerImageSmall = string.Empty;
		m_PlayerImageLarge = string.Empty;
		m_TeamId = int.Parse(a_jsonObj["tid"]);
		m_TeamName =  string.Empty;
		
		if(a_jsonObj["btpown"].Value != string.Empty)
			m_BattingPower = int.Parse(a_jsonObj["btpown"]);
		
		if(a_jsonObj["btaccn"].Value != string.Empty)
			m_BattingAccuracy	= int.Parse(a_jsonObj["btaccn"]);
		
		if(a_jsonObj["btabi"].Value != string.Empty)
			m_BattingAbility = int.Parse(a_jsonObj["btabi"]);
		
		if(a_jsonObj["btelen"].Value != string.Empty)
			m_BattingElevation = int.Parse(a_jsonObj["btelen"]);
		
		if(a_jsonObj["bopown"].Value != string.Empty)
			m_BowlingPower = int.Parse( a_jsonObj["bopown"] );
		
		if(a_jsonObj["boaccn"].Value != string.Empty)
			m_BowlingAccuracy = int.Parse( a_jsonObj["boaccn"] );
		
		if(a_jsonObj["boabin"].Value != string.Empty)
			m_BowlingAbility = int.Parse( a_jsonObj["boabin"] );
		
		if(a_jsonObj["fspdn"].Value != string.Empty)
			m_FieldingRunningSpeed = int.Parse(a_jsonObj["fspdn"] );
		
		if(a_jsonObj["fdexn"].Value != string.Empty)
			m_FieldingDexterity = int.Parse(a_jsonObj["fdexn"] );
		
		if(a_jsonObj["fctchn"].Value != string.Empty)
			m_FieldingCatching = int.Parse(a_jsonObj["fctchn"] );
		
		if(a_jsonObj["fthrn"].Value != string.Empty)
			m_FieldingThrowing = int.Parse(a_jsonObj["fthrn"] );
		
		m_PlayerType = int.Parse(a_jsonObj["ptyp"]);
		m_PlayerTypeIcon = string.Empty;
		m_PlayerBowlerType = int.Parse( a_jsonObj["botyp"] );
		m_PlayerHand = int.Parse( a_jsonObj["hnd"] );
		m_BuyValueBase = int.Parse( a_jsonObj["bval"] );
		
		m_HeadModel = int.Parse( a_jsonObj["head"] );
		m_HairModel = int.Parse( a_jsonObj["hair"] );
		m_BeardModel = int.Parse( a_jsonObj["beard"] );
		m_BatModel = int.Parse( a_jsonObj["bat"] );
		m_BodyModel = int.Parse( a_jsonObj["body"] );
		m_GlovesModel = int.Parse( a_jsonObj["glove"] );
		m_PadModel = int.Parse( a_jsonObj["pad"] );
		m_ShoeModel = int.Parse( a_jsonObj["shoe"] );
		m_LogoModel = int.Parse( a_jsonObj["logo"] );
		m_ProgressionModel = int.Parse( a_jsonObj["pro"] );
		
		m_HelmetModel = int.Parse( a_jsonObj["hel"] );
		m_GogglesModel = int.Parse( a_jsonObj["gog"] );
		m_CapModel = int.Parse( a_jsonObj["cap"] );
		m_FielderHairModel = int.Parse( a_jsonObj["fhair"] );

		if(a_jsonObj["PerUPBat"].Value != string.Empty)
			PerUPBat = int.Parse( a_jsonObj["PerUPBat"] );
		
		if(a_jsonObj["PerUPBowl"].Value != string.Empty)
			PerUPBowl = int.Parse( a_jsonObj["PerUPBowl"] );
		
		if(a_jsonObj["PerUPField"].Value != string.Empty)
			PerUPField = int.Parse( a_jsonObj["PerUPField"] );
		
		// The lists must exist before the splitter runs, because it only Adds to them.
		ListOfBattingUpgrade = new List<BattingUpgrade>();
		ListOfBowlingUpgrade = new List<BowlingUpgrade>();
		ListOfFieldingUpgrade = new List<FieldingUpgrade>();
		ListOfShotUnlockUpgrade = new List<shotUnlockUpgrade>();

		if(a_jsonObj["battingupgrade"].Value != string.Empty)
			UpgradeArraySpliter(a_jsonObj["battingupgrade"].Value.ToString(), UpgradeType.Batting);
		if(a_jsonObj["bowlingupgrade"].Value != string.Empty)
			UpgradeArraySpliter(a_jsonObj["bowlingupgrade"].Value.ToString(), UpgradeType.Bowling);
		if(a_jsonObj["fieldingupgrade"].Value != string.Empty)
			UpgradeArraySpliter(a_jsonObj["fieldingupgrade"].Value.ToString(), UpgradeType.Fielding);
		
		if(a_jsonObj["shotsunlocked"].Value != string.Empty)
			UpgradeArraySpliter(a_jsonObj["shotsunlocked"].Value.ToString(), UpgradeType.Shot);
		
    }
	
	/// <summary>
	/// Copies every field. The four upgrade lists are assigned by reference, so the copy and the
	/// source share them and a change to one list shows in both. The selection and catalog flags
	/// are not copied and start false. Passing a_level of -1 keeps the source levels.
	/// </summary>
	public CPlayerData( CPlayerData a_Data, int a_level = -1 )
	{
		m_Id = a_Data.m_Id;
		m_BattingLevel = a_Data.m_BattingLevel;
		m_BowlingLevel = a_Data.m_BowlingLevel;
		m_WCBattingLevel = a_Data.m_WCBattingLevel;
		m_WCBowlingLevel = a_Data.m_WCBowlingLevel;
		
		m_PlayerName = a_Data.m_PlayerName;
		m_DisplayName = a_Data.m_DisplayName;
		m_PlayerImageSmall = a_Data.m_PlayerImageSmall;
		m_PlayerImageLarge = a_Data.m_PlayerImageLarge;
		
		m_TeamId = a_Data.m_TeamId;
		m_TeamName = a_Data.m_TeamName;
		
		m_BattingPower = a_Data.m_BattingPower;
		m_BattingAccuracy = a_Data.m_BattingAccuracy;
		m_BattingAbility = a_Data.m_BattingAbility;
		m_BattingElevation = a_Data.m_BattingElevation;
		
		m_BowlingPower = a_Data.m_BowlingPower;
		m_BowlingAccuracy = a_Data.m_BowlingAccuracy;
		m_BowlingAbility = a_Data.m_BowlingAbility;

		m_FieldingRunningSpeed = a_Data.m_FieldingRunningSpeed;
		m_FieldingDexterity = a_Data.m_FieldingDexterity;
		m_FieldingCatching = a_Data.m_FieldingCatching;
		m_FieldingThrowing = a_Data.m_FieldingThrowing;
		
		m_BattingPowerFactor = a_Data.m_BattingPowerFactor;
		m_BattingAccuracyFactor = a_Data.m_BattingAccuracyFactor;
		m_BattingAbilityFactor = a_Data.m_BattingAbilityFactor;
		m_BattingElevationFactor = a_Data.m_BattingElevationFactor;
		
		m_BowlingPowerFactor = a_Data.m_BowlingPowerFactor;
		m_BowlingAccuracyFactor = a_Data.m_BowlingAccuracyFactor;
		m_BowlingAbilityFactor = a_Data.m_BowlingAbilityFactor;
		
		m_FieldingRunningSpeedFactor = a_Data.m_FieldingRunningSpeedFactor;
		m_FieldingDexterityFactor = a_Data.m_FieldingDexterityFactor;
		m_FieldingCatchingFactor = a_Data.m_FieldingCatchingFactor;
		m_FieldingThrowingFactor = a_Data.m_FieldingThrowingFactor;
		
		SpecialPower = a_Data.SpecialPower;
		
		m_PlayerType = a_Data.m_PlayerType;
		m_PlayerTypeIcon = a_Data.m_PlayerTypeIcon;
		m_PlayerBowlerType = a_Data.m_PlayerBowlerType;
		m_PlayerHand = a_Data.m_PlayerHand;
		
		m_BuyValueBase = a_Data.m_BuyValueBase;
		m_BuyValueFactor = a_Data.m_BuyValueFactor;
		m_BuyCurrencyType = a_Data.m_BuyCurrencyType;
		
		m_SellValueBase = a_Data.m_SellValueBase;
		m_SellValueFactor = a_Data.m_SellValueFactor;
		m_SellCurrencyType = a_Data.m_SellCurrencyType;
		
		m_HeadModel = a_Data.m_HeadModel;
		m_HairModel = a_Data.m_HairModel;
		m_BeardModel = a_Data.m_BeardModel;
		m_BatModel = a_Data.m_BatModel;
		m_BodyModel = a_Data.m_BodyModel;
		m_GlovesModel = a_Data.m_GlovesModel;
		m_PadModel = a_Data.m_PadModel;
		m_ShoeModel = a_Data.m_ShoeModel;
		m_LogoModel = a_Data.m_LogoModel;
		m_ProgressionModel = a_Data.m_ProgressionModel;

		m_HelmetModel = a_Data.m_HelmetModel;
		m_GogglesModel = a_Data.m_GogglesModel;
		m_CapModel = a_Data.m_CapModel;
		m_FielderHairModel = a_Data.m_FielderHairModel;

		PerUPBat = a_Data.PerUPBat;
		PerUPBowl = a_Data.PerUPBowl;
		PerUPField = a_Data.PerUPField;
		
		ListOfBattingUpgrade = a_Data.ListOfBattingUpgrade;
		ListOfBowlingUpgrade = a_Data.ListOfBowlingUpgrade;
		ListOfFieldingUpgrade = a_Data.ListOfFieldingUpgrade;
		ListOfShotUnlockUpgrade = a_Data.ListOfShotUnlockUpgrade;
		// The higher level becomes a_level, and the lower level moves by the same amount. Example:
		// batting 6, bowling 4, a_level 9 gives bowling 7 and batting 9. On a tie the else branch
		// runs, so with both at 5 and a_level 8, both become 8. A low a_level can push the lower
		// level below zero: batting 6, bowling 2, a_level 3 gives bowling -1.
		if(a_level != -1){
			if(m_BattingLevel > m_BowlingLevel){
				m_BowlingLevel += (a_level - m_BattingLevel);
				m_BattingLevel = a_level ;
			}else{
				m_BattingLevel += (a_level - m_BowlingLevel);
				m_BowlingLevel = a_level ;
			}
		}
	}
	
	/// <summary>
	/// Higher level divided by 3 with integer division. Levels 0–2 give tier 0 and level 7 gives
	/// tier 2. This is the index into CardBuyValue.
	/// </summary>
	public int m_Tier
	{
		get {
			if (m_BattingLevel > m_BowlingLevel)
				return m_BattingLevel/3;
			else
				return m_BowlingLevel/3;
		}
	}
	
	/// <summary>
	/// The higher of the two levels. On a tie both are equal, so the branch choice does not matter.
	/// </summary>
	public int p_BaseLevel
	{
		get {
			if (m_BattingLevel > m_BowlingLevel)
				return m_BattingLevel;
			else
				return m_BowlingLevel;
		}
	}
	
	/// <summary>
	/// Clamps at 0, which covers the negative levels the re-levelling constructor can produce.
	/// </summary>
	public int p_CurrentBattingLevel
	{
		get { return m_BattingLevel > 0 ? m_BattingLevel : 0; }
	}
	public int p_CurrentBowlingLevel
	{
		get { return m_BowlingLevel > 0 ? m_BowlingLevel : 0; }
	}
	/// <summary>
	/// Every p_Current stat grows with p_BaseLevel, the higher level, not with its own discipline's
	/// level. Example: power 40, factor 1.5, levels 5 and 3 give (int)47.5 = 47.
	/// </summary>
	public int p_CurrentBattingPower
	{
		get { return (int)(m_BattingPower + p_BaseLevel * m_BattingPowerFactor); }
	}
	public int p_CurrentBattingAccuracy
	{
		get { return (int)(m_BattingAccuracy + p_BaseLevel * m_BattingAccuracyFactor); }
	}
	public int p_CurrentBattingAbility
	{
		get { return (int)(m_BattingAbility + p_BaseLevel * m_BattingAbilityFactor); }
	}
	public int p_CurrentBattingElevation
	{
		get { return (int)(m_BattingElevation + p_BaseLevel * m_BattingElevationFactor); }
	}
	
	public int p_CurrentBowlingPower
	{
		get { return (int)(m_BowlingPower + p_BaseLevel * m_BowlingPowerFactor); }
	}
	public int p_CurrentBowlingAccuracy
	{
		get { return (int)(m_BowlingAccuracy + p_BaseLevel * m_BowlingAccuracyFactor); }
	}
	public int p_CurrentBowlingAbility
	{
		get { return (int)(m_BowlingAbility + p_BaseLevel * m_BowlingAbilityFactor); }
	}
	
	public int p_CurrentFieldingRunningSpeed
	{
		get { return (int)(m_FieldingRunningSpeed + p_BaseLevel * m_FieldingRunningSpeedFactor); }
	}
	public int p_CurrentFieldingDexterity
	{
		get { return (int)(m_FieldingDexterity + p_BaseLevel * m_FieldingDexterityFactor); }
	}
	public int p_CurrentFieldingCatching
	{
		get { return (int)(m_FieldingCatching + p_BaseLevel * m_FieldingCatchingFactor); }
	}
	public int p_CurrentFieldingThrowing
	{
		get { return (int)(m_FieldingThrowing + p_BaseLevel * m_FieldingThrowingFactor); }
	}

	/// <summary>
	/// Player type 1 uses the bowling level; every other type uses the batting level.
	/// </summary>
	public int CurrentLevel
	{
		get { return m_PlayerType == 1 ? m_BowlingLevel : m_BattingLevel; }
	}
	/// <summary>
	/// Unlike the p_Current properties, this uses only the level of the type's own discipline.
	/// Example: type 1, bowling power 30, bowling level 4, factor 2 gives 38, whatever the batting
	/// level is.
	/// </summary>
	public int CurrentPower
	{
		get { return (int)(m_PlayerType != 1 ? (m_BattingPower + m_BattingLevel * m_BattingPowerFactor) : (m_BowlingPower + m_BowlingLevel * m_BowlingPowerFactor)); }
	}
	public int CurrentAccuracy
	{
		get { return (int)(m_PlayerType != 1 ? (m_BattingAccuracy + m_BattingLevel * m_BattingAccuracyFactor) : (m_BowlingAccuracy + m_BowlingLevel * m_BowlingAccuracyFactor)); }
	}
	public int CurrentAbility
	{
		get { return (int)(m_PlayerType != 1 ? (m_BattingAbility + m_BattingLevel * m_BattingAbilityFactor) : (m_BowlingAbility + m_BowlingLevel * m_BowlingAbilityFactor)); }
	}
	
	/// <summary>
	/// Uses the higher level, so it equals p_CurrentFieldingDexterity.
	/// </summary>
	public int CurrentDexterity
	{
		get { return (int)(m_FieldingDexterity + (m_BattingLevel > m_BowlingLevel ? m_BattingLevel : m_BowlingLevel) * m_FieldingDexterityFactor); }
		}


	/// <summary>
	/// Each part is truncated before adding, so the sum can be lower than truncating the full float
	/// total. For example, 10.5 and 10.5 give 20, not 21.
	/// </summary>
	public int CurrentBattingStrength
	{
		get { return p_CurrentBattingPower + p_CurrentBattingAccuracy + p_CurrentBattingAbility + p_CurrentBattingElevation; }
	}
	
	public int CurrentBowlingStrength
	{
		get { return p_CurrentBowlingPower + p_CurrentBowlingAccuracy + p_CurrentBowlingAbility; }
	}
	
	public int CurrentFieldingStrength
	{
		get { return p_CurrentFieldingRunningSpeed + p_CurrentFieldingCatching + p_CurrentFieldingThrowing + p_CurrentFieldingDexterity; }
	}
	
	/// <summary>
	/// Mixes the three type-dependent stats with the max-level dexterity.
	/// </summary>
	public int CurrentTotal
	{
		get { return CurrentPower + CurrentAccuracy + CurrentAbility + CurrentDexterity; }
	}
	
	/// <summary>
	/// CardBuyValue needs an entry at index m_Tier for every tier a card can reach.
	/// </summary>
	public int CurrentBuyPrice
	{
		get { return Singleton<CMasterTables>.Instance.EconomyValuesInstance.CardBuyValue[m_Tier]; }
	}
	
	/// <summary>
	/// Indexed by CurrentLevel, not by tier, so CardSellValue needs one entry per level.
	/// </summary>
	public int CurrentSellPrice
	{
		get { return Singleton<CMasterTables>.Instance.EconomyValuesInstance.CardSellValue[CurrentLevel]; }
	}
	
	public int CurrentPlayerType
	{
		get { return m_PlayerType; }
	}
	
	public bool IsThisCardSelected
	{
		get { return m_IsThisCardSelected; }
		set { m_IsThisCardSelected = value; }
	}
	
	/// <summary>
	/// Clears identity, stats, factors and price fields. It leaves model indices, PerUP values,
	/// upgrade lists and both flags unchanged.
	/// </summary>
	public void Initialise()
	{          
		m_Id = 0;
		m_BattingLevel = 0;
		m_BowlingLevel = 0;
		m_WCBattingLevel = 0;
		m_WCBowlingLevel = 0;    
		
		m_PlayerName = null;
		m_DisplayName = null;
		m_PlayerImageSmall = null;
		m_PlayerImageLarge = null;
		
		m_TeamId = 0;
		m_TeamName = null;
		
		m_BattingPower = 0;
		m_BattingAccuracy = 0;
		m_BattingAbility = 0;
		m_BattingElevation = 0;
		
		m_BowlingPower = 0;
		m_BowlingAccuracy = 0;
		m_BowlingAbility = 0;
		
		m_FieldingRunningSpeed = 0;
		m_FieldingDexterity = 0;
		m_FieldingCatching = 0;
		m_FieldingThrowing = 0;
		
		m_BattingPowerFactor = 0;
		m_BattingAccuracyFactor = 0;
		m_BattingAbilityFactor = 0;
		m_BattingElevationFactor = 0;
		
		m_BowlingPowerFactor = 0;
		m_BowlingAccuracyFactor = 0;
		m_BowlingAbilityFactor = 0;
		
		m_FieldingRunningSpeedFactor = 0;
		m_FieldingDexterityFactor = 0;
		m_FieldingCatchingFactor = 0;
		m_FieldingThrowingFactor = 0;
		
		SpecialPower = null;
		
		m_PlayerType = 0;
		m_PlayerTypeIcon = null;
		m_PlayerBowlerType = 0;
		m_PlayerHand = 0;
		
		m_BuyValueBase = 0 ;
		m_BuyValueFactor = 0;
		m_BuyCurrencyType = 0;
		
		m_SellValueBase = 0;
		m_SellValueFactor = 0;
		m_SellCurrencyType = 0;  
	}
	
	/// <summary>
	/// Reads one entry per {...} group. Splitting "{10,1,2,3,4},{20,2,3,4,5}" on '}' gives
	/// "{10,1,2,3,4", ",{20,2,3,4,5" and "". Each piece is split on '{' and only the text after the
	/// first '{' is used. The trailing "" has no '{' and is skipped. Batting and fielding read 5
	/// fields, bowling 4 and shot 2. Fewer fields throw IndexOutOfRangeException, and any extra
	/// fields are ignored.
	/// </summary>
	void UpgradeArraySpliter(string a_array, UpgradeType type){
		string fulString = a_array;
		string[] del1 = fulString.Split(new char[] { '}' });
		for(int i = 0; i < del1.Length; i++)
		{
			string[] del2 = del1[i].Split(new char[] { '{' });
			for(int j = 0; j < del2.Length; j++)
			{
				// Index 1 is the text between '{' and '}'. Other indices are separators or are
				// empty.
				if(del2.Length >= 2 && j == 1){
					string[] del3 = del2[j].Split(new char[] { ',' });
					switch(type){
					case UpgradeType.Batting:
						// The first field is always the UpgradeValue; the rest follow the upgrade
						// constructor's parameter order.
						ListOfBattingUpgrade.Add(new BattingUpgrade(del3[0],
							del3[1],del3[2],del3[3],del3[4]));
						break;
					case UpgradeType.Bowling:
						ListOfBowlingUpgrade.Add(new BowlingUpgrade(del3[0],
							del3[1],del3[2],del3[3]));
						break;
					case UpgradeType.Fielding:
						ListOfFieldingUpgrade.Add(new FieldingUpgrade(del3[0],
							del3[1],del3[2],del3[3],del3[4]));
						break;
					case UpgradeType.Shot:
						ListOfShotUnlockUpgrade.Add(new shotUnlockUpgrade(del3[0],
							del3[1]));
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Returns -99 when parsing fails and logs the exception message. An input of "-99" gives the
	/// same result, so callers cannot tell the two cases apart.
	/// </summary>
	public int GetIntValue(string a_arg)
	{
		int l_Value = 0;
		
		try
		{
			l_Value = int.Parse(a_arg);
		}
		catch(System.Exception e)
		{
			l_Value = -99;
			DebugUtils.Log ("******** Error = " + e.Message);			
		}
		return l_Value;
	}
	
	/// <summary>
	/// Like the selection flag, it is not copied by the copy constructor and starts false.
	/// </summary>
	bool m_PartOfCatalog = false;
	
	public bool IsPartOfCatalog
	{
		get { return m_PartOfCatalog; }
		set { m_PartOfCatalog = value; }
	}
}
/// <summary>
/// The five-field batting entry built by UpgradeArraySpliter; UpgradeValue comes from the Upgrade
/// base.
/// </summary>
[System.Serializable]
public class BattingUpgrade : Upgrade{
	public int m_BattingPower;
	public int m_BattingAccuracy;
	public int m_BattingAbility;
	public int m_BattingElevation;
	
	/// <summary>
	/// Parameter order matches the comma order in the upgrade string. Any non-integer field throws
	/// FormatException.
	/// </summary>
	public BattingUpgrade(string a_UpgradeValue, string a_BattingPower, 
		string a_BattingAccuracy, string a_BattingAbility, string a_BattingElevation){
		UpgradeValue       = int.Parse(a_UpgradeValue);
		
		m_BattingPower     = int.Parse(a_BattingPower);
		m_BattingAccuracy  = int.Parse(a_BattingAccuracy);
		m_BattingAbility   = int.Parse(a_BattingAbility);
		m_BattingElevation = int.Parse(a_BattingElevation);
	}

	/// <summary>
	/// Leaves UpgradeValue and all stats at 0.
	/// </summary>
	public BattingUpgrade(){

		}

	/// <summary>
	/// Builds a separate instance with the same values, so changing it does not affect the source.
	/// </summary>
	public BattingUpgrade(BattingUpgrade a_BattingUpgrade){
		UpgradeValue       = a_BattingUpgrade.UpgradeValue;
		
		m_BattingPower     = a_BattingUpgrade.m_BattingPower;
		m_BattingAccuracy  = a_BattingUpgrade.m_BattingAccuracy;
		m_BattingAbility   = a_BattingUpgrade.m_BattingAbility;
		m_BattingElevation = a_BattingUpgrade.m_BattingElevation;
	}
}
/// <summary>
/// The four-field bowling entry, with UpgradeValue first, then power, accuracy and ability.
/// </summary>
[System.Serializable]
public class BowlingUpgrade : Upgrade
{
	public int m_BowlingPower;
	public int m_BowlingAccuracy;
	public int m_BowlingAbility;
	
	public BowlingUpgrade(){}

	/// <summary>
	/// Any non-integer field throws FormatException, which propagates out of the card's JSON
	/// constructor.
	/// </summary>
	public BowlingUpgrade(string a_UpgradeValue, string a_BowlingPower, 
		string a_BowlingAccuracy, string a_BowlingAbility){
		UpgradeValue       = int.Parse(a_UpgradeValue);
		
		m_BowlingPower     = int.Parse(a_BowlingPower);
		m_BowlingAccuracy  = int.Parse(a_BowlingAccuracy);
		m_BowlingAbility   = int.Parse(a_BowlingAbility);
		
	}
	
	public BowlingUpgrade(BowlingUpgrade a_BowlingUpgrade){
		UpgradeValue       = a_BowlingUpgrade.UpgradeValue;
		
		m_BowlingPower     = a_BowlingUpgrade.m_BowlingPower;
		m_BowlingAccuracy  = a_BowlingUpgrade.m_BowlingAccuracy;
		m_BowlingAbility   = a_BowlingUpgrade.m_BowlingAbility;
	}
}
/// <summary>
/// The five-field fielding entry. The field order is running speed, dexterity, catching, then
/// throwing.
/// </summary>
[System.Serializable]
public class FieldingUpgrade : Upgrade{
	public int m_FieldingRunningSpeed;
	public int m_FieldingDexterity;
	public int m_FieldingCatching;
	public int m_FieldingThrowing;

	public FieldingUpgrade(){

	}
	
	/// <summary>
	/// The argument order must match that field order, or the values land in the wrong stats.
	/// </summary>
	public FieldingUpgrade(string a_UpgradeValue, string a_FieldingRunningSpeed, 
		string a_FieldingDexterity, string a_FieldingCatching, string a_FieldingThrowing){
		UpgradeValue            = int.Parse(a_UpgradeValue);
		
		m_FieldingRunningSpeed  = int.Parse(a_FieldingRunningSpeed);
		m_FieldingDexterity     = int.Parse(a_FieldingDexterity);
		m_FieldingCatching      = int.Parse(a_FieldingCatching);
		m_FieldingThrowing      = int.Parse(a_FieldingThrowing);
	}
	
	public FieldingUpgrade(FieldingUpgrade a_FieldingUpgrade){
		UpgradeValue            = a_FieldingUpgrade.UpgradeValue;
		
		m_FieldingRunningSpeed  = a_FieldingUpgrade.m_FieldingRunningSpeed;
		m_FieldingDexterity     = a_FieldingUpgrade.m_FieldingDexterity;
		m_FieldingCatching      = a_FieldingUpgrade.m_FieldingCatching;
		m_FieldingThrowing      = a_FieldingUpgrade.m_FieldingThrowing;
	}
}
/// <summary>
/// The two-field entry: UpgradeValue, then shotID.
/// </summary>
[System.Serializable]
public class shotUnlockUpgrade : Upgrade{
	public int shotID;

	public shotUnlockUpgrade(){

		}
	/// <summary>
	/// Both strings go through int.Parse, which accepts surrounding whitespace such as " 3" but
	/// throws on other non-numeric text.
	/// </summary>
	public shotUnlockUpgrade(string a_UpgradeValue, string a_shotID){
		UpgradeValue            = int.Parse(a_UpgradeValue);
		shotID = int.Parse(a_shotID);
	}

	/// <summary>
	/// Builds a separate instance holding the same two values.
	/// </summary>
	public shotUnlockUpgrade(shotUnlockUpgrade a_shotUnlockUpgrade){
		UpgradeValue            = a_shotUnlockUpgrade.UpgradeValue;
		shotID      = a_shotUnlockUpgrade.shotID;
	}
}
