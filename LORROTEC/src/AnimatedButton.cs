using UnityEngine;

/// <summary>
/// A button that animates an object when pressed.
/// </summary>
public class AnimatedButton : MonoBehaviour
{
    /// <summary>The object the button animates; null for none.</summary>
    public GameObject tweenTarget;
}
