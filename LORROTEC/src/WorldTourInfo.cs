/// <summary>
/// One world tour match of the world tour master: the country it is played against, its overs,
/// its difficulty and how many of the user's players it needs.
/// </summary>
[System.Serializable]
public class WorldTourInfo
{
    public string m_CountryName;
    public int m_MatchId;
    public COvers m_Overs;
    public CIGTeam.ETeamDifficulty m_MatchDifficulty;
    public int m_CountryId;
    public int m_NumberOfPlayerRequire;
}
