/*
 * Forwards the skip button press to the game state machine.
 */
using UnityEngine;

public class CNewSkipPage : RI_UIPage
{
	public CNewSkipPage()
	{
	}

	public void OnSkipButtonClick ()
	{
		CGameFSM.Instance.OnSkipButtonClick();
	}

}
