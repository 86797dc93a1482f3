/*
 * Bowling-list row that records what the page reads back after a fill: the row index, the disabled
 * flag checked when picking a default, and the player id handed on by Next. FillData also works
 * out base bowling stats and picks a tier by game mode; the page calls the colour methods when
 * selection changes.
 */
using System.Linq;
using UnityEngine;

public class CBowlingSelectionPageItem : CObjectBehaviour
{
    private Color m_pressed;
    private Color m_normal;
    private Color m_hover;

    [HideInInspector]
    public int m_Index;
    [HideInInspector]
    public int m_PlayerId;
    [HideInInspector]
    public bool m_bDisabled;
    public GameObject m_Bowler;
    public GameObject m_Batsman;

    private void Awake()
    {
        GetReferences();
    }

    internal void FillData(CIGModelPlayer a_player, int serialNumber, bool disabled, EventDelegate aEventDelegate)
    {
        m_bDisabled = disabled;
        m_Index = serialNumber;

        string StrDisplayBowlerType = a_player.PlayerBowlerType.ToString().Replace('_', '-');

        float speed, accuracy, ability;
        // When the coach buff is bought, it is subtracted from each stat to recover the base
        // value. For example, speed 80 with a buff of 5 gives 75.
        if (CCoachBuff.IsBuffBoughtBowling())
        {
            speed = a_player.PlayerBowling.Speed - CCoachBuff._BuffStatsBowling;
            accuracy = a_player.PlayerBowling.Accuracy - CCoachBuff._BuffStatsBowling;
            ability = a_player.PlayerBowling.Ability - CCoachBuff._BuffStatsBowling;
        }
        else
        {
            speed = a_player.PlayerBowling.Speed;
            accuracy = a_player.PlayerBowling.Accuracy;
            ability = a_player.PlayerBowling.Ability;
        }

        // World Tour uses the player's BowlingTier; every other mode uses m_eWCBowlingTier.
        if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.WorldTour)
        {
            SetDeactive();
            SetActive(a_player.BowlingTier);
        }
        else
        {
            SetDeactive();
            SetActive(a_player.m_eWCBowlingTier);
        }

        // Read by the page's NextButtonPressed and passed to its callback.
        m_PlayerId = a_player.m_iID;
    }

    internal void SetColorToSelected()
    {
    }

    internal void ResetColorToNormal()
    {
    }

    private void SetDeactive()
    {

    }

    private void SetActive(CIGModelPlayer.EPlayerTier a_tier)
    {
        
    }

    private void GetReferences()
    {
    }

    private T GetComponentInChildren<T>(string a_strGOName) where T : Component
    {
        T found = gameObject.GetComponentsInChildren<T>(true).FirstOrDefault(item => item.gameObject.name == a_strGOName);
        DebugUtils.Assert(found != null || found != null, string.Format("Could not find the component {0} with name {1} in the hierarchy", typeof(T), a_strGOName));
        return found;
    }

}
