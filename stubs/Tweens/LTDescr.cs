// Stand-in for LeanTween's LTDescr (LeanTween, a Unity tweening library, not available here):
// one running tween; LeanTween's hidden runner moves it on each frame with Time.deltaTime.
using System;

/// <summary>One LeanTween tween: from a start value to an end value over a time (linear), with its callbacks.</summary>
public class LTDescr
{
    internal enum Kind { Value, Move, Delayed }

    private static int s_NextId;

    internal Kind kind;
    internal UnityEngine.GameObject target;
    internal bool hasTarget;
    internal UnityEngine.Vector3 from;
    internal UnityEngine.Vector3 to;
    internal float time;
    internal float delay;
    internal float passed;
    internal bool started;
    internal Action<UnityEngine.Vector3> onUpdateVector3;
    internal Action onComplete;

    internal LTDescr(Kind kind, UnityEngine.GameObject target, float time)
    {
        this.kind = kind;
        this.target = target;
        hasTarget = !ReferenceEquals(target, null);
        this.time = time;
        id = ++s_NextId;
    }

    /// <summary>A number that tells this tween from the others.</summary>
    public int id { get; private set; }

    /// <summary>Calls onUpdate with the tween's value on each frame it runs (the last call gets the end value).</summary>
    public LTDescr setOnUpdate(Action<UnityEngine.Vector3> onUpdate)
    {
        onUpdateVector3 = onUpdate;
        return this;
    }

    /// <summary>Calls onComplete once the tween has reached its end.</summary>
    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    /// <summary>Waits this many seconds before the tween starts.</summary>
    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }
}
