/*
 * Replays the last six deliveries as hawk-eye balls. Entering hides all players, spawns one ball
 * for each of the six newest ball records (newest first), shows the skip page and switches to the
 * hawk-eye camera. The first update then starts all six together. Leaving restores the HUD,
 * camera, players and idle animations and destroys the balls immediately.
 */
using UnityEngine;
using System.Collections.Generic;

public class CHawkEyeState : CInGameState
{
	public GameObject m_Ball;
	public List<CBallDataVO> m_balldata;
	public List<CHawkEye> m_lstOfBalls;
	public CHawkEyeState()
	{
		
	}
	public override void Initialize()
	{
		base.Initialize();
		m_stateEvent = StateEvents.HawkEyeState;
	}
	public override void OnEnter()
	{
		base.OnEnter();
		GameModuleHandler.BatsmanModuleHandler.m_BatsmanHolder.SetActive(false);
		GameModuleHandler.BowlingModuleHandler.m_bowlerHolder.SetActive(false);
		GameModuleHandler.FieldingModuleHandler.m_FielderHolder.SetActive(false);
		GameModuleHandler.WicketKeeperModuleHandler.m_WicketKeeperrHolder.SetActive(false);

		// The assignment on the next line replaces this new list, so m_balldata refers to the
		// match score manager's ball list.
		m_balldata = new List<CBallDataVO>();
		m_balldata = CGameModuleHandler.Instance.MatchScoreManager.BallDataVO;
		int count = m_balldata.Count;
		m_lstOfBalls = new List<CHawkEye>();

		// The index runs from count-1 down to count-6, so list index 0 holds the latest delivery
		// and index 5 the sixth latest. With 20 records, for example, the indices are 19 down to
		// 14.
		for (int i = count - 1; i >= count - 6; i--)
		{
			GameObject ball = Instantiate(m_Ball) as GameObject;
			ball.name = "HawkeyeBall_" + i;
			CHawkEye HE = ball.GetComponent<CHawkEye>();
			HE.m_Hawkeyestate = CHawkEye.Hawkeyestate.None;
			HE.Init(ball, i, m_balldata);
			m_lstOfBalls.Add(HE);
		}

		RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.HAWKKYE_SKIP_PAGE);

		GameModuleHandler.CameraModuleHandler.SetCameraForHawkeye();
		if (CGameSettings.m_userPlayedTutorial == true)
		{
			RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
		}
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);

		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_PAGE);
	}

	/// <summary>
	/// Same move as the other overload, except the duration comes from the caller rather than from
	/// the point's m_time.
	/// </summary>
	private void StartHawkeye(CHawkEye ball, float a_time)
	{
		ball.moveToPoint(ball.m_Ball, new Vector3(ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionX, ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionY, ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionZ), a_time);
	}

	private void StartHawkeye(CHawkEye ball)
	{
		ball.moveToPoint(ball.m_Ball, new Vector3(ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionX, ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionY, ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_positionZ), ball.m_lstOfBallprojecttilesPoints[ball.CurrentPoints].m_time);
	}

	public override void OnExit()
	{
		base.OnExit();
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.HAWKKYE_SKIP_PAGE);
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


		if (m_lstOfBalls != null)
		{
			for (int j = 0; j < m_lstOfBalls.Count; j++)
			{
				CHawkEye ball = m_lstOfBalls[j];

				// DestroyImmediate removes each parent and ball at once, so they are gone before
				// the players are shown again in the same frame.
				DestroyImmediate(ball.m_Parent);
				GameObject obj = m_lstOfBalls[j].gameObject;
				DestroyImmediate(obj);
			}
		}
		m_lstOfBalls.Clear();
	}
	// Update is called once per frame
	public override void GameUpdate(float a_fDeltaTime)
	{
		base.GameUpdate(a_fDeltaTime);
		bool isFoundFirst = false;
		if (m_lstOfBalls != null)
		{
			// The scan starts from the last ball. On the first frame index 5 is None and nothing
			// has started, so all six start in one pass; from then on every ball is Started and
			// each frame only sets the flag.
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
						// Indexes 0 to 5 are read directly, so the list must hold six balls, as
						// OnEnter creates them.
						CHawkEye ball1 = m_lstOfBalls[0];
						CHawkEye ball2 = m_lstOfBalls[1];
						CHawkEye ball3 = m_lstOfBalls[2];
						CHawkEye ball4 = m_lstOfBalls[3];
						CHawkEye ball5 = m_lstOfBalls[4];
						CHawkEye ball6 = m_lstOfBalls[5];

						ball1.m_Hawkeyestate = CHawkEye.Hawkeyestate.Started;
						StartHawkeye(ball1);

						ball2.m_Hawkeyestate = CHawkEye.Hawkeyestate.Started;
						StartHawkeye(ball2);

						ball3.m_Hawkeyestate = CHawkEye.Hawkeyestate.Started;
						StartHawkeye(ball3);

						ball4.m_Hawkeyestate = CHawkEye.Hawkeyestate.Started;
						StartHawkeye(ball4);

						ball5.m_Hawkeyestate = CHawkEye.Hawkeyestate.Started;
						StartHawkeye(ball5);

						ball6.m_Hawkeyestate = CHawkEye.Hawkeyestate.Started;
						StartHawkeye(ball6);
					}
				}
			}
		}
	}

}
