// Stand-in for Unity UI's Image and RawImage (Unity's uGUI package, not available here): hold
// the sprite, fill amount and texture the game sets; nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>Shows a sprite; holds the sprite and the fill amount (clamped to 0..1 as Unity does).</summary>
    public class Image : MaskableGraphic
    {
        private float m_FillAmount = 1f;

        /// <summary>The sprite shown.</summary>
        public Sprite sprite { get; set; }

        /// <summary>How much of the image is filled, 0..1.</summary>
        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    /// <summary>Shows a texture; holds it.</summary>
    public class RawImage : MaskableGraphic
    {
        /// <summary>The texture shown.</summary>
        public Texture texture { get; set; }
    }
}
