using System.Collections.Generic;

/// <summary>
/// The main menu page (NGUI): the user's team name, gold and coins, and a row per daily
/// objective with its progress and reward.
/// </summary>
public class CMainMenuPage : CUIPage
{
    public UILabel m_TeamName;
    public UILabel m_Gold;
    public UILabel m_Coins;
    /// <summary>The objective rows: what to do, how far it is and what it pays, by objective.</summary>
    public List<UILabel> m_lstObjectiveTexts = new List<UILabel>();
    public List<UILabel> m_lstObjectiveProgress = new List<UILabel>();
    public List<UILabel> m_lstObjectiveRewards = new List<UILabel>();

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.MAIN_MENU_PAGE;
    }

    /// <summary>Fills the page: the team, the purse and the daily objectives.</summary>
    public void SetUpMainMenu(CObjectiveAndAchievementSaveData a_data, List<CAchievementAndObjectiveManager.CDailyObjective> a_lstObjectives)
    {
        m_TeamName.text = CGameSettings.UserTeamName;
        m_Gold.text = Singleton<CUserInventory>.Instance.UserProfile.Gold.ToString();
        m_Coins.text = CGameSettings.GetUserCurrencyInString(CGameSettings.GetUserCurrency());
        UpdateDailyObjectives(a_data, a_lstObjectives);
    }

    /// <summary>
    /// Fills the objective rows: each objective's event and target, the progress saved for it
    /// ("done" once reached) and its reward; rows beyond the objectives are cleared.
    /// </summary>
    public void UpdateDailyObjectives(CObjectiveAndAchievementSaveData a_data, List<CAchievementAndObjectiveManager.CDailyObjective> a_lstObjectives)
    {
        FillObjectiveRows(m_lstObjectiveTexts, m_lstObjectiveProgress, m_lstObjectiveRewards, a_data, a_lstObjectives);
    }

    /// <summary>Fills objective rows (what to do, progress, reward) as the main menu and the daily objective page show them.</summary>
    public static void FillObjectiveRows(List<UILabel> a_lstTexts, List<UILabel> a_lstProgress, List<UILabel> a_lstRewards,
        CObjectiveAndAchievementSaveData a_data, List<CAchievementAndObjectiveManager.CDailyObjective> a_lstObjectives)
    {
        for (int i = 0; i < a_lstTexts.Count; i++)
        {
            bool l_bShown = i < a_lstObjectives.Count;
            CAchievementAndObjectiveManager.CDailyObjective l_objective = l_bShown ? a_lstObjectives[i] : null;
            int l_iProgress = l_bShown && i < a_data.m_lstDailyProgress.Count ? a_data.m_lstDailyProgress[i] : 0;
            a_lstTexts[i].text = l_bShown ? l_objective.m_eEventType + " x" + l_objective.m_iTarget : string.Empty;
            a_lstProgress[i].text = !l_bShown ? string.Empty : l_iProgress >= l_objective.m_iTarget ? "DONE" : l_iProgress + "/" + l_objective.m_iTarget;
            a_lstRewards[i].text = l_bShown ? l_objective.m_iReward.ToString() : string.Empty;
        }
    }
}
