using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The computer's bowling captain: chooses the side of the wicket, the length (a cell of the
/// bowler's pitching grid), the speed and the turn of each ball, the bowler for each over, and
/// the field to the batting side's scoring.
/// </summary>
public class CBowlingAI
{
    private enum EFieldMode { None, Attacking, Defensive, PowerPlay }

    private EFieldMode m_eFieldMode = EFieldMode.None;

    private static CBowlingModuleHandler Handler
    {
        get { return CGameModuleHandler.Instance.BowlingModuleHandler; }
    }

    /// <summary>
    /// Over the wicket when bowler and striker use the same hand, round the wicket when they
    /// differ, so the ball angles across the batsman.
    /// </summary>
    public void CalculateBowlerSideAI()
    {
        CBowler l_bowler = Handler.Bowler;
        CBatsman l_striker = CGameModuleHandler.Instance.GetStriker();
        CBowlingData.EBowlingSide l_side = CBowlingData.EBowlingSide.OverTheWicket;
        if (l_bowler != null && l_striker != null
            && l_bowler.IGPlayer.PlayerModelDetail.BowlingHand != l_striker.IGPlayer.PlayerModelDetail.BattingHand)
        {
            l_side = CBowlingData.EBowlingSide.RoundTheWicket;
        }
        CGameModuleHandler.Instance.BowlingData.bowlingSide = l_side;
        Handler.SetBowlerSide(l_side);
    }

    /// <summary>
    /// Picks the cell to pitch in: a random length row of the bowler's grid for his tier and type
    /// against this striker, trying the other rows when that one has no open cell. The cell is
    /// null when the grid has none.
    /// </summary>
    public void SetBowlingLength(CMatchDataVO a_UserMatchData, CMatchDataVO a_OpponentMatchData, out CBowlerGridData a_Grid)
    {
        CIGModelPlayer l_bowler = Handler.Bowler.IGPlayer;
        CPlayerModel.EPlayerHandness l_hand = CGameModuleHandler.Instance.GetStriker().IGPlayer.PlayerModelDetail.BattingHand;
        int l_iRows = RowCount(l_bowler.m_eBowlingTier);
        int l_iFirst = Random.Range(0, l_iRows);
        for (int i = 0; i < l_iRows; i++)
        {
            if (Handler.GetPitchingGrid(l_bowler.m_eBowlingTier, l_bowler.PlayerBowlerType, l_hand, (l_iFirst + i) % l_iRows, out a_Grid))
            {
                return;
            }
        }
        a_Grid = null;
    }

    /// <summary>Length rows of the tier's grids (the handler's maximum when the tier has none).</summary>
    private static int RowCount(CIGModelPlayer.EPlayerTier a_eTier)
    {
        CBowlingAIData l_data = Handler.m_BowlingAIData.Find(a_d => a_d.m_tier == a_eTier);
        int l_iRows = 0;
        if (l_data != null)
        {
            foreach (CBowlerCategory l_category in l_data.m_listOfBowlerCategories)
            {
                l_iRows = l_iRows == 0 ? l_category.m_listOfGridRowData.Count : Mathf.Min(l_iRows, l_category.m_listOfGridRowData.Count);
            }
        }
        return Mathf.Max(1, l_iRows == 0 ? Handler.m_MaxRow : l_iRows);
    }

    /// <summary>A speed in the cell's range, varied by up to the given deviation either way.</summary>
    public float GetSpeedToBowl(CMatchDataVO a_UserMatchData, CBowlerGridData a_Grid, float a_fMaxDeviation)
    {
        float l_fSpeed = Random.Range(a_Grid.m_speedMin, a_Grid.m_speedMax);
        return l_fSpeed + Random.Range(-a_fMaxDeviation, a_fMaxDeviation);
    }

    /// <summary>A turn or swing angle in the cell's range.</summary>
    public float GetDeflectionAngle(CBowlerGridData a_Grid)
    {
        return Random.Range(a_Grid.m_angleMin, a_Grid.m_angleMax);
    }

    /// <summary>
    /// Gives the next over to the strongest bowler who did not bowl the last one and has overs
    /// left (wicketkeeper last); the last bowler only when nobody else can.
    /// </summary>
    public void GetAIBowlerSelection(CMatchDataVO a_OpponentMatchData)
    {
        List<CTeamDataVO> l_team = new List<CTeamDataVO>(a_OpponentMatchData.m_TeamData);
        l_team.Sort((a, b) => Strength(b).CompareTo(Strength(a)));
        CTeamDataVO l_choice = l_team.Find(p => p.m_ModelPlayer.m_iID != a_OpponentMatchData.m_CurrentBowlerId && !Handler.TestMaxOver(p));
        if (l_choice == null)
        {
            l_choice = l_team.Find(p => p.m_ModelPlayer.m_iID != a_OpponentMatchData.m_CurrentBowlerId) ?? l_team[0];
        }
        a_OpponentMatchData.m_CurrentBowlerId = l_choice.m_ModelPlayer.m_iID;
        a_OpponentMatchData.SetBowlingIndex(a_OpponentMatchData.m_CurrentBowlerId);
    }

    private static float Strength(CTeamDataVO a_player)
    {
        CIGModelPlayer l_model = a_player.m_ModelPlayer;
        if (l_model.PlayerType == CIGModelPlayer.EPlayerType.WicketKeeper || l_model.PlayerBowling == null)
        {
            return -1f;
        }
        return l_model.PlayerBowling.Speed + l_model.PlayerBowling.Accuracy + l_model.PlayerBowling.Ability;
    }

    /// <summary>
    /// Sets the AI's field: the power-play field while the power play is on, else a defensive
    /// field when the batting side scores faster than the test rate and an attacking one when it
    /// does not. The field changes only when the mode does, or when forced.
    /// </summary>
    public void SetAIFieldingSetting(CMatchDataVO a_UserMatchData, CMatchDataVO a_OpponentMatchData, float a_RunRateToTest, bool a_bForceFullChange)
    {
        EFieldMode l_eMode;
        if (CGameModuleHandler.Instance.IsPowerPlayOn())
        {
            l_eMode = EFieldMode.PowerPlay;
        }
        else
        {
            l_eMode = a_UserMatchData.m_CurrentRunRate > a_RunRateToTest ? EFieldMode.Defensive : EFieldMode.Attacking;
        }
        if (l_eMode == m_eFieldMode && !a_bForceFullChange)
        {
            return;
        }
        m_eFieldMode = l_eMode;
        CFieldingModuleHandler l_fielding = CGameModuleHandler.Instance.FieldingModuleHandler;
        CIGModelPlayer.EBowlerType l_eType = Handler.Bowler.IGPlayer.PlayerBowlerType;
        switch (l_eMode)
        {
            case EFieldMode.PowerPlay:
                l_fielding.SetFieldSettingForPowerPlay(l_eType);
                break;
            case EFieldMode.Defensive:
                l_fielding.SetFieldSettingToDefence(l_eType);
                break;
            default:
                l_fielding.SetFieldSettingToAttacking(l_eType);
                break;
        }
    }
}
