/// <summary>
/// One signal of the umpire (four, six, out, wide, ...; Alert is his stance between balls). On
/// entry the umpire plays the signal; once it has been held for its time the umpire module handler
/// is told it is done. The umpire holds one such state per signal, each set to its event.
/// </summary>
public class CUmpireState : CState
{
    public enum StateEvents
    {
        Four,
        Six,
        Out,
        DeadBall,
        FreeHit,
        WideBall,
        Bye,
        NoBall,
        NotOut,
        Alert,
    }

    /// <summary>The signal this state plays (set with the umpire).</summary>
    public StateEvents m_stateEvent;

    /// <summary>Seconds the signal is held before it counts as done.</summary>
    public float m_fSignalTime = 2f;

    private float m_fTimer;
    private bool m_bCompleted;

    public override void OnEnter()
    {
        base.OnEnter();
        m_fTimer = 0f;
        m_bCompleted = false;
        GameModuleHandler.UmpireModuleHandler.PlaySignal(m_stateEvent);
    }

    public override void GameUpdate(float a_fDeltaTime)
    {
        base.GameUpdate(a_fDeltaTime);
        if (m_bCompleted)
        {
            return;
        }
        m_fTimer += a_fDeltaTime;
        if (m_fTimer >= m_fSignalTime)
        {
            m_bCompleted = true;
            GameModuleHandler.UmpireModuleHandler.SignalCompleted(m_stateEvent);
        }
    }
}
