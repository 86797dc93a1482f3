// Stand-in for NGUI's UITweener and TweenScale (NGUI, a Unity UI library, not available here): a
// tween runs while its component is enabled, moving linearly from `from` to `to` over `duration`
// seconds (after `delay`) with Time.deltaTime; Once stops at `to`, disables itself and runs
// onFinished; Loop starts over; PingPong goes back and forth.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of NGUI's tweens: keeps a factor 0..1 moving with time and hands it to the tween.</summary>
public abstract class UITweener : MonoBehaviour
{
    /// <summary>What happens at the end.</summary>
    public enum Style { Once, Loop, PingPong }

    private float m_Factor;
    private float m_Direction = 1f;
    private float m_DelayLeft;
    private bool m_Started;

    /// <summary>The tween running onFinished.</summary>
    public static UITweener current;

    /// <summary>What happens at the end (Once by default).</summary>
    public Style style = Style.Once;

    /// <summary>Seconds from start to end; 0 makes the tween jump to its end.</summary>
    public float duration = 1f;

    /// <summary>Seconds to wait before moving.</summary>
    public float delay;

    /// <summary>What runs when a Once tween ends.</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    /// <summary>How far along the tween is, 0..1.</summary>
    public float tweenFactor { get { return m_Factor; } set { m_Factor = Mathf.Clamp01(value); } }

    /// <summary>Moves the tween on by this frame's time (its first frame only applies the start).</summary>
    protected virtual void Update()
    {
        if (!m_Started)
        {
            m_Started = true;
            m_DelayLeft = delay;
            Sample(m_Factor, false);
            return;
        }
        float dt = Time.deltaTime;
        if (m_DelayLeft > 0f)
        {
            m_DelayLeft -= dt;
            if (m_DelayLeft > 0f) return;
            dt = -m_DelayLeft;
            m_DelayLeft = 0f;
        }
        m_Factor += duration > 0f ? m_Direction * dt / duration : m_Direction;
        if (style == Style.Loop)
        {
            if (m_Factor > 1f) m_Factor -= Mathf.Floor(m_Factor);
        }
        else if (style == Style.PingPong)
        {
            if (m_Factor > 1f) { m_Factor = Mathf.Clamp01(2f - m_Factor); m_Direction = -1f; }
            else if (m_Factor < 0f) { m_Factor = Mathf.Clamp01(-m_Factor); m_Direction = 1f; }
        }
        bool finished = style == Style.Once && m_Factor >= 1f;
        m_Factor = Mathf.Clamp01(m_Factor);
        Sample(m_Factor, finished);
        if (!finished) return;
        enabled = false;
        m_Started = false;
        UITweener prev = current;
        current = this;
        try { EventDelegate.Execute(onFinished); }
        finally { current = prev; }
    }

    /// <summary>Applies the tween at factor (0 = from, 1 = to).</summary>
    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(factor, isFinished);
    }

    /// <summary>Sets the tweened value for factor.</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);
}

/// <summary>Tweens the transform's local scale from `from` to `to`.</summary>
public class TweenScale : UITweener
{
    /// <summary>Scale at the start.</summary>
    public Vector3 from = Vector3.one;

    /// <summary>Scale at the end.</summary>
    public Vector3 to = Vector3.one;

    /// <summary>The current local scale.</summary>
    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    /// <summary>Sets the scale between from and to.</summary>
    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from * (1f - factor) + to * factor;
    }
}
