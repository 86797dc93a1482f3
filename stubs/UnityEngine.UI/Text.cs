// Stand-in for Unity UI's Text (Unity's uGUI package, not available here): holds the text it is
// given; nothing is drawn.
namespace UnityEngine.UI
{
    /// <summary>A text label; holds its text.</summary>
    public class Text : MaskableGraphic
    {
        private string m_Text = string.Empty;

        /// <summary>The text shown; null is kept as an empty string, as Unity does.</summary>
        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value ?? string.Empty; }
        }
    }
}
