using System;

/// <summary>
/// Base of the handlers that answer one server call (m_Token): either outcome ends that call, so
/// the network manager no longer holds it as the call in flight.
/// </summary>
public class IGNetworkCallBack
{
    /// <summary>The call this handler answers.</summary>
    public NetworkCall m_Token;

    /// <summary>The call succeeded with the given response.</summary>
    public virtual void OnSuccess(object a_response)
    {
        DebugUtils.Log("Network call " + m_Token + " succeeded", 3, DebugCategory.ALL);
        EndCall();
    }

    /// <summary>The call failed with the given exception.</summary>
    public virtual void OnException(Exception a_ex)
    {
        DebugUtils.Warning("Network call " + m_Token + " failed: " + (a_ex != null ? a_ex.Message : "unknown error"));
        EndCall();
    }

    /// <summary>Clears the storage manager's sync state, so a finished sync leaves nothing behind.</summary>
    public void ResetStorageData()
    {
        StorageManager l_storage = Singleton<StorageManager>.Instance;
        l_storage.SyncToServerInProgress = false;
        l_storage.IsStoringInAppPurcahseData = false;
    }

    private void EndCall()
    {
        if (NetworkManager.Instance.NetwokCallToken == m_Token)
        {
            NetworkManager.Instance.NetwokCallToken = NetworkCall.None;
        }
    }
}
