/*
 * Page registered as SKIP whose button hands the skip request straight to the game state machine.
 */
using UnityEngine;

public class CSkipPage : CUIPage
{
    //=========================================================================
    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.SKIP;
    }
    public void OnSkipButtonClick()
    {
        GameFSM.OnSkipButtonClick();

    }
}
