/// <summary>
/// The team strengths the versus panels show: the user's (the game's current team strength) and
/// the opponent's, as the bowling order page and the innings reset set them.
/// </summary>
public class CTeamStrengthManager
{
    /// <summary>The one manager.</summary>
    public static CTeamStrengthManager teamStrengthManager = new CTeamStrengthManager();

    /// <summary>The strengths last set, as shown.</summary>
    public int m_iMyTeamStrength;
    public int m_iOpponentTeamStrength;

    /// <summary>The user's team strength before any coach boost.</summary>
    public int getMyteamStrength()
    {
        return CGameSettings.m_MyTeamStrength;
    }

    /// <summary>Shows the user's strength against the opponent's.</summary>
    public void setTeamStrengthParamaters(int a_iMyStrength, int a_iOpponentStrength)
    {
        m_iMyTeamStrength = a_iMyStrength;
        m_iOpponentTeamStrength = a_iOpponentStrength;
    }

    /// <summary>Shows the user's strength; the opponent's stays the game's opponent strength.</summary>
    public void setTeamStrengthParamaters(int a_iMyStrength)
    {
        setTeamStrengthParamaters(a_iMyStrength, CGameSettings.OpptotalTeamStrength);
    }
}
