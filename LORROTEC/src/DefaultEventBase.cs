/*
 * Mirrors an EventsData in a component: setDefaultData copies its version, master type and event
 * list in, and setEventData writes them back out.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
/// <summary>
/// Default event base. Used for default values of the events data.
/// </summary>
public class DefaultEventBase : MonoBehaviour
{
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.MasterTable;
	public List<CEventBase> m_lstEvents;
	public int m_Id;
	public List<string> m_ObjectiveDescription=new List<string>();
	public int m_Type;
	public DateTime m_StartTime;
	public DateTime m_EndTime;
	public CEventEntryCriteria m_EntryCriteria = new CEventEntryCriteria();
	public CEventLeaderBoardData m_LeaderBoard = new CEventLeaderBoardData();
	public List<CEventRewardTypes> m_EventRewards = new List<CEventRewardTypes>();
	public void setDefaultData (EventsData mdata)
	{
		m_iVersion = mdata.Version;
		m_masterType = mdata.MasterType;
		// A new list is built on each call, but it holds the same CEventBase instances, so editing
		// an event here also changes the source. A null source list throws in the foreach.
		m_lstEvents = new List<CEventBase> ();
		foreach (CEventBase cData in mdata.m_lstEvents) {
			m_lstEvents.Add (cData);
		}
	}
	/// <summary>
	/// Sets the events data.
	/// </summary>
	/// <param name="mdata">Mdata.</param>
	public void setEventData (ref EventsData mdata)
	{
		mdata.Version = m_iVersion;
		mdata.MasterType = m_masterType;
		mdata.m_lstEvents = new List<CEventBase> ();
		foreach (CEventBase cData in m_lstEvents) {
			mdata.m_lstEvents.Add (cData);
		}
	}
}
