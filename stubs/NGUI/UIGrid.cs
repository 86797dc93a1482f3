// Stand-in for NGUI's UIGrid (NGUI, a Unity UI library, not available here): lists its transform's
// children and lays them out in cells of cellWidth x cellHeight, row by row (or column by column),
// maxPerLine to a line (0 for one line).
using UnityEngine;

/// <summary>Lays out its children in a grid.</summary>
public class UIGrid : UIWidgetContainer
{
    /// <summary>Which way a line of cells runs.</summary>
    public enum Arrangement { Horizontal, Vertical }

    private bool m_Reposition;

    /// <summary>Horizontal: lines are rows; Vertical: lines are columns.</summary>
    public Arrangement arrangement = Arrangement.Horizontal;

    /// <summary>Cells per line; 0 for no limit.</summary>
    public int maxPerLine;

    /// <summary>Cell width.</summary>
    public float cellWidth = 200f;

    /// <summary>Cell height.</summary>
    public float cellHeight = 200f;

    /// <summary>Whether inactive children are left out.</summary>
    public bool hideInactive;

    /// <summary>Set to lay the grid out on its next Update.</summary>
    public bool repositionNow
    {
        get { return m_Reposition; }
        set
        {
            m_Reposition = value;
            if (value) enabled = true;
        }
    }

    /// <summary>The transform's children in order (without inactive ones if hideInactive).</summary>
    public BetterList<Transform> GetChildList()
    {
        var list = new BetterList<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        }
        return list;
    }

    /// <summary>Places the children in their cells now: x grows right, y grows down (negative), z is kept.</summary>
    public void Reposition()
    {
        m_Reposition = false;
        BetterList<Transform> list = GetChildList();
        for (int i = 0; i < list.size; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            Transform t = list[i];
            Vector3 p = t.localPosition;
            if (arrangement == Arrangement.Horizontal) { p.x = cellWidth * along; p.y = -cellHeight * line; }
            else { p.x = cellWidth * line; p.y = -cellHeight * along; }
            t.localPosition = p;
        }
    }

    /// <summary>Lays the grid out once it starts.</summary>
    protected virtual void Start()
    {
        Reposition();
    }

    /// <summary>Lays the grid out when repositionNow was set.</summary>
    protected virtual void Update()
    {
        if (m_Reposition) Reposition();
    }
}
