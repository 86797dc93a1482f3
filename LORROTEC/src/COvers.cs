using System;

/// <summary>
/// A quick-match length chosen on the setup page: the overs each side bowls and how many of them
/// are power-play overs.
/// </summary>
[Serializable]
public class COvers
{
    /// <summary>Overs in an innings; the match runs 6 balls for each.</summary>
    public int m_NumberOfOver;
    /// <summary>Opening overs played as a power play.</summary>
    public int m_PowerPlayOver;
}
