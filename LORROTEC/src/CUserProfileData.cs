/// <summary>
/// The user's game profile: experience, team name and logo, whether the starter cards were granted
/// and which tutorial parts are done. Its record ("pro2") is
/// "experience,teamName,teamLogoId,ftueCardsGranted,ftueParts,tutorialComplete;" with the done
/// parts as bits by CFTUEManager.eFTUEStatus.
/// </summary>
[System.Serializable]
public class CUserProfileData
{
    public int m_iExperience;
    public string TeamName = string.Empty;
    public int TeamLogoId;
    /// <summary>Whether the starter cards were granted; until then the game sends the user to the starter pack.</summary>
    public bool FTUECardsGranted;
    public int m_iFTUEPartsDone;

    /// <summary>The profile from its record; an empty record gives a new profile.</summary>
    public static CUserProfileData FromString(string a_strRecord)
    {
        CUserProfileData l_profile = new CUserProfileData();
        string[] l_arrFields = (a_strRecord ?? string.Empty).Split(';')[0].Split(',');
        if (l_arrFields.Length < 5)
        {
            return l_profile;
        }
        l_profile.m_iExperience = int.Parse(l_arrFields[0]);
        l_profile.TeamName = l_arrFields[1];
        l_profile.TeamLogoId = int.Parse(l_arrFields[2]);
        l_profile.FTUECardsGranted = l_arrFields[3] == "1";
        l_profile.m_iFTUEPartsDone = int.Parse(l_arrFields[4]);
        return l_profile;
    }

    /// <summary>Whether this tutorial part is done.</summary>
    public bool IsFTUEPartDone(CFTUEManager.eFTUEStatus a_part)
    {
        return (m_iFTUEPartsDone & (1 << (int)a_part)) != 0;
    }

    /// <summary>The profile's record; separators are taken out of the team name.</summary>
    public string GetString()
    {
        string l_strName = (TeamName ?? string.Empty).Replace(",", string.Empty).Replace(";", string.Empty);
        return m_iExperience + "," + l_strName + "," + TeamLogoId + "," + (FTUECardsGranted ? "1" : "0") + "," + m_iFTUEPartsDone + "," + IsFTUEPartDone(CFTUEManager.eFTUEStatus.Complete) + ";";
    }
}
