/// <summary>
/// The game state the scene loader goes to when it takes the player from the menus into the nets
/// (CSceneLoadingHandler.SwitchToNets): the loading state loads it, and it plays as the net
/// practice state does.
/// </summary>
public class CMultiPlayerLoadingToGameState : CNetsGameplayState
{
    public CMultiPlayerLoadingToGameState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.MULTI_PLAYER_LOADING_TO_GAME;
    }
}
