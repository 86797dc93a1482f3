/*
 * Cup ceremony state: entering calls setUpUI, and leaving calls GameFSM.DestroyGameRelatedAssets
 * through destroyUI to clear the game's assets.
 */
using UnityEngine;

public class CCupceremonyState : CInGameState
{
    public CCupceremonyState()
    {
        
    }
    public override void Initialize()
    {
        base.Initialize ();
        m_stateEvent = StateEvents.CupceremonyState;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        setUpUI();
        
    }
    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }
    public void setUpUI()
    {
    }
	private void destroyUI()
	{
		GameFSM.DestroyGameRelatedAssets();
	}
    
    public void OnPageLoaded(CUIPage aPage)
    {
    }
}
