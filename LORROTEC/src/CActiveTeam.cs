using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// This class for module many match feature.
/// Where more than one team play with other teams.
/// This class divide player team by team.
/// CPlayergroup.ListOfPlayerFixture contains total number real IG player.
/// This class generate number of IG player to exact number of team player and contain it.
/// </summary>
[System.Serializable]
public class CActiveTeam
{
    /// <summary>
    /// ID for a team
    /// </summary>
    public int m_iID;
    /// <summary>
    /// Team Name.It will display on ui during match.
    /// </summary>
    public string m_strTeamName;
    /// <summary>
    /// List of active player for a team.
    /// </summary>
    public List<CIGPlayer> m_ListOfPlayer;
}
