/*
 * Component whose Start method is empty, so it adds no behaviour.
 */
using UnityEngine;
using LitJson;

public class JsonIOS : MonoBehaviour {

    void Start()
    {
    }
}
