using UnityEngine;
using System;

/// <summary>
/// Default store tab data.Used for Default values JSON data.
/// </summary>
public class DefaultStoreTabData : MonoBehaviour {
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.Abusive;
	/// <summary>
	/// Only the version and master type are copied. Store tab data carries no other defaults here.
	/// </summary>
	public void setDefaultData(StoreTabData sdata)
	{
		m_iVersion = sdata.Version;
		m_masterType = sdata.MasterType;
	}
	/// <summary>
	/// Sets the store tab data.
	/// </summary>
	/// <param name="sdata">Sdata.</param>
	public void setStoreTabData(ref StoreTabData sdata)
	{
		sdata.Version=m_iVersion;
		sdata.MasterType=m_masterType;
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}
