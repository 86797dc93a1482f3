using UnityEngine;
using System;


/// <summary>
/// Default promotion data. 
/// </summary>
public class DefaultPromotionData : MonoBehaviour {
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.Abusive;
	/// <summary>
	/// Only the version and master type are copied. Promotion data carries no other defaults here.
	/// </summary>
	public void setDefaultData(PromotionData adata)
	{
		m_iVersion = adata.Version;
		m_masterType = adata.MasterType;
	}
	/// <summary>
	/// Sets the promotion data.
	/// </summary>
	/// <param name="adata">Adata.</param>
	public void setPromotionData(ref PromotionData adata)
	{
		adata.Version=m_iVersion;
		adata.MasterType=m_masterType;
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}
