/*
 * Game state for the tutorial: Initialize tags it with the TUTORIAL_STATE event, and entering or
 * leaving runs the base state handling followed by the UI setup or teardown hook.
 */
using UnityEngine;
using UnityEngine.UI;

public class CTutorialState : CGameState
{

    public CTutorialState():base()
    {

    }

    // Use this for initialization
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.TUTORIAL_STATE;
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


    // for future use
    public void setUpUI()
    {
       
    }

    private void destroyUI()
    {
     
    }

}
