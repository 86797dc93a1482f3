/*
 * Handles a decision review. Entering shows the review popup with each team's remaining reviews.
 * TeamCallForDRS hides all players, spawns a crease and a replay ball for the last recorded
 * delivery, shows the info page and switches to the review camera. GameUpdate starts that ball's
 * replay once. Leaving restores the HUD, camera, players and idle animations and destroys the
 * spawned objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class CDRSState : CInGameState
{
	public GameObject m_Ball;
	public GameObject m_Crease;

	public List<CBallDataVO> m_balldata;
	public List<CHawkEye> m_lstOfBalls;
	public bool startTimer = false;
	public float timer = 0;
	private GameObject m_CreaseObj;
	public CBallDataVO lastballdata;
	public CDRSState()
	{
		
	}
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.DRSState;
	}
	public override void OnEnter()
	{
		base.OnEnter();

		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.DRS_POPUP);

		CDRSPopup aDRSPopup = RI_UIManager.Instance.GetPagebyID (RI_UIPage.EUIPageId.DRS_POPUP) as CDRSPopup ;
		// The review counts follow who is batting. When the player bats, the user's batting review
		// is shown against the opponent's bowling review; otherwise the user's bowling review is
		// shown against the opponent's batting review.
		if (CGameSettings.IsPlayerBatting == true) 
		{
			aDRSPopup.OnDRS_SetText (GameFSM.MatchScoreManager.m_UserMatchData.m_TeamName,
				GameFSM.MatchScoreManager.m_UserMatchData.BattingReview, GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamName, GameFSM.MatchScoreManager.m_OpponentMatchData.BowlingReview);
		} 
		else 
		{
			aDRSPopup.OnDRS_SetText (GameFSM.MatchScoreManager.m_UserMatchData.m_TeamName,
				GameFSM.MatchScoreManager.m_UserMatchData.BowlingReview, GameFSM.MatchScoreManager.m_OpponentMatchData.m_TeamName, GameFSM.MatchScoreManager.m_OpponentMatchData.BattingReview);
		}

		startTimer = false;
		timer = 0;
	}

	public void TeamCallForDRS()
	{
		startTimer = true;
		timer = 0;

		GameModuleHandler.BatsmanModuleHandler.m_BatsmanHolder.SetActive (false);
		GameModuleHandler.BowlingModuleHandler.m_bowlerHolder.SetActive (false);
		GameModuleHandler.FieldingModuleHandler.m_FielderHolder.SetActive (false);
		GameModuleHandler.WicketKeeperModuleHandler.m_WicketKeeperrHolder.SetActive (false);

		m_balldata = new List<CBallDataVO>();
		// This holds the match score manager's own ball list rather than the empty list created
		// just above it.
		m_balldata = CGameModuleHandler.Instance.MatchScoreManager.BallDataVO;
		int count = m_balldata.Count;
		m_lstOfBalls = new List<CHawkEye>();
		m_CreaseObj = Instantiate(m_Crease);

		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.DRS_InfoPage);

		CDRSInfoPage pODRSpage = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.DRS_InfoPage) as CDRSInfoPage;
		// The info page receives whatever lastballdata was assigned to this state before the call.
		pODRSpage.lastballdata = lastballdata;
		// The loop starts and ends at count-1, so it runs once and creates one ball for the latest
		// delivery, at list index 0.
		for (int i = count-1; i >= count-1; i--)
		{
			GameObject ball = Instantiate(m_Ball) as GameObject;
			Debug.Log("i " + i);
			ball.name = "DRSBall_" + i;
			CHawkEye HE = ball.GetComponent<CHawkEye>();
		
			HE.m_Hawkeyestate = CHawkEye.Hawkeyestate.None;
			// Each ball receives its index and the full ball list, from which it reads its own
			// projectile points.
			HE.Init(ball,i,m_balldata);
			m_lstOfBalls.Add(HE);
		}

		GameModuleHandler.CameraModuleHandler.SetCameraForDRS();
		if (CGameSettings.m_userPlayedTutorial == true)
		{
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
		}

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);

	}

	/// <summary>
	/// Moves the ball's object to the projectile point at CurrentPoints, taking that point's own
	/// time as the duration.
	/// </summary>
	private void StartHawkeye(CHawkEye ball)
	{
		ball.moveToPoint(ball.m_Ball, new Vector3(ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionX, ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionY, ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionZ), ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_time);
	}

	public override void OnExit()
	{
		base.OnExit();
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.DRS_InfoPage);
		if (CGameSettings.m_userPlayedTutorial == true)
		{
			RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
		}
		if (CCameraSetting.m_SwitchInGameCamera)
		{
			GameModuleHandler.CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraIdleState);
		}
		GameModuleHandler.BatsmanModuleHandler.m_BatsmanHolder.SetActive(true);
		GameModuleHandler.BowlingModuleHandler.m_bowlerHolder.SetActive(true);
		GameModuleHandler.FieldingModuleHandler.m_FielderHolder.SetActive(true);
		GameModuleHandler.WicketKeeperModuleHandler.m_WicketKeeperrHolder.SetActive(true);
		GameModuleHandler.WicketKeeperModuleHandler.WicketKeeper.GetComponent<Animator>().Play("WK_Idle");
		GameModuleHandler.BowlingModuleHandler.m_BowlerFSM.ChangeStateTo(CBowlingState.EStateEvents.BowlingIdleState);


		// Each ball's parent is destroyed before the ball object itself. Destroy takes effect at
		// the end of the frame, unlike DestroyImmediate in the hawk-eye state.
		if (m_lstOfBalls != null)
		{
			for (int j = 0; j < m_lstOfBalls.Count; j++)
			{
				CHawkEye ball = m_lstOfBalls[j];

				Destroy(ball.m_Parent);
				GameObject obj = m_lstOfBalls[j].gameObject;
				Destroy(obj);
			}
		}
		Destroy(m_CreaseObj);
		m_lstOfBalls.Clear();
	}
	// Update is called once per frame
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate(a_fDeltaTime);

		bool isFoundFirst = false;
		if (m_lstOfBalls != null)
		{
			// The loop scans from the end. A Started ball marks replay as running, and the first
			// None ball seen while nothing is running starts ball 0. With the single DRS ball, the
			// first frame finds it None, marks it Started and moves it; later frames find it
			// Started and do nothing.
			for (int i = m_lstOfBalls.Count - 1; i >= 0; i--)
			{
				CHawkEye ball = m_lstOfBalls[i];
				if (ball.m_Hawkeyestate == CHawkEye.Hawkeyestate.Started)
				{
					isFoundFirst = true;
					continue;
				}
				else if (ball.m_Hawkeyestate == CHawkEye.Hawkeyestate.None)
				{
					if (!isFoundFirst)
					{
						isFoundFirst = true;
						CHawkEye ball1 = m_lstOfBalls[0];
						ball1.m_Hawkeyestate = CHawkEye.Hawkeyestate.Started;
						StartHawkeye(ball1);
					}
				}
			}
		}
	}

}
