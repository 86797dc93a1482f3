using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The team table the game FSM hands out as TeamData: every team the modes can field, and the AI
/// difficulty table that sets a computer player's level. It is read from
/// Resources/JSONResources/TeamsData.
/// </summary>
[Serializable]
public class CIGTeamData
{
    /// <summary>Path of the table under Resources.</summary>
    public const string RESOURCE_PATH = "JSONResources/TeamsData";

    public List<CIGTeam> ListOfTeams = new List<CIGTeam>();
    public List<CCardLevel> m_lstOfAIDifficulty = new List<CCardLevel>();

    /// <summary>Reads the table from Resources; an empty table when it is missing.</summary>
    public static CIGTeamData Load()
    {
        TextAsset l_asset = Resources.Load(RESOURCE_PATH, typeof(TextAsset)) as TextAsset;
        if (l_asset == null)
        {
            DebugUtils.Error("CIGTeamData: no team table at " + RESOURCE_PATH);
            return new CIGTeamData();
        }
        CIGTeamData l_data = JsonUtility.FromJson<CIGTeamData>(l_asset.text);
        if (l_data.m_lstOfAIDifficulty == null)
        {
            l_data.m_lstOfAIDifficulty = new List<CCardLevel>();
        }
        return l_data;
    }

    /// <summary>The team with this id, or null.</summary>
    public CIGTeam GetTeamByID(int a_iTeamID)
    {
        return ListOfTeams.Find(a_team => a_team.m_iID == a_iTeamID);
    }

    /// <summary>The first team that lists this player, or null.</summary>
    public CIGTeam GetTeamByPlayerID(int a_iPlayerID)
    {
        return ListOfTeams.Find(a_team => a_team.m_lstOfPlayerID.Contains(a_iPlayerID));
    }
}
