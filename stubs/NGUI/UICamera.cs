// Stand-in for NGUI's UICamera, UIRoot, UIDragDropItem, UIDragDropContainer and UIDragScrollView (NGUI, a Unity UI
// library, not available here): there is no input here, so the touch state is only what a test
// sets; a drag-and-drop item returns to its parent when released.
using UnityEngine;

/// <summary>NGUI's event camera; here only its static touch state, which tests set.</summary>
public class UICamera : MonoBehaviour
{
    /// <summary>One touch (or the mouse) and what it is doing.</summary>
    public class MouseOrTouch
    {
        /// <summary>The object being dragged, if any.</summary>
        public GameObject dragged;
    }

    /// <summary>The touch whose event is being handled.</summary>
    public static MouseOrTouch currentTouch = new MouseOrTouch();

    /// <summary>The object under the touch.</summary>
    public static GameObject hoveredObject;
}

/// <summary>NGUI's root of a UI tree; holds nothing here.</summary>
public class UIRoot : MonoBehaviour
{
}

/// <summary>Lets a drag on its object scroll a scroll view; holds nothing here.</summary>
public class UIDragScrollView : MonoBehaviour
{
}

/// <summary>Marks an object on which dragged items may be dropped; holds nothing here.</summary>
public class UIDragDropContainer : MonoBehaviour
{
}

/// <summary>An item that can be dragged and dropped; on release it goes back under the parent it had.</summary>
public class UIDragDropItem : MonoBehaviour
{
    private Transform m_Parent;
    private Vector3 m_LocalPosition;
    private bool m_Dragging;

    /// <summary>Starts a drag of this item: it becomes UICamera.currentTouch.dragged.</summary>
    public void StartDragging()
    {
        if (m_Dragging) return;
        UICamera.currentTouch.dragged = gameObject;
        OnDragDropStart();
    }

    /// <summary>Called as the drag starts: remembers where the item was.</summary>
    protected virtual void OnDragDropStart()
    {
        m_Dragging = true;
        m_Parent = transform.parent;
        m_LocalPosition = transform.localPosition;
    }

    /// <summary>NGUI's drag-end message: releases the item over UICamera.hoveredObject.</summary>
    protected virtual void OnDragEnd()
    {
        if (m_Dragging) OnDragDropRelease(UICamera.hoveredObject);
    }

    /// <summary>Called when the item is dropped on surface: puts it back where it was.</summary>
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        m_Dragging = false;
        transform.SetParent(m_Parent, false);
        transform.localPosition = m_LocalPosition;
    }
}
