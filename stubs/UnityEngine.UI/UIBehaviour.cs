// Stand-in for Unity UI's UIBehaviour (Unity's uGUI package, not available here): the base of
// the UI components; it adds nothing to MonoBehaviour.
namespace UnityEngine.EventSystems
{
    /// <summary>Base of Unity UI components; here only a MonoBehaviour.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}
