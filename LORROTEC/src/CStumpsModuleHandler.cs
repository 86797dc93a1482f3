/// <summary>
/// Module handler of the two sets of stumps: it starts them, has the stumps at either end fall
/// (through the stumps states under each end) and stands them up again for the next ball.
/// </summary>
public class CStumpsModuleHandler : CBaseModuleHandler
{
    /// <summary>The stumps at each end (set in the scene).</summary>
    public CStumps StrikerStumps;
    public CStumps NonStrikerStumps;
    /// <summary>The machines of each end's falls; added to the handler when the scene has none.</summary>
    public CFSM m_StrikerFSM;
    public CFSM m_NonStrikerFSM;

    public override void Initialize()
    {
        ModuleHandlerType = EModuleHandler.StumpsModule;
        base.Initialize();
        if (m_StrikerFSM == null)
        {
            m_StrikerFSM = gameObject.AddComponent<CFSM>();
        }
        if (m_NonStrikerFSM == null)
        {
            m_NonStrikerFSM = gameObject.AddComponent<CFSM>();
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
        StrikerStumps.DoStart();
        NonStrikerStumps.DoStart();
        StrikerStumps.AssignControllerAndAvatar(true);
        NonStrikerStumps.AssignControllerAndAvatar(false);
        foreach (CStumpsStrikerState l_state in StrikerStumps.GetComponentsInChildren<CStumpsStrikerState>(true))
        {
            m_StrikerFSM.RegisterState(l_state.m_stateEvent, l_state);
        }
        foreach (CStumpsNonStrikerState l_state in NonStrikerStumps.GetComponentsInChildren<CStumpsNonStrikerState>(true))
        {
            m_NonStrikerFSM.RegisterState(l_state.m_stateEvent, l_state);
        }
        m_StrikerFSM.DoStart();
        m_NonStrikerFSM.DoStart();
        ResetStumps();
    }

    protected override void OnStop()
    {
        base.OnStop();
        m_StrikerFSM.DoStop();
        m_NonStrikerFSM.DoStop();
        StrikerStumps.DoStop();
        NonStrikerStumps.DoStop();
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        StrikerStumps.GameUpdate(a_fDeltaTime);
        NonStrikerStumps.GameUpdate(a_fDeltaTime);
        m_StrikerFSM.GameUpdate(a_fDeltaTime);
        m_NonStrikerFSM.GameUpdate(a_fDeltaTime);
    }

    /// <summary>Has the striker's-end stumps fall as the event says.</summary>
    public void ChangeStrikerStateTo(CStumpsStrikerState.StateEvents a_event)
    {
        m_StrikerFSM.ChangeState(a_event);
    }

    /// <summary>Has the non-striker's-end stumps fall as the event says.</summary>
    public void ChangeNonStrikerStateTo(CStumpsNonStrikerState.StateEvents a_event)
    {
        m_NonStrikerFSM.ChangeState(a_event);
    }

    /// <summary>Stands both sets of stumps up again, so either can fall on the next ball.</summary>
    public void ResetStumps()
    {
        StrikerStumps.PlayAnimation(CAnimationEnums.StumpsAnimation.Idle, true);
        NonStrikerStumps.PlayAnimation(CAnimationEnums.StumpsAnimation.Idle, false);
        m_StrikerFSM.ClearStates();
        m_NonStrikerFSM.ClearStates();
    }
}
