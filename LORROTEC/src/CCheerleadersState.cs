/*
 * Plays a cheerleader interlude. Entering adds the skip page, spawns the cheerleader-and-stage
 * prefab, plays cheerleader commentary and hides the pause pages. Once the wait has elapsed, each
 * frame resets the gameplay ball.
 */
using UnityEngine;

public class CCheerleadersState : CInGameState
{
    float m_currentTime = 0.0f;
    public GameObject m_CheerLeaderWithStage;
    private GameObject Cheerleader = null;
    /// <summary>
    /// This is the wait, in seconds, before the ball is reset.
    /// </summary>
    private float m_timetoWait = 10;
    public CCheerleadersState()
    {
        
    }
    public override void Initialize()
    {
        base.Initialize ();
        m_stateEvent = StateEvents.CheerleadersState;
    }
    public override void OnEnter()
    {
        base.OnEnter();
        m_currentTime = 0.0f;

		GameFSM.AddSkippage();
        Cheerleader = (GameObject)Instantiate(m_CheerLeaderWithStage);
        CGameFSM.Instance.PlayCommentary(CGameSoundManager.CommentaryType.cheerleader);

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
    }
   
    public override void OnExit()
    {
        base.OnExit();
        // Cleanup runs only when the game is not paused: the skip page is removed, the spawned
        // prefab destroyed and the cheerleader sound stopped.
        if(GameFSM.PauseGame == false)
        {
			GameFSM.RemoveSkipPage();
	        if ( Cheerleader !=null )
	       DestroyImmediate(Cheerleader);
	        CGameFSM.Instance.p_SoundManagerInstance.StopSound(SoundType.cheerleader);
		}
    }
    // Update is called once per frame
    public override void GameUpdate(float a_fDeltaTime) 
    {
        base.GameUpdate(a_fDeltaTime);
	    m_currentTime += a_fDeltaTime;
		// From 10 seconds onward, ResetGamePlayBall is called on every frame until the state is
		// left; at 60 fps that threshold is reached after about 600 frames.
		if ( m_timetoWait <= m_currentTime )
		{
			CGameModuleHandler.Instance.ResetGamePlayBall();
		}
	}
}
