/*
 * Player master table. The JSON constructor reads the version from ver and turns each object in
 * the MasterTableData array into a CPlayerData added to m_PlayerData. LoadData runs
 * MasterBase.Load into the static instance and then hands that instance to the state machine as
 * its default table. PostLoadData only updates the shared loaded flag and notifies the state
 * machine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class MasterTableData : MasterBase 
{
    [NonSerialized]
    private static MasterTableData m_objMasterTableData;

	public List<CPlayerData> m_PlayerData;

    protected new EMasterType m_masterType = EMasterType.MasterTable;
	
	public MasterTableData() // Equivalient to NoValue
	{
		m_masterType = EMasterType.MasterTable;
		
		// A fresh default has version 0 and an empty player list.
		m_iVersion = 0;
		
		m_PlayerData = new List<CPlayerData>();
		
		DebugUtils.Log("m_objMasterTableData.m_iVersion: " + Version + "NEW instance", 5, DebugCategory.ALL);
	}	
	
	public MasterTableData(JSON a_objJSON)
	{
		m_masterType =  EMasterType.MasterTable;
		
		string l_iVersionStr = (string)a_objJSON["ver"];
		
		// int.Parse throws FormatException when ver is not an integer.
		m_iVersion = int.Parse((string)a_objJSON["ver"]);
		
		if (m_PlayerData == null)
		{
			m_PlayerData = new List<CPlayerData>();		
		}
		
		((IEnumerable)a_objJSON["MasterTableData"]).OfType<JSON>().ToList().ForEach(item =>
		{
            // Called once per object in the MasterTableData array, in array order; OfType skips
            // entries that are not JSON objects.
            AddToList(item);
        });
		
		
		DebugUtils.Log("m_objMasterTableData.m_iVersion: " + Version, 5, DebugCategory.ALL);
		DebugUtils.Log ("XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX m_PlayerData count" + m_PlayerData.Count, 10, DebugCategory.ALL);
	}
	
	protected override string ResourceName 
	{
		get { return "MasterTableData"; }
	}
	
	public MasterTableData ConstructorMethod_JSON(JSON a_objJSON)
	{
		return new MasterTableData(a_objJSON);
	}
	
	private void AddToList(JSON a_playerData)
	{            
		
		CPlayerData l_objInstance = new CPlayerData(a_playerData);
		
		m_PlayerData.Add (l_objInstance);
		
	}
	
    /// <summary>
    /// The getter creates an empty default on first access, and the setter lets other code replace
    /// the shared table.
    /// </summary>
    public static MasterTableData Instance
    {
        get
        {
            if (m_objMasterTableData == null)
            {
                m_objMasterTableData = new MasterTableData();
            }
            return m_objMasterTableData;
        }
        set 
        {
            m_objMasterTableData = value;
        }
    }
	
	protected override void LoadFromServer()
	{
		// MasterBase.Load calls this only when online, not forced local and the stored version
		// differs from the latest.
		MBSingleton<UploadManager>.Instance.LoadMasterTableData ();
	}
		
	public override void LoadData()
	{
		this.Load<MasterTableData>(ref m_objMasterTableData, VersionData.Instance.MasterTableDataVersion, this.ConstructorMethod_JSON);
		// Set after Load returns, so it holds what Load stored; a later LoadDataCallBack does not
		// update it.
		CGameFSM.Instance.DefaultMasterTableData = m_objMasterTableData;
	}

    public override void LoadDataCallBack(string a_strData)
    {
        this.LoadCallBack<MasterTableData>(a_strData, ref m_objMasterTableData, this.ConstructorMethod_JSON);
    }
	
	protected override void PostLoadData()
	{
		// Because of the AND, one version mismatch in any master keeps the shared flag false from
		// then on.
		Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce = Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce && (VersionData.Instance.MasterTableDataVersion == Instance.Version);
		CGameFSM.Instance.LoadMaster_PostLoad (m_masterType);
	}
}
