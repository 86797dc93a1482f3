// Stand-in for UnityEngine.Component and UnityEngine.Behaviour (Unity engine, not available here):
// a component is attached to one GameObject and forwards the component look-ups to it; a Behaviour
// adds the enabled flag (a MonoBehaviour gets OnEnable/OnDisable when it changes).
using System;

namespace UnityEngine
{
    /// <summary>Something attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject m_gameObject;

        /// <summary>The GameObject this component is attached to.</summary>
        public GameObject gameObject { get { return m_gameObject; } }

        /// <summary>The Transform of the GameObject.</summary>
        public Transform transform { get { return ReferenceEquals(m_gameObject, null) ? null : m_gameObject.m_transform; } }

        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return m_gameObject.GetComponents(type); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type, bool includeInactive = false) { return m_gameObject.GetComponentInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInParent<T>(includeInactive); }

        /// <summary>Calls the named method on every MonoBehaviour of this GameObject.</summary>
        public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { m_gameObject.SendMessage(methodName, value); }

        /// <summary>Called when the component joins a GameObject (engine lists register here).</summary>
        internal virtual void OnAttached() { }

        /// <summary>Called when the component is destroyed.</summary>
        internal virtual void OnDetached() { }

        /// <summary>Clears engine state copied by Instantiate's memberwise copy.</summary>
        internal virtual void ResetClonedState() { }
    }

    /// <summary>A component that can be enabled and disabled.</summary>
    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        /// <summary>Whether the behaviour is enabled; a MonoBehaviour gets OnEnable/OnDisable when this changes on an active object.</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                OnEnabledChanged();
            }
        }

        /// <summary>True when enabled and its GameObject is active in the hierarchy.</summary>
        public bool isActiveAndEnabled
        {
            get { return m_enabled && !m_destroyed && !ReferenceEquals(m_gameObject, null) && m_gameObject.activeInHierarchy; }
        }

        internal virtual void OnEnabledChanged() { }
    }
}
