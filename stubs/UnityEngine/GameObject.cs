// Stand-in for UnityEngine.GameObject (Unity engine, not available here): an object in the scene
// holding a Transform and components. AddComponent runs Awake and OnEnable at once when the object
// is active (deferred until it becomes active otherwise); SetActive sends OnEnable/OnDisable down the
// hierarchy and stops the coroutines of deactivated behaviours; Find / FindWithTag search the live,
// active objects. Also PrimitiveType, for CreatePrimitive.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The primitive shapes CreatePrimitive can make.</summary>
    public enum PrimitiveType
    {
        Sphere = 0,
        Capsule = 1,
        Cylinder = 2,
        Cube = 3,
        Plane = 4,
        Quad = 5,
    }

    /// <summary>An object in the scene: a Transform, components, a tag, a layer and an active flag.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal string m_tag = "Untagged";
        internal int m_layer;
        internal int m_sceneHandle;
        internal bool m_isAsset;
        internal bool m_destroying;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            if (components == null) return;
            foreach (Type l_type in components) AddComponent(l_type);
        }

        internal GameObject(string a_name, bool a_rectTransform)
        {
            m_name = a_name ?? "";
            m_transform = a_rectTransform ? new RectTransform() : new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            m_sceneHandle = SceneManager.CreationSceneHandle;
            EngineLoop.s_gameObjects.Add(this);
        }

        /// <summary>This object (Unity gives GameObject a gameObject property too).</summary>
        public GameObject gameObject { get { return this; } }

        /// <summary>The object's Transform (a RectTransform on UI objects).</summary>
        public Transform transform { get { return m_transform; } }

        public string tag { get { return m_tag; } set { m_tag = value ?? "Untagged"; } }

        public int layer { get { return m_layer; } set { m_layer = value; } }

        /// <summary>The object's own active flag.</summary>
        public bool activeSelf { get { return m_activeSelf; } }

        /// <summary>True when the object and all its parents are active.</summary>
        public bool activeInHierarchy
        {
            get
            {
                for (Transform l_t = m_transform; l_t != null; l_t = l_t.m_parent)
                    if (!l_t.m_gameObject.m_activeSelf) return false;
                return true;
            }
        }

        /// <summary>Old name for activeInHierarchy / SetActive.</summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        /// <summary>The scene the object is in.</summary>
        public Scene scene { get { return new Scene(transform.root.gameObject.m_sceneHandle); } }

        public bool CompareTag(string tag) { return m_tag == tag; }

        /// <summary>Activates or deactivates the object, with OnEnable/OnDisable down its hierarchy.</summary>
        public void SetActive(bool value)
        {
            if (m_destroyed || m_activeSelf == value) return;
            bool l_was = activeInHierarchy;
            m_activeSelf = value;
            bool l_now = activeInHierarchy;
            if (l_was == l_now) return;
            if (l_now) EngineLoop.OnBecameActive(this);
            else EngineLoop.OnBecameInactive(this);
        }

        // ---- components

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds a component (and those its [RequireComponent] asks for); Awake/OnEnable run now if the object is active.</summary>
        public Component AddComponent(Type componentType)
        {
            if (componentType == null) throw new ArgumentNullException(nameof(componentType));
            if (m_destroyed) throw new InvalidOperationException("AddComponent on a destroyed GameObject '" + m_name + "'.");
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.IsInterface)
            {
                Debug.LogError("AddComponent: '" + componentType.Name + "' is not a component type that can be added.");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(m_transform is RectTransform)) ReplaceTransform(new RectTransform());
                return componentType.IsInstanceOfType(m_transform) ? m_transform : null;
            }
            foreach (RequireComponent l_req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type l_type in new[] { l_req.m_Type0, l_req.m_Type1, l_req.m_Type2 })
                    if (l_type != null && GetComponent(l_type) == null) AddComponent(l_type);

            Component l_comp;
            try
            {
                l_comp = (Component)Activator.CreateInstance(componentType, true);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            AttachComponent(l_comp, true);
            return l_comp;
        }

        internal void AttachComponent(Component a_comp, bool a_sendMessages)
        {
            a_comp.m_gameObject = this;
            m_components.Add(a_comp);
            a_comp.OnAttached();
            if (a_comp is MonoBehaviour l_mb && !m_isAsset)
            {
                EngineLoop.s_behaviours.Add(l_mb);
                if (a_sendMessages && activeInHierarchy) EngineLoop.AwakeAndEnable(l_mb);
            }
        }

        private void ReplaceTransform(Transform a_new)
        {
            Transform l_old = m_transform;
            a_new.m_gameObject = this;
            a_new.m_localPosition = l_old.m_localPosition;
            a_new.m_localRotation = l_old.m_localRotation;
            a_new.m_localScale = l_old.m_localScale;
            a_new.m_parent = l_old.m_parent;
            if (l_old.m_parent != null) l_old.m_parent.m_children[l_old.m_parent.m_children.IndexOf(l_old)] = a_new;
            foreach (Transform l_child in l_old.m_children) { l_child.m_parent = a_new; a_new.m_children.Add(l_child); }
            l_old.m_children.Clear();
            m_components[m_components.IndexOf(l_old)] = a_new;
            m_transform = a_new;
            l_old.m_destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (Component l_comp in m_components)
                if (l_comp is T l_found) return l_found;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component l_comp in m_components)
                if (type.IsInstanceOfType(l_comp)) return l_comp;
            return null;
        }

        /// <summary>The first component whose class is named <paramref name="type"/>.</summary>
        public Component GetComponent(string type)
        {
            foreach (Component l_comp in m_components)
                for (Type l_t = l_comp.GetType(); l_t != null; l_t = l_t.BaseType)
                    if (l_t.Name == type || l_t.FullName == type) return l_comp;
            return null;
        }

        public T[] GetComponents<T>() { return m_components.OfType<T>().ToArray(); }

        public Component[] GetComponents(Type type) { return m_components.Where(c => type.IsInstanceOfType(c)).ToArray(); }

        /// <summary>The first T on this object or its children (depth first), active ones only unless asked.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            foreach (GameObject l_go in Descendants(this, includeInactive))
            {
                T l_found = l_go.GetComponent<T>();
                if (l_found != null) return l_found;
            }
            return default(T);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            foreach (GameObject l_go in Descendants(this, includeInactive))
            {
                Component l_found = l_go.GetComponent(type);
                if (l_found != null) return l_found;
            }
            return null;
        }

        /// <summary>Every T on this object and its children, active ones only unless asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> l_list = new List<T>();
            foreach (GameObject l_go in Descendants(this, includeInactive)) l_list.AddRange(l_go.m_components.OfType<T>());
            return l_list.ToArray();
        }

        /// <summary>The first T on this object or its parents, skipping inactive objects.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform l_t = m_transform; l_t != null; l_t = l_t.m_parent)
            {
                if (!l_t.m_gameObject.activeInHierarchy) continue;
                T l_found = l_t.m_gameObject.GetComponent<T>();
                if (l_found != null) return l_found;
            }
            return default(T);
        }

        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<T> l_list = new List<T>();
            for (Transform l_t = m_transform; l_t != null; l_t = l_t.m_parent)
                if (includeInactive || l_t.m_gameObject.activeInHierarchy) l_list.AddRange(l_t.m_gameObject.m_components.OfType<T>());
            return l_list.ToArray();
        }

        internal static IEnumerable<GameObject> Descendants(GameObject a_root, bool a_includeInactive)
        {
            if (!a_includeInactive && !a_root.activeInHierarchy) yield break;
            yield return a_root;
            foreach (Transform l_child in a_root.m_transform.m_children.ToArray())
            {
                if (!a_includeInactive && !l_child.m_gameObject.m_activeSelf) continue;
                foreach (GameObject l_go in Descendants(l_child.m_gameObject, a_includeInactive)) yield return l_go;
            }
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            bool l_received = false;
            foreach (MonoBehaviour l_mb in m_components.OfType<MonoBehaviour>().ToArray())
            {
                System.Reflection.MethodInfo l_method = Messages.Find(l_mb.GetType(), methodName, 1) ?? Messages.Find(l_mb.GetType(), methodName, 0);
                if (l_method == null) continue;
                l_received = true;
                Messages.Invoke(l_mb, l_method, l_method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!l_received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- the look-ups the game calls on GameObject

        /// <summary>The first descendant (at any depth, active or not) with the given name, or null.</summary>
        public GameObject FindInChildren(string a_name)
        {
            foreach (GameObject l_go in Descendants(this, true))
                if (l_go != this && l_go.m_name == a_name) return l_go;
            return null;
        }

        /// <summary>The first T in this object's hierarchy (active or not) on an object with the given name.</summary>
        public T FindComponentsInChildren<T>(string a_name)
        {
            foreach (GameObject l_go in Descendants(this, true))
            {
                if (l_go.m_name != a_name) continue;
                T l_found = l_go.GetComponent<T>();
                if (l_found != null) return l_found;
            }
            return default(T);
        }

        // ---- static look-ups

        /// <summary>An active object by name, or by a path like "Parent/Child" ("/Root/Child" for a root).</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool l_fromRoot = name.StartsWith("/", StringComparison.Ordinal);
            string[] l_parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (l_parts.Length == 0) return null;
            foreach (GameObject l_go in EngineLoop.s_gameObjects.ToArray())
            {
                if (l_go.m_destroyed || l_go.m_name != l_parts[l_parts.Length - 1] || !l_go.activeInHierarchy) continue;
                Transform l_t = l_go.m_transform;
                bool l_ok = true;
                for (int i = l_parts.Length - 2; i >= 0 && l_ok; i--)
                {
                    l_t = l_t.m_parent;
                    l_ok = l_t != null && l_t.m_gameObject.m_name == l_parts[i];
                }
                if (l_ok && l_fromRoot && l_t.m_parent != null) l_ok = false;
                if (l_ok) return l_go;
            }
            return null;
        }

        /// <summary>The first active object with the tag, or null.</summary>
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject l_go in EngineLoop.s_gameObjects.ToArray())
                if (!l_go.m_destroyed && l_go.m_tag == tag && l_go.activeInHierarchy) return l_go;
            return null;
        }

        /// <summary>Every active object with the tag.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.s_gameObjects.Where(go => !go.m_destroyed && go.m_tag == tag && go.activeInHierarchy).ToArray();
        }

        /// <summary>A new object with a renderer and a collider, named after the shape.</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject l_go = new GameObject(type.ToString());
            l_go.AddComponent<MeshRenderer>();
            if (type == PrimitiveType.Sphere) l_go.AddComponent<SphereCollider>();
            else l_go.AddComponent<BoxCollider>();
            return l_go;
        }

        // ---- internal

        internal void SetSceneRecursive(int a_handle)
        {
            m_sceneHandle = a_handle;
            foreach (Transform l_child in m_transform.m_children) l_child.m_gameObject.SetSceneRecursive(a_handle);
        }

        /// <summary>Takes the object and its children out of the scene: they become an asset (a prefab) that gets no messages.</summary>
        internal void MarkAsAsset()
        {
            foreach (GameObject l_go in Descendants(this, true).ToArray())
            {
                if (l_go.m_isAsset) continue;
                l_go.m_isAsset = true;
                EngineLoop.s_gameObjects.Remove(l_go);
                foreach (Component l_comp in l_go.m_components)
                {
                    if (!(l_comp is MonoBehaviour l_mb)) continue;
                    EngineLoop.s_behaviours.Remove(l_mb);
                    EngineLoop.s_pendingStart.Remove(l_mb);
                    l_mb.StopAllCoroutines();
                    l_mb.CancelInvoke();
                }
            }
        }
    }
}
