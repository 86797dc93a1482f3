/*
 * Runs the in-match batting screen. It turns a drag on the direction widget, or a left-mouse
 * swipe, into a flat direction vector and sends it to the game state machine as a loft or ground
 * shot, chosen by the shared loft flag. Each frame, Update copies ball and fielder world positions
 * onto a minimap, runs the swipe detector and advances the first-time tutorial (moving hand,
 * loft-button blink, pausing time). Init must run first: it caches the minimap transforms, picks
 * the camera sign and resets swipe and loft state. A delivery starts once per Init, through
 * tap-to-continue or the first pointer press, which starts the batting timer and shows the
 * controls; picking a shot stops the timer and hides them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class CNewBattingControlPage : RI_UIPage
{
	public float m_MinAngle = 80;
	public float m_MaxAngle = 100;
	public GameObject m_TapToContinueButton;

	public GameObject m_DragObject;           //UI Hit Direction
	/// <summary>
	/// Ground-plane hit direction (y is always 0), normalized; written by SetDirectionalVector and
	/// SwipeLogic and passed on by both shot selection handlers.
	/// </summary>
	private Vector3 m_vDirectionalSwipe;
	/// <summary>
	/// Holds the chosen eShotDirectionAndType value as an int, set by the loft and ground shot
	/// handlers.
	/// </summary>
	public int selectedShot;

	public GameObject ArrowParent;

	/// <summary>
	/// Either 1 or -1, set in Init from the camera setting; both minimap methods multiply by it so
	/// the map flips with the camera.
	/// </summary>
	private int m_CameraDirection = 1;

	/// <summary>
	/// Makes sure PrepareForNextDelivery runs once per Init, whether tap-to-continue or the first
	/// pointer press gets there first.
	/// </summary>
	private bool m_UserClickOnArrow = false;

	public GameObject m_ButtonsParents;
	public GameObject m_FieldingContainer;
	public Image m_FielderHudSprite;
	public Image m_BallSpritePrefab;

	public List<GameObject> m_FielderSpriteList;
	public List<Transform> m_FielderTransformList;

	public GameObject m_BallSprite;
	public Transform m_BallTransform = null;

	public float m_GroundRadius = 490.0f;                           // Ground Radius = Half the shortest easily reachable boundary
	public float m_MiniMapRadius = 500f;                         // Whatever you want this value to be, just be consistent with all the radius calculations.

	private Vector2 fieldingWidgetDimentions = Vector2.zero;

	/// <summary>
	/// Taken from the in-game FSM's current state; it is null when that state is not a
	/// CBattingControlState, so the shot and delivery methods fetch it again while it is null.
	/// </summary>
	CBattingControlState BattingControlState = null;

	private Vector3 _firstClickPos = Vector3.zero;
	private Vector3 _endClickPos = Vector3.zero;

	/// <summary>
	/// Swipe state for SwipeLogic: _firstClick marks that a left press was recorded, and swipeDone
	/// blocks further swipes until Init or a right-click clears it.
	/// </summary>
	private bool _firstClick = false;
	private bool swipeDone = false;
	private float _clickDist = 0;
	private float _dragTime = 0;
	private bool loftTutorialOn = false;

	/// <summary>
	/// These counters grow by a fixed 0.063 per frame instead of scaled time, so the blink keeps
	/// running while Time.timeScale is 0.
	/// </summary>
	private float loftTutorialCounter = 0f;
	private float loftTutorialBlinkCounter = 0.0f;

	/// <summary>
	/// One-shot flags: doOnceStopLoftTutorial pauses time for the loft tutorial a single time, and
	/// doOnceHandActive keeps the tutorial hand moving until a swipe is made.
	/// </summary>
	private bool doOnceStopLoftTutorial = true;
	public Image hand;
	private bool doOnceHandActive = true;
	public GameObject tutorialBg;
	public Text tutorialText;

	private float _tapToContCounter = 0.0f;
	private bool loftBlinkingOn = true;
	private bool doOnceWelcometutorial = true;

	public Canvas parentCanvas;
	public Text tierText;
	public Text animText;
	private int tempPlayerId = 0;

	public Text _playerId;
	public Text _batUpdId;
	public Text _bowlUpdId;
	public Text _fieldUpdId;

	// Use this for initialization
	public override void Init()
	{
		base.Init();

		// Cleared so the next tap-to-continue or pointer press starts a new delivery; the controls
		// stay hidden until then.
		m_UserClickOnArrow = false;
		SetControlsVisibility (false);

		// The minimap sources must be fetched before the first sprite positioning calls below read
		// them.
		m_FielderTransformList = CGameModuleHandler.Instance.getFieldersTransform();
		m_BallTransform = GameModuleHandler.BallModuleHandler.Ball.m_transform;

		// The sign is picked before the sprites are placed, because both position methods multiply
		// by it.
		if (CCameraSetting.m_SwitchInGameCamera == true)
			m_CameraDirection = 1;
		else
			m_CameraDirection = -1;

		SetBallSpritePosition ();
		SetFielderSpritePosition ();

		BattingControlState = GameModuleHandler.InGameModuleHandler.m_InGameFSM.GetCurrentState () as CBattingControlState;

		// Tap-to-continue is shown only during the tutorial; otherwise the delivery starts from a
		// pointer press or the automatic tap in OnGameUpdate.
		if(!CGameSettings.m_userPlayedTutorial) {
			m_TapToContinueButton.SetActive(true);
		} else {
			m_TapToContinueButton.SetActive(false);
		}

		m_NormalLoftImage.gameObject.SetActive(false);
		m_PressLoftImage.gameObject.SetActive(false);
		// Clears any swipe left over from the last ball so it cannot fire again; loft always
		// starts off for a new delivery.
		_firstClick = false;
		swipeDone = false;
		_clickDist = 0;
		_dragTime = 0;
		_firstClickPos = Vector3.zero;
		_endClickPos = Vector3.zero;
		CGameSettings.loftOn = false;
		_playerId.text = "Id : " + 0 + " ";
		_batUpdId.text = "Bat : " + 0 + " ";
		_bowlUpdId.text = "Bowl : " + 0 + " ";
		_fieldUpdId.text = "Fld : " + 0 + " ";

		if(!CGameSettings.m_userPlayedTutorial) {
			// The welcome text and analytics funnel step 1 are sent once per page instance.
			if(doOnceWelcometutorial) {
				doOnceWelcometutorial = false;
				tutorialBg.SetActive(true);
				tutorialText.text = "Welcome to the tutorial, here we will teach you the basics of batting and bowling.";
				this.m_NormalLoftImage.gameObject.SetActive(false);

				Dictionary<string, string> event_params = new Dictionary<string, string>();
				event_params.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
				event_params.Add("type", "FTUE");
				event_params.Add("step_number", "1");
				event_params.Add("step_name", "welcome_tutorial");
				CNetworkManager.Instance.sendSwrveEventWithParams("funnel.FTUE_1", event_params);
			}

			CGameFSM.Instance.tutorialFadeImage.gameObject.SetActive(true);

			// The skip button appears one second later, and only outside player selection and in
			// the first innings.
			if (CGameFSM.Instance.CurrentState.m_stateEvent != CGameState.StateEvents.START_PLAYER_SELECTION_STATE)
			{
				if(CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
				{
					LeanTween.delayedCall(1.0f, () => {
						CGameFSM.Instance.tutorialSkipButton.SetActive(true);
					});
				}
			}
		} else {
			// After the tutorial, the pressed loft image is set back to normal size, because the
			// tutorial blink scales it to 1.2 or 0.9.
			m_PressLoftImage.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			var ScoreHudPage = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CNewInGameScoreHud;
			ScoreHudPage.UpTheHud();

			if(this.tutorialBg.activeSelf) {
				this.tutorialBg.SetActive(false);
			}
		}
	}

	void Start()
	{
	}

	protected override void OnGameUpdate (float a_fDeltaTime)
	{
		base.OnGameUpdate (a_fDeltaTime);

		// Automatic tap-to-continue: when the player is batting, the state machine flag is set and
		// the tutorial is done, it fires after more than two seconds of scaled time, then clears
		// the flag so it runs once.
		if (CGameSettings.IsPlayerBatting && CGameFSM.Instance.autoTapToContinueOn && CGameSettings.m_userPlayedTutorial) {
			_tapToContCounter += Time.deltaTime;

			if(_tapToContCounter > 2.0f) {
				_tapToContCounter = 0.0f;
				CGameFSM.Instance.autoTapToContinueOn = false;
				OnTapToContinueClicked ();
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// The minimap follows the world first, then SwipeLogic may send a shot this frame.
		SetBallSpritePosition();
		SetFielderSpritePosition ();
		SwipeLogic ();
		animText.text = CGameFSM.Instance.animText;

		if(!CGameSettings.m_userPlayedTutorial) {
			// The state machine raises m_tutorialHandSwipe. This block sends funnel step 5 when
			// the total ball count is 1 and step 2 otherwise, shows the swipe text, clears the
			// flag and restarts the hand.
			if(CGameFSM.Instance.m_tutorialHandSwipe) {
				if(CGameFSM.Instance.MatchScoreManager.GetTotalBalls() == 1) {
					Dictionary<string, string> event_params = new Dictionary<string, string>();
					event_params.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
					event_params.Add("type", "FTUE");
					event_params.Add("step_number", "5");
					event_params.Add("step_name", "swipe_to_play_shot_tutorial_2");
					CNetworkManager.Instance.sendSwrveEventWithParams("funnel.FTUE_5", event_params);
				} else {
					Dictionary<string, string> event_params = new Dictionary<string, string>();
					event_params.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
					event_params.Add("type", "FTUE");
					event_params.Add("step_number", "2");
					event_params.Add("step_name", "batting_swipe_to play_shot");
					CNetworkManager.Instance.sendSwrveEventWithParams("funnel.FTUE_2", event_params);
				}
				this.tutorialBg.SetActive(true);
				tutorialText.text = "Swipe in the indicated direction to hit the ball. Swiping too early or too late will result in missing the delivery.";
				CGameFSM.Instance.m_tutorialHandSwipe = false;
				doOnceHandActive = true;

				if(!this.hand.gameObject.activeSelf) {
					this.hand.gameObject.SetActive(true);
				}
			}

			if(this.doOnceHandActive) {
				// The hand moves 6.6 units down-left each frame; starting from x -33 it takes 102
				// frames to pass -700, then jumps back to (-33, 347).
				this.hand.gameObject.transform.localPosition -= new Vector3(6.6f, 6.6f, 0);

				if(this.hand.gameObject.transform.localPosition.x < -700) {
					this.hand.gameObject.transform.localPosition = new Vector3(-33,347,0);
				}
			}

			if(this.loftTutorialOn) {
				if(this.loftBlinkingOn) {
					// At 0.063 a frame, the blink starts after 40 frames; the image then stays at
					// 1.2 for about 32 frames and 0.9 for about 8, before the blink counter
					// resets.
					this.loftTutorialCounter += 0.063f;

					if(this.loftTutorialCounter > 2.5f) {
						this.loftTutorialBlinkCounter += 0.063f;

						if(this.loftTutorialBlinkCounter < 2.0f) {
							m_PressLoftImage.gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
						} else {
							if(this.loftTutorialBlinkCounter > 2.5f) {
								this.loftTutorialBlinkCounter = 0.0f;
							}

							m_PressLoftImage.gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
						}
					}
				}

				// Time is frozen once so the player must press loft; OnLoftButtonClicked sets
				// timeScale back to 1.
				if(this.doOnceStopLoftTutorial) {
					Time.timeScale = 0.0f;
					this.doOnceStopLoftTutorial = false;
					this.m_NormalLoftImage.gameObject.SetActive(false);
					m_PressLoftImage.gameObject.SetActive(true);
				}
			}
		}
	}

	private void SetDirectionalVector() 
	{
		Vector3 heading = m_DragObject.transform.localPosition;      //Left to right is positive, bottom to top is positive

		///--------------------------------
		/// New Angle Calculations based on QUADRANTS
		///--------------------------------

		float fAngle = Mathf.Atan2 (heading.y, heading.x) * Mathf.Rad2Deg;                    // -180 to 180

		// Moves atan2's -180..180 result into 0..360. Example: a drag at (0,100) gives 90, and a
		// drag at (0,-100) gives -90, which becomes 270.
		if(fAngle<0)
		{
			fAngle = 360 + fAngle;
		}

		// The angle is stored globally, then the score HUD is asked to update its batsman angle.
		CGameSettings.m_ShotAngle = fAngle;

		CNewInGameScoreHud Hud = (CNewInGameScoreHud)RI_UIManager.Instance.
			GetPagebyID (RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
		if (Hud != null) {
			Hud.SetBatsmanAngle ();
		}
		// Screen x/y map to world x/z. With the default camera both are negated: a drag at (0,100)
		// becomes (0,0,-100), then (0,0,-1) after Normalize.
		if (CCameraSetting.m_SwitchInGameCamera == false) 
		{
			m_vDirectionalSwipe = new Vector3 (-heading.x, 0.0f, -heading.y);
		} 
		else 
		{
			m_vDirectionalSwipe = new Vector3 (heading.x, 0.0f, heading.y);
		}

		//This is used to determine the direction of batsmen hit

		m_vDirectionalSwipe.Normalize ();
		// The arrow widget turns about the screen z axis by the same 0..360 angle.
		ArrowParent.transform.rotation = Quaternion.Euler (new Vector3 (0, 0, fAngle));              //Hit Direction Arrow Widget
	}

	public void OnLoftShotSelection() 
	{
		if (BattingControlState == null) 
		{
			BattingControlState = GameModuleHandler.InGameModuleHandler.m_InGameFSM.GetCurrentState () as CBattingControlState;
		}

		// The timer is stopped and the controls hidden before the ball check, so both happen even
		// when no shot is sent.
		BattingControlState.OnStopTimer ();
		SetControlsVisibility (false);

		selectedShot = (int)eShotDirectionAndType.eShotLoft;

		// A shot is sent only after the ball has left the bowler's hand. During the ground-shot
		// tutorial step a loft is ignored; during the loft or general-shot step, that step is
		// raised for removal and the shot goes on.
		if (!GameModuleHandler.BallModuleHandler.CheckIfBallInBowlersHand()) 
		{
			if(CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Executing)) {
				return;
			}

			if(CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingLoft, CFTUEManager.eFTUEStateStatus.Executing) ||
				CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGeneralShot, CFTUEManager.eFTUEStateStatus.Executing)) {
				CGameFSM.Instance.FTUEManager.EventRaiseForRemoval ();
			}

			// The ground-shot flag must be set before the direction is handed over.
			CGameFSM.Instance.SetGroundShot (false);

			CGameFSM.Instance.OnShotTappedForBatting (m_vDirectionalSwipe);
		}
	}

	public void OnGroundShotSelection()
	{
		if (BattingControlState == null) 
		{
			BattingControlState = CGameModuleHandler.Instance.InGameModuleHandler.m_InGameFSM.GetCurrentState ()
				as CBattingControlState;
		}

		BattingControlState.OnStopTimer ();
		SetControlsVisibility (false);
		selectedShot = (int)eShotDirectionAndType.eShotGround;

		// Same order as the loft handler, but here it is the loft tutorial step that blocks a
		// ground shot.
		if(!GameModuleHandler.BallModuleHandler.CheckIfBallInBowlersHand()) 
		{
			if(CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingLoft, CFTUEManager.eFTUEStateStatus.Executing)) {
				return;
			}

			if(CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGround, CFTUEManager.eFTUEStateStatus.Executing) ||
				CGameFSM.Instance.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.Batting, CFTUEManager.eFTUEState.BattingGeneralShot, CFTUEManager.eFTUEStateStatus.Executing)) {
				CGameFSM.Instance.FTUEManager.EventRaiseForRemoval ();
			}

			CGameFSM.Instance.SetGroundShot (true);
			CGameFSM.Instance.OnShotTappedForBatting (m_vDirectionalSwipe);
		}
	}

	public void OnPointerDown()
	{
		{
			// The first press of a delivery also starts it, so the player does not need
			// tap-to-continue.
			if(m_UserClickOnArrow == false) {
				m_UserClickOnArrow = true;
				PrepareForNextDelivery ();
			}

			Vector2 localCursor;
			// Maps the mouse screen point into the canvas's local space through its camera, then
			// back to world space, so the drag object sits under the cursor; its local position
			// then becomes the heading.
			RectTransformUtility.ScreenPointToLocalPointInRectangle (parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out localCursor);
			m_DragObject.transform.position = parentCanvas.transform.TransformPoint (localCursor);
			SetDirectionalVector ();
		}
	}

	public void OnPointerDrag()
	{
		{
			// Same mapping as OnPointerDown but never starts a delivery, so the aim can be changed
			// freely while dragging.
			Vector2 localCursor;
			RectTransformUtility.ScreenPointToLocalPointInRectangle (parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out localCursor);
			m_DragObject.transform.position = parentCanvas.transform.TransformPoint (localCursor);
			SetDirectionalVector ();
		}

	}

	private static System.Action vk;

	public void OnPointerExit()
	{
	}

	/// <summary>
	/// Setup the batting phase
	/// </summary>
	void PrepareForNextDelivery()
	{
		if (BattingControlState == null) 
		{
			BattingControlState = CGameModuleHandler.Instance.InGameModuleHandler.m_InGameFSM.GetCurrentState () as CBattingControlState;
		}

		// Starts the timer, reloads any tweaked batting attributes, shows the controls and only
		// then raises the batsman-ready event.
		BattingControlState.OnStartTimer ();

		CGameFSM.Instance.LoadBattingAttributesIfTweaked ();

		SetControlsVisibility (true);
		CGameFSM.Instance.OnBatsmanReadyEvent ();
	}

	private void SetControlsVisibility(bool a_Visibility)
	{
		if (gameObject == null)
			return;

		m_ButtonsParents.gameObject.SetActive (a_Visibility);
	}

	public void SetFielderSpritePosition() 
	{
		// World x/z are scaled by m_MiniMapRadius / m_GroundRadius (500/490, about 1.0204) and by
		// the camera sign. Example: a fielder at x 49, z -98 lands at (50, -100), or at (-50, 100)
		// when the sign is -1.
		for (int i = 0; i < m_FielderTransformList.Count; i++) 
		{
			if (i < m_FielderSpriteList.Count && i < m_FielderTransformList.Count) 
			{
				m_FielderSpriteList[i].transform.localPosition = new Vector3
				(
					m_FielderTransformList[i].position.x * (m_MiniMapRadius / m_GroundRadius) * m_CameraDirection,
					m_FielderTransformList[i].position.z * (m_MiniMapRadius / m_GroundRadius) * m_CameraDirection, 0
				);
			}
		}
	}

	private void SetBallSpritePosition() 
	{
		// Same scaling as the fielders, so the ball and fielders share one map frame.
		m_BallSprite.transform.localPosition = new Vector3
		(
			m_BallTransform.position.x * (m_MiniMapRadius / m_GroundRadius) * m_CameraDirection,
			m_BallTransform.position.z * (m_MiniMapRadius / m_GroundRadius) * m_CameraDirection, 0
		);
	}

	public void OnTapToContinueClicked() {
		// Runs once per Init; later taps do nothing until the page is set up again.
		if (m_UserClickOnArrow == false) 
		{
			m_UserClickOnArrow = true;
			PrepareForNextDelivery ();
			m_TapToContinueButton.SetActive(false);
			CGameFSM.Instance.m_BowlingMarkerObject.SetActive(true);

			if(!CGameSettings.m_userPlayedTutorial) {
				this.tutorialBg.SetActive(false);

				// On the first ball counted, the loft tutorial starts: Update then blinks the loft
				// image and freezes time.
				if(CGameFSM.Instance.MatchScoreManager.GetTotalBalls() == 1) {
					loftTutorialOn = true;
					Dictionary<string, string> event_params = new Dictionary<string, string>();
					event_params.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
					event_params.Add("type", "FTUE");
					event_params.Add("step_number", "4");
					event_params.Add("step_name", "loft_button_tutorial");
					CNetworkManager.Instance.sendSwrveEventWithParams("funnel.FTUE_4", event_params);

					this.tutorialBg.SetActive(true);

					if(CGameFSM.Instance.MatchScoreManager.GetTotalBalls() == 1) {
						this.m_NormalLoftImage.gameObject.SetActive(true);
					}

					tutorialText.text = "This is Loft Button. Tap on this button to enable the batsman to hit a power shot.";
				}

				CGameFSM.Instance.tutorialSkipButton.SetActive(false);
			} else {
				m_NormalLoftImage.gameObject.SetActive(true);
				m_PressLoftImage.gameObject.SetActive(false);
			}

			// When the delivery starts, the in-game HUD is hidden and the score HUD is lowered;
			// Init's non-tutorial branch raises it again.
			CGameFSM.Instance.HideInGameHud();
			var ScoreHudPage = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CNewInGameScoreHud;
			ScoreHudPage.DownTheHud();
		}
	}

	public void OnLoftButtonClicked() {
		CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

		// In the tutorial, loft is forced on, time frozen by Update resumes, and the blink stops.
		if(!CGameSettings.m_userPlayedTutorial) {
			this.tutorialBg.SetActive(false);
			Time.timeScale = 1.0f;
			CGameSettings.loftOn = true;
			m_PressLoftImage.gameObject.SetActive(true);
			this.m_NormalLoftImage.gameObject.SetActive(false);
			this.loftBlinkingOn = false;
		} else {
			// A press count kept across sessions; it reaches 1 on the first press, so the risk
			// banner shows on the first nine presses only.
			if (!UnityEngine.PlayerPrefs.HasKey ("loftbuttoncounter")) {
				UnityEngine.PlayerPrefs.SetInt ("loftbuttoncounter", 0);
			}
			UnityEngine.PlayerPrefs.SetInt ("loftbuttoncounter", UnityEngine.PlayerPrefs.GetInt ("loftbuttoncounter") + 1);

			if(UnityEngine.PlayerPrefs.GetInt ("loftbuttoncounter") < 10) {
				ShowLoftRiskNotification ();
			}
			// Toggles loft by which image is showing: normal visible means turn loft on and log
			// the analytics event, otherwise turn it off.
			if(this.m_NormalLoftImage.gameObject.active == true) {
				int ballwlleft = CGameSettings.MaxBallToLoopAGame / 6;
				Dictionary<string, string> event_params = new Dictionary<string, string>();
				event_params.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
				event_params.Add("coins", CGameSettings.GetUserCurrency().ToString());
				event_params.Add("team_strength", CGameSettings.TeamOverall.ToString());
				event_params.Add("runs", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
				event_params.Add("wickets", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
				CNetworkManager.Instance.sendSwrveEventWithParams("action.ingame_loft", event_params);
				CGameSettings.loftOn = true;
				m_PressLoftImage.gameObject.SetActive(true);
				this.m_NormalLoftImage.gameObject.SetActive(false);
			} else {
				CGameSettings.loftOn = false;
				m_PressLoftImage.gameObject.SetActive(false);
				m_NormalLoftImage.gameObject.SetActive(true);
			}
		}
	}

	public Image m_NormalLoftImage;
	public Image m_PressLoftImage;

	private void SwipeLogic() {
		// A right-click resets the swipe so a new one can be made on the same delivery.
		if (Input.GetMouseButtonDown (1)) {
			_firstClick = false;
			swipeDone = false;
			_clickDist = 0;
			_dragTime = 0;
			_firstClickPos = Vector3.zero;
			_endClickPos = Vector3.zero;
		}

		// Swipes count only while the ball is in its bowling state and no swipe has finished yet.
		if(GameModuleHandler.BallModuleHandler.IsBallInBowlingState() && !swipeDone) {

			if(!_firstClick && Input.GetMouseButtonDown(0)) {
				_firstClick = true;
				_firstClickPos = Input.mousePosition;
			}

			if(_firstClick && Input.GetMouseButtonUp(0)) {
				swipeDone = true;
				_endClickPos = Input.mousePosition;
				// Example: a press at (100,100) and release at (200,200) gives (0.707, 0.707);
				// with the default camera that becomes (-0.707, 0, -0.707).
				Vector3 swipeDir = Vector3.Normalize (_endClickPos - _firstClickPos);
				if (CCameraSetting.m_SwitchInGameCamera == false) {
					m_vDirectionalSwipe = new Vector3 (-swipeDir.x, 0.0f, -swipeDir.y);
				} else {
					m_vDirectionalSwipe = new Vector3 (swipeDir.x, 0.0f, swipeDir.y);
				}

				// The current loft flag picks the shot type, so loft must be set before the swipe
				// ends.
				if(CGameSettings.loftOn) {
					OnLoftShotSelection();
				} else {
					OnGroundShotSelection();
				}

				// In the tutorial, the swipe ends the pause, hides the hand and stops its
				// movement.
				if(!CGameSettings.m_userPlayedTutorial) {
					Time.timeScale = 1.0f;
					this.hand.gameObject.SetActive(false);
					doOnceHandActive = false;
					this.tutorialBg.SetActive(false);
				}
			}
		} 
	}

	public void OnClickTier()
	{
		// Cycles Bronze, Silver, Gold, Platinum, Legendary and back to Bronze; any other text is
		// left as it is but still copied to the state machine.
		if (tierText.text == "Bronze") 
		{
			tierText.text = "Silver";
		} 
		else if (tierText.text == "Silver") 
		{
			tierText.text = "Gold";
		} 
		else if (tierText.text == "Gold") 
		{
			tierText.text = "Platinum";
		} 
		else if (tierText.text == "Platinum") 
		{
			tierText.text = "Legendary";
		} 
		else if (tierText.text == "Legendary") 
		{
			tierText.text = "Bronze";
		}

		CGameFSM.Instance.tierText = tierText.text;
	}

	public void OnClickPlayerId()
	{
		// Each debug id button raises its counter by one, re-applies the debug player data and
		// shows the new value on its label.
		CGameFSM.Instance._debugPlayerId++;
		CMatchScoreManager.GetMatchScoreManagerInstance ().SetDebugPlayerData ();
		_playerId.text = "Id : " + CGameFSM.Instance._debugPlayerId.ToString ();
	}

	public void OnClickBatUpgId()
	{
		CGameFSM.Instance._debugBatUpdId++;
		CMatchScoreManager.GetMatchScoreManagerInstance ().SetDebugPlayerData ();
		_batUpdId.text = "Bat : " + CGameFSM.Instance._debugBatUpdId.ToString ();
	}

	public void OnClickBowlUpgId()
	{
		CGameFSM.Instance._debugBowlUpdId++;
		CMatchScoreManager.GetMatchScoreManagerInstance ().SetDebugPlayerData ();
		_bowlUpdId.text = "Bowl : " + CGameFSM.Instance._debugBowlUpdId.ToString ();
	}

	public void OnClickFieldUpgId()
	{
		CGameFSM.Instance._debugFieldUpdId++;
		CMatchScoreManager.GetMatchScoreManagerInstance ().SetDebugPlayerData ();
		_fieldUpdId.text = "Fld : " + CGameFSM.Instance._debugFieldUpdId.ToString ();
	}

	public void OnClickPowerPlus()
	{
		// Steps by 5 only while below 100, so from a multiple of 5 it stops at 100. Power also
		// raises ability, accuracy and elevation, each capped on its own.
		if (CGameFSM.Instance._batsmanStrength < 100) {
			CGameFSM.Instance._batsmanStrength += 5;
		}
		CGameFSM.Instance._batsmanStrengthText.text = "Pow: " + CGameFSM.Instance._batsmanStrength.ToString ();
		OnClickAbilityPlus ();
		OnClickAccuracyPlus ();
		OnClickElevationPlus ();
	}

	public void OnClickPowerMinus()
	{
		// Steps down by 5 only while above 5, so from a multiple of 5 it stops at 5, and it lowers
		// the other three stats the same way.
		if (CGameFSM.Instance._batsmanStrength > 5) {
			CGameFSM.Instance._batsmanStrength -= 5;
		}
		CGameFSM.Instance._batsmanStrengthText.text = "Pow: " + CGameFSM.Instance._batsmanStrength.ToString ();
		OnClickAbilityMinus ();
		OnClickAccuracyMinus ();
		OnClickElevationMinus ();
	}

	public void OnClickAbilityPlus()
	{
		if (CGameFSM.Instance._batsmanAbility < 100) {
			CGameFSM.Instance._batsmanAbility += 5;
		}
		CGameFSM.Instance._batsmanAbilityText.text = "Abi: " + CGameFSM.Instance._batsmanAbility.ToString ();
	}

	public void OnClickAbilityMinus()
	{
		if (CGameFSM.Instance._batsmanAbility > 5) {
			CGameFSM.Instance._batsmanAbility -= 5;
		}
		CGameFSM.Instance._batsmanAbilityText.text = "Abi: " + CGameFSM.Instance._batsmanAbility.ToString ();
	}

	public void OnClickAccuracyPlus()
	{
		if (CGameFSM.Instance._batsmanAccuracy < 100) {
			CGameFSM.Instance._batsmanAccuracy += 5;
		}
		CGameFSM.Instance._batsmanAccuracyText.text = "Acc: " + CGameFSM.Instance._batsmanAccuracy.ToString ();
	}

	public void OnClickAccuracyMinus()
	{
		if (CGameFSM.Instance._batsmanAccuracy > 5) {
			CGameFSM.Instance._batsmanAccuracy -= 5;
		}
		CGameFSM.Instance._batsmanAccuracyText.text = "Acc: " + CGameFSM.Instance._batsmanAccuracy.ToString ();
	}

	public void OnClickElevationPlus()
	{
		if (CGameFSM.Instance._batsmanElevation < 100) {
			CGameFSM.Instance._batsmanElevation += 5;
		}
		CGameFSM.Instance._batsmanElevationText.text = "Ele: " + CGameFSM.Instance._batsmanElevation.ToString ();
	}

	public void OnClickElevationMinus()
	{
		if (CGameFSM.Instance._batsmanElevation > 5) {
			CGameFSM.Instance._batsmanElevation -= 5;
		}
		CGameFSM.Instance._batsmanElevationText.text = "Ele: " + CGameFSM.Instance._batsmanElevation.ToString ();
	}

	[SerializeField]
	public GameObject m_riskFeedbackkObj;

	private void ShowLoftRiskNotification()
	{		
		m_riskFeedbackkObj.SetActive (true);

		// The banner slides from y 55 to -144 over one second. The return slide is timed from this
		// call, so the banner stays down for about two seconds before taking one second to slide
		// back up.
		var startPos = new Vector3 (0f, 55f, 0f);
		var endPos = new Vector3 (0f, -144f, 0f);
		LeanTween.value (m_riskFeedbackkObj, startPos, endPos, 1.0f).setOnUpdate ((Vector3 newVal) => {
			m_riskFeedbackkObj.GetComponent<RectTransform> ().anchoredPosition3D = newVal;
		});

		LeanTween.delayedCall (3.0f, () => {
			LeanTween.value (m_riskFeedbackkObj, endPos, startPos, 1.0f).setOnUpdate ((Vector3 newVal) => {
				m_riskFeedbackkObj.GetComponent<RectTransform> ().anchoredPosition3D = newVal;
			});
		});
	}

	public void BatsmanLeftMovementButton()
	{
		// Moves the striker 0.1 world units along +x per press; the right button moves it by the
		// same amount along -x.
		CGameFSM.Instance.GetStriker ().transform.position += new Vector3 (0.1f, 0f, 0.0f);
	}

	public void BatsmanRightMovementButton()
	{
		CGameFSM.Instance.GetStriker ().transform.position += new Vector3 (-0.1f, 0f, 0.0f);
	}
}
