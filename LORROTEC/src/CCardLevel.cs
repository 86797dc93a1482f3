/// <summary>
/// One row of the AI difficulty table: against a team of this difficulty, a user player of this
/// level meets AI players of m_AIPlayerlevel.
/// </summary>
[System.Serializable]
public class CCardLevel
{
    /// <summary>Difficulty of the match the row applies to.</summary>
    public CIGTeam.ETeamLevelDifficulty m_eTeamLevel;
    /// <summary>Level of the user's player.</summary>
    public CIGModelPlayer.EPlayerLevel m_playerlevel;
    /// <summary>Level the AI's player plays at.</summary>
    public CIGModelPlayer.EPlayerLevel m_AIPlayerlevel;
}
