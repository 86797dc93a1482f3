/*
 * Copies master table player data between an inspector component and a MasterTableData.
 * setDefaultData deep-copies each CPlayerData through its copy constructor. setMasterTableData
 * copies back the same way, then replaces the player list with entries parsed from the
 * JSONResources/MasterTableData text asset, so the resource, not m_PlayerData, decides the final
 * list.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using System;



/// <summary>
/// Default master table. It is used to set default values to MasterTableData
/// </summary>
public class DefaultMasterTableData : MonoBehaviour
{
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.MasterTable;
	public List<CPlayerData> m_PlayerData;
	/// <summary>
	/// Sets the default data from the master table data.
	/// </summary>
	/// <param name="mdata">Mdata.</param>
	public void setDefaultData (MasterTableData mdata)
	{
		m_iVersion = mdata.Version;
		m_masterType = mdata.MasterType;
		m_PlayerData = new List<CPlayerData> ();
		foreach (CPlayerData cData in mdata.m_PlayerData) {
			m_PlayerData.Add (new CPlayerData(cData));
		}
	}
	/// <summary>
	/// Sets the master table data.
	/// </summary>
	/// <param name="mdata">Mdata.</param>
	public void setMasterTableData (ref MasterTableData mdata)
	{
		mdata.Version = m_iVersion;
		mdata.MasterType = m_masterType;
		mdata.m_PlayerData = new List<CPlayerData> ();
		foreach (CPlayerData cData in m_PlayerData) {
			mdata.m_PlayerData.Add (new CPlayerData (cData));
		}
		string dataPath=Application.dataPath+"/Resources/JSONResources/MasterTableData.json";
		// Resources.Load returns null when the asset is absent, and reading .text would then
		// throw.
		TextAsset textAssetData = (TextAsset)Resources.Load("JSONResources/MasterTableData");
		
		JSON mtJson=new JSON(textAssetData.text);
		m_LocalPlayerData = new List<CPlayerData> ();
		getData(mtJson);
		mdata.m_PlayerData = m_LocalPlayerData;
	
	}
	public List<CPlayerData> m_LocalPlayerData;
	public void getData (JSON a_objJSON)
	{
		// OfType keeps only the JSON entries under the MasterTableData key, and each one becomes a
		// CPlayerData in list order.
		a_objJSON ["MasterTableData"].OfType<JSON> ().ToList ().ForEach (item =>
		                                                                 {
			AddToList (item);
		}
		);
	}

	private void AddToList (JSON a_playerData)
	{
		// Creates the list lazily so getData still works when it is called without
		// setMasterTableData resetting the list first.
		if(m_LocalPlayerData==null			)
		{
			m_LocalPlayerData=new List<CPlayerData>();
		}
		CPlayerData playerdata = new CPlayerData (a_playerData);
		m_LocalPlayerData.Add (playerdata);
	}
}
