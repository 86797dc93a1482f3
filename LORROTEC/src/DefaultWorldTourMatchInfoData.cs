/*
 * Holds a list of world tour match entries on a Unity component and copies them to and from a
 * WorldTourMatchInfoData, along with its version and master type. setDefaultData fills this
 * component from the data, and setWorldTourInfoData writes it back. Each direction builds new
 * WorldTourInfo entries in a new list, copying only country name, match id, overs, difficulty,
 * country id and players required.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class DefaultWorldTourMatchInfoData : MonoBehaviour
{
    public List<WorldTourInfo> m_Matches;


    public int m_iVersion;

    public MasterBase.EMasterType m_masterType = MasterBase.EMasterType.WorldTourMatchInfoData;

    public DefaultWorldTourMatchInfoData()
    {
        m_masterType = MasterBase.EMasterType.WorldTourMatchInfoData;
        m_iVersion = 1;
    }
    public List<WorldTourInfo> Matches
    {
        get
        {
            return m_Matches;
        }

    }
    public void setDefaultData(WorldTourMatchInfoData wdata)
    {
        m_iVersion = wdata.Version;
        m_masterType = wdata.MasterType;
        // Any earlier entries are discarded, so calling this twice leaves only the second call's
        // matches.
        m_Matches = new List<WorldTourInfo>();
        foreach (WorldTourInfo winfo in wdata.Matches)
        {
            WorldTourInfo w = new WorldTourInfo();
            w.m_CountryName = winfo.m_CountryName;
            w.m_MatchId = winfo.m_MatchId;
            w.m_Overs = winfo.m_Overs;
            w.m_MatchDifficulty = winfo.m_MatchDifficulty;
            w.m_CountryId = winfo.m_CountryId;
            w.m_NumberOfPlayerRequire = winfo.m_NumberOfPlayerRequire;
            m_Matches.Add(w);
        }
    }
    public void setWorldTourInfoData(ref WorldTourMatchInfoData wdata)
    {
        wdata.Version = m_iVersion;
        wdata.MasterType = m_masterType;
        // Replaces the target's list instead of appending, so entries already in wdata are
        // dropped.
        wdata.Matches = new List<WorldTourInfo>();
        foreach (WorldTourInfo winfo in Matches)
        {
            WorldTourInfo w = new WorldTourInfo();
            w.m_CountryName = winfo.m_CountryName;
            w.m_MatchId = winfo.m_MatchId;
            w.m_Overs = winfo.m_Overs;
            w.m_MatchDifficulty = winfo.m_MatchDifficulty;
            w.m_CountryId = winfo.m_CountryId;
            w.m_NumberOfPlayerRequire = winfo.m_NumberOfPlayerRequire;
            wdata.Matches.Add(w);
        }
    }
}
