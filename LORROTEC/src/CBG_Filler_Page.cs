/*
 * Gives the background filler page its page id after base initialization.
 */
using UnityEngine;

public class CBG_Filler_Page : CUIPage {
	public CBG_Filler_Page(){}

	public override void Initialize () {
		base.Initialize();

		m_PageId = EUIPageId.BG_Filler;
	}
}
