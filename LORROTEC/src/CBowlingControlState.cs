/*
 * Sets up the bowling control stage. Entering loads the bowling marker, shows and initialises the
 * bowling control page and the pause button, and clears the bowling flag. It then sizes the marker
 * and its maximum deflection from the current bowler's accuracy. Leaving hides the control page
 * and pause button and records the pitch deviation for the match score manager.
 */
using UnityEngine;

public class CBowlingControlState : CInGameState 
{
    CMarkerAdjustment m_markerAdjustmentScript;

    public CBowlingControlState()
    {

    }
    public override void Initialize()
    {
        base.Initialize ();
        m_stateEvent = StateEvents.BowlingControlState;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        DebugUtils.Log("CBowlingControlState : OnEnter");
        // The marker must be loaded here because its scale is set further down through
        // GameFSM.m_BowlingMarkerObject.
        CGameFSM.Instance.LoadBowlingMarker();

        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
        CNewBowlingControlPage lPage = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE) as CNewBowlingControlPage;
        lPage.Init();
        GameFSM.ShowPauseButton();

        CGameFSM.Instance.isBowlerbowlling = false;

        //Get the bowler Attributes
        float accuracy = CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerBowling.Accuracy;
        //Change scale of bowling marker accordingly
        if(accuracy < 50)
        {
            CGameFSM.Instance.startMarkerSize = new Vector3( 1.0f , 0.4f , 2.0f);
        }
        else if(accuracy < 60)
        {
            CGameFSM.Instance.startMarkerSize = new Vector3( 0.8f , 0.4f , 1.6f);
        }
        else if(accuracy < 70)
        {
            CGameFSM.Instance.startMarkerSize = new Vector3( 0.6f , 0.4f , 1.2f);
        }
        else if(accuracy < 80)
        {
            CGameFSM.Instance.startMarkerSize = new Vector3( 0.4f , 0.4f , 0.8f);
        }
        else
        {
            CGameFSM.Instance.startMarkerSize = new Vector3( 0.3f , 0.3f , 0.6f);
        }
        //Max deflection based on accuracy
        CGameFSM.Instance.maxMarkerDeflection = ( 100 - accuracy)/100 * 0.6f;

        GameFSM.m_BowlingMarkerObject.transform.localScale = CGameFSM.Instance.startMarkerSize;

        // The marker keeps its new scale but stays inactive when this state is entered.
        GameFSM.m_BowlingMarkerObject.SetActive(false);

        CInGameScoreHudPage lIGscoreHudPage = GameFSM.GameUIManager.GetPageByEnum(CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CInGameScoreHudPage ;

        if(lIGscoreHudPage != null )
        {
            lIGscoreHudPage.EnableTweenAnimation();
        }

    }
    void OnPageCreated(CUIPage page)
    {
    }

    public override void OnExit()
    {
        base.OnExit();
        // The bowling control page is hidden only when the game is not paused, while the pause
        // button page is hidden in both cases.
        if(GameFSM.PauseGame == false)
        {
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.BOWLING_CONTROL_PAGE);
        }
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);

        CMatchScoreManager.GetMatchScoreManagerInstance().dmo_accuracy = GameModuleHandler.BowlingModuleHandler.m_PitchDevaition.ToString();
    }
}
