using UnityEngine;

/// <summary>
/// The root of a loaded stadium scene: it hands itself to the module handler when it wakes and
/// takes itself back when it goes.
/// </summary>
public class CStadiumControl : MonoBehaviour
{
    private void Start()
    {
        if (CGameModuleHandler.Instance != null)
        {
            CGameModuleHandler.Instance.SetStadium(this);
        }
    }

    private void OnDestroy()
    {
        if (CGameModuleHandler.Instance != null)
        {
            CGameModuleHandler.Instance.RemoveStadium();
        }
    }
}
