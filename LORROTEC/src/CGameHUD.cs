/*
 * Slides the HUD between a shown position (y 81) and a lowered one (y -18), swapping which arrow
 * is visible on each click.
 */
using UnityEngine;

public class CGameHUD : MonoBehaviour {

    /// <summary>
    /// Starts true because Start places the object at the shown position.
    /// </summary>
    bool hudUp = true;
    public GameObject downArrow;
    public GameObject upArrow;

	// Use this for initialization
	void Start () {
        gameObject.transform.position = new Vector3(960f, 81f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void onArrowClick()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Each click starts a two-second LeanTween move to the other position. The arrows swap at
        // once, not when the move ends.
        if (hudUp)
        {
            LeanTween.move(gameObject, new Vector3(960f, -18f, 0f), 2f);
            downArrow.SetActive(false);
            upArrow.SetActive(true);
            hudUp = false;
        }
        else
        {
            LeanTween.move(gameObject, new Vector3(960f, 81f, 0f), 2f);
            downArrow.SetActive(true);
            upArrow.SetActive(false);
            hudUp = true;
        }
    }
}
