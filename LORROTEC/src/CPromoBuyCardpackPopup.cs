/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class CPromoBuyCardpackPopup : MonoBehaviour {
    void Start () {
	
	}
	
void Update () {
	
	}
}
