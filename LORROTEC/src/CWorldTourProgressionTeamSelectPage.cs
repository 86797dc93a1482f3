using System;

/// <summary>
/// The NGUI page where the user picks the team to play a world tour or world cup match with, and
/// starts it against the match's opponent.
/// </summary>
public class CWorldTourProgressionTeamSelectPage : CUIPage
{
    public UILabel m_TopBarTitle;
    public UILabel m_TopBarCoins;
    /// <summary>The team chosen; -1 before a choice.</summary>
    public int m_iSelectedTeamID = -1;

    private Action m_onTeamSelected;
    private Action m_onPlay;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.WORLD_TOUR_PROGRESSION_TEAM_SELECT_PAGE;
    }

    /// <summary>Shows the page's title and the user's coins.</summary>
    public void SetUpTopBar()
    {
        CWorldTourProgressionTrophySelectPage.SetTopBar(m_TopBarTitle, m_TopBarCoins,
            GameFSM.CurrentGameMode == CGameFSM.EGameMode.WorldCup ? "WORLD CUP" : "WORLD TOUR");
    }

    /// <summary>Told when a team is chosen.</summary>
    public void SetSelectedTeamListener(Action a_onSelected)
    {
        m_onTeamSelected = a_onSelected;
    }

    /// <summary>Told when Play is pressed.</summary>
    public void SetWorlTourPlayListener(Action a_onPlay)
    {
        m_onPlay = a_onPlay;
    }

    /// <summary>A team's card is chosen (in the world cup it becomes the user's cup team).</summary>
    public void OnTeamSelected(int a_iTeamID)
    {
        m_iSelectedTeamID = a_iTeamID;
        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.WorldCup)
        {
            GameFSM.WorldCup_PlayerTeamID = a_iTeamID.ToString();
        }
        if (m_onTeamSelected != null)
        {
            m_onTeamSelected();
        }
    }

    /// <summary>Play: the chosen team takes on the match's opponent (a team must be chosen).</summary>
    public void OnPlayClicked(int a_iOpponentTeamID, COvers a_overs)
    {
        if (m_iSelectedTeamID == -1)
        {
            return;
        }
        if (m_onPlay != null)
        {
            m_onPlay();
        }
        GameFSM.TeamSelectionNextButtonClicked(m_iSelectedTeamID, a_iOpponentTeamID, CGameSettings.CurrentStadiumID, a_overs);
    }
}
