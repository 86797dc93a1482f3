using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The team upgrade page: a row (CTeamUpgrade) per player of the eleven, marking the skills he has
/// upgraded to the full. A row's upgrade button buys the rest of his upgrades at once, at the
/// player upgrade page's price per point of each skill.
/// </summary>
public class CTeamUpgradeManagement : RI_UIPage
{
    public GameObject m_RowPrefab;
    public Transform m_RowContainer;
    public Text m_TeamOverall;
    public List<CTeamUpgrade> m_lstRows = new List<CTeamUpgrade>();

    /// <summary>Builds a row for each player of the eleven, in squad order.</summary>
    public override void Init()
    {
        base.Init();
        foreach (CTeamUpgrade l_old in m_lstRows)
        {
            Destroy(l_old.gameObject);
        }
        m_lstRows.Clear();
        foreach (int l_iID in GameFSM.PlayerIds)
        {
            if (!CGameSettings.GetPlayerPartofEleven(l_iID))
            {
                continue;
            }
            CTeamUpgrade l_row = ((GameObject)Instantiate(m_RowPrefab, m_RowContainer)).GetComponent<CTeamUpgrade>();
            l_row.m_Id = l_iID;
            l_row.playerName.text = GameFSM.PlayerData.GetPlayerData(l_iID).m_strPlayerName;
            MarkUpgrades(l_row);
            m_lstRows.Add(l_row);
        }
        m_TeamOverall.text = CGameSettings.SetTeamOverallValue().ToString();
    }

    /// <summary>
    /// The row's upgrade button: the player's skills go to the full when the coins suffice, else
    /// the not-enough-coins popup shows.
    /// </summary>
    public void onClickUpgradeTeam(CTeamUpgrade a_row)
    {
        GameFSM.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        int l_iID = a_row.m_Id;
        int l_iCost = GetUpgradeCost(l_iID);
        if (l_iCost > CGameSettings.GetUserCurrency())
        {
            RI_UIManager.Instance.ShowPage(EUIPageId.INSUFFICIENT_COINS);
            return;
        }
        CIGModelPlayer l_player = GameFSM.PlayerData.GetPlayerData(l_iID);
        CGameSettings.SetUserCurrency(-l_iCost);
        CGameSettings.SetPlayerID_ObscuredPrefs(l_iID, l_iID);
        CGameSettings.SetPlayerCurrentBTUpgrade(l_iID, l_player.ListOfBattingUpgrade[l_player.ListOfBattingUpgrade.Count - 1].UpgradeValue);
        CGameSettings.SetPlayerCurrentBOUpgrade(l_iID, l_player.ListOfBowlingUpgrade[l_player.ListOfBowlingUpgrade.Count - 1].UpgradeValue);
        CGameSettings.SetPlayerCurrentFDUpgrade(l_iID, l_player.ListOfFieldingUpgrade[l_player.ListOfFieldingUpgrade.Count - 1].UpgradeValue);
        MarkUpgrades(a_row);
        m_TeamOverall.text = CGameSettings.SetTeamOverallValue().ToString();
        Dictionary<string, string> l_dicParams = new Dictionary<string, string>();
        l_dicParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        l_dicParams.Add("team_strength", CGameSettings.TeamOverall.ToString());
        l_dicParams.Add("spend_upgrade", l_iCost.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.teamupgrade.upgrade_" + l_iID, l_dicParams);
    }

    /// <summary>Coins that take the player's three skills from where they stand to the full.</summary>
    public int GetUpgradeCost(int a_iPlayerID)
    {
        CIGModelPlayer l_player = GameFSM.PlayerData.GetPlayerData(a_iPlayerID);
        int[] l_arrMissing = MissingPoints(a_iPlayerID, l_player);
        return l_arrMissing[0] * l_player.PerUPBat + l_arrMissing[1] * l_player.PerUPBowl + l_arrMissing[2] * l_player.PerUPField;
    }

    private void MarkUpgrades(CTeamUpgrade a_row)
    {
        int[] l_arrMissing = MissingPoints(a_row.m_Id, GameFSM.PlayerData.GetPlayerData(a_row.m_Id));
        a_row.isBattingUpgraded = l_arrMissing[0] == 0;
        a_row.isBowlingUpgraded = l_arrMissing[1] == 0;
        a_row.isFieldingUpgraded = l_arrMissing[2] == 0;
    }

    /// <summary>Points each skill (batting, bowling, fielding) lacks: the last upgrade's value less the current one (the first upgrade's until he is upgraded).</summary>
    private static int[] MissingPoints(int a_iPlayerID, CIGModelPlayer a_player)
    {
        bool l_bStored = CGameSettings.GetPlayerID_HasKey(a_iPlayerID);
        return new int[]
        {
            Missing(a_player.ListOfBattingUpgrade.ConvertAll(a_up => a_up.UpgradeValue), l_bStored ? CGameSettings.GetPlayerCurrentBTUpgrade(a_iPlayerID) : -1),
            Missing(a_player.ListOfBowlingUpgrade.ConvertAll(a_up => a_up.UpgradeValue), l_bStored ? CGameSettings.GetPlayerCurrentBOUpgrade(a_iPlayerID) : -1),
            Missing(a_player.ListOfFieldingUpgrade.ConvertAll(a_up => a_up.UpgradeValue), l_bStored ? CGameSettings.GetPlayerCurrentFDUpgrade(a_iPlayerID) : -1),
        };
    }

    private static int Missing(List<int> a_lstSteps, int a_iCurrent)
    {
        int l_iCurrent = a_iCurrent < 0 ? a_lstSteps[0] : a_iCurrent;
        return Mathf.Max(0, a_lstSteps[a_lstSteps.Count - 1] - l_iCurrent);
    }
}
