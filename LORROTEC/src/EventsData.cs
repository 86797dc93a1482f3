/*
 * Loads the event definitions master. InitList refills this object's list from the JSON events
 * array, wrapping each entry in a CEventBase, and returns the same object, so Load stores this
 * very object as the static instance. PostLoadData then replaces the events held by CEventsManager
 * with the loaded list and raises EventLoaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class EventsData : MasterBase
{   
	public List<CEventBase> m_lstEvents;

    protected new EMasterType m_masterType = EMasterType.EventsData;

    /// <summary>
    /// Created when the type initializes, so Instance has an empty default list before any load.
    /// </summary>
    [System.NonSerialized]
	public static EventsData m_objEventsData = new EventsData();
	
	public delegate void DelEventLoaded ();
	public event DelEventLoaded EventLoaded;
	
	public EventsData() // Equivalient to NoValue
	{
		m_masterType = EMasterType.EventsData;
		m_iVersion = 1;
		
		m_lstEvents = new List<CEventBase>();
	}	
	
	/// <summary>
	/// Sets only the type and version and does not read the JSON, so m_lstEvents stays null with
	/// this constructor.
	/// </summary>
	public EventsData(JSON a_objJSON)
	{
		m_masterType = EMasterType.EventsData;
		
		m_iVersion = 1;
	}
	
	/// <summary>
	/// Replaces the list instead of appending to it, so reloading does not duplicate events.
	/// Entries in events that are not JSON objects are dropped by OfType, and the version is fixed
	/// at 1 whatever the data says.
	/// </summary>
	public EventsData InitList(JSON a_objJSON)
	{
		m_masterType =  EMasterType.EventsData;				
		
		m_iVersion = 1;
		
		m_lstEvents = new List<CEventBase>();
		
		((IEnumerable)a_objJSON["events"]).OfType<JSON>().ToList().ForEach(item =>
        {
            AddEventBaseToList(item);
            
        });
		
		
		return this;
	}
	
	private void AddEventBaseToList(JSON a_objJSON)
	{            
		CEventBase l_objInstance = new CEventBase ();
		l_objInstance.Initilise (a_objJSON);
		m_lstEvents.Add(l_objInstance);
	}
	
	protected override string ResourceName 
	{
		get { return "EventsData"; }
	}

	public List<CEventBase> Events
	{
		get { return m_lstEvents; }
	}
	
	
	public EventsData ConstructorMethod_JSON(JSON a_objJSON)
	{
		return this.InitList(a_objJSON);
	}
	
	public static EventsData Instance
	{
		get { return m_objEventsData; }
	}
	
	protected override void LoadFromServer()
	{
		Singleton<StorageManager>.Instance.LoadStorageDataFor (NetworkCall.LoadMasterEventData, StorageManager.KEY_EVENTSDATA_VERSION);
	}
	
	public override void LoadData()
	{
		this.Load<EventsData>(ref m_objEventsData, VersionData.Instance.EventsDataVersion, this.ConstructorMethod_JSON);
		// Runs after Load returns and gets whatever Load stored; LoadDataCallBack does not repeat
		// this call.
		CGameFSM.Instance.m_DefaultEventBase.setDefaultData(m_objEventsData);
	}
	
	public override void LoadDataCallBack(string a_strData)
	{
		this.LoadCallBack<EventsData>(a_strData, ref m_objEventsData, this.ConstructorMethod_JSON);
	}
	
	protected override void PostLoadData()
	{
		DebugUtils.Log("PostEventDataLoad::EventsData", 12, DebugCategory.EVENTS);
		Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce = Singleton<CMasterTables>.Instance.HaveMastersLoadedOnce && (VersionData.Instance.EventsDataVersion == Instance.Version);

        // Clearing first keeps events from an earlier load from staying registered next to the new
        // ones.
        MBSingleton<CEventsManager>.Instance.ClearEvents();
		foreach (CEventBase l_objInstance in Instance.m_lstEvents)
		{
			MBSingleton<CEventsManager>.Instance.AddEvent(l_objInstance);			
		}


		if(EventLoaded != null) EventLoaded();
		DebugUtils.Log("EventData version: " + Version.ToString());
		CGameFSM.Instance.LoadMaster_PostLoad (m_masterType);
	}
}
