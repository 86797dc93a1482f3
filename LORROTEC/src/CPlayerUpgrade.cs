/*
 * Holds slider and text references for a player upgrade view; its frame update and milestone
 * method do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPlayerUpgrade : MonoBehaviour {

    public Slider m_BattingSlider;
    public Slider m_BowlingSlider;
    public Slider m_FieldingSlider;
    public Text m_playerInfo;
    public Text m_PlayerOverall;
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void createMilestones()
    {
    }
}
