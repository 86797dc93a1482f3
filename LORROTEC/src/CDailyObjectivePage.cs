using System.Collections.Generic;

/// <summary>
/// The daily objective page (NGUI): a row per daily objective with what to do, the user's
/// progress ("DONE" once reached; its coins were paid then) and the reward.
/// </summary>
public class CDailyObjectivePage : CUIPage
{
    public List<UILabel> m_lstObjectiveTexts = new List<UILabel>();
    public List<UILabel> m_lstObjectiveProgress = new List<UILabel>();
    public List<UILabel> m_lstObjectiveRewards = new List<UILabel>();

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.DAILY_OBJECTIVE_PAGE;
    }

    protected override void OnStart()
    {
        base.OnStart();
        CMainMenuPage.FillObjectiveRows(m_lstObjectiveTexts, m_lstObjectiveProgress, m_lstObjectiveRewards,
            CUserProfileRC.Instance.UserObjectivesData, CAchievementAndObjectiveManager.Instance.GetListOfDailyObjectives());
    }

    /// <summary>Back to the main menu.</summary>
    public void OnBackClicked()
    {
        GameFSM.ChangeStateToMainMenu();
    }
}
