/*
 * Records one player's match figures: batting runs, boundaries and balls faced, how and by whom
 * the player was dismissed, bowling figures, and batting and bowling order numbers, together with
 * the model player they belong to. setData makes an instance a copy of another by copying each
 * value and then building a new CIGModelPlayer from the source's. The two records therefore do not
 * share a model player object.
 */
using System;
using UnityEngine;

[Serializable]
public class CTeamDataVO
{
    public CIGModelPlayer m_ModelPlayer;
    public CGameSettings.EWicketType m_WicketType;
    public int m_RunsScored;
    public int m_Fours;
    public int m_Sixes;
    public bool m_bStillToBat = true;
    public int m_BallsFaced;

    public int m_WicketTakerFielderId;
    public string m_WicketTakerFielderName;
    public int m_WicketTakerBowlerId;
    public string m_WicketTakerBowlerName;
    public string m_WicketString = string.Empty;

    public int m_BallsBowled;
    public int m_WicketsGained;
    public int m_RunsGiven;
    public int m_NoBall;
    public int m_WideBall;
    public int m_ByeRuns;

    /// <summary>
    /// CMatchDataVO.SetBattingIndex and SetBowlingIndex set these from that class's running
    /// counters; both stay 0 until then.
    /// </summary>
    public int m_BattingIndex;
    public int m_BowlingIndex;

    public CIGModelPlayer ModelPlayer
    {
        get { return m_ModelPlayer; }
        set { m_ModelPlayer = value; }
    }

    public void setData(CTeamDataVO data)
    {
        m_WicketType = data.m_WicketType;
        m_RunsScored = data.m_RunsScored;
        m_Fours = data.m_Fours;
        m_Sixes = data.m_Sixes;
        m_bStillToBat = data.m_bStillToBat;
        m_BallsFaced = data.m_BallsFaced;
        m_WicketTakerFielderId = data.m_WicketTakerFielderId;
        m_WicketTakerFielderName = data.m_WicketTakerFielderName;
        m_WicketTakerBowlerId = data.m_WicketTakerBowlerId;
        m_WicketTakerBowlerName = data.m_WicketTakerBowlerName;
        m_WicketString = data.m_WicketString;

        m_BallsBowled = data.m_BallsBowled;
        m_WicketsGained = data.m_WicketsGained;
        m_RunsGiven = data.m_RunsGiven;
        m_NoBall = data.m_NoBall;
        m_WideBall = data.m_WideBall;
        m_ByeRuns = data.m_ByeRuns;
        m_BattingIndex = data.m_BattingIndex;
        m_BowlingIndex = data.m_BowlingIndex;

        // This runs after the plain values are copied. The model player is constructed from
        // data.ModelPlayer instead of taking its reference.
        ModelPlayer = new CIGModelPlayer(data.ModelPlayer);
    }
}
