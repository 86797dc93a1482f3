/*
 * Keeps the featured-player defaults in the inspector and copies them to and from a
 * CSuperStarOfTheDayValue. Text fields, refresh time and tier are copied by value, and card
 * details as a new list of the same objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DefaultSuperStarOfTheDayValue : MonoBehaviour
{
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.featuredPlayersData;
	public List<SuperStarOfTheDayCardsDetails> m_cardsDetails;
	public string m_headerText;
	public string m_subHeaderText;
	public string m_disclaimerText;
	public string m_refreshTime;
	public string m_tier;


	public void setDefaultData(CSuperStarOfTheDayValue sdata)
	{
		m_iVersion = sdata.Version;
		m_masterType = sdata.MasterType;
		m_headerText = sdata.m_headerText;
		m_subHeaderText =sdata.m_subHeaderText;
		m_disclaimerText = sdata.m_disclaimerText;
		m_refreshTime = sdata.m_refreshTime;
		m_tier = sdata.m_tier;
		// The list is created before the null check, so a source without cards yields an empty
		// list, not null. setStoreTabData's unguarded loop relies on this.
		m_cardsDetails = new List<SuperStarOfTheDayCardsDetails> ();
		// Offline the master parses nothing and its card list stays null.
		if (sdata.m_cardsDetails != null) foreach (SuperStarOfTheDayCardsDetails cData in sdata.m_cardsDetails) {
			m_cardsDetails.Add (cData);
		}
	
	}

	public void setStoreTabData(ref CSuperStarOfTheDayValue sdata)
	{
		sdata.Version = m_iVersion;
		sdata.MasterType = m_masterType;
		sdata.m_headerText = m_headerText ;
		sdata.m_subHeaderText = m_subHeaderText;
		sdata.m_disclaimerText = m_disclaimerText ;
		sdata.m_refreshTime = m_refreshTime ;
		sdata.m_tier = m_tier ;
		sdata.m_cardsDetails = new List<SuperStarOfTheDayCardsDetails> ();
		// Throws if m_cardsDetails is null, so call setDefaultData first or fill the list in the
		// inspector.
		foreach (SuperStarOfTheDayCardsDetails cData in m_cardsDetails) {
			sdata.m_cardsDetails.Add (cData);
		}
	}
}
