using UnityEngine;

/// <summary>
/// Base of the game's behaviours. Adds a life cycle on top of Unity's messages: DoStart runs
/// OnStart once and DoStop runs OnStop; GameUpdate, FixGameUpdate and LateGameUpdate run
/// OnGameUpdate, OnFixGameUpdate and OnLateGameUpdate while the behaviour is started.
/// An owner (CGameManager, CUIManager, CGameModuleHandler, a module handler) starts its parts and
/// updates them itself; a started behaviour that no owner updates is updated by the engine's
/// Update, FixedUpdate and LateUpdate messages. Destroying a started behaviour stops it.
/// </summary>
public class CObjectBehaviour : MonoBehaviour
{
    private bool m_bStarted;
    private bool m_bUpdatedByOwner;

    public CObjectBehaviour()
    {
    }

    /// <summary>True between DoStart and DoStop.</summary>
    public bool IsStarted
    {
        get { return m_bStarted; }
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void OnStop()
    {
    }

    protected virtual void OnGameUpdate(float a_fDeltaTime)
    {
    }

    protected virtual void OnFixGameUpdate(float a_fDeltaTime)
    {
    }

    protected virtual void OnLateGameUpdate(float a_fDeltaTime)
    {
    }

    /// <summary>Runs OnStart, unless the behaviour is already started.</summary>
    public void DoStart()
    {
        if (m_bStarted)
        {
            return;
        }
        m_bStarted = true;
        OnStart();
    }

    /// <summary>Runs OnStop, if the behaviour is started; a later DoStart starts it again.</summary>
    public void DoStop()
    {
        if (!m_bStarted)
        {
            return;
        }
        m_bStarted = false;
        OnStop();
    }

    /// <summary>Called by an owner each frame; from then on the engine no longer updates this behaviour.</summary>
    public void GameUpdate(float a_fDeltaTime)
    {
        m_bUpdatedByOwner = true;
        if (m_bStarted)
        {
            OnGameUpdate(a_fDeltaTime);
        }
    }

    public void FixGameUpdate(float a_fDeltaTime)
    {
        m_bUpdatedByOwner = true;
        if (m_bStarted)
        {
            OnFixGameUpdate(a_fDeltaTime);
        }
    }

    public void LateGameUpdate(float a_fDeltaTime)
    {
        m_bUpdatedByOwner = true;
        if (m_bStarted)
        {
            OnLateGameUpdate(a_fDeltaTime);
        }
    }

    private void Update()
    {
        if (m_bStarted && !m_bUpdatedByOwner)
        {
            OnGameUpdate(Time.deltaTime);
        }
    }

    private void FixedUpdate()
    {
        if (m_bStarted && !m_bUpdatedByOwner)
        {
            OnFixGameUpdate(Time.fixedDeltaTime);
        }
    }

    private void LateUpdate()
    {
        if (m_bStarted && !m_bUpdatedByOwner)
        {
            OnLateGameUpdate(Time.deltaTime);
        }
    }

    private void OnDestroy()
    {
        DoStop();
    }
}
