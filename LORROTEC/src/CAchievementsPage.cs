using System.Collections.Generic;

/// <summary>
/// The achievements page (NGUI): a row per objective event with how many times the user has
/// reached it (CObjectiveAndAchievementSaveData.m_lstAchievements).
/// </summary>
public class CAchievementsPage : CUIPage
{
    /// <summary>The rows, by CAchievementAndObjectiveManager.eObjectiveEventType.</summary>
    public List<UILabel> m_lstAchievementTexts = new List<UILabel>();

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.ACHIEVEMENTS_PAGE;
    }

    protected override void OnStart()
    {
        base.OnStart();
        List<int> l_lstCounts = CUserProfileRC.Instance.UserObjectivesData.m_lstAchievements;
        for (int i = 0; i < m_lstAchievementTexts.Count; i++)
        {
            m_lstAchievementTexts[i].text = (CAchievementAndObjectiveManager.eObjectiveEventType)i + ": " + (i < l_lstCounts.Count ? l_lstCounts[i] : 0);
        }
    }

    /// <summary>Back to the main menu.</summary>
    public void OnBackClicked()
    {
        GameFSM.ChangeStateToMainMenu();
    }
}
