/*
 * Defines one callback class per network request, each keeping its NetworkCall in the inherited
 * m_Token and overriding OnSuccess and OnException. The inventory, FTUE and daily-objective
 * callbacks run the base handling and then ResetStorageData on both outcomes. The two id-lookup
 * callbacks skip the base on success and only reset. The config, abusive-data, challengers and
 * DRMUID callbacks only forward to the base. NCBGetStorageScores ignores successes.
 */
using UnityEngine;
using System;

#region CALLBACKS
internal class NCBSyncUserInventory : IGNetworkCallBack
{
    /// <summary>
    /// Stores the request this callback answers in the inherited m_Token; every class here follows
    /// the same constructor pattern.
    /// </summary>
    public NCBSyncUserInventory(NetworkCall a_call)
    {
        m_Token = a_call;
    }

    public override void OnSuccess(object response)
    {
        // The base handling runs before ResetStorageData, so the reset comes after the base has
        // seen the response.
        base.OnSuccess(response);
        ResetStorageData();
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
        // The reset also runs on failure, so it follows the request whichever way it ends.
        ResetStorageData();
    }

}

/// <summary>
/// Adds no behaviour of its own: both outcomes go straight to the base class and no reset follows.
/// </summary>
internal class NCBLoadConfigData : IGNetworkCallBack
{
    public NCBLoadConfigData(NetworkCall a_call)
    {
        m_Token = a_call;
    }

    public override void OnSuccess(object response)
    {
        base.OnSuccess(response);
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
    }
}

internal class NCBLoadAbusiveData : IGNetworkCallBack
{
    public NCBLoadAbusiveData(NetworkCall a_call)
    {
        m_Token = a_call;
    }

    public override void OnSuccess(object response)
    {
        base.OnSuccess(response);
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
    }
}

internal class NCBPlayerDataFTUE : IGNetworkCallBack
{
    public NCBPlayerDataFTUE(NetworkCall a_call)
    {
        m_Token = a_call;
    }

    public override void OnSuccess(object response)
    {
        base.OnSuccess(response);
        ResetStorageData();
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
        ResetStorageData();
    }
}


internal class NCBUpdateDailyObjective : IGNetworkCallBack
{
    public NCBUpdateDailyObjective(NetworkCall a_call)
    {
        m_Token = a_call;
    }

    public override void OnSuccess(object response)
    {
        base.OnSuccess(response);
        ResetStorageData();
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
        ResetStorageData();
    }
}

internal class NCBGetFacebookIds : IGNetworkCallBack
{
    public NCBGetFacebookIds(NetworkCall a_call)
    {
        m_Token = a_call;
    }

    /// <summary>
    /// base.OnSuccess is not called here, so on success only ResetStorageData runs, while a failure
    /// still passes through base.OnException first.
    /// </summary>
    public override void OnSuccess(object response)
    {
        ResetStorageData();
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
        ResetStorageData();
    }

}

internal class NCBGetShephertzId : IGNetworkCallBack
{
    public NCBGetShephertzId(NetworkCall a_call){
        m_Token = a_call;
    }

    /// <summary>
    /// Like NCBGetFacebookIds, success bypasses the base class and only resets.
    /// </summary>
    public override void OnSuccess(object response)
    {
        ResetStorageData();
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
        ResetStorageData();
    }

}

internal class NCBGetChallengersList : IGNetworkCallBack
{
    public NCBGetChallengersList(NetworkCall a_call){
        m_Token = a_call;
    }

    public override void OnSuccess(object response)
    {
        base.OnSuccess(response);
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
    }
}

internal class NCBGetStorageScores : IGNetworkCallBack
{
    public NCBGetStorageScores(NetworkCall a_call){
        m_Token = a_call;
    }

    /// <summary>
    /// The body is empty, so a successful response is not passed to the base class and nothing is
    /// reset; failures still reach base.OnException.
    /// </summary>
    public override void OnSuccess(object response)
    {
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
    }
}

internal class NCBLoadDRMUIDData : IGNetworkCallBack
{
    public NCBLoadDRMUIDData(NetworkCall a_call){
        m_Token = a_call;
    }

    public override void OnSuccess(object response)
    {
        base.OnSuccess(response);
    }

    public override void OnException(Exception ex)
    {
        base.OnException(ex);
    }
}


#endregion
