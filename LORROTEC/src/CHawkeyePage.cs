/*
 * Replay page that colours its six ball markers in the order the ball-tracking replay assigns
 * colours to deliveries, and passes the skip button to the game state machine after playing a
 * button sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class CHawkeyePage : RI_UIPage {
	
	public Image m_ball1;
	public Image m_ball2;
	public Image m_ball3;
	public Image m_ball4;
	public Image m_ball5;
	public Image m_ball6;
	
	public override void Init ()
	{
		base.Init();
		m_ball1.color = Color.green;
		m_ball2.color = Color.blue;
		m_ball3.color = Color.red;
		m_ball4.color = Color.yellow;
		m_ball5.color = Color.cyan;
		m_ball6.color = Color.gray;
	}

    public void OnSkipButtonClick()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        CGameFSM.Instance.OnHawkeyeSkipButtonClick();
    }

}
