/// <summary>
/// Base of the game's managers: each registers with CGameManager when it wakes, and CGameManager
/// starts and updates them in the order they registered.
/// </summary>
public class CIGGameManager : CObjectBehaviour
{
    /// <summary>Set by CGameManager just before it starts this manager.</summary>
    public bool m_bGenuineStart;

    protected virtual void Awake()
    {
        CGameManager.AddManager(this);
    }
}
