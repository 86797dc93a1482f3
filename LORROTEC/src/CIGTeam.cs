using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A team of the team table: its id, names, kit, the mode it plays in, its difficulty and its
/// players. The players are listed by id in the table and taken from the players data when the
/// team is first used.
/// </summary>
[Serializable]
public class CIGTeam
{
    /// <summary>How strong a computer team plays; picks the tier of its players.</summary>
    public enum ETeamDifficulty
    {
        Beginner,
        Amateur,
        SemiPro,
        Pro,
        WorldClass,
    }

    /// <summary>Row of the AI difficulty table a computer team's player levels are read from.</summary>
    public enum ETeamLevelDifficulty
    {
    }

    /// <summary>Which mode's team list the team belongs to.</summary>
    public enum ETeamModeType
    {
        IPL,
        /// <summary>A country of the only-batting map (ids 1 to 14, as the map passes them).</summary>
        International,
    }

    public int m_iID;
    /// <summary>Full name, as on the setup and toss pages.</summary>
    public string m_strTeamName;
    /// <summary>Short name on the scoreboard.</summary>
    public string m_strScroeBoardName;
    /// <summary>Suffix of the team's kit assets.</summary>
    public string m_strAssetExtension;
    public ETeamModeType m_ModeType;
    /// <summary>Name of the team's level difficulty, as reported with a match.</summary>
    public string TeamLevelDifficulty;
    /// <summary>Ids of the players, in batting order.</summary>
    public List<int> m_lstOfPlayerID = new List<int>();
    /// <summary>The team's icon; absent when the art is not loaded.</summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public Sprite m_teamIcon;

    private List<CIGModelPlayer> m_lstPlayers;

    /// <summary>The players, taken from the players data by id the first time they are asked for.</summary>
    [System.Text.Json.Serialization.JsonIgnore]
    public List<CIGModelPlayer> m_lstOfIDPlayer
    {
        get
        {
            if (m_lstPlayers == null || m_lstPlayers.Count < m_lstOfPlayerID.Count)
            {
                m_lstPlayers = new List<CIGModelPlayer>();
                CPlayersData l_players = CGameFSM.Instance != null ? CGameFSM.Instance.PlayerData : null;
                foreach (int l_iID in m_lstOfPlayerID)
                {
                    CIGModelPlayer l_player = l_players != null ? l_players.GetPlayerData(l_iID) : null;
                    if (l_player != null)
                    {
                        m_lstPlayers.Add(l_player);
                    }
                }
            }
            return m_lstPlayers;
        }
        set
        {
            m_lstPlayers = value;
            m_lstOfPlayerID = new List<int>();
            foreach (CIGModelPlayer l_player in value)
            {
                m_lstOfPlayerID.Add(l_player.m_iID);
            }
        }
    }
}
