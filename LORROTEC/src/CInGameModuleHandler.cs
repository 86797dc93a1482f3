using UnityEngine;

/// <summary>
/// Module handler of the match flow: it owns the in-game state machine, starts and updates it,
/// moves it on for the game module handler, and keeps the stadium of the match.
/// </summary>
public class CInGameModuleHandler : CBaseModuleHandler
{
    /// <summary>The in-game state machine (set in the scene).</summary>
    public CInGameFSM m_InGameFSM;

    /// <summary>The reset-before-next-ball state, which the game module handler hands over when it enters.</summary>
    public CBeforeResetForNextBall BeforeResetForNextBallstate;

    private CStadiumControl m_Stadium;

    public override void Initialize()
    {
        ModuleHandlerType = EModuleHandler.InGameModule;
        base.Initialize();
    }

    protected override void OnStart()
    {
        base.OnStart();
        if (m_InGameFSM == null)
        {
            m_InGameFSM = CInGameFSM.Instance;
        }
        m_InGameFSM.DoStart();
    }

    protected override void OnStop()
    {
        base.OnStop();
        if (m_InGameFSM != null)
        {
            m_InGameFSM.DoStop();
        }
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        if (m_InGameFSM != null)
        {
            m_InGameFSM.GameUpdate(a_fDeltaTime);
        }
    }

    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);
        if (m_InGameFSM != null)
        {
            m_InGameFSM.FixGameUpdate(a_fDeltaTime);
        }
    }

    /// <summary>Moves the match flow to the state registered under the event.</summary>
    public void ChangeStateTo(CInGameState.StateEvents a_StateEvents)
    {
        m_InGameFSM.TransitionTo(a_StateEvents);
    }

    /// <summary>Keeps the stadium the match is played in.</summary>
    public void SetStadium(CStadiumControl a_Stadium)
    {
        m_Stadium = a_Stadium;
    }

    /// <summary>Destroys the stadium of the match, if there is one.</summary>
    public void RemoveStadium()
    {
        if (m_Stadium != null)
        {
            Destroy(m_Stadium.gameObject);
        }
        m_Stadium = null;
    }

    /// <summary>Ends the over: the flow moves to the over-complete indicator.</summary>
    public void OverComplete()
    {
        ChangeStateTo(CInGameState.StateEvents.OverCompleteIndicator);
    }
}
