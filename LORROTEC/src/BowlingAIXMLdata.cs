/*
 * Keeps the bowling AI data as one string in a master object. LoadData and LoadDataCallBack pass
 * the static instance by reference into the base class loaders, along with ConstructorMethod_JSON
 * as the factory that turns loaded text into a new instance. LoadFromServer asks UploadManager for
 * the "BowlingAIdata" table, and PostLoadData reports this master type to the game state machine.
 */
using System;

[Serializable]
public class BowlingAIXMLdata : MasterBase
{
	private string m_BowlingAIXMLFile;

	[NonSerialized]
	private static BowlingAIXMLdata m_objBowlingAIXMLData;

	public BowlingAIXMLdata()
	{
		m_masterType = MasterBase.EMasterType.BowlingAIXMLData;
		// The default instance uses version 1, while instances built from data keep the default of
		// m_iVersion.
		m_iVersion = 1;
		m_BowlingAIXMLFile = string.Empty;
	}

	public BowlingAIXMLdata(string a_objJSON)
	{
		m_masterType = MasterBase.EMasterType.BowlingAIXMLData;
		m_BowlingAIXMLFile = a_objJSON;
	}

	protected override string ResourceName
	{
		get
		{
			return "BowlingAIdata";
		}
	}

	public string BowlingAIXMLFile
	{
		get
		{
			return m_BowlingAIXMLFile;
		}
	}

	public BowlingAIXMLdata ConstructorMethod_JSON(string a_objJSON)
	{
		return new BowlingAIXMLdata(a_objJSON);
	}

	/// <summary>
	/// The static instance is created lazily; Load and LoadCallBackString can replace it through
	/// the ref argument.
	/// </summary>
	public static BowlingAIXMLdata Instance
	{
		get
		{
			if (m_objBowlingAIXMLData == null)
			{
				m_objBowlingAIXMLData = new BowlingAIXMLdata();
			}
			return m_objBowlingAIXMLData;
		}
	}

	protected override void LoadFromServer()
	{
		MBSingleton<UploadManager>.Instance.LoadTableData("BowlingAIdata", NetworkCall.LoadingBowlingAIdata);
	}

	public override void LoadData()
	{
		// The required version is always 0 here, unlike the other masters, which pass a version
		// from VersionData.
		this.Load<BowlingAIXMLdata>(ref m_objBowlingAIXMLData, 0, ConstructorMethod_JSON, CGameSettings.BowlingAIFilePath);
	}

	public override void LoadDataCallBack(string a_strData)
	{
		this.LoadCallBackString<BowlingAIXMLdata>(a_strData, ref m_objBowlingAIXMLData, ConstructorMethod_JSON);
	}

	/// <summary>
	/// No version check is made here, so HaveMastersLoadedOnce is left unchanged.
	/// </summary>
	protected override void PostLoadData()
	{
		CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
	}
}
