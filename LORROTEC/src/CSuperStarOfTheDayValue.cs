/*
 * Holds the featured-players offer as a MasterBase master. It is loaded by version, parsed from
 * JSON into header texts, a refresh date and a list of card details, and exposed through a lazily
 * created static Instance that the offer page reads. Parsing fills data only while online and then
 * raises the CGameSettings flag the page checks. It also decides, from a time saved in
 * PlayerPrefs, whether the offer popup is due again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

[System.Serializable]
public class CSuperStarOfTheDayValue : MasterBase
{
	public string m_headerText;
	public string m_subHeaderText;
	public string m_disclaimerText;
	public string m_refreshTime;
	public string m_tier;
	public List<SuperStarOfTheDayCardsDetails> m_cardsDetails;
	/// <summary>
	/// Shared instance, replaced by LoadData and LoadDataCallBack through ref and excluded from
	/// serialization.
	/// </summary>
	[NonSerialized]
	public static CSuperStarOfTheDayValue m_objCSuperStarOfTheDayValue;
    protected override string ResourceName   {  get {  return "featuredPlayersData"; }}
	
	protected MasterBase.EMasterType m_masterType = MasterBase.EMasterType.featuredPlayersData;
	
	public CSuperStarOfTheDayValue()
	{
		m_masterType = EMasterType.featuredPlayersData;
		// Version -1 and null texts mark an unloaded instance; the page's DefaultLogic keeps
		// waiting while HeaderText is null.
		m_iVersion = -1;
	}
	
	public CSuperStarOfTheDayValue(JSON a_objJSON)
	{
		m_masterType = EMasterType.featuredPlayersData;
		// When offline, nothing is read: the object keeps null fields and the settings flag is
		// left unchanged.
		if(Singleton<NetworkManager>.Instance.IsOnline)
		{
			JSON i = a_objJSON["players"];
			m_cardsDetails = new List<SuperStarOfTheDayCardsDetails>();
			m_cardsDetails.Clear();
			for(int j = 0; j < i.Count; j++)
			{
				SuperStarOfTheDayCardsDetails cc = new SuperStarOfTheDayCardsDetails();
				cc.country = ((string)i[j]["country"]);
				// Prices and player IDs arrive as strings and are parsed with int.Parse, which
				// throws on non-numeric text.
				cc.playerId = int.Parse((string)i[j]["playerId"]);
				cc.tier = ((string)i[j]["tier"]);
				cc.discountPrice = int.Parse((string)i[j]["discountPrice"]);
				cc.originalPrice = int.Parse((string)i[j]["originalPrice"]);
				cc.tier = ((string)i[j]["tier"]);
				m_cardsDetails.Add(cc);
			}
			m_iVersion = -1;
			m_refreshTime = (string)a_objJSON["refreshDate"];
			m_subHeaderText = (string)a_objJSON["subHeaderText"];
			m_disclaimerText = (string)a_objJSON["disclaimerText"];
			m_headerText = (string)a_objJSON["headerText"];
			CGameSettings.isSuperStarOfTheDayValues = true;

		}
	}
	
	public string HeaderText
	{
        get { return m_headerText; }
	}
	public string SubHeaderText
	{
		get { return m_subHeaderText; }
	}
	public string DisclaimerText
	{
		get { return m_disclaimerText; }
	}
	public string RefreshTime
	{
		get { return m_refreshTime; }
	}
	public string Tier
	{
		get { return m_tier; }
	}
	public List<SuperStarOfTheDayCardsDetails> CardsDetails
	{
		get { return m_cardsDetails; }

	}
	
	
	
	
	public CSuperStarOfTheDayValue ConstructorMethod_JSON(JSON a_objJSON)
	{
		return new CSuperStarOfTheDayValue(a_objJSON);
	}
	
	
	
	public static CSuperStarOfTheDayValue Instance
	{
		get
		{
			// Creates an empty, unloaded instance on first access, so callers never get null.
			if(m_objCSuperStarOfTheDayValue == null)
			{
				m_objCSuperStarOfTheDayValue = new CSuperStarOfTheDayValue();
			}
			return m_objCSuperStarOfTheDayValue;
		}
	}
	
	protected override void LoadFromServer()
	{
        Singleton<StorageManager>.Instance.LoadStorageDataFor(NetworkCall.LoadFeaturedPlayersData, "featuredPlayersData");
	}
    public override void LoadData()
    {
        this.Load<CSuperStarOfTheDayValue>(ref m_objCSuperStarOfTheDayValue, VersionData.Instance.FeaturedPlayersDataVersion, ConstructorMethod_JSON);
		// Whatever Load stored in the shared instance is also handed to the state machine's
		// default-data holder.
		CGameFSM.Instance.m_DefaultSuperStarOfTheDayValue.setDefaultData(m_objCSuperStarOfTheDayValue);
    }

    public override void LoadDataCallBack(string a_strData)
    {
        this.LoadCallBack<CSuperStarOfTheDayValue>(a_strData, ref m_objCSuperStarOfTheDayValue, ConstructorMethod_JSON);
    }
	
	protected override void PostLoadData()
	{
		CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
	}

	public bool GetPopPopUpTimimg()
	{
		// Stays the default DateTime when no key exists, so the elapsed time is huge and the
		// result is true. A saved string that fails to parse also returns true.
		System.DateTime savedTime = new System.DateTime();
		if (PlayerPrefs.HasKey ("SOTDTimeSpane")) 
		{
			var timeSpane = System.DateTime.TryParse (PlayerPrefs.GetString("SOTDTimeSpane"), out savedTime);
			if (timeSpane == false) 
			{
				return true;
			}
		}
		System.DateTime CurrentTime  = System.DateTime.Now.ToUniversalTime();
		double timeSpanetotalSeconds = (CurrentTime - savedTime).TotalSeconds;
		// True once at least 43200 seconds, or 12 hours, have passed; a saved time 11 hours ago
		// returns false.
		if (timeSpanetotalSeconds >= 43200d) 
		{
			return true;
		} 
		return false;
	}
}

[System.Serializable]
public class SuperStarOfTheDayCardsDetails
{
	public int discountPrice;
	public int originalPrice;
	public string country;
	public int playerId;
	public string tier;
}
