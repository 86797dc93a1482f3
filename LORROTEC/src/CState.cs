using UnityEngine;

/// <summary>
/// Base of every state of the game's state machines. A state is a behaviour in the scene that
/// registers with its machine when it wakes; the machine calls OnEnter and OnExit as it moves in
/// and out of the state, and GameUpdate and FixGameUpdate while the state is current.
/// Each family (CGameState, CInGameState, CBallState, ...) keeps its own event and parent.
/// </summary>
public class CState : CObjectBehaviour
{
    private CState m_BaseParentState;

    public CState()
    {
    }

    public CState(CState a_ParentState)
    {
        m_BaseParentState = a_ParentState;
    }

    /// <summary>The game's central state machine.</summary>
    public CGameFSM GameFSM
    {
        get { return CGameFSM.Instance; }
    }

    /// <summary>The in-match module handler, once the match scene has woken it.</summary>
    public CGameModuleHandler GameModuleHandler
    {
        get { return CGameModuleHandler.Instance; }
    }

    /// <summary>Sets the state up when its machine registers or initialises it.</summary>
    public virtual void Init()
    {
    }

    public virtual void OnEnter()
    {
    }

    public virtual void OnExit()
    {
    }

    /// <summary>Called by the machine each frame while this state is current.</summary>
    public new virtual void GameUpdate(float a_fDeltaTime)
    {
    }

    /// <summary>Called by the machine each fixed step while this state is current.</summary>
    public new virtual void FixGameUpdate(float a_fDeltaTime)
    {
    }
}
