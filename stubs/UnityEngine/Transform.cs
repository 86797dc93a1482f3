// Stand-in for UnityEngine.Transform, RectTransform and RectTransformUtility (Unity engine, not
// available here). A Transform keeps its local position, rotation and scale and its parent and
// children; world values are computed through the parents (world = parent TRS applied to local),
// so world and local stay consistent. RectTransform adds the UI layout values the game sets
// (anchoredPosition is the local position here; there is no layout pass).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Position, rotation, scale and place in the hierarchy of a GameObject.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_localPosition = Vector3.zero;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        protected internal Transform() { }

        // ---- hierarchy

        /// <summary>The parent; setting it keeps the world position (SetParent(value, true)).</summary>
        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        /// <summary>Moves under a new parent; with worldPositionStays the world position, rotation and scale are kept.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_parent)) return;
            for (Transform l_t = parent; l_t != null; l_t = l_t.m_parent)
            {
                if (l_t != this) continue;
                Debug.LogError("Cannot make '" + name + "' a child of itself or of its own child.");
                return;
            }
            GameObject l_go = m_gameObject;
            bool l_wasActive = l_go.activeInHierarchy;
            SetParentRaw(parent, worldPositionStays);
            bool l_nowActive = l_go.activeInHierarchy;
            if (l_wasActive != l_nowActive)
            {
                if (l_nowActive) EngineLoop.OnBecameActive(l_go);
                else EngineLoop.OnBecameInactive(l_go);
            }
        }

        internal void SetParentRaw(Transform a_parent, bool a_worldPositionStays)
        {
            Vector3 l_position = position;
            Quaternion l_rotation = rotation;
            Vector3 l_scale = lossyScale;
            m_parent?.m_children.Remove(this);
            m_parent = a_parent;
            if (a_parent != null)
            {
                a_parent.m_children.Add(this);
                m_gameObject.SetSceneRecursive(a_parent.m_gameObject.m_sceneHandle);
            }
            if (!a_worldPositionStays) return;
            position = l_position;
            rotation = l_rotation;
            m_localScale = a_parent == null ? l_scale : Divide(l_scale, a_parent.lossyScale);
        }

        /// <summary>The topmost parent (this transform when it has none).</summary>
        public Transform root
        {
            get
            {
                Transform l_t = this;
                while (l_t.m_parent != null) l_t = l_t.m_parent;
                return l_t;
            }
        }

        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_children.Count) throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            return m_children[index];
        }

        /// <summary>A child by name, or by a path of names like "A/B" (inactive children too).</summary>
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform l_current = this;
            foreach (string l_part in n.Split('/'))
            {
                if (l_part.Length == 0) continue;
                l_current = l_current.m_children.Find(c => c.name == l_part);
                if (l_current == null) return null;
            }
            return l_current;
        }

        /// <summary>True when this is <paramref name="parent"/> or one of its descendants.</summary>
        public bool IsChildOf(Transform parent)
        {
            for (Transform l_t = this; l_t != null; l_t = l_t.m_parent)
                if (ReferenceEquals(l_t, parent)) return true;
            return false;
        }

        public int GetSiblingIndex() { return m_parent == null ? 0 : m_parent.m_children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (m_parent == null) return;
            List<Transform> l_list = m_parent.m_children;
            l_list.Remove(this);
            l_list.Insert(Math.Max(0, Math.Min(index, l_list.Count)), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        /// <summary>Makes every child a root object, keeping its world position.</summary>
        public void DetachChildren()
        {
            foreach (Transform l_child in m_children.ToArray()) l_child.SetParent(null, true);
        }

        /// <summary>The children (a snapshot, so the loop may change the hierarchy).</summary>
        public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

        // ---- local values

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }

        /// <summary>The rotation relative to the parent; as in Unity, a rotation given is kept normalized.</summary>
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = Quaternion.Normalize(value); } }

        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        public Vector3 localEulerAngles
        {
            get { return m_localRotation.eulerAngles; }
            set { m_localRotation = Quaternion.Euler(value); }
        }

        // ---- world values

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = Quaternion.Normalize(m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>The world scale (exact without rotated non-uniform parents, as in Unity).</summary>
        public Vector3 lossyScale
        {
            get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
        }

        /// <summary>The blue axis in world space.</summary>
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        /// <summary>The red axis in world space.</summary>
        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
        }

        /// <summary>The green axis in world space.</summary>
        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        // ---- conversions and moves

        /// <summary>A point from this transform's local space to world space.</summary>
        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 l_p = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, position);
            return m_parent == null ? l_p : m_parent.TransformPoint(l_p);
        }

        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

        /// <summary>A point from world space to this transform's local space.</summary>
        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 l_p = m_parent == null ? position : m_parent.InverseTransformPoint(position);
            return Divide(Quaternion.Inverse(m_localRotation) * (l_p - m_localPosition), m_localScale);
        }

        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }

        /// <summary>A direction from local to world space (rotation only).</summary>
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

        /// <summary>A vector from local to world space (rotation and scale).</summary>
        public Vector3 TransformVector(Vector3 vector) { return TransformPoint(vector) - TransformPoint(Vector3.zero); }

        public Vector3 InverseTransformVector(Vector3 vector) { return InverseTransformPoint(vector) - InverseTransformPoint(Vector3.zero); }

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(Vector3 translation) { position += TransformDirection(translation); }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        /// <summary>Rotates by Euler angles about the transform's own axes.</summary>
        public void Rotate(Vector3 eulers) { m_localRotation = m_localRotation * Quaternion.Euler(eulers); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        /// <summary>Rotates about a world-space point and axis.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion l_q = Quaternion.AngleAxis(angle, axis);
            position = point + l_q * (position - point);
            rotation = l_q * rotation;
        }

        public void LookAt(Transform target) { if (target != null) LookAt(target.position, Vector3.up); }

        public void LookAt(Transform target, Vector3 worldUp) { if (target != null) LookAt(target.position, worldUp); }

        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

        /// <summary>Turns the forward axis toward the point.</summary>
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 l_dir = worldPosition - position;
            if (l_dir.sqrMagnitude < 1e-12f) return;
            rotation = Quaternion.LookRotation(l_dir, worldUp);
        }

        internal static Vector3 Divide(Vector3 a_value, Vector3 a_by)
        {
            return new Vector3(a_by.x == 0 ? 0 : a_value.x / a_by.x, a_by.y == 0 ? 0 : a_value.y / a_by.y, a_by.z == 0 ? 0 : a_value.z / a_by.z);
        }
    }

    /// <summary>
    /// The Transform of a UI element. anchoredPosition(3D) is the local position here (there is no
    /// layout); the size and anchor values are kept as set.
    /// </summary>
    public class RectTransform : Transform
    {
        protected internal RectTransform() { }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }

        public Vector2 anchoredPosition
        {
            get { return new Vector2(m_localPosition.x, m_localPosition.y); }
            set { m_localPosition = new Vector3(value.x, value.y, m_localPosition.z); }
        }

        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>The rectangle in local space, from sizeDelta and pivot.</summary>
        public Rect rect
        {
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }

        internal void CopyRectFrom(RectTransform a_other)
        {
            sizeDelta = a_other.sizeDelta;
            anchorMin = a_other.anchorMin;
            anchorMax = a_other.anchorMax;
            pivot = a_other.pivot;
        }
    }

    /// <summary>Screen-to-UI conversions.</summary>
    public static class RectTransformUtility
    {
        /// <summary>
        /// The screen point in the rectangle's local space: with no camera (an overlay canvas) screen
        /// pixels are world units; with a camera the point is cast onto the rectangle's plane.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (rect == null) return false;
            Vector3 l_world;
            if (cam == null)
            {
                l_world = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            }
            else
            {
                Vector3 l_origin = cam.transform.position;
                Vector3 l_dir = cam.ScreenDirection(screenPoint);
                Vector3 l_normal = rect.rotation * Vector3.forward;
                float l_denominator = Vector3.Dot(l_dir, l_normal);
                if (Math.Abs(l_denominator) < 1e-6f) return false;
                float l_distance = Vector3.Dot(rect.position - l_origin, l_normal) / l_denominator;
                if (l_distance < 0) return false;
                l_world = l_origin + l_dir * l_distance;
            }
            Vector3 l_local = rect.InverseTransformPoint(l_world);
            localPoint = new Vector2(l_local.x, l_local.y);
            return true;
        }
    }
}
