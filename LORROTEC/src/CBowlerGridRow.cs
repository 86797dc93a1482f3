using System.Collections.Generic;

/// <summary>One length band of a bowler category's pitching grid: its cells across the line.</summary>
public class CBowlerGridRow
{
    public List<CBowlerGridData> m_listOfGridData = new List<CBowlerGridData>();
}
