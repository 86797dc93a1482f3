using UnityEngine;
using System.Collections.Generic;
using System;
using LORROTEC;

/// <summary>
/// Game manager. This script handles all the managers. Here all managers OnStart etc will be called
/// Also you can get back any of the manager classes by using GetInstance<T>()
/// This requires that all the classes inherit the IG.CIGGameManager class
/// </summary>
public class CGameManager : CObjectBehaviour {

    /// <summary>
    /// Static, so it is shared by every instance. It stays null until ListOfGameManagers or
    /// AddManager first touches it.
    /// </summary>
    private static List<CIGGameManager> m_lstAllManager;

    /// <summary>
    /// On awake of this script enable the game mangager instance so that GameFSM can be accessed by all other class
    /// </summary>
    void Awake()
    {        
        DebugUtils.Log("Setting Game Manager for GameFSM ");
        // Registers this instance so the state machine can reach it. This happens in Awake, before
        // any Start.
        CGameFSM.GameManager = this;        
    }

    public static List<CIGGameManager> ListOfGameManagers
    {
        get
        {
            // Creates the list lazily, so managers can register from their own Awake in any order.
            if(m_lstAllManager == null)
            {
                m_lstAllManager = new List<CIGGameManager>();
            }
            return m_lstAllManager;
        }
    }

    /// <summary>
    /// Add the each manager of its Awake in this list of manager. If you miss this method the game manager will otternot add it to its list and different methods will not be called
    /// </summary>
    /// <param name="a_Manager"></param>
    public static void AddManager(CIGGameManager a_Manager)
    {
        // Nothing checks for duplicates. A manager added twice gets every callback twice.
        ListOfGameManagers.Add(a_Manager);
    }
    

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        InitAllManagers();
    }


     void InitAllManagers()
    {
        if (m_lstAllManager != null)
        {
            // Managers start in registration order, and each is flagged as started before its
            // DoStart runs.
            for (int counter = 0; counter < m_lstAllManager.Count; counter++)
            {
                m_lstAllManager[counter].m_bGenuineStart = true;
                m_lstAllManager[counter].DoStart();
            }     
        }

        // The UI manager always starts after every registered manager.
        CUIManager.Instance.DoStart();
    }


    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        if (m_lstAllManager != null)
        {
            for (int counter = 0; counter < m_lstAllManager.Count; counter++)
            {
                // Null entries are skipped during updates.
                if (m_lstAllManager[counter] != null)
                {
                    m_lstAllManager[counter].GameUpdate(a_fDeltaTime);
                }
            }
        }

        // The UI updates after all managers, so it sees this frame's manager state.
        CUIManager.Instance.GameUpdate(a_fDeltaTime);
    }

    protected override void OnLateGameUpdate(float a_fDeltaTime)
    {
        base.OnLateGameUpdate(a_fDeltaTime);
        if (m_lstAllManager != null)
        {
            for (int counter = 0; counter < m_lstAllManager.Count; counter++)
            {
                if (m_lstAllManager[counter] != null)
                {
                    m_lstAllManager[counter].LateGameUpdate(a_fDeltaTime);
                }
            }
        }

        CUIManager.Instance.LateGameUpdate(a_fDeltaTime);
    }
    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnLateGameUpdate(a_fDeltaTime);
        if (m_lstAllManager != null)
        {
            for (int counter = 0; counter < m_lstAllManager.Count; counter++)
            {
                if (m_lstAllManager[counter] != null)
                {
                    m_lstAllManager[counter].FixGameUpdate(a_fDeltaTime);
                }
            }
        }

        // The UI gets its fixed-step update after all managers.
        CUIManager.Instance.FixGameUpdate(a_fDeltaTime);
    }
    /// <summary>
    /// OnDestroy this instance.
    /// </summary>
    protected override void OnStop()
    {
        base.OnStop();
    }

    static Predicate<CIGGameManager> ByManagerType(CIGGameManager manager)
    {
        // Matches only the exact runtime type, not subclasses.
        return (CIGGameManager manager_) => { return manager.GetType() == (manager_.GetType()); };
        
    }
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <returns>The instance.</returns>
    /// <typeparam name="T">The 1st type parameter.</typeparam>
    public static T GetInstance<T>() where T : CIGGameManager
    {
        if (m_lstAllManager != null)
        {
            for (int counter = 0; counter < m_lstAllManager.Count; counter++)
            {
                // Returns the first registered manager of type T or any type derived from it. When
                // several match, registration order decides which one is returned.
                if (typeof(T).IsAssignableFrom(m_lstAllManager[counter].GetType()))
                {
                    return (T)m_lstAllManager[counter];
                }
            }
        }

        // This should not happen
        DebugUtils.Error("Did not find the manager :: " + typeof(T).ToString());
        // Returns null when no matching manager is registered.
        return default(T);
    }
}
