using UnityEngine;

/// <summary>
/// Marker of the scene object (tagged "AvatarController") that holds the players' avatars; the
/// players and stumps find it by its tag when they set up their animators.
/// </summary>
public class CAvatarController : MonoBehaviour
{
}
