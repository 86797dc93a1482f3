/*
 * Popup page registered under REMOVE_ADS. Declining removes it from the UI manager by that same
 * ID.
 */
using UnityEngine;

public class CRemoveAdsPopUp : CUIPage
{
	//=========================================================================
	protected override void OnStop()
    {
        base.OnStop();
    }

    public override void Initialize()
    {
        base.Initialize();
        // Set after base initialization, because NoThanks uses this ID to find the page to remove.
        m_PageId = EUIPageId.REMOVE_ADS;
    }
	
    protected override void OnStart()
    {
        base.OnStart();
    }
	//=========================================================================
	
	public void NoThanks()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(EUIPageId.REMOVE_ADS);
    }
	//=========================================================================
	
	 public void Buy()
    {
    }
	//=========================================================================
}
