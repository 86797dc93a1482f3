using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// One event of the events master (EventsData "events" array): its id and type, the objectives
/// shown, when it runs, who may enter, its leaderboard and its rewards.
/// </summary>
[Serializable]
public class CEventBase
{
    public int m_Id;
    public int m_Type;
    public List<string> m_ObjectiveDescription = new List<string>();
    public DateTime m_StartTime;
    public DateTime m_EndTime;
    public CEventEntryCriteria m_EntryCriteria = new CEventEntryCriteria();
    public CEventLeaderBoardData m_LeaderBoard = new CEventLeaderBoardData();
    public List<CEventRewardTypes> m_EventRewards = new List<CEventRewardTypes>();

    /// <summary>
    /// Reads the event from its JSON object: "id", "type", "objectives" (texts), "start_time" and
    /// "end_time" (invariant date-times), "entry_criteria", "leaderboard" and "rewards".
    /// </summary>
    public void Initilise(JSON a_objJSON)
    {
        int.TryParse(a_objJSON["id"].Value, out m_Id);
        int.TryParse(a_objJSON["type"].Value, out m_Type);
        m_ObjectiveDescription = new List<string>();
        foreach (object l_objective in a_objJSON["objectives"])
        {
            m_ObjectiveDescription.Add(l_objective as string);
        }
        DateTime.TryParse(a_objJSON["start_time"].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out m_StartTime);
        DateTime.TryParse(a_objJSON["end_time"].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out m_EndTime);
        m_EntryCriteria = new CEventEntryCriteria();
        m_EntryCriteria.Initilise(a_objJSON["entry_criteria"]);
        m_LeaderBoard = new CEventLeaderBoardData();
        m_LeaderBoard.Initilise(a_objJSON["leaderboard"]);
        m_EventRewards = new List<CEventRewardTypes>();
        foreach (object l_reward in a_objJSON["rewards"])
        {
            CEventRewardTypes l_type = new CEventRewardTypes();
            l_type.Initilise((JSON)l_reward);
            m_EventRewards.Add(l_type);
        }
    }

    /// <summary>True while the event runs at this time.</summary>
    public bool IsRunning(DateTime a_time)
    {
        return a_time >= m_StartTime && a_time < m_EndTime;
    }
}
