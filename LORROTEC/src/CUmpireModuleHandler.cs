using UnityEngine;

/// <summary>
/// Module handler of the umpire: it moves the umpire between his signals (one CUmpireState each,
/// on the umpire) and tells the caller when a signal is done, puts him in front of the cut-scene
/// camera and back at his place behind the stumps.
/// </summary>
public class CUmpireModuleHandler : CBaseModuleHandler
{
    /// <summary>Called when the umpire has finished the signal it was asked for.</summary>
    public delegate void UmpireAnimationForStateCompleted(CUmpireState.StateEvents stateEvents);

    /// <summary>The umpire (set in the scene).</summary>
    public GameObject m_Umpire;
    /// <summary>The machine of the umpire's signals; one is added to the handler when the scene has none.</summary>
    public CFSM m_UmpireFSM;
    /// <summary>Where the umpire stands, and how he is turned, for the cut-scene camera.</summary>
    public Vector3 m_vCutScenePosition;
    public Vector3 m_vCutSceneRotation;

    private Animator m_Animator;
    private Vector3 m_vStartPosition;
    private Quaternion m_StartRotation;
    private UmpireAnimationForStateCompleted m_CallBack;

    public override void Initialize()
    {
        ModuleHandlerType = EModuleHandler.UmpireModule;
        base.Initialize();
        if (m_UmpireFSM == null)
        {
            m_UmpireFSM = gameObject.AddComponent<CFSM>();
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
        if (m_Umpire != null)
        {
            m_Animator = m_Umpire.GetComponent<Animator>();
            m_vStartPosition = m_Umpire.transform.position;
            m_StartRotation = m_Umpire.transform.rotation;
            foreach (CUmpireState l_state in m_Umpire.GetComponentsInChildren<CUmpireState>(true))
            {
                m_UmpireFSM.RegisterState(l_state.m_stateEvent, l_state);
            }
        }
        m_UmpireFSM.DoStart();
    }

    protected override void OnStop()
    {
        base.OnStop();
        m_CallBack = null;
        m_UmpireFSM.DoStop();
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        m_UmpireFSM.GameUpdate(a_fDeltaTime);
    }

    /// <summary>Has the umpire give the signal.</summary>
    public void ChangeState(CUmpireState.StateEvents a_StateEvents)
    {
        ChangeState(a_StateEvents, null);
    }

    /// <summary>
    /// Has the umpire give the signal and calls back once it is done. An umpire without that
    /// signal calls back at once, so the flow waiting on him goes on.
    /// </summary>
    public void ChangeState(CUmpireState.StateEvents a_StateEvents, UmpireAnimationForStateCompleted aCallBack)
    {
        m_CallBack = aCallBack;
        if (!m_UmpireFSM.ChangeState(a_StateEvents))
        {
            SignalCompleted(a_StateEvents);
        }
    }

    /// <summary>Plays the signal's animation on the umpire ("Umpire_" and the signal's name).</summary>
    public void PlaySignal(CUmpireState.StateEvents a_StateEvents)
    {
        PlayInAnimatiorUmpire(Animator.StringToHash("Umpire_" + a_StateEvents));
    }

    /// <summary>Told by a signal state when it is done; calls back whoever asked for it, once.</summary>
    public void SignalCompleted(CUmpireState.StateEvents a_StateEvents)
    {
        UmpireAnimationForStateCompleted l_callBack = m_CallBack;
        m_CallBack = null;
        if (l_callBack != null)
        {
            l_callBack(a_StateEvents);
        }
    }

    /// <summary>Plays the animator state with the hash on the umpire.</summary>
    public void PlayInAnimatiorUmpire(int a_iHash)
    {
        if (m_Animator != null)
        {
            m_Animator.Play(a_iHash);
        }
    }

    /// <summary>Puts the umpire where the cut-scene camera sees him.</summary>
    public void SetUmpireToCutSceneCamera()
    {
        if (m_Umpire != null)
        {
            m_Umpire.transform.position = m_vCutScenePosition;
            m_Umpire.transform.rotation = Quaternion.Euler(m_vCutSceneRotation);
        }
    }

    /// <summary>Puts the umpire back at his place behind the stumps, in his stance.</summary>
    public void ResetUmpirePosition()
    {
        if (m_Umpire != null)
        {
            m_Umpire.transform.position = m_vStartPosition;
            m_Umpire.transform.rotation = m_StartRotation;
        }
        PlayInAnimatiorUmpire(Animator.StringToHash("Umpire_" + CUmpireState.StateEvents.Alert));
    }

    /// <summary>Destroys the umpire at the end of the match.</summary>
    public void DestroyInstance()
    {
        if (m_Umpire != null)
        {
            Destroy(m_Umpire);
        }
        m_Umpire = null;
        m_UmpireFSM.ClearStates();
    }
}
