/*
 * Copies the ads version, master type and ad details list between this component and a
 * ShowAdsData. Each call builds a new list holding the same ShowAdsDetails objects, and a null
 * source list throws in the loop.
 */
using UnityEngine;
using System.Collections.Generic;

public class DefaultShowAdsData : MonoBehaviour
{
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.Abusive;
	public List<ShowAdsDetails> m_AdsDetails;

	public void setDefaultData(ShowAdsData sdata)
	{
		m_iVersion = sdata.Version;
		m_masterType = sdata.MasterType;
		m_AdsDetails = new List<ShowAdsDetails> ();
		foreach (ShowAdsDetails cData in sdata.m_AdsDetails) {
			m_AdsDetails.Add (cData);
		}

	}
	
	public void setStoreTabData(ref ShowAdsData sdata)
	{
		sdata.m_iVersion = m_iVersion;
		sdata.MasterType = m_masterType;
		sdata.m_AdsDetails = new List<ShowAdsDetails> ();
		foreach (ShowAdsDetails cData in m_AdsDetails) {
			sdata.m_AdsDetails.Add (cData);
		}
	}
}
