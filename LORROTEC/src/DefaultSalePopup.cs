/*
 * Keeps a sale popup's default settings in the inspector and copies them to and from a SalePopup.
 * setDefaultData pulls every field in, and setStoreTabData pushes them back. The modes and offers
 * lists are rebuilt on each copy, but their elements stay shared with the source.
 */
using UnityEngine;
using System.Collections.Generic;

public class DefaultSalePopup : MonoBehaviour
{
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.Abusive;
	public List<Modes> m_modes;
	public List<Offer> m_offers;
	public string m_disclaimerText;
	public string m_starBurstTextOnTopBar;
	/// <summary>
	/// These initializers apply only until setDefaultData runs, which overwrites them with the
	/// SalePopup's values.
	/// </summary>
	public bool m_showPopupAtMainMenu=true;
	public int m_number_of_items_supported_on_sales_ui=3;
	public bool m_showOnlyFirstItemAsImage;
	public string m_startTime;
	public string m_endTime;
	public int m_popupFrequencyInMS;
	public string m_subHeaderText;
	public string m_headerText;

	public void setDefaultData(SalePopup sdata)
	{
		m_iVersion = sdata.Version;
		m_masterType = sdata.MasterType;
		// Both source lists must be non-null, because the foreach loops throw on null. Rebuilding
		// the lists stops later adds or removes on one side from reaching the other.
		m_modes = new List<Modes> ();
		foreach (Modes cData in sdata.m_modes) {
			m_modes.Add (cData);
		}
		m_offers = new List<Offer> ();
		foreach (Offer cData in sdata.m_offers) {
			m_offers.Add (cData);
		}

		m_disclaimerText = sdata.m_disclaimerText;
		m_starBurstTextOnTopBar=sdata.m_starBurstTextOnTopBar;
		m_showPopupAtMainMenu = sdata.m_showPopupAtMainMenu;
		m_number_of_items_supported_on_sales_ui = sdata.m_number_of_items_supported_on_sales_ui;
		m_showOnlyFirstItemAsImage = sdata.m_showOnlyFirstItemAsImage;
		m_startTime = sdata.m_startTime;
		m_endTime = sdata.m_endTime;
		m_popupFrequencyInMS = sdata.m_popupFrequencyInMS;
		m_subHeaderText = sdata.m_subHeaderText;
		m_headerText = sdata.m_headerText;
	}
	
	public void setStoreTabData(ref SalePopup sdata)
	{
		sdata.m_iVersion = m_iVersion;
		sdata.MasterType = m_masterType;
		// m_modes and m_offers must be non-null here. That holds after setDefaultData, and also
		// when Unity deserializes the lists from the inspector.
		sdata.m_modes = new List<Modes> ();
		foreach (Modes cData in m_modes) {
			sdata.m_modes.Add (cData);
		}
		sdata.m_offers = new List<Offer> ();
		foreach (Offer cData in m_offers) {
			sdata.m_offers.Add (cData);
		}
		sdata.m_disclaimerText = m_disclaimerText;
		sdata.m_starBurstTextOnTopBar=m_starBurstTextOnTopBar;
		sdata.m_showPopupAtMainMenu = m_showPopupAtMainMenu;
		sdata.m_number_of_items_supported_on_sales_ui = m_number_of_items_supported_on_sales_ui;
		sdata.m_showOnlyFirstItemAsImage = m_showOnlyFirstItemAsImage;
		sdata.m_startTime = m_startTime;
		sdata.m_endTime = m_endTime;
		sdata.m_popupFrequencyInMS = m_popupFrequencyInMS;
		sdata.m_subHeaderText = m_subHeaderText;
		sdata.m_headerText = m_headerText;
	}
}
