/*
 * Reward popup page whose OK handler removes the popup through the UI manager, then runs the game
 * state machine's result-skip callback.
 */
using UnityEngine;
using System.Collections;

public class COnlyBattingRewardpopup : CUIPage
{
	public static int SilverRewarded= 0;

	protected override void OnStart()
	{
		base.OnStart();
		
	}
	protected override void OnStop()
	{
		base.OnStop();
	}

	public void OkButtonclicked()
	{
		CUIManager.Instance.RemovePage(CUIPage.EUIPageId.ONLY_BATTING_REWARD_POPUP);
		GameFSM.ResultClickSkipCallback();
	}



	/// <summary>
	/// After a 1.5 second wait, the label counts down from a_Value to 0. counter advances by
	/// fixedDeltaTime once per frame, so a fixedDeltaTime of 0.02 gives 30 frames. The popup then
	/// closes as if OK had been pressed.
	/// </summary>
	IEnumerator StartNumberAnimation(UILabel a_Label, int a_Value)
	{
		yield return new WaitForSeconds(1.5f);
		float totalTime = 0.6f;
		float counter = 0.0f;
		while (counter < totalTime)
		{
			int no = a_Value;
			no = (int)Mathf.Lerp(a_Value, 0, counter / totalTime);
			a_Label.text = no.ToString();
			counter += Time.fixedDeltaTime;
			yield return null;
		}
		a_Label.text = "0";
		OkButtonclicked();
	}
}
