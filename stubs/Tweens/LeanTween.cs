// Stand-in for LeanTween (a Unity tweening library, not available here): value, move and
// delayedCall tweens run from a hidden "~LeanTween" GameObject (kept across scene loads) whose
// Update moves them with Time.deltaTime; each reaches its end value at its time, calls its update
// callback with it and then its completion callback. Easing is linear, LeanTween's default.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Starts tweens; one instance, on a hidden GameObject made on first use, runs them all.</summary>
public class LeanTween : MonoBehaviour
{
    private static readonly List<LTDescr> s_Tweens = new List<LTDescr>();
    private static LeanTween s_Runner;

    /// <summary>Calls callback once, after delayTime seconds.</summary>
    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        var d = new LTDescr(LTDescr.Kind.Delayed, null, delayTime);
        d.onComplete = callback;
        return Add(d);
    }

    /// <summary>Moves gameObject's position to `to` over `time` seconds, from where it is when the tween starts.</summary>
    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        var d = new LTDescr(LTDescr.Kind.Move, gameObject, time);
        d.to = to;
        return Add(d);
    }

    /// <summary>Runs a Vector3 from `from` to `to` over `time` seconds; setOnUpdate receives it. Stops if gameObject is destroyed.</summary>
    public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time)
    {
        var d = new LTDescr(LTDescr.Kind.Value, gameObject, time);
        d.from = from;
        d.to = to;
        return Add(d);
    }

    private static LTDescr Add(LTDescr d)
    {
        if (s_Runner == null)
        {
            var go = new GameObject("~LeanTween");
            DontDestroyOnLoad(go);
            s_Runner = go.AddComponent<LeanTween>();
        }
        s_Tweens.Add(d);
        return d;
    }

    private void Update()
    {
        if (s_Runner != this) return;
        float dt = Time.deltaTime;
        // Tweens started by a callback wait for the next frame.
        foreach (LTDescr d in s_Tweens.ToArray())
        {
            if (d.hasTarget && d.target == null)
            {
                s_Tweens.Remove(d);
                continue;
            }
            try
            {
                Step(d, dt);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

    private static void Step(LTDescr d, float dt)
    {
        if (d.delay > 0f)
        {
            d.delay -= dt;
            if (d.delay > 0f) return;
            dt = -d.delay;
            d.delay = 0f;
        }
        if (!d.started)
        {
            d.started = true;
            if (d.kind == LTDescr.Kind.Move) d.from = d.target.transform.position;
        }
        d.passed += dt;
        bool done = d.passed >= d.time;
        float ratio = done || d.time <= 0f ? 1f : d.passed / d.time;
        Vector3 v = done ? d.to : Vector3.LerpUnclamped(d.from, d.to, ratio);
        if (done) s_Tweens.Remove(d);
        if (d.kind == LTDescr.Kind.Move) d.target.transform.position = v;
        if (d.kind != LTDescr.Kind.Delayed && d.onUpdateVector3 != null) d.onUpdateVector3(v);
        if (done && d.onComplete != null) d.onComplete();
    }
}
