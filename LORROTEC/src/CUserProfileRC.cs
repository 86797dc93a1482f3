/// <summary>
/// The user's game-specific record (StorageManager's "UserProfileProCricket" collection): the
/// profile ("pro2") and the objectives and achievements ("dob2", "storage2", "ach2").
/// </summary>
public class CUserProfileRC : Singleton<CUserProfileRC>
{
    public enum EFTUEStatus { NotStarted, InProgress, Completed }

    public CUserProfileData RCProfileData = new CUserProfileData();
    public CObjectiveAndAchievementSaveData UserObjectivesData = new CObjectiveAndAchievementSaveData();

    /// <summary>The tutorial as a whole: not started until a part is done, completed once its Complete part is.</summary>
    public EFTUEStatus GetFTUEStatus()
    {
        if (RCProfileData.IsFTUEPartDone(CFTUEManager.eFTUEStatus.Complete))
        {
            return EFTUEStatus.Completed;
        }
        return RCProfileData.m_iFTUEPartsDone == 0 ? EFTUEStatus.NotStarted : EFTUEStatus.InProgress;
    }

    /// <summary>Marks a tutorial part done or not done.</summary>
    public void SetFTUEStatus(CFTUEManager.eFTUEStatus a_part, bool a_bDone)
    {
        int l_iBit = 1 << (int)a_part;
        RCProfileData.m_iFTUEPartsDone = a_bDone ? RCProfileData.m_iFTUEPartsDone | l_iBit : RCProfileData.m_iFTUEPartsDone & ~l_iBit;
    }
}
