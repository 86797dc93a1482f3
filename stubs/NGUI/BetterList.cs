// Stand-in for NGUI's BetterList (NGUI, a Unity UI library, not available here): a growable list
// with a public item count, `size`.
using System.Collections;
using System.Collections.Generic;

/// <summary>NGUI's list type: items in order, counted by `size`.</summary>
public class BetterList<T> : IEnumerable<T>
{
    private readonly List<T> m_Items = new List<T>();

    /// <summary>How many items the list holds.</summary>
    public int size { get { return m_Items.Count; } }

    /// <summary>The item at index i.</summary>
    public T this[int i]
    {
        get { return m_Items[i]; }
        set { m_Items[i] = value; }
    }

    /// <summary>Adds an item at the end.</summary>
    public void Add(T item) { m_Items.Add(item); }

    /// <summary>Removes every item.</summary>
    public void Clear() { m_Items.Clear(); }

    /// <summary>The items as an array.</summary>
    public T[] ToArray() { return m_Items.ToArray(); }

    /// <summary>Walks the items in order.</summary>
    public IEnumerator<T> GetEnumerator() { return m_Items.GetEnumerator(); }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
