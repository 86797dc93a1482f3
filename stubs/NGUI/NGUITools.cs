// Stand-in for NGUI's NGUITools (NGUI, a Unity UI library, not available here): the helpers the
// game calls, with NGUI's behaviour for the GameObject tree (activation, adding and destroying
// children, finding a component among the parents).
using UnityEngine;

/// <summary>NGUI's GameObject helpers.</summary>
public static class NGUITools
{
    /// <summary>
    /// Turns go on or off. Turning on also turns on its children, recursively, when none of them
    /// is on (NGUI's compatibility mode); turning off affects only go.
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null) return;
        if (state) Activate(go.transform);
        else SetActiveSelf(go, false);
    }

    private static void Activate(Transform t)
    {
        SetActiveSelf(t.gameObject, true);
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf) return;
        }
        for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i));
    }

    /// <summary>Turns go itself on or off (if it is not already).</summary>
    public static void SetActiveSelf(GameObject go, bool state)
    {
        if (go != null && go.activeSelf != state) go.SetActive(state);
    }

    /// <summary>
    /// Makes a copy of prefab as a child of parent, with local position zero, no rotation, scale
    /// one and the parent's layer; returns it.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.SetParent(parent.transform, false);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>Destroys obj; a GameObject is first taken out of its parent, so it leaves the child list at once.</summary>
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.SetParent(null, false);
        Object.Destroy(obj);
    }

    /// <summary>The first T on go or one of its parents, or null.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
        }
        return null;
    }
}
