using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the daily objectives (read from Resources "JSONResources/DailyObjectives":
/// [{"event":"PerBall","target":60,"reward":500}, ...]) and counts the game's events towards them
/// in the user's save (CUserProfileRC.UserObjectivesData). Events of a match are held apart until
/// the match ends (CommitMatch) and dropped when it is quit; other events count at once. An
/// objective pays its coins once, when it completes.
/// </summary>
public class CAchievementAndObjectiveManager
{
    /// <summary>Events that count towards objectives.</summary>
    public enum eObjectiveEventType
    {
        PerBall,
        FacebookConnection,
    }

    /// <summary>One daily objective: the event that counts, how many complete it, the coins it pays.</summary>
    public class CDailyObjective
    {
        public eObjectiveEventType m_eEventType;
        public int m_iTarget;
        public int m_iReward;
    }

    private static CAchievementAndObjectiveManager m_Instance;
    private readonly List<CDailyObjective> m_lstDailyObjectives = new List<CDailyObjective>();
    private readonly int[] m_arrMatchEvents = new int[Enum.GetValues(typeof(eObjectiveEventType)).Length];

    /// <summary>The one manager, made with the objectives of Resources on first use.</summary>
    public static CAchievementAndObjectiveManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new CAchievementAndObjectiveManager();
                m_Instance.LoadObjectives();
            }
            return m_Instance;
        }
        set { m_Instance = value; }
    }

    private void LoadObjectives()
    {
        TextAsset l_text = Resources.Load("JSONResources/DailyObjectives") as TextAsset;
        if (l_text == null)
        {
            return;
        }
        JSON l_list = new JSON(l_text.text);
        for (int i = 0; i < l_list.Count; i++)
        {
            CDailyObjective l_objective = new CDailyObjective();
            if (Enum.TryParse(l_list[i]["event"].Value, out l_objective.m_eEventType))
            {
                int.TryParse(l_list[i]["target"].Value, out l_objective.m_iTarget);
                int.TryParse(l_list[i]["reward"].Value, out l_objective.m_iReward);
                m_lstDailyObjectives.Add(l_objective);
            }
        }
    }

    /// <summary>The daily objectives; the user's progress on each is in UserObjectivesData at the same index.</summary>
    public List<CDailyObjective> GetListOfDailyObjectives()
    {
        return m_lstDailyObjectives;
    }

    /// <summary>Progress on the objective at this index.</summary>
    public int GetProgress(int a_iIndex)
    {
        List<int> l_lstProgress = CUserProfileRC.Instance.UserObjectivesData.m_lstDailyProgress;
        return a_iIndex < l_lstProgress.Count ? l_lstProgress[a_iIndex] : 0;
    }

    /// <summary>Counts an event of a match (held until the match ends); a_value is an amount, 1 when null.</summary>
    public void SetValueChange(eObjectiveEventType a_eEvent, object a_value)
    {
        m_arrMatchEvents[(int)a_eEvent] += a_value == null ? 1 : Convert.ToInt32(a_value);
    }

    /// <summary>Counts one event outside a match, at once.</summary>
    public void SetValueChange(eObjectiveEventType a_eEvent)
    {
        AddProgress(a_eEvent, 1);
    }

    /// <summary>The match was quit: its events are dropped.</summary>
    public void InterruptMatchAndObjectives()
    {
        Array.Clear(m_arrMatchEvents, 0, m_arrMatchEvents.Length);
    }

    /// <summary>The match ended: its events count.</summary>
    public void CommitMatch()
    {
        for (int i = 0; i < m_arrMatchEvents.Length; i++)
        {
            AddProgress((eObjectiveEventType)i, m_arrMatchEvents[i]);
        }
        InterruptMatchAndObjectives();
    }

    private void AddProgress(eObjectiveEventType a_eEvent, int a_iAmount)
    {
        if (a_iAmount <= 0)
        {
            return;
        }
        CObjectiveAndAchievementSaveData l_save = CUserProfileRC.Instance.UserObjectivesData;
        while (l_save.m_lstAchievements.Count <= (int)a_eEvent)
        {
            l_save.m_lstAchievements.Add(0);
        }
        l_save.m_lstAchievements[(int)a_eEvent] += a_iAmount;
        while (l_save.m_lstDailyProgress.Count < m_lstDailyObjectives.Count)
        {
            l_save.m_lstDailyProgress.Add(0);
        }
        for (int i = 0; i < m_lstDailyObjectives.Count; i++)
        {
            CDailyObjective l_objective = m_lstDailyObjectives[i];
            int l_iBefore = l_save.m_lstDailyProgress[i];
            if (l_objective.m_eEventType != a_eEvent || l_iBefore >= l_objective.m_iTarget)
            {
                continue;
            }
            l_save.m_lstDailyProgress[i] = Mathf.Min(l_objective.m_iTarget, l_iBefore + a_iAmount);
            if (l_save.m_lstDailyProgress[i] >= l_objective.m_iTarget)
            {
                CGameSettings.SetUserCurrency(l_objective.m_iReward);
            }
        }
    }
}
