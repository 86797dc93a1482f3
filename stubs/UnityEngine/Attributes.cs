// Stand-in for Unity's script attributes (Unity engine, not available here): SerializeField
// (JsonUtility serialises such private fields), HideInInspector (no effect here) and
// RequireComponent (AddComponent adds the required components first, as in Unity).
using System;

namespace UnityEngine
{
    /// <summary>Makes a private field serialised (JsonUtility reads and writes it).</summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>Hides a field in the inspector; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>Components that AddComponent adds first when this one is added.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;
        public Type m_Type2;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }

        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }

        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
}
