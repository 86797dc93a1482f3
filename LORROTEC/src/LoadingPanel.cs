/*
 * Moves a slider from 0 to 99, one step every 0.05 seconds (about five seconds), then asks the
 * _GameManager on _canvas to load selection mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingPanel : MonoBehaviour {

	public Canvas _canvas;
	public Slider slider;
	public Text sliderText;
	int progress;

    void Start()    
    {
		StartCoroutine(loadMethod());
	}
	IEnumerator loadMethod(){

		for(; progress < 100; progress++) 
		{
			slider.value = progress;
			sliderText.text = progress +" %";


			yield return new WaitForSeconds(0.05f);
		}
		if (progress == 100) {
			
			_canvas.GetComponent<_GameManager> ().loadingSceneToSelectionMode ();
		}



	}
}
