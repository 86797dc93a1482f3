// Stand-in for NGUI's UIRect, UIWidget, UIBasicSprite, UISprite, UI2DSprite, UITexture, UILabel
// and UIPanel (NGUI, a Unity UI library, not available here): they hold what the game sets
// (colour, depth, size, sprite, texture, text); nothing is drawn.
using UnityEngine;

/// <summary>Base of NGUI's widgets and panels.</summary>
public abstract class UIRect : MonoBehaviour
{
}

/// <summary>A drawable NGUI element; holds its colour, depth and size (100 x 100 by default, as NGUI).</summary>
public class UIWidget : UIRect
{
    private int m_Width = 100;
    private int m_Height = 100;

    /// <summary>The tint (white by default).</summary>
    public Color color { get; set; } = Color.white;

    /// <summary>The draw order among widgets.</summary>
    public int depth { get; set; }

    /// <summary>Width in pixels (at least 2, as NGUI keeps it).</summary>
    public int width { get { return m_Width; } set { m_Width = Mathf.Max(2, value); } }

    /// <summary>Height in pixels (at least 2, as NGUI keeps it).</summary>
    public int height { get { return m_Height; } set { m_Height = Mathf.Max(2, value); } }
}

/// <summary>Base of NGUI's sprite-like widgets.</summary>
public abstract class UIBasicSprite : UIWidget
{
}

/// <summary>A sprite from an atlas, by name.</summary>
public class UISprite : UIBasicSprite
{
    /// <summary>The atlas sprite's name.</summary>
    public string spriteName { get; set; }
}

/// <summary>A widget showing a Unity Sprite.</summary>
public class UI2DSprite : UIBasicSprite
{
    /// <summary>The sprite shown.</summary>
    public Sprite sprite2D { get; set; }
}

/// <summary>A widget showing a texture.</summary>
public class UITexture : UIBasicSprite
{
    /// <summary>The texture shown.</summary>
    public Texture mainTexture { get; set; }
}

/// <summary>A text widget; holds its text.</summary>
public class UILabel : UIWidget
{
    private string m_Text = string.Empty;

    /// <summary>The text shown; null is kept as "" as NGUI does.</summary>
    public string text
    {
        get { return m_Text; }
        set { m_Text = value ?? string.Empty; }
    }
}

/// <summary>A panel that would draw the widgets under it.</summary>
public class UIPanel : UIRect
{
    /// <summary>Would rebuild the panel's draw calls; nothing is drawn here, so it does nothing.</summary>
    public void Refresh()
    {
    }
}
