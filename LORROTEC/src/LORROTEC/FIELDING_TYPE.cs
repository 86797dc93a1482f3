namespace LORROTEC
{
    /// <summary>How the fielding AI expects the chosen fielder to take the ball.</summary>
    public enum FIELDING_TYPE
    {
        STRAIGHT_CATCH,
        NORMA_FIELDING,
        SKID,
        JUMP_CATCH,
        NONE,
    }
}
