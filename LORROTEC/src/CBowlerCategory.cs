using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Pitching grid of one bowler type within a tier: rows of length bands, each a list of cells
/// across the line. The type is read as text and turned into m_type after loading.
/// </summary>
public class CBowlerCategory
{
    /// <summary>The bowler type's name as written in the XML.</summary>
    public string m_eBowlerType;
    [XmlIgnore]
    public CIGModelPlayer.EBowlerType m_type;
    public List<CBowlerGridRow> m_listOfGridRowData = new List<CBowlerGridRow>();
}
