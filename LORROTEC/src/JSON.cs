using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// The studio's JSON node, over LitJson's parse. A key that is missing (or null) gives an empty
/// node: its Value and its string are "", it has no children and ContainsKey is false, so
/// optional keys can be tested with Value != string.Empty. A scalar's Value and string are its
/// text without quotes; ToString gives the node's JSON text, quotes included.
/// Enumerating a node, and GetJsonObjectAtIndex, give its children: objects and arrays as JSON
/// nodes, scalars as their text.
/// </summary>
public class JSON : IEnumerable
{
    private readonly JsonData m_data;

    /// <summary>Parses JSON text; text that is empty or not JSON throws.</summary>
    public JSON(string a_strText)
    {
        if (string.IsNullOrWhiteSpace(a_strText))
        {
            throw new ArgumentException("There is no JSON text to parse.", "a_strText");
        }
        m_data = JsonMapper.ToObject(a_strText);
    }

    private JSON(JsonData a_data)
    {
        m_data = a_data;
    }

    /// <summary>The member with this key; an empty node when there is none.</summary>
    public JSON this[string a_strKey]
    {
        get { return new JSON(ContainsKey(a_strKey) ? m_data[a_strKey] : null); }
    }

    /// <summary>The array element (or object member) at this position; throws past Count.</summary>
    public JSON this[int a_iIndex]
    {
        get
        {
            if (a_iIndex < 0 || a_iIndex >= Count)
            {
                throw new ArgumentOutOfRangeException("a_iIndex", a_iIndex, "The JSON node has " + Count + " children.");
            }
            return new JSON(m_data[a_iIndex]);
        }
    }

    /// <summary>A scalar's text ("" for a missing or null value); an object's or array's JSON text.</summary>
    public string Value
    {
        get
        {
            if (m_data == null)
            {
                return string.Empty;
            }
            return m_data.IsString ? (string)m_data : m_data.ToJson();
        }
    }

    /// <summary>The node's Value; null for no node.</summary>
    public static implicit operator string(JSON a_node)
    {
        return a_node == null ? null : a_node.Value;
    }

    /// <summary>True when this is an object with a member of this key.</summary>
    public bool ContainsKey(string a_strKey)
    {
        return m_data != null && m_data.IsObject && m_data.ContainsKey(a_strKey);
    }

    /// <summary>The number of elements of an array or members of an object; 0 for anything else.</summary>
    public int Count
    {
        get { return m_data != null && (m_data.IsArray || m_data.IsObject) ? m_data.Count : 0; }
    }

    /// <summary>The number of members of an object; 0 for anything else.</summary>
    public int CountofObjectArray
    {
        get { return m_data != null && m_data.IsObject ? m_data.Count : 0; }
    }

    /// <summary>The object's member at this position, as its key and its child value.</summary>
    public KeyValuePair<string, object> GetJsonObjectAtIndex(int a_iIndex)
    {
        if (a_iIndex < 0 || a_iIndex >= CountofObjectArray)
        {
            throw new ArgumentOutOfRangeException("a_iIndex", a_iIndex, "The JSON object has " + CountofObjectArray + " members.");
        }
        string l_strKey = m_data.Keys.ElementAt(a_iIndex);
        return new KeyValuePair<string, object>(l_strKey, ChildValue(m_data[l_strKey]));
    }

    /// <summary>The child values of an array or object, in order.</summary>
    public IEnumerator GetEnumerator()
    {
        for (int l_iIndex = 0; l_iIndex < Count; l_iIndex++)
        {
            yield return ChildValue(m_data[l_iIndex]);
        }
    }

    /// <summary>The node's JSON text; "" for a missing or null value.</summary>
    public override string ToString()
    {
        return m_data == null ? string.Empty : m_data.ToJson();
    }

    private static object ChildValue(JsonData a_child)
    {
        if (a_child == null)
        {
            return null;
        }
        if (a_child.IsObject || a_child.IsArray)
        {
            return new JSON(a_child);
        }
        return new JSON(a_child).Value;
    }
}
