using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Bowling AI table for one bowler tier (BowlingAIData XML): a pitching grid for each bowler type.
/// The tier is read as text and turned into m_tier after loading.
/// </summary>
public class CBowlingAIData
{
    /// <summary>The tier's name as written in the XML.</summary>
    public string m_bowlerCategory;
    [XmlIgnore]
    public CIGModelPlayer.EPlayerTier m_tier;
    public List<CBowlerCategory> m_listOfBowlerCategories = new List<CBowlerCategory>();
}
