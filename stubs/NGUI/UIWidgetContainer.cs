// Stand-in for NGUI's UIWidgetContainer, UIButtonColor, UIButton, UIToggle, UIProgressBar,
// UIScrollBar and UIInput (NGUI, a Unity UI library, not available here): they hold what the game
// sets; the event lists (UIButton.onClick, UIToggle.onChange) run through EventDelegate.Execute.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of NGUI's controls that sit on widgets.</summary>
public abstract class UIWidgetContainer : MonoBehaviour
{
}

/// <summary>Tints its target widget by state; holds the colours for each state.</summary>
public class UIButtonColor : UIWidgetContainer
{
    private GameObject m_TweenTarget;
    private bool m_TweenTargetSet;
    private Color? m_DefaultColor;

    /// <summary>Colour when hovered (NGUI's default).</summary>
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);

    /// <summary>Colour when pressed (NGUI's default).</summary>
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);

    /// <summary>Colour when disabled.</summary>
    public Color disabledColor = Color.grey;

    /// <summary>The object whose widget is tinted: this GameObject until the game sets another (or null for none).</summary>
    public GameObject tweenTarget
    {
        get { return m_TweenTargetSet ? m_TweenTarget : gameObject; }
        set { m_TweenTarget = value; m_TweenTargetSet = true; }
    }

    /// <summary>Colour in the normal state: the target widget's colour until set.</summary>
    public Color defaultColor
    {
        get
        {
            if (m_DefaultColor.HasValue) return m_DefaultColor.Value;
            UIWidget w = TargetWidget;
            return w != null ? w.color : Color.white;
        }
        set { m_DefaultColor = value; }
    }

    /// <summary>Sets the normal colour and puts it on the target widget at once.</summary>
    public Color SetDefaultColorImmediately
    {
        get { return defaultColor; }
        set
        {
            defaultColor = value;
            UIWidget w = TargetWidget;
            if (w != null) w.color = value;
        }
    }

    internal UIWidget TargetWidget
    {
        get
        {
            GameObject go = tweenTarget;
            return go == null ? null : go.GetComponent<UIWidget>();
        }
    }
}

/// <summary>A button: onClick runs when it is clicked (UICamera's OnClick message) while enabled.</summary>
public class UIButton : UIButtonColor
{
    private string m_NormalSprite;

    /// <summary>What a click runs.</summary>
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>The sprite name in the normal state; setting it also sets the target UISprite's name.</summary>
    public string normalSprite
    {
        get
        {
            if (m_NormalSprite != null) return m_NormalSprite;
            GameObject go = tweenTarget;
            UISprite s = go == null ? null : go.GetComponent<UISprite>();
            return s != null ? s.spriteName : null;
        }
        set
        {
            m_NormalSprite = value;
            GameObject go = tweenTarget;
            UISprite s = go == null ? null : go.GetComponent<UISprite>();
            if (s != null) s.spriteName = value;
        }
    }

    /// <summary>NGUI's click message: runs onClick if the button is enabled.</summary>
    protected virtual void OnClick()
    {
        if (isActiveAndEnabled) EventDelegate.Execute(onClick);
    }
}

/// <summary>An on/off switch; a change of value runs onChange. Toggles of one non-zero group turn each other off.</summary>
public class UIToggle : UIWidgetContainer
{
    private static readonly List<UIToggle> s_All = new List<UIToggle>();
    private bool m_Value;

    /// <summary>The toggle whose onChange is running.</summary>
    public static UIToggle current;

    /// <summary>Group number; 0 for none.</summary>
    public int group;

    /// <summary>Whether a grouped toggle may be turned off with none on.</summary>
    public bool optionCanBeNone;

    /// <summary>What a change of value runs.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>Whether the toggle is on. Turning a grouped toggle off directly is ignored unless optionCanBeNone.</summary>
    public bool value
    {
        get { return m_Value; }
        set { if (group == 0 || value || optionCanBeNone) Set(value); }
    }

    private void Set(bool state)
    {
        if (m_Value == state) return;
        if (!s_All.Contains(this)) s_All.Add(this);
        if (state && group != 0)
        {
            s_All.RemoveAll(t => t == null);
            foreach (UIToggle other in s_All.ToArray())
            {
                if (other != this && other.group == group && other.m_Value) other.Set(false);
            }
        }
        m_Value = state;
        UIToggle prev = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = prev; }
    }
}

/// <summary>A progress bar; holds its value, kept within 0..1.</summary>
public class UIProgressBar : UIWidgetContainer
{
    private float m_Value = 1f;

    /// <summary>The fill, 0..1 (1 by default, as NGUI).</summary>
    public float value
    {
        get { return m_Value; }
        set { m_Value = Mathf.Clamp01(value); }
    }
}

/// <summary>A scroll bar; its value is the scroll position, 0..1.</summary>
public class UIScrollBar : UIProgressBar
{
}

/// <summary>A text input field; holds its text.</summary>
public class UIInput : MonoBehaviour
{
    private string m_Value = string.Empty;

    /// <summary>The text typed; null is kept as "".</summary>
    public string value
    {
        get { return m_Value; }
        set { m_Value = value ?? string.Empty; }
    }
}
