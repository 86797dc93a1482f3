using System.Collections.Generic;

/// <summary>
/// NGUI page where the user picks the next batsmen at the fall of a wicket: a grid of the batsmen
/// yet to bat; the next button hands the two picked (by their place in the grid) to the state.
/// </summary>
public class CBattingSelectionPage : CUIPage
{
    public delegate void NextCallBackReceiver(int aFirstIndexInList, int aSecondIndexInList);

    /// <summary>The batsmen yet to bat, as the grid lists them.</summary>
    public List<int> m_lstPlayerIds = new List<int>();
    private NextCallBackReceiver m_NextCallBack;
    private readonly List<int> m_lstPicked = new List<int>();

    /// <summary>Fills the grid with the batting side's players and keeps the callback.</summary>
    public void CreateBattingSelectionPlayersGrid(NextCallBackReceiver a_NextCallBack)
    {
        m_NextCallBack = a_NextCallBack;
        m_lstPicked.Clear();
        m_lstPlayerIds.Clear();
        CMatchDataVO l_batting = CGameSettings.IsPlayerBatting ? GameFSM.MatchScoreManager.m_UserMatchData : GameFSM.MatchScoreManager.m_OpponentMatchData;
        foreach (CTeamDataVO l_player in l_batting.m_TeamData)
        {
            m_lstPlayerIds.Add(l_player.ModelPlayer.m_iID);
        }
    }

    /// <summary>A tap on the grid entry at the index; a third pick replaces the oldest.</summary>
    public void OnPlayerClicked(int a_iIndex)
    {
        m_lstPicked.Remove(a_iIndex);
        m_lstPicked.Add(a_iIndex);
        if (m_lstPicked.Count > 2)
        {
            m_lstPicked.RemoveAt(0);
        }
    }

    /// <summary>The next button: hands over the picks (the second is -1 when only one is needed).</summary>
    public void OnNextClicked()
    {
        if (m_lstPicked.Count == 0 || m_NextCallBack == null)
        {
            return;
        }
        m_NextCallBack(m_lstPicked[0], m_lstPicked.Count > 1 ? m_lstPicked[1] : -1);
    }
}
