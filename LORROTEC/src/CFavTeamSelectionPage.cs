using UnityEngine;

/// <summary>
/// The "what's your favourite team" page (NGUI) of only batting: each country button passes its
/// team id (1 to 14, as the only-batting map numbers them); the choice is kept and the map opens
/// with that country at home.
/// </summary>
public class CFavTeamSelectionPage : CUIPage
{
    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.WHATS_YOUR_FAV_TEAM_PAGE;
    }

    /// <summary>Keeps a_iTeamID as the only-batting home team and opens the map.</summary>
    public void OnTeamSelected(int a_iTeamID)
    {
        GameFSM.UserOnlyBatsFavTeamsId = a_iTeamID;
        PlayerPrefs.SetInt("UserOnlyBatsFavTeamsId", a_iTeamID);
        GameFSM.CurrentGameMode = CGameFSM.EGameMode.OnlyBatting;
        GameFSM.TransitionTo(CGameState.StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE);
    }

    /// <summary>Back to the main menu.</summary>
    public void OnBackClicked()
    {
        GameFSM.ChangeStateToMainMenu();
    }
}
