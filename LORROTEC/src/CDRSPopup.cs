using UnityEngine.UI;

/// <summary>
/// uGUI popup that offers a review of the umpire's LBW call, with the reviews each side has left.
/// Reviewing starts the ball tracking of the DRS state; declining keeps the umpire's call.
/// </summary>
public class CDRSPopup : RI_UIPage
{
    public Text m_BattingTeamText;
    public Text m_BowlingTeamText;

    /// <summary>Shows each side with the reviews it has left.</summary>
    public void OnDRS_SetText(string a_strBattingTeam, int a_iBattingReviews, string a_strBowlingTeam, int a_iBowlingReviews)
    {
        m_BattingTeamText.text = a_strBattingTeam + " : " + a_iBattingReviews;
        m_BowlingTeamText.text = a_strBowlingTeam + " : " + a_iBowlingReviews;
    }

    /// <summary>The review button: the ball is tracked afresh.</summary>
    public void OnReviewClicked()
    {
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.DRS_POPUP);
        CGameSettings.pitch = string.Empty;
        CGameSettings.Wicket = string.Empty;
        CDRSState l_state = GameModuleHandler.InGameModuleHandler.m_InGameFSM.GetCurrentState() as CDRSState;
        l_state.TeamCallForDRS();
    }

    /// <summary>The decline button: the umpire's call stands and play goes on.</summary>
    public void OnDeclineClicked()
    {
        GameFSM.HideDRS();
    }
}
