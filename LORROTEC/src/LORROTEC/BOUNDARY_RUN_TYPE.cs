namespace LORROTEC
{
    /// <summary>The boundary a ball reaches unfielded: none, four along the ground, six in the air.</summary>
    public enum BOUNDARY_RUN_TYPE
    {
        NONE,
        FOUR,
        SIX,
    }
}
