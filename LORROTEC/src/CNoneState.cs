/*
 * State whose only behaviour is tagging itself with the None event.
 */
using UnityEngine;

public class CNoneState : CInGameState 
{
    public CNoneState()
    {
 
    }
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.None;
    }
}
