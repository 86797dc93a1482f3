/*
 * Promotion master with no table of its own. Its JSON constructor builds a new
 * CPromotionalPopupValues from the JSON and puts it on the game state machine. Both constructors
 * set version -1, so when online and not forced local, Load requests server data unless the latest
 * promotion version is also -1.
 */
using UnityEngine;
using System;

[Serializable]
public class PromotionData : MasterBase 
{
	
	[NonSerialized]
	private static PromotionData m_objPromotionData; 

	protected new EMasterType m_masterType = EMasterType.PromotionMaster;
	
	public PromotionData() 
	{
		m_masterType = EMasterType.PromotionMaster;
		
		// Kept at -1, which Load compares with the latest promotion version.
		m_iVersion = -1;
		
		DebugUtils.Log("m_objPromotionData.m_iVersion: " + Version + "NEW instance", 5, DebugCategory.ALL);
	}
		
	public PromotionData(JSON a_objJSON)
	{
		m_masterType = EMasterType.PromotionMaster;
		
		m_iVersion = -1;
		
		// Each construction replaces the state machine's promotional values instead of merging
		// into them.
		CGameFSM.Instance.m_promotionalValues = new CPromotionalPopupValues();
		CGameFSM.Instance.m_promotionalValues.ReadFromJSONText(a_objJSON);
		
		DebugUtils.Log("m_objPromotionData.m_iVersion: " + Version, 5, DebugCategory.ALL);
	}
	
	protected override string ResourceName 
	{
		get { return "PromotionData"; }
	}

	public PromotionData ConstructorMethod_JSON(JSON a_objJSON)
	{
		return new PromotionData(a_objJSON);
	}
    
	/// <summary>
	/// The getter creates a default on first access, and the setter replaces it.
	/// </summary>
	public static PromotionData Instance 
	{
	    get
	    {
            if (m_objPromotionData == null)
            {
                m_objPromotionData = new PromotionData();
            }
            return m_objPromotionData; 
	    }
        set 
        {
            m_objPromotionData = value;
        }
	}
	
	protected override void LoadFromServer()
	{
		Singleton<StorageManager>.Instance.LoadStorageDataFor (NetworkCall.LoadPromotionData, StorageManager.KEY_PROMOTION_DATA_VERSION);
	}
	
	public override void LoadData()
	{
		this.Load<PromotionData>(ref m_objPromotionData, VersionData.Instance.PromotionDataVersion, this.ConstructorMethod_JSON);
	}
	
	public override void LoadDataCallBack(string a_strData)
	{
		this.LoadCallBack<PromotionData>(a_strData, ref m_objPromotionData, this.ConstructorMethod_JSON);
	}
	
	protected override void PostLoadData()
	{
		// Notifies the state machine but leaves the shared loaded flag untouched.
		CGameFSM.Instance.LoadMaster_PostLoad (m_masterType);
	}
}
