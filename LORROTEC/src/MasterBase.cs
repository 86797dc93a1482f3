/*
 * Base for the game's master data tables. Load tries a serialized save under ResourceName first,
 * then the bundled JSON at Resources/JSONResources/ResourceName. It then notifies the state
 * machine and either asks the subclass to fetch from the server (when online, not forced local and
 * the versions differ) or finishes with PostLoadData. LoadCallBack and LoadCallBackString turn
 * fetched text into a new object, save it so the next Load uses the save, and finish the same way.
 * Subclasses supply the resource name, the fetch and the post-load step.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class MasterBase 
{	
	[NonSerialized]
	protected static bool m_bforceLoadLocal = false;

    public enum EMasterType
    {
        Version,
        ABTest,
        Economy,
        Abusive,
        MasterTable,
        DailyObjectives,
        PromotionMaster,
        NOMASTER,
        EventsData,
        StoreTabData,
        featuredPlayersData,
        DailyBonusGrid,
		SalesPopUp,
        WorldTourMatchInfoData,
        BattingAIXMLData,
        BowlingAIXMLData,
        LeagueDetails,
        challengersList,
        OpponentPlayingTeam,
        multiplayerReward,
        ChallengersPlayingTeam,
        ShowAds,
        Config
    }
	
	public static bool ForceLoadLocal 
	{
		get { return m_bforceLoadLocal; }
		set { m_bforceLoadLocal = value; }
	}
	
	protected abstract string ResourceName { get; }
	public EMasterType MasterType {get {return m_masterType;} set {m_masterType = value;}}
	public int Version { get { return m_iVersion; } set { m_iVersion = value; } }
	
	protected EMasterType m_masterType = EMasterType.NOMASTER;
		
	/// <summary>
	/// Load compares this with the latest version; a mismatch while online triggers LoadFromServer.
	/// </summary>
	public int m_iVersion;
	
	protected abstract void LoadFromServer();
	
	public abstract void LoadData();
	
	public abstract void LoadDataCallBack(string a_strData);
	
	protected abstract void PostLoadData();

    /// <summary>
    /// a_SaveInto is passed by ref, so the subclass's static instance is replaced in place.
    /// </summary>
    protected void Load<T>(ref T a_SaveInto, int latestVersion, Func<JSON, T> a_delConstructor) where T : MasterBase, new()
	{
		bool fileGood = SerializedSave.FileExist (ResourceName);
		if (fileGood)
		{
			// A saved file wins over the bundled JSON, so once LoadCallBack has saved a download,
			// the bundled resource is no longer read.
			SerializedSave.Load<T>(ResourceName, ref a_SaveInto, false);
			StorageManager.Log("MasterBase LOAD " + a_SaveInto.ToString() + " SerializedFile");
		}
		else
		{			
			TextAsset l_textValue = Resources.Load("JSONResources/" + ResourceName) as TextAsset;
					
			if (l_textValue == null) 
			{
				DebugUtils.Error(a_SaveInto.ToString() + "does not exists in local resource folder");
				// Returning here skips the state machine notice, the server check and
				// PostLoadData.
				return;
			}
			
			JSON l_objJSON = null;
            // A parse failure is swallowed and leaves l_objJSON null, and the constructor delegate
            // is still called with that null.
            try{
                string json = l_textValue.text;
                l_objJSON = new JSON(json);
            }
            catch(Exception)
            {
            }

			a_SaveInto = a_delConstructor(l_objJSON);			
			
			StorageManager.Log("MasterBase LOAD " + a_SaveInto.ToString() + " ResourceFile");
		}

		        
        CGameFSM.Instance.LoadMaster (m_masterType);   

        // A server fetch needs all three conditions: not forced local, online, and a version
        // different from latestVersion. Otherwise PostLoadData runs right away.
        if (!ForceLoadLocal && Singleton<NetworkManager> .Instance .IsOnline && (latestVersion != a_SaveInto.Version))
		{
			StorageManager.Log("MasterBase LOAD " + a_SaveInto.ToString() + " From Server Request");
			LoadFromServer();			
		}
		else
		{            
			StorageManager.Log("MasterBase LOAD " + a_SaveInto.ToString() + " No Load from Server. Offline: " + Singleton<NetworkManager>.Instance.IsOnline.ToString() + ", sameVersion: " + (latestVersion == a_SaveInto.Version).ToString() + ", ForceLoadLocal: " + ForceLoadLocal.ToString());
            PostLoadData();
		}
	}
	protected void LoadCallBack<T>(string a_StrData, ref T a_SaveInto, Func<JSON, T> a_delConstructor) where T : MasterBase, new()
	{				
		DebugUtils.Log("Loading is done");
        // The downloaded text becomes the new instance and is saved under ResourceName, so the
        // next Load takes the saved-file branch.
        a_SaveInto =  a_delConstructor(new JSON(a_StrData));
		SerializedSave.Save<T>(ResourceName, a_SaveInto);
		CGameFSM.Instance.LoadMaster_CallBack (m_masterType);
		PostLoadData();						
	}

    /// <summary>
    /// Works like LoadCallBack, but the delegate takes the raw string instead of parsed JSON.
    /// </summary>
    protected void LoadCallBackString<T>(string a_StrData, ref T a_SaveInto, Func<string, T> a_delConstructor) where T : MasterBase, new()
    {
        DebugUtils.Log("Loading is done");
        a_SaveInto =  a_delConstructor(a_StrData);
        SerializedSave.Save<T>(ResourceName, a_SaveInto);
        CGameFSM.Instance.LoadMaster_CallBack (m_masterType);
        PostLoadData();
    }

	/// <summary>
	/// Loads from an explicit Resources path with a string-based delegate. It never reads or writes
	/// the serialized save, and its server check looks only at online state and version.
	/// </summary>
	public void Load<T>(ref T a_SaveInto, int latestVersion, Func<string, T> a_delConstructor, string path) where T : MasterBase, new()
	{
		
		TextAsset l_textValue = Resources.Load(path, typeof(TextAsset)) as TextAsset;
		
		if (l_textValue == null) 
		{
			DebugUtils.Error(a_SaveInto.ToString() + "does not exists in local resource folder");
				return;
		}
		
		a_SaveInto =  a_delConstructor(l_textValue.text);
		DebugUtils.Log("ref: " + a_SaveInto, 12, DebugCategory.ALL);
		
		CGameFSM.Instance.LoadMaster (m_masterType);
		if (Singleton<NetworkManager> .Instance .IsOnline && (latestVersion != a_SaveInto.Version))
		{
			StorageManager.Log("MasterBase LOAD " + a_SaveInto.ToString() + " From Server Request");
			LoadFromServer();			
		}
		else
		{
			StorageManager.Log("MasterBase LOAD " + a_SaveInto.ToString() + " No Load from Server. Offline: " + Singleton<NetworkManager>.Instance.IsOnline.ToString() + ", sameVersion: " + (latestVersion == a_SaveInto.Version).ToString() + ", ForceLoadLocal: " + ForceLoadLocal.ToString());
			PostLoadData();
		}
		
	}
}
