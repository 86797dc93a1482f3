/*
 * Holds the labels and player index for one row in the player list. Selecting the row writes the
 * index and the matching player from CGameSettings.PlayersList into CGameSettings, then opens the
 * player card page.
 */
using UnityEngine;

public class CPlayerInfo : MonoBehaviour
{
    public UILabel m_playerName;
    public UILabel m_skillName;
    private int m_playerID;

    public int PlayerID { get; set; }

    public UILabel PlayerName
    {
        get
        {
            return m_playerName;
        }

        set
        {
            m_playerName = value;
        }
    }

    public UILabel PlayerSkill
    {
        get
        {
            return m_skillName;
        }

        set
        {
            m_skillName = value;
        }
    }

    public void OnPlayerSelected()
    {
        // The index and the player are stored before the page is added.
        CGameSettings.SelectedPlayerIndex = gameObject.GetComponent<CPlayerInfo>().PlayerID;
        CGameSettings.SelectedPlayer = CGameSettings.PlayersList[gameObject.GetComponent<CPlayerInfo>().PlayerID];
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.PLAYERCARD_SCENE);
    }
}
