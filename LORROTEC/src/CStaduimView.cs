/*
 * Spawns one copy of the prefab at Start and destroys that copy when this component is destroyed.
 */
using UnityEngine;

public class CStaduimView : MonoBehaviour
{
    public GameObject m_StaduimViewPrefab;

    GameObject m_StaduimViewObject;

    private void Start()
    {
        m_StaduimViewObject = Instantiate (m_StaduimViewPrefab);
    }

    void OnDestroy()
    {
        Destroy (m_StaduimViewObject);
    }
}
