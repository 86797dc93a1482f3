/*
 * Popup page that shows a fixed device-requirement message each time it starts. It removes itself
 * from the UI manager by its own page ID when OK is pressed.
 */
using UnityEngine;
public class CScreenResolutionCheckPopupPage : CUIPage
{
    public UILabel m_Message;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.SCREEN_RESOLUTION_CHECK_POPUP;
    }

    protected override void OnStart()
    {
        base.OnStart();
		m_Message.text = "The game is optimized for Quad core ARM 7 Devices with Android 4.2 and above. There might be visual and functional discrepancies on lower devices.";
    }

    public void OnOkClicked()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(EUIPageId.SCREEN_RESOLUTION_CHECK_POPUP);
    }
}
