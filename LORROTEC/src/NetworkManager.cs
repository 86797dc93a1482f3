/// <summary>
/// The game's connection to its server. Stand-in: there is no game server, so the game is never
/// online; its connection never changes, so no connection gained/lost events are raised.
/// </summary>
public class NetworkManager : Singleton<NetworkManager>
{
    /// <summary>The server call in flight, set by the storage manager before each call.</summary>
    public NetworkCall NetwokCallToken = NetworkCall.None;

    private NetworkManager()
    {
    }

    /// <summary>Whether the game server can be reached: never, as there is none.</summary>
    public bool IsOnline
    {
        get { return false; }
    }
}
