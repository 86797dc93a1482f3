/*
 * After Start, waits five seconds of scaled game time, then hides the splash panel and shows the
 * loading screen panel.
 */
using UnityEngine;
using System.Collections;

public class UITimer : MonoBehaviour {

    public GameObject splashPanel;
    public GameObject loadingScreenpanel;

	// Use this for initialization
	void Start () {
        StartCoroutine(waitMethod());
	}

    IEnumerator waitMethod()
    {
        yield return new WaitForSeconds(5.0f); 

        loadNextPanel();
    }

    void loadNextPanel()
    {
        splashPanel.SetActive(false);
        loadingScreenpanel.SetActive(true);
    }
}
