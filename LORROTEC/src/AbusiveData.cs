/*
 * Holds a list of names that count as abusive, loaded as a versioned master table through
 * MasterBase's Load and LoadCallBack with a JSON constructor. IsAbusive checks a user name against
 * the list ignoring case. PostLoadData clears the shared loaded-once flag when the loaded version
 * differs from the one VersionData expects.
 */
using System;
using System.Linq;

[Serializable]
public class AbusiveData : MasterBase
{
	private string [] m_strAbusiveDataArray;

	[NonSerialized]
	private static AbusiveData m_objAbusiveData;

	public AbusiveData()
	{
		m_masterType = MasterBase.EMasterType.Abusive;
		m_iVersion = 1;
		// With the default list, IsAbusive returns false until real data loads.
		m_strAbusiveDataArray = new string[0];
	}

	public AbusiveData(JSON a_objJSON)
	{
		m_masterType = MasterBase.EMasterType.Abusive;
		
	    m_iVersion = int.Parse((string)a_objJSON["ver"]);
		// All double quotes are removed from the value's text and it is split at each comma with
		// no trimming, so any spaces stay part of an entry.
		m_strAbusiveDataArray = a_objJSON["abuse"].ToString().Replace("\"", string.Empty).Split(',').ToArray();

		DebugUtils.Log("AbusiveDataArray count: " + m_strAbusiveDataArray.Count(), 2, DebugCategory.ALL);
	}

	protected override string ResourceName
	{
		get
		{ 
			return "AbusiveData"; 
		}
	}

	public string[] AbusiveDataArray
	{
		get {return m_strAbusiveDataArray; }
		set {m_strAbusiveDataArray = value; }
	}

	public bool IsAbusive(string a_userName)
	{
		// Both sides are lower-cased for each entry; a null name throws at ToLower.
		return m_strAbusiveDataArray.ToList().FindIndex(item => a_userName.ToLower() == item.ToLower()) != -1;
	}

	public AbusiveData ConstructorMethod_JSON(JSON a_objJSON)
	{
		return new AbusiveData(a_objJSON);
	}

	public static AbusiveData Instance
	{
		get
		{
			if(m_objAbusiveData == null)
			{
				m_objAbusiveData = new AbusiveData();
			}
			return m_objAbusiveData;
		}
		set
		{
			m_objAbusiveData = value;
		}
	}

	protected override void LoadFromServer()
	{
		Singleton<StorageManager>.Instance.LoadStorageDataFor(NetworkCall.LoadAbusiveData, StorageManager.KEY_ABUSIVEDATA_VERSION);
	}

	public override void LoadData()
	{
		this.Load(ref m_objAbusiveData, VersionData.Instance.AbusiveDataVersion, ConstructorMethod_JSON);
	}

	public override void LoadDataCallBack(string a_strData)
	{
		this.LoadCallBack(a_strData, ref m_objAbusiveData, ConstructorMethod_JSON);
	}

	protected override void PostLoadData()
	{
		// The AND keeps the flag true only when it was already true and this table's version
		// matches VersionData.
		Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce = Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce && VersionData.Instance.AbusiveDataVersion == Instance.Version;
		CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
	}
}
