/// <summary>
/// Fetches master tables from the game server when the local copy is out of date. Stand-in: there
/// is no game server, so a fetch ends at once as a failed call and the local tables stay in use.
/// </summary>
public class UploadManager : MBSingleton<UploadManager>
{
    /// <summary>Fetches the named table as the given call.</summary>
    public void LoadTableData(string a_strTableName, NetworkCall a_call)
    {
        Fetch(a_strTableName, a_call);
    }

    /// <summary>Fetches the master table data.</summary>
    public void LoadMasterTableData()
    {
        Fetch("MasterTableData", NetworkCall.LoadMasterTableData);
    }

    private void Fetch(string a_strTableName, NetworkCall a_call)
    {
        IGNetworkCallBack l_callBack = new IGNetworkCallBack();
        l_callBack.m_Token = a_call;
        NetworkManager.Instance.NetwokCallToken = a_call;
        l_callBack.OnException(new System.Net.WebException("No game server to fetch " + a_strTableName + " from"));
    }
}
