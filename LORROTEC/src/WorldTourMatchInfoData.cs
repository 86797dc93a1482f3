using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world tour match master: each match's country, overs, difficulty and the players it
/// needs. Read as {"Matches":[{WorldTourInfo's fields}]} from JSONResources/WorldTourMatchInfoData;
/// there is no server, so the local copy is kept.
/// </summary>
[Serializable]
public class WorldTourMatchInfoData : MasterBase
{
    /// <summary>The master as last loaded.</summary>
    [NonSerialized]
    private static WorldTourMatchInfoData m_objWorldTourMatchInfoData;

    /// <summary>The tour's matches.</summary>
    public List<WorldTourInfo> Matches = new List<WorldTourInfo>();

    public WorldTourMatchInfoData()
    {
        m_masterType = EMasterType.WorldTourMatchInfoData;
    }

    protected override string ResourceName
    {
        get { return "WorldTourMatchInfoData"; }
    }

    private static WorldTourMatchInfoData FromJSON(JSON a_objJSON)
    {
        WorldTourMatchInfoData l_data = a_objJSON == null ? null : JsonUtility.FromJson<WorldTourMatchInfoData>(a_objJSON.ToString());
        return l_data ?? new WorldTourMatchInfoData();
    }

    /// <summary>There is no server to ask: the local copy stands.</summary>
    protected override void LoadFromServer()
    {
        PostLoadData();
    }

    public override void LoadData()
    {
        Load<WorldTourMatchInfoData>(ref m_objWorldTourMatchInfoData, VersionData.Instance.m_iWorldTourMatchInfoDataVersion, FromJSON);
    }

    public override void LoadDataCallBack(string a_strData)
    {
        LoadCallBack<WorldTourMatchInfoData>(a_strData, ref m_objWorldTourMatchInfoData, FromJSON);
    }

    protected override void PostLoadData()
    {
        CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
    }
}
