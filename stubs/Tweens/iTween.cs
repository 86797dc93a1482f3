// Stand-in for iTween (a Unity tweening library, not available here): MoveTo adds an iTween
// component to the target that moves its position over "time" seconds (after "delay") with
// Time.deltaTime, then removes itself and sends "oncomplete" to "oncompletetarget" (the target
// by default), as SendMessage would. Keys are read case-insensitively.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A running iTween MoveTo on its GameObject; the static members start one.</summary>
public class iTween : MonoBehaviour
{
    /// <summary>Easing curves; iTween's default is easeOutExpo.</summary>
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeOutExpo,
        linear,
    }

    private Hashtable m_Args;
    private float m_Time = 1f;
    private float m_Delay;
    private float m_Passed;
    private bool m_Started;
    private bool m_Done;
    private bool m_IsLocal;
    private EaseType m_Ease = EaseType.easeOutExpo;
    private Vector3 m_From;
    private Vector3 m_To;

    /// <summary>Makes a Hashtable from key, value, key, value... pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0) throw new ArgumentException("iTween.Hash needs an even number of arguments (key, value pairs)");
        var h = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    /// <summary>
    /// Moves target to "position" (or to "x"/"y"/"z"), local if "islocal", over "time" seconds
    /// (or at "speed" units a second) after "delay", eased by "easetype"; calls "onstart",
    /// "onupdate" and "oncomplete" (with their "...target" and "...params").
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        if (target == null) throw new ArgumentNullException(nameof(target));
        var clean = new Hashtable(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry e in args) clean[e.Key.ToString()] = e.Value;
        var tween = target.AddComponent<iTween>();
        tween.m_Args = clean;
        if (clean.ContainsKey("time")) tween.m_Time = ToFloat(clean["time"]);
        if (clean.ContainsKey("delay")) tween.m_Delay = ToFloat(clean["delay"]);
        if (clean.ContainsKey("islocal")) tween.m_IsLocal = (bool)clean["islocal"];
        object ease = clean["easetype"];
        if (ease is EaseType) tween.m_Ease = (EaseType)ease;
        else if (ease is string) tween.m_Ease = (EaseType)Enum.Parse(typeof(EaseType), (string)ease, true);
    }

    private static float ToFloat(object o)
    {
        return Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture);
    }

    private Vector3 Current
    {
        get { return m_IsLocal ? transform.localPosition : transform.position; }
        set { if (m_IsLocal) transform.localPosition = value; else transform.position = value; }
    }

    private void Update()
    {
        if (m_Done || m_Args == null) return;
        float dt = Time.deltaTime;
        if (m_Delay > 0f)
        {
            m_Delay -= dt;
            if (m_Delay > 0f) return;
            dt = -m_Delay;
            m_Delay = 0f;
        }
        if (!m_Started)
        {
            m_Started = true;
            m_From = Current;
            m_To = m_Args.ContainsKey("position") ? ToVector(m_Args["position"]) : m_From;
            if (m_Args.ContainsKey("x")) m_To.x = ToFloat(m_Args["x"]);
            if (m_Args.ContainsKey("y")) m_To.y = ToFloat(m_Args["y"]);
            if (m_Args.ContainsKey("z")) m_To.z = ToFloat(m_Args["z"]);
            if (m_Args.ContainsKey("speed")) m_Time = Vector3.Distance(m_From, m_To) / ToFloat(m_Args["speed"]);
            Callback("onstart");
        }
        m_Passed += dt;
        bool done = m_Passed >= m_Time;
        Current = done ? m_To : Vector3.LerpUnclamped(m_From, m_To, Ease(m_Ease, m_Passed / m_Time));
        Callback("onupdate");
        if (!done) return;
        m_Done = true;
        Destroy(this);
        Callback("oncomplete");
    }

    private Vector3 ToVector(object o)
    {
        if (o is Transform) return m_IsLocal ? ((Transform)o).localPosition : ((Transform)o).position;
        return (Vector3)o;
    }

    private static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return t * (2f - t);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            default: return t;
        }
    }

    // Sends the method named by args[key] to args[key + "target"] (this GameObject by default),
    // with args[key + "params"], as SendMessage does; a delegate is called directly.
    private void Callback(string key)
    {
        object method = m_Args[key];
        if (method == null) return;
        object param = m_Args[key + "params"];
        if (method is Action) { ((Action)method)(); return; }
        if (method is Action<object>) { ((Action<object>)method)(param); return; }
        GameObject to = m_Args[key + "target"] as GameObject ?? gameObject;
        if (to != null) to.SendMessage(method.ToString(), param);
    }
}
