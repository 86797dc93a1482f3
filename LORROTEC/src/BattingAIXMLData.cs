/*
 * Holds the batting AI XML as raw text in a versioned master table; both constructors take the
 * version from VersionData.LastLoadedVersionDataInstance, not from the data. LoadData gives
 * MasterBase.Load a local file path from CGameSettings, the server fetch goes through
 * UploadManager's table loader, and the returned text comes back through LoadCallBackString, which
 * builds a new instance with ConstructorMethod_XML.
 */
using System;

[Serializable]
public class BattingAIXMLdata : MasterBase
{
	[NonSerialized]
	private static BattingAIXMLdata m_objBattingAIXMLData;
	
	private string m_BattingAIXMLFile;

	public BattingAIXMLdata()
	{
		m_masterType = MasterBase.EMasterType.BattingAIXMLData;
		m_iVersion = VersionData.LastLoadedVersionDataInstance.BattingXMLVersion;
		m_BattingAIXMLFile = string.Empty;
	}

	public BattingAIXMLdata(string a_objXML)
	{
		m_masterType = MasterBase.EMasterType.BattingAIXMLData;
		// The text is stored as given; no XML parsing happens here.
		m_BattingAIXMLFile = a_objXML;
		m_iVersion = VersionData.LastLoadedVersionDataInstance.BattingXMLVersion;
	}

	protected override string ResourceName
	{
		get
		{
			return "BattingAIdata";
		}
	}

	public string BattingAIXMLFile
	{
		get
		{
			return m_BattingAIXMLFile;
		}
	}
	
	public BattingAIXMLdata ConstructorMethod_XML(string a_objXML)
	{
		return new BattingAIXMLdata(a_objXML);
	}
	
	public static BattingAIXMLdata Instance
	{
		get
		{
			if (m_objBattingAIXMLData == null)
			{
				m_objBattingAIXMLData = new BattingAIXMLdata();
			}
			return m_objBattingAIXMLData;
		}
	}

	protected override void LoadFromServer()
	{
		// The table name requested matches ResourceName.
		MBSingleton<UploadManager>.Instance.LoadTableData("BattingAIdata", NetworkCall.LoadBattingAIdata);
	}
	
	public override void LoadData()
	{
		this.Load(ref m_objBattingAIXMLData, VersionData.Instance.BattingXMLVersion, ConstructorMethod_XML, CGameSettings.BattingAIFilePath);
	}
	
	public override void LoadDataCallBack(string a_strData)
	{
		this.LoadCallBackString(a_strData, ref m_objBattingAIXMLData, ConstructorMethod_XML);
	}

	protected override void PostLoadData()
	{
		CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
	}
}
