using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the events of the events master and the user's progress in the one that is running:
/// the country the user plays it with and the matches played, kept in PlayerPrefs. Progress
/// belongs to one event and is dropped once that event is over.
/// </summary>
public class CEventsManager : MBSingleton<CEventsManager>
{
    private const string KEY_EVENT_ID = "EventsCurrentEventId";
    private const string KEY_COUNTRY_ID = "EventsPlayingCountryId";
    private const string KEY_MATCHES = "EventsMatchesPlayed";

    private readonly List<CEventBase> m_lstEvents = new List<CEventBase>();

    /// <summary>Forgets every event, before the master is read again.</summary>
    public void ClearEvents()
    {
        m_lstEvents.Clear();
    }

    /// <summary>Adds an event of the master.</summary>
    public void AddEvent(CEventBase a_event)
    {
        m_lstEvents.Add(a_event);
    }

    /// <summary>The event running now, or null.</summary>
    public CEventBase GetRunningEvent()
    {
        DateTime l_now = CGameFSM.Instance != null ? CGameFSM.Instance.GetCurrentServerTime : DateTime.Now;
        return m_lstEvents.Find(a_event => a_event.IsRunning(l_now));
    }

    /// <summary>The country the user plays the running event with; -1 before the first match.</summary>
    public int GetPlayingCountryId()
    {
        return PlayerPrefs.GetInt(KEY_COUNTRY_ID, -1);
    }

    /// <summary>
    /// Drops the user's progress when the event it belongs to is no longer running (ended, or no
    /// longer in the master), so a new event starts from team selection.
    /// </summary>
    public void TournamentOverSanityCheck()
    {
        CEventBase l_running = GetRunningEvent();
        if (l_running == null || l_running.m_Id != PlayerPrefs.GetInt(KEY_EVENT_ID, -1))
        {
            PlayerPrefs.SetInt(KEY_EVENT_ID, l_running == null ? -1 : l_running.m_Id);
            PlayerPrefs.SetInt(KEY_COUNTRY_ID, -1);
            PlayerPrefs.SetInt(KEY_MATCHES, 0);
        }
    }

    /// <summary>
    /// A match of the running event starts: the user's team becomes the country the event is
    /// played with, and the match is counted. With no event running nothing is recorded.
    /// </summary>
    public void TriggerMatch(int a_iUserTeamId, int a_iOpponentTeamId)
    {
        TournamentOverSanityCheck();
        if (GetRunningEvent() == null)
        {
            return;
        }
        PlayerPrefs.SetInt(KEY_COUNTRY_ID, a_iUserTeamId);
        PlayerPrefs.SetInt(KEY_MATCHES, PlayerPrefs.GetInt(KEY_MATCHES, 0) + 1);
        DebugUtils.Log("CEventsManager: event match " + a_iUserTeamId + " v " + a_iOpponentTeamId, 1, DebugCategory.EVENTS);
    }

    /// <summary>The user's progress as JSON, for the user's profile.</summary>
    public string ObjectToJsonUserProfile()
    {
        return "{\"event_id\":" + PlayerPrefs.GetInt(KEY_EVENT_ID, -1) + ",\"country_id\":" + GetPlayingCountryId()
            + ",\"matches_played\":" + PlayerPrefs.GetInt(KEY_MATCHES, 0) + "}";
    }
}
