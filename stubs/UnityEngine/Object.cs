// Stand-in for UnityEngine.Object (Unity engine, not available here): the base of every engine
// object. It keeps the name, Unity's rule that a destroyed object compares equal to null,
// Instantiate (clones a GameObject with its components and children, or copies a plain asset),
// Destroy (deferred to the end of the frame, as in Unity), DestroyImmediate, DontDestroyOnLoad
// and FindObjectOfType(s).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

#pragma warning disable SYSLIB0050 // [Serializable] / [NonSerialized] are what Unity's serialiser reads

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. Once destroyed it compares equal to null and converts to false,
    /// as in Unity.
    /// </summary>
    public class Object
    {
        private static int s_nextInstanceID;

        private int m_instanceID = ++s_nextInstanceID;
        internal string m_name = "";
        internal bool m_destroyed;

        /// <summary>The object's name; a component shares its GameObject's name.</summary>
        public string name
        {
            get
            {
                if (this is Component l_comp && !ReferenceEquals(l_comp.m_gameObject, null)) return l_comp.m_gameObject.m_name;
                return m_name;
            }
            set
            {
                if (this is Component l_comp && !ReferenceEquals(l_comp.m_gameObject, null)) l_comp.m_gameObject.m_name = value;
                else m_name = value;
            }
        }

        /// <summary>A number unique to this object.</summary>
        public int GetInstanceID() { return m_instanceID; }

        public override int GetHashCode() { return m_instanceID; }

        public override bool Equals(object other)
        {
            Object l_other = other as Object;
            if (other != null && ReferenceEquals(l_other, null)) return false;
            return CompareBaseObjects(this, l_other);
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        private static bool CompareBaseObjects(Object a_lhs, Object a_rhs)
        {
            bool l_lhsNull = ReferenceEquals(a_lhs, null);
            bool l_rhsNull = ReferenceEquals(a_rhs, null);
            if (l_lhsNull && l_rhsNull) return true;
            if (l_rhsNull) return a_lhs.m_destroyed;
            if (l_lhsNull) return a_rhs.m_destroyed;
            return ReferenceEquals(a_lhs, a_rhs);
        }

        public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }

        /// <summary>True when the object exists and is not destroyed.</summary>
        public static implicit operator bool(Object exists) { return !CompareBaseObjects(exists, null); }

        // ---- Instantiate

        public static Object Instantiate(Object original) { return CloneObject(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return CloneObject(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return CloneObject(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return CloneObject(original, null, true, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return CloneObject(original, parent, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)CloneObject(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)CloneObject(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)CloneObject(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)CloneObject(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)CloneObject(original, parent, true, position, rotation); }

        // ---- Destroy

        /// <summary>Destroys the object at the end of the current frame (children too, for a GameObject).</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys the object at the end of the frame in which <paramref name="t"/> seconds have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.m_destroyed) return;
            EngineLoop.s_pendingDestroy.Add(new EngineLoop.PendingDestroy { m_object = obj, m_time = Time.s_time + Math.Max(0f, t) });
        }

        /// <summary>Destroys the object at once.</summary>
        public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }

        /// <summary>
        /// allowDestroyingAssets is ignored here, so this overload does exactly what the
        /// one-argument DestroyImmediate does. Unity refuses to destroy an asset unless this
        /// argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineLoop.DestroyNow(obj); }

        /// <summary>Keeps the object's root GameObject alive when a scene is loaded in Single mode.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject l_go = target as GameObject;
            if (ReferenceEquals(l_go, null) && target is Component l_comp) l_go = l_comp.m_gameObject;
            if (ReferenceEquals(l_go, null) || l_go.m_destroyed) return;
            // A GameObject that has a parent is not refused here; its whole root hierarchy is
            // moved instead. Unity only works on root GameObjects or on components of them, and
            // logs a warning for any other object.
            GameObject l_root = l_go.transform.root.gameObject;
            l_root.SetSceneRecursive(SceneManager.DontDestroyOnLoadHandle);
        }

        // ---- Find

        /// <summary>The first live object of the type on an active GameObject, or null.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (Object l_obj in FindAll(type)) return l_obj;
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        /// <summary>Every live object of the type on active GameObjects.</summary>
        public static Object[] FindObjectsOfType(Type type) { return new List<Object>(FindAll(type)).ToArray(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> l_list = new List<T>();
            foreach (Object l_obj in FindAll(typeof(T))) l_list.Add((T)l_obj);
            return l_list.ToArray();
        }

        private static IEnumerable<Object> FindAll(Type a_type)
        {
            foreach (GameObject l_go in EngineLoop.s_gameObjects.ToArray())
            {
                if (l_go.m_destroyed || !l_go.activeInHierarchy) continue;
                if (a_type.IsInstanceOfType(l_go)) { yield return l_go; continue; }
                foreach (Component l_comp in l_go.m_components.ToArray())
                    if (!l_comp.m_destroyed && a_type.IsInstanceOfType(l_comp)) yield return l_comp;
            }
        }

        // ---- cloning (internal)

        /// <summary>A memberwise copy with a new identity; used for assets and components.</summary>
        internal Object CloneShallow()
        {
            Object l_copy = (Object)MemberwiseClone();
            l_copy.m_instanceID = ++s_nextInstanceID;
            l_copy.m_destroyed = false;
            return l_copy;
        }

        private static Object CloneObject(Object a_original, Transform a_parent, bool a_worldSpace, Vector3? a_position, Quaternion? a_rotation)
        {
            if (ReferenceEquals(a_original, null) || a_original.m_destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");

            GameObject l_sourceGo = a_original as GameObject;
            if (ReferenceEquals(l_sourceGo, null) && a_original is Component l_sourceComp) l_sourceGo = l_sourceComp.m_gameObject;
            if (ReferenceEquals(l_sourceGo, null))
            {
                // An object with no GameObject behind it is copied member by member, so its
                // arrays, lists and other reference fields stay shared with the original. Unity's
                // Instantiate makes a serialised copy, which gives the clone its own arrays and
                // lists.
                Object l_copy = a_original.CloneShallow();
                l_copy.m_name = a_original.m_name + "(Clone)";
                return l_copy;
            }

            Dictionary<Object, Object> l_map = new Dictionary<Object, Object>();
            GameObject l_clone = CloneHierarchy(l_sourceGo, null, l_map);
            l_clone.m_name = l_sourceGo.m_name + "(Clone)";

            Transform l_src = l_sourceGo.transform;
            Transform l_dst = l_clone.transform;
            if (ReferenceEquals(a_parent, null))
            {
                l_dst.m_localPosition = l_src.position;
                l_dst.m_localRotation = l_src.rotation;
                l_dst.m_localScale = l_src.lossyScale;
            }
            else
            {
                if (a_worldSpace && a_position == null)
                {
                    Vector3 l_pos = l_src.position;
                    Quaternion l_rot = l_src.rotation;
                    Vector3 l_scale = l_src.lossyScale;
                    l_dst.m_localPosition = l_pos; l_dst.m_localRotation = l_rot; l_dst.m_localScale = l_scale;
                    l_dst.SetParentRaw(a_parent, true);
                }
                else
                {
                    l_dst.SetParentRaw(a_parent, false);
                }
            }
            if (a_position != null) l_dst.position = a_position.Value;
            if (a_rotation != null) l_dst.rotation = a_rotation.Value;

            foreach (KeyValuePair<Object, Object> l_pair in l_map)
                if (l_pair.Value is Component l_comp && !(l_comp is Transform)) FixReferences(l_comp, l_map);

            if (l_clone.activeInHierarchy) EngineLoop.OnBecameActive(l_clone);
            return l_map[a_original];
        }

        private static GameObject CloneHierarchy(GameObject a_source, Transform a_parent, Dictionary<Object, Object> a_map)
        {
            GameObject l_go = new GameObject(a_source.m_name, a_source.transform is RectTransform);
            a_map[a_source] = l_go;
            l_go.m_activeSelf = a_source.m_activeSelf;
            l_go.m_tag = a_source.m_tag;
            l_go.m_layer = a_source.m_layer;
            l_go.m_sceneHandle = SceneManager.CreationSceneHandle;

            Transform l_srcT = a_source.transform;
            Transform l_t = l_go.transform;
            a_map[l_srcT] = l_t;
            l_t.m_localPosition = l_srcT.m_localPosition;
            l_t.m_localRotation = l_srcT.m_localRotation;
            l_t.m_localScale = l_srcT.m_localScale;
            if (l_srcT is RectTransform l_srcRect) ((RectTransform)l_t).CopyRectFrom(l_srcRect);
            if (!ReferenceEquals(a_parent, null)) l_t.SetParentRaw(a_parent, false);

            foreach (Component l_comp in a_source.m_components.ToArray())
            {
                if (l_comp is Transform || l_comp.m_destroyed) continue;
                Component l_copy = (Component)l_comp.CloneShallow();
                l_copy.ResetClonedState();
                a_map[l_comp] = l_copy;
                l_go.AttachComponent(l_copy, false);
            }
            foreach (Transform l_child in l_srcT.m_children.ToArray())
                if (!l_child.gameObject.m_destroyed) CloneHierarchy(l_child.gameObject, l_t, a_map);
            return l_go;
        }

        /// <summary>
        /// Points the clone's references into the copied hierarchy. Serialised fields (public or
        /// [SerializeField]) also get their own arrays, lists and [Serializable] objects, as Unity's
        /// serialised copy does; other fields stay shallow copies.
        /// </summary>
        private static void FixReferences(Component a_comp, Dictionary<Object, Object> a_map)
        {
            for (Type l_type = a_comp.GetType(); l_type != null && l_type != typeof(MonoBehaviour) && l_type != typeof(Behaviour) && l_type != typeof(Component); l_type = l_type.BaseType)
            {
                foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (l_field.IsInitOnly || l_field.IsLiteral || l_field.FieldType.IsPrimitive || l_field.FieldType == typeof(string)) continue;
                    object l_value = l_field.GetValue(a_comp);
                    // Fields that are not serialised keep the original's value here; only an
                    // object reference found in the map is redirected to its copy. Unity's
                    // Instantiate copies only serialised data, so such fields on the clone keep
                    // their initial values.
                    object l_mapped = IsSerialized(l_field) ? CopyValue(l_value, a_map, 0)
                        : l_value is Object l_obj && a_map.TryGetValue(l_obj, out Object l_to) ? l_to : l_value;
                    if (!ReferenceEquals(l_mapped, l_value)) l_field.SetValue(a_comp, l_mapped);
                }
            }
        }

        private static bool IsSerialized(FieldInfo a_field)
        {
            return (a_field.IsPublic || a_field.IsDefined(typeof(SerializeField), true)) && !a_field.IsNotSerialized;
        }

        private static object CopyValue(object a_value, Dictionary<Object, Object> a_map, int a_depth)
        {
            if (a_value == null || a_depth > 10) return a_value;
            if (a_value is Object l_obj) return a_map.TryGetValue(l_obj, out Object l_to) ? l_to : a_value;
            Type l_type = a_value.GetType();
            if (l_type.IsPrimitive || l_type.IsEnum || a_value is string || a_value is Delegate) return a_value;
            if (a_value is Array l_array && l_array.Rank == 1)
            {
                Array l_copy = (Array)l_array.Clone();
                for (int i = 0; i < l_copy.Length; i++) l_copy.SetValue(CopyValue(l_copy.GetValue(i), a_map, a_depth + 1), i);
                return l_copy;
            }
            if (l_type.IsGenericType && l_type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList l_source = (IList)a_value;
                IList l_copy = (IList)Activator.CreateInstance(l_type, l_source.Count);
                foreach (object l_item in l_source) l_copy.Add(CopyValue(l_item, a_map, a_depth + 1));
                return l_copy;
            }
            // Value types fail this test and fall through unchanged. A serialised struct therefore
            // keeps sharing any array or list it holds, and its object references are not
            // redirected, while Unity copies a [Serializable] struct field by field. Collections
            // other than arrays and List<T>, such as a dictionary, are shared in the same way.
            // Unity does not serialise them, so it leaves the clone's field at its initial value.
            if (!l_type.IsValueType && (l_type.Attributes & TypeAttributes.Serializable) != 0 && l_type.Namespace != "System" && !l_type.IsArray
                && l_type.GetConstructor(Type.EmptyTypes) != null && !(a_value is IEnumerable))
            {
                object l_copy = Activator.CreateInstance(l_type);
                for (Type t = l_type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo l_field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (l_field.IsLiteral) continue;
                        object l_fieldValue = l_field.GetValue(a_value);
                        l_field.SetValue(l_copy, IsSerialized(l_field) ? CopyValue(l_fieldValue, a_map, a_depth + 1) : l_fieldValue);
                    }
                return l_copy;
            }
            return a_value;
        }
    }
}
