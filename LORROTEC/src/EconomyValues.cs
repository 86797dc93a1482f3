/*
 * Holds the game's economy tables (store amounts, card pack costs and odds, training times and
 * costs, card values, inventory slots, rewards) and two formulas built on them: a level curve and
 * an early-finish cost polynomial. The default constructor fills built-in values. The JSON
 * constructor parses each table from a comma-separated string. Both constructors scale training
 * times by 60. The static Instance starts as the defaults and is replaced by MasterBase.Load or
 * LoadCallBack, which then run PostLoadData to update the shared loaded flag, raise EconomyLoaded
 * and notify the game state machine.
 */
using UnityEngine;
using System;
using System.Linq;

// This class lets us get the global data which is set by the SD
[Serializable]
public class EconomyValues : MasterBase
{
	public int[] m_inAppGold; // indexed by the values of EGameStoreProducts
	public int[] m_inAppSilver;

	public int[] m_cardPackCost; // indexed by EPackType

	/// <summary>
	/// Each pack type has five weights, one per entry position; the default silver table
	/// 60,30,10,0,0 gives the last two positions no weight. ProbabilityForCardPack picks which of
	/// these four arrays is used.
	/// </summary>
	public int[] m_probSilverCardPack;
	public int[] m_probGoldCardPack;
	public int[] m_probPlatinumCardPack;
    public int[] m_probLegendaryCardPack;

	/// <summary>
	/// The defaults list eleven ids; the JSON constructor leaves this null when firstEleven is an
	/// empty string.
	/// </summary>
	public int[] m_FirstElevenIDS;

    //Winning points towards level
	public double[] m_xpPts;

    // Time to train a player, arranged from level 1 to level 15 sequentially
    public int[] m_trainTime; 

    // Deviation to be used to caclulate early finish cost.
    public double[] m_devGoldCost;

    /// <summary>
    /// Five entries in the defaults.
    /// </summary>
    public int[] m_cardBuyValue;

    /// <summary>
    /// Fifteen entries in the defaults, in groups of three equal values, matching the fifteen
    /// levels of training time.
    /// </summary>
    public int[] m_cardSellValue;

    /// <summary>
    /// Fifteen entries in the defaults, where every third one is 0.
    /// </summary>
    public int[] m_costToTrain;

    /// <summary>
    /// The default constructor does not set this, so it stays 0 until JSON data supplies initDust.
    /// </summary>
    public int m_initialDustValue;

    /// <summary>
    /// Also not set by the default constructor, so it stays 0 until JSON data supplies initGold.
    /// </summary>
    public int m_initialGoldValue;

    public int[] m_objReward;

    public int m_initInvSlots;

    public int[] m_invSlotCosts;

    public int[] m_CardPackUnlockLevel;

    public int[] m_multiplayerRandomWaitValue;

    /// <summary>
    /// Neither constructor sets this, so it stays 0 until something assigns it through MaxTeams.
    /// </summary>
    public int m_maxTeams;

    /// <summary>
    /// LoadData and LoadDataCallBack pass this field by ref, so MasterBase can swap the shared
    /// instance in place.
    /// </summary>
    [System.NonSerialized]
    public static EconomyValues m_objEconomyValues;

    /// <summary>
    /// Declared with new, so it hides MasterBase.m_masterType inside this class; PostLoadData below
    /// passes this copy, set to Economy, to the state machine.
    /// </summary>
    protected new EMasterType m_masterType = EMasterType.Economy;

	// NOTE: >> new EconomyValues({DEFAULT-VALUES}) << WON'T WORK because Instance refers to the NoValues
	public EconomyValues() // Equivalient to NoValue
	{
		m_masterType = EMasterType.Economy;

		// Load compares this against the latest economy version; a different value while online
		// leads to a server fetch.
		m_iVersion = 1;

		m_inAppGold = new int [] { 500, 1200, 3250, 7000, 16000 };
		m_inAppSilver = new int [] { 2100, 5000, 14000, 63000 };

		m_cardPackCost = new int[] { 200, 300, 400, 600 };

		m_probSilverCardPack = new int[] { 60, 30, 10, 0, 0 };
		m_probGoldCardPack = new int[] { 25, 35, 25, 10, 5 };
		m_probPlatinumCardPack = new int[] { 0, 30, 35, 20, 5 };
        m_probLegendaryCardPack = new int[] {0, 20, 40, 30, 10};

        // The first value is the multiplier and the second the exponent for GetPlayerLevel; the f
        // suffix makes them float literals that are widened to double.
        m_xpPts = new double [] {0.1096f, 0.5352f};

        m_trainTime = new int[] { 10, 40, 120, 210, 360, 720, 1050, 1500, 2400, 3000, 3600, 4500, 5400, 6000, 0 };

        // These are coefficients from the fifth power down to the constant, in the order
        // GetGoldDeviation reads them; the first two are 0, so the default curve is cubic.
        m_devGoldCost = new double [] { 0, 0, 2e-09, -3e-5, 0.2985, 20.535 };

        m_cardBuyValue = new int[] { 250, 750, 2000, 5000, 10000 };

        m_cardSellValue = new int[] { 40, 40, 40, 120, 120, 120, 300, 300, 300, 600, 600, 600, 1200, 1200, 1200 };

        m_costToTrain = new int[] { 25, 50, 0, 75, 100, 0, 150, 300, 0, 400, 500, 0, 750, 1000, 0 };

        m_initInvSlots = 25;

        m_invSlotCosts = new int [] { 200, 300, 450, 675, 1000, 1500, 2200, 3500 };

        m_CardPackUnlockLevel = new int[] { 0, 5, 10, 20, 0 };

        m_objReward = new int[] {100, 125, 150};

        m_FirstElevenIDS = new int [] {5002,4008,8012,8004,13012,7012,12006,6014,1001,13008,2009 };

        // Every entry is multiplied by 60 after filling, so 10 becomes 600, 6000 becomes 360000
        // and the final 0 stays 0. Readers of TrainTime get the scaled values, and running this
        // loop again would scale them twice.
        for(int count = 0; count < m_trainTime.Length; count ++)
        {
            m_trainTime[count] *= 60;
        }
    }

    public EconomyValues(JSON a_objJSON)
    {
        m_masterType = EMasterType.Economy;

        // int.Parse throws FormatException when ver is not an integer; the same holds for
        // initInvSlots, initGold and initDust below.
        m_iVersion = int.Parse((string)a_objJSON["ver"]);

        // Each array arrives as one comma-separated value: quotes are stripped, the text is split
        // on commas and each piece is converted, so "500,1200" becomes {500, 1200}. An empty
        // piece, such as one left by a trailing comma, makes Convert.ToInt32 throw.
        m_inAppGold = a_objJSON["inAppGold"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();
        m_inAppSilver = a_objJSON["inAppSilver"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_cardPackCost = a_objJSON["cardPackCost"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_probSilverCardPack = a_objJSON["probSilverCardPack"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();
        m_probGoldCardPack = a_objJSON["probGoldCardPack"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();
        m_probPlatinumCardPack = a_objJSON["probPlatinumCardPack"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();
        m_probLegendaryCardPack = a_objJSON["probLegendaryCardPack"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_xpPts = a_objJSON["xpPts"].ToString().Replace("\"", string.Empty).Split(',').Select(Convert.ToDouble).ToArray();

        m_trainTime = a_objJSON["trainTime"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_devGoldCost = a_objJSON["devGoldCost"].ToString().Replace("\"", string.Empty).Split(',').Select(Convert.ToDouble).ToArray();

        m_cardBuyValue = a_objJSON["cardBuyValue"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_cardSellValue = a_objJSON["cardSellValue"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_costToTrain = a_objJSON["costToTrain"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_initInvSlots = int.Parse((string)a_objJSON["initInvSlots"]);

        m_invSlotCosts = a_objJSON["invSlotCosts"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_initialGoldValue = int.Parse((string)a_objJSON["initGold"]);

        m_initialDustValue = int.Parse((string)a_objJSON["initDust"]);

        m_CardPackUnlockLevel = a_objJSON["cardPackUnlockLevel"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();

        m_objReward = a_objJSON["objReward"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();


        // firstEleven is optional. When it is empty, this field stays null, because this
        // constructor does not run the default one.
        if ((string)a_objJSON["firstEleven"] != string.Empty)
        {
            m_FirstElevenIDS = a_objJSON["firstEleven"].ToString().Replace("\"", string.Empty).Split(',').Select(s => Convert.ToInt32(s)).ToArray();
        }

        // This is the same 60 times scaling as in the default constructor, applied once to the
        // parsed values.
        for (int count = 0; count < m_trainTime.Length; count++)
        {
            m_trainTime[count] *= 60;
        }
    }

    protected override string ResourceName
	{
		get { return "EconomyMaster"; }
	}

    public int[] InAppGold
	{
		get { return m_inAppGold; }
	}

	public int[] InAppSilver
	{
		get { return m_inAppSilver; }
	}

	public int[] CardPackCost
	{
		get { return m_cardPackCost; }
	}

	public int[] FirstElevenIDS
	{
		get { return m_FirstElevenIDS; }
	}

	/// <summary>
	/// Maps an EPackType value to its weight array; LegendaryCardPack and any other value, such as
	/// -1, get the legendary array.
	/// </summary>
	public int[] ProbabilityForCardPack(int a_CardPackType)
	{
		switch(a_CardPackType)
		{
		case (int)EPackType.SilverCardPack:
			return m_probSilverCardPack;
		case (int)EPackType.GoldCardPack:
			return m_probGoldCardPack;
		case (int)EPackType.PlatinumCardPack:
			return m_probPlatinumCardPack;
        case (int)EPackType.LegendaryCardPack:
        default:
            return m_probLegendaryCardPack;
		}
	}

	/// <summary>
	/// Computes m_xpPts[0] * xp ^ m_xpPts[1]. With the defaults, 1000 XP gives 0.1096 *
	/// 1000^0.5352, about 0.1096 * 40.3, so roughly 4.42. The result is fractional, and 0 XP gives
	/// 0.
	/// </summary>
	public float GetPlayerLevel(int a_PlayerXP)
	{
		return (float)(m_xpPts[0] * Mathf.Pow(a_PlayerXP, (float)m_xpPts[1]));
	}

    public int[] TrainTime
    {
        get
        {
            return m_trainTime;
        }
    }

    /// <summary>
    /// Evaluates a fifth-degree polynomial in the minutes left: index 0 is the coefficient of the
    /// fifth power and index 5 the constant, so the array needs six entries. With the defaults and
    /// 100 minutes, the sum is 0.002 - 0.3 + 29.85 + 20.535 = 50.087, truncated to 50. The long is
    /// converted to float for Mathf.Pow, so very large values lose precision.
    /// </summary>
    public int GetGoldDeviation(long a_lTimeLeftInMinutes)
    {
        return (int)(m_devGoldCost[0] * Mathf.Pow(a_lTimeLeftInMinutes, 5) +
                    (m_devGoldCost[1] * Mathf.Pow(a_lTimeLeftInMinutes, 4)) +
                    (m_devGoldCost[2] * Mathf.Pow(a_lTimeLeftInMinutes, 3)) +
                    (m_devGoldCost[3] * Mathf.Pow(a_lTimeLeftInMinutes, 2)) +
                    (m_devGoldCost[4] * Mathf.Pow(a_lTimeLeftInMinutes, 1)) +
                    (m_devGoldCost[5] * Mathf.Pow(a_lTimeLeftInMinutes, 0)));
    }

	public int[] CardBuyValue
	{
		get
		{
			return m_cardBuyValue;
		}
	}
	
	public int[] CardSellValue
	{
		get
		{
			return m_cardSellValue;
		}
	}
	
	public int[] CostToTrain
	{
		get
		{
			return m_costToTrain;
		}
	}
	
	public int InitialDustValue
	{
		get
		{
			return m_initialDustValue;
		}
	}

    public int InitialGoldValue
    {
        get
        {
            return m_initialGoldValue;
        }
    }

    public int InitialInvSlots
    {
        get
        {
            return m_initInvSlots;
        }
    }

	public int[] InvSlotCosts
	{
		get { return m_invSlotCosts; }
	}

	public int[] CardPackUnlockLevel
	{
		get { return m_CardPackUnlockLevel; }
	}

    public int[] MultiplayerRandomWaitValue
    {
        get { return m_multiplayerRandomWaitValue; }
    }

    public int MaxTeams
	{
		get { return m_maxTeams; }
        set { m_maxTeams = value; }
	}

    public delegate void DelEconomyLoaded();
    /// <summary>
    /// PostLoadData raises this on the object whose load method ran, which need not be the object
    /// later held in Instance.
    /// </summary>
    public event DelEconomyLoaded EconomyLoaded;

    /// <summary>
    /// This is the delegate handed to Load and LoadCallBack. It ignores this object and builds a
    /// fresh one, which those methods store in m_objEconomyValues.
    /// </summary>
    public EconomyValues ConstructorMethod_JSON(JSON a_objJSON)
    {
        return new EconomyValues(a_objJSON);
    }

    /// <summary>
    /// Before any load, this returns a default-valued object created on first access; after a load,
    /// it returns whatever Load or LoadCallBack stored.
    /// </summary>
    public static EconomyValues Instance
    {
        get
        {
            if (m_objEconomyValues == null)
            {
                m_objEconomyValues = new EconomyValues();
            }
            return m_objEconomyValues;
        }
    }

	protected override void LoadFromServer()
	{
		// MasterBase.Load reaches this only when online, not forced local and the stored version
		// differs from the latest.
		Singleton<StorageManager>.Instance.LoadStorageDataFor (NetworkCall.LoadMasterEconomyData, StorageManager.KEY_ECONOMYMASTER_VERSION);
	}

	public override void LoadData()
	{
		// Reads the saved file or the bundled JSON into the static instance, then either requests
		// newer data or finishes with PostLoadData.
		this.Load<EconomyValues>(ref m_objEconomyValues, VersionData.Instance.EconomyDataVersion, this.ConstructorMethod_JSON);
	}

    public override void LoadDataCallBack(string a_strData)
    {
        // Builds a new instance from the downloaded text and saves it, so the next Load reads the
        // saved file; it then runs PostLoadData.
        this.LoadCallBack<EconomyValues>(a_strData, ref m_objEconomyValues, this.ConstructorMethod_JSON);
    }

	protected override void PostLoadData()
	{
        DebugUtils.Log("PostEconomyDataLoad");
		// Because of the AND, the shared flag stays true only while every master loaded so far
		// matched its latest version; once false, this line cannot make it true again.
		Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce = Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce && (VersionData.Instance.EconomyDataVersion == Instance.Version);
		if (EconomyLoaded != null) EconomyLoaded();
		DebugUtils.Log("EconomyData version: " + Version.ToString());
		CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
	}
}
