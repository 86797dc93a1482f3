/*
 * Idle in-game state that only registers StateEvents.Idle as its event.
 */
using UnityEngine;

public class CIdleState : CInGameState
{
    public CIdleState()
    {
        
    }
    public override void Initialize()
    {
        base.Initialize ();
        m_stateEvent = StateEvents.Idle;
    }
}
