// Stand-in for Unity UI's Graphic and MaskableGraphic (Unity's uGUI package, not available
// here): hold the colour the game sets; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A UI element that would be drawn; holds its colour.</summary>
    public abstract class Graphic : UIBehaviour
    {
        private Color m_Color = Color.white;

        /// <summary>The tint the game set (white by default).</summary>
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
    }

    /// <summary>A Graphic that a mask could clip; no extra state here.</summary>
    public abstract class MaskableGraphic : Graphic
    {
    }
}
