// Stand-in for NGUI's EventDelegate (NGUI, a Unity UI library, not available here): names a method
// on a MonoBehaviour and calls it by reflection, with parameters whose values are read when it
// runs (a Parameter(obj, field) reads that field or property of obj at that moment).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A call to a named method on a target MonoBehaviour (or to a C# callback), as NGUI's event lists hold.</summary>
public class EventDelegate
{
    /// <summary>A parameter-less callback.</summary>
    public delegate void Callback();

    /// <summary>One argument of the call: a fixed value, or a field/property of an object read at call time.</summary>
    public class Parameter
    {
        /// <summary>The object whose field is read (or the value itself if no field is named).</summary>
        public UnityEngine.Object obj;

        /// <summary>The name of the field or property read from obj.</summary>
        public string field;

        private object m_Value;

        /// <summary>An empty parameter (its value is null).</summary>
        public Parameter() { }

        /// <summary>A parameter reading obj's field or property `field` when the call runs.</summary>
        public Parameter(UnityEngine.Object obj, string field)
        {
            this.obj = obj;
            this.field = field;
        }

        /// <summary>A parameter with a fixed value.</summary>
        public Parameter(object value) { m_Value = value; }

        /// <summary>The value passed: the fixed value, else obj's named member read now, else obj.</summary>
        public object value
        {
            get
            {
                if (m_Value != null) return m_Value;
                if (ReferenceEquals(obj, null)) return null;
                if (string.IsNullOrEmpty(this.field)) return obj;
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                for (Type t = obj.GetType(); t != null; t = t.BaseType)
                {
                    PropertyInfo p = t.GetProperty(this.field, flags | BindingFlags.DeclaredOnly);
                    if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(obj);
                    FieldInfo f = t.GetField(this.field, flags | BindingFlags.DeclaredOnly);
                    if (f != null) return f.GetValue(obj);
                }
                throw new MissingMemberException(obj.GetType().Name, this.field);
            }
            set { m_Value = value; }
        }
    }

    private MonoBehaviour m_Target;
    private string m_MethodName;
    private MethodInfo m_Method;
    private Callback m_Callback;
    private Parameter[] m_Parameters = new Parameter[0];

    /// <summary>An empty delegate (not valid until given a target).</summary>
    public EventDelegate() { }

    /// <summary>A delegate calling a C# callback.</summary>
    public EventDelegate(Callback call) { m_Callback = call; }

    /// <summary>A delegate calling target's method methodName; `parameters` gets one slot per argument.</summary>
    public EventDelegate(MonoBehaviour target, string methodName)
    {
        m_Target = target;
        m_MethodName = methodName;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = ReferenceEquals(target, null) ? null : target.GetType(); t != null && m_Method == null; t = t.BaseType)
        {
            foreach (MethodInfo mi in t.GetMethods(flags))
            {
                if (mi.Name == methodName) { m_Method = mi; break; }
            }
        }
        if (m_Method == null) return;
        m_Parameters = new Parameter[m_Method.GetParameters().Length];
        for (int i = 0; i < m_Parameters.Length; i++) m_Parameters[i] = new Parameter();
    }

    /// <summary>The MonoBehaviour whose method is called.</summary>
    public MonoBehaviour target { get { return m_Target; } }

    /// <summary>The name of the method called.</summary>
    public string methodName { get { return m_MethodName; } }

    /// <summary>The call's arguments, one per parameter of the method; set their slots before it runs.</summary>
    public Parameter[] parameters { get { return m_Parameters; } }

    /// <summary>True if there is something to call.</summary>
    public bool isValid { get { return m_Callback != null || (m_Method != null && m_Target != null); } }

    /// <summary>Calls the method (or callback) with the parameters' current values; false if there was nothing to call.</summary>
    public bool Execute()
    {
        if (m_Callback != null) { m_Callback(); return true; }
        if (m_Method == null || m_Target == null) return false;
        ParameterInfo[] infos = m_Method.GetParameters();
        var args = new object[infos.Length];
        for (int i = 0; i < args.Length; i++)
        {
            object v = m_Parameters[i] == null ? null : m_Parameters[i].value;
            Type want = infos[i].ParameterType;
            if (v == null && want.IsValueType) v = Activator.CreateInstance(want);
            else if (v != null && !want.IsInstanceOfType(v) && v is IConvertible && typeof(IConvertible).IsAssignableFrom(want))
                v = Convert.ChangeType(v, want, System.Globalization.CultureInfo.InvariantCulture);
            args[i] = v;
        }
        try
        {
            m_Method.Invoke(m_Target, args);
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
        return true;
    }

    /// <summary>Runs every delegate in the list in order; an exception in one is logged (as NGUI does) and the rest still run.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del == null) continue;
            try
            {
                del.Execute();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    /// <summary>The target type and method, for logs.</summary>
    public override string ToString()
    {
        if (m_Callback != null) return m_Callback.Method.Name;
        return (ReferenceEquals(m_Target, null) ? "(none)" : m_Target.GetType().Name) + "/" + m_MethodName;
    }
}
