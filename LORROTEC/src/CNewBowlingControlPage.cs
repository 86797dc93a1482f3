/*
 * Drives the three-step bowling input for one delivery: a swinging speed meter, then a swing/spin
 * slider, then a draggable bounce marker on the pitch. Init arms the speed step. Each tap routed
 * through OnClickSpeedSwing confirms the active step and arms the next one, and releasing or
 * holding the marker finishes the ball through BowledBall. The phase flags are shared between
 * Update and the click handlers, and they enforce that order. Along the way Update keeps the
 * fielder minimap and preset label in sync. It also pauses time and sends funnel events while the
 * first-time tutorial is running.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// UI page whose public handlers are wired to on-screen buttons. Update polls per-frame state, so
/// Init must run before each delivery to reset the phase flags, meters and counters.
/// </summary>
public class CNewBowlingControlPage : RI_UIPage 
{
    /// <summary>
    /// Minimap icons, matched by index with m_FielderTransformList. Only indices present in both
    /// lists are positioned.
    /// </summary>
    public List<GameObject> m_FielderSpriteList; //List of fielders.
    public List<Transform> m_FielderTransformList;
    /// <summary>
    /// Only the ratio m_MiniMapRadius / m_GroundRadius is used, as the world-to-minimap scale. With
    /// these defaults that is 2200 / 490 ≈ 4.49.
    /// </summary>
    public float m_GroundRadius = 490f;
    public float m_MiniMapRadius = 2200f;
    public GameObject baseObjSpeedSwing;
    public Slider newBowlingSwingObj;
    public GameObject bowlingSpeedObj;
    public GameObject fieldPresetObj;
    public GameObject leftArrowObj;
    public GameObject rightArrowObj;
    private CMarkerAdjustment m_markerAdjustmentScript;
    public GameObject m_BowlingSpeedValObj;
    public GameObject m_NoBallObj;
    /// <summary>
    /// Sign applied to both minimap coordinates. This page only ever holds 1, so world axes keep
    /// their sign.
    /// </summary>
    private int m_CameraDirection = 1;

    /// <summary>
    /// Direction flags for the speed meter. While m_speedIncre is true the fill actually shrinks
    /// toward 0, and while m_speedDecre is true it grows back toward 1.
    /// </summary>
    private bool m_speedIncre;
    private bool m_speedDecre;
    /// <summary>
    /// Each "Set" flag is false while that step is active and being updated in Update, and true
    /// once it is confirmed or not yet reached.
    /// </summary>
    private bool m_isBowlingSpeedSet;
    private bool m_isBowlingSwingSet;
    private bool m_isFieldingPresetsSet;
    /// <summary>
    /// True from Init until the ball reaches its ThirdProjectile state, so the controls are hidden
    /// only once per delivery.
    /// </summary>
    private bool switchOffBowlingControls;
    private bool m_isBowlingBouncePositionSet;
    /// <summary>
    /// Set by NavigationByHand on any pointer release inside the allowed screen area. Update needs
    /// it, together with a release in the same frame, to accept the marker.
    /// </summary>
    private bool clickedOnMarkerArea;
    /// <summary>
    /// Drives the marker blink cycle: visible below 1.8, hidden from 1.8 to 2, then reset.
    /// </summary>
    private float blinkTimeCounter;
    public Text m_FieldSetLabel;
    private float markerTutorialCounter;
    public GameObject tutorialTextBg;
    public Text tutorialText;

    public GameObject bowlerLeftSide;
    public GameObject bowlerRightSide;
    public GameObject sideChangeObject;
    /// <summary>
    /// Time in scaled seconds since the marker step began, reset only in Init. At 3 seconds the
    /// ball is bowled even without a release.
    /// </summary>
    public float m_MarkerHoldCounter;
    //Spin degree text
    public Text spinDegreeText;

    /// <summary>
    /// Direction of the swing slider sweep. Init resets it to rising from 0.5.
    /// </summary>
    private bool swingdecre;
    private bool swingincre = true;
    /// <summary>
    /// True between a pointer press and release inside the allowed area. While it is true, pointer
    /// motion drags the marker.
    /// </summary>
    private bool touchDownStatus;
    private bool notMovedYet;
    /// <summary>
    /// Pointer position from the previous dragged frame, so each frame moves the marker by that
    /// frame's delta only.
    /// </summary>
    private Vector3 firstPos = Vector3.zero;
    private float valXMarker;
    private float valYMarker;
    
    //tutorials swrve event sending
    private bool doOnceMarkerTutorial = true;
    private bool doOnceStep6 = true;
    private bool doOnceStep7 = true;
    private bool doOnceStep8 = true;
    
	// Use this for initialization
	void Start ()
    {
	
	}

    /// <summary>
    /// Resets the page for a new delivery. The speed step becomes active, the swing and marker
    /// steps are held back as "set", and the slider starts centred at 0.5.
    /// </summary>
    public void Init()
    {
        spinDegreeText.gameObject.SetActive(false);

        bowlingSpeedObj.SetActive(true);
        m_BowlingSpeedValObj.SetActive(true);
        // The meter starts full and first sweeps down.
        m_BowlingSpeedValObj.GetComponent<Image>().fillAmount = 1f;
        // Static fill for the no-ball zone graphic.
        m_NoBallObj.GetComponent<Image>().fillAmount = 0.25f;
        m_speedIncre = true;
        m_speedDecre = false;
        m_isBowlingSpeedSet = false;

        // Marked as set so Update leaves the swing slider still until OnClickBowlingSpeed clears
        // this flag.
        m_isBowlingSwingSet = true;

        newBowlingSwingObj.gameObject.SetActive(true);
        baseObjSpeedSwing.SetActive(true);

        switchOffBowlingControls = true;

        // Held back until OnClickBowlingSwing clears it, so the marker cannot move during the
        // earlier steps.
        m_isBowlingBouncePositionSet = true;

        clickedOnMarkerArea = false;

        blinkTimeCounter = 0f;

        // False lets Update refresh the minimap and preset label until the swing is confirmed.
        m_isFieldingPresetsSet = false;
        
        leftArrowObj.SetActive(true);
        rightArrowObj.SetActive(true);
        // Fielder transforms are fetched fresh each delivery. SetFielderSpritePosition reads them
        // every frame while presets are open.
        m_FielderTransformList = CGameModuleHandler.Instance.getFieldersTransform();
        fieldPresetObj.SetActive(true);

        //Bowling swing init
        newBowlingSwingObj.value = 0.5f;
        swingincre = true;
        swingdecre = false;

        // Hidden until the swing step is confirmed and the marker step begins.
        CGameFSM.Instance.m_BowlingMarkerObject.SetActive(false);

        m_MarkerHoldCounter = 0f;

        // When the current over has no recorded balls yet, both timing stamps are taken now, in
        // UTC.
        if(CGameFSM.Instance.MatchScoreManager.m_CurrentOverData.Count == 0)
        {
            CGameFSM.Instance.startDtTime = DateTime.UtcNow;
            CGameFSM.Instance.matchTotalTime = DateTime.UtcNow;
        }

        // Returning players skip the tutorial panel: the score HUD is raised and the side-change
        // control is offered. During the tutorial that control stays hidden.
        if(CGameSettings.m_userPlayedTutorial)
        {
            tutorialTextBg.SetActive(false);
            CNewInGameScoreHud hudPage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
            hudPage.UpTheHud();

            sideChangeObject.SetActive(true);
        }
        else
        {
            sideChangeObject.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update ()
    {
	    // Once the ball reaches its ThirdProjectile state, the speed, swing and preset controls
	    // are hidden. Clearing the flag keeps this from repeating every frame.
	    if(switchOffBowlingControls && GameModuleHandler.BallModuleHandler.BallFSM.CurrentState.m_stateEvent == CBallState.StateEvents.ThirdProjectile) // switch off second phase of bowling stuff
        {
            newBowlingSwingObj.gameObject.SetActive(false);
            baseObjSpeedSwing.SetActive(false);
            bowlingSpeedObj.SetActive(false);

            switchOffBowlingControls = false;

            fieldPresetObj.SetActive(false);

        }

        // fielding sprite update
        if (!m_isFieldingPresetsSet)
        {
            // The minimap follows the fielders every frame while presets can still change, because
            // the preset buttons move them.
            SetFielderSpritePosition();
            CFieldingModuleHandler fieldingModuleHandler = GameModuleHandler.FieldingModuleHandler;
            if (fieldingModuleHandler != null)
            {
                if (fieldingModuleHandler.FieldSetting != null)
                {
                    if(fieldingModuleHandler.FieldSetting.m_ListOfFieldingPresets!= null)
                    {
                        string presetName;
                        // The label is read from the active preset at fieldsetID, using the
                        // power-play name when power play is on.
                        if(CGameModuleHandler.Instance.IsPowerPlayOn())
                        {
                            presetName = fieldingModuleHandler.FieldSetting.m_ListOfFieldingPresets[fieldingModuleHandler.fieldsetID].m_PowerPlayName; //use for power play
                        }
                        else
                        {
                            presetName = fieldingModuleHandler.FieldSetting.m_ListOfFieldingPresets[fieldingModuleHandler.fieldsetID].m_NormalName; //use for normal
                        }
                        m_FieldSetLabel.text = presetName;
                    }
                }

            }
        }

        // bowling bounce position marker update
        if(!m_isBowlingBouncePositionSet)
        {
            if(!CGameSettings.m_userPlayedTutorial)
            {
                tutorialText.text = "Tap and hold the screen to move the marker to set your desired line and length.";

                //send swrve event
                if (!CGameSettings.m_userPlayedTutorial && doOnceStep8)
                {
                    doOnceStep8 = false;
                    Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
                    eventAttributes.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));

                    eventAttributes.Add("type", "FTUE");
                    eventAttributes.Add("step_number", "8");
                    eventAttributes.Add("step_name", "line_length_tutorial");

                    CNetworkManager.Instance.sendSwrveEventWithParams("funnel.FTUE_8", eventAttributes);
                }

            }

            if(!CGameSettings.m_userPlayedTutorial)
            {
                markerTutorialCounter += Time.deltaTime;

                // About one second into the marker step, the tutorial freezes time with timeScale
                // 0 until the marker is accepted. Time.deltaTime is 0 while frozen, so this
                // counter and the hold counter stop advancing.
                if(markerTutorialCounter > 1f && doOnceMarkerTutorial)
                {
                    Time.timeScale = 0f;
                    doOnceMarkerTutorial = false;
                }
            }

            // Uses fixedDeltaTime, a constant step per rendered frame rather than scaled frame
            // time. The blink therefore keeps running while the tutorial has timeScale at 0, and
            // its period is counted in frames.
            blinkTimeCounter += Time.fixedDeltaTime;

            // marcker / bouncePosition blink animation
            if(blinkTimeCounter < 1.8f)
            {
                CGameFSM.Instance.m_BowlingMarkerObject.SetActive(true);
            }
            else if(blinkTimeCounter < 2f) 
            {
                CGameFSM.Instance.m_BowlingMarkerObject.SetActive(false);
            }
            else
            {
                blinkTimeCounter = 0f;
            }
            // Must run before the release check below, because it sets clickedOnMarkerArea from
            // this frame's release.
            NavigationByHand();
            
            //Hold counter for 3 seconds
            m_MarkerHoldCounter += Time.deltaTime;
            bool m_BowlingHolded = false;
            if (m_MarkerHoldCounter >= 3f)
            {
                m_BowlingHolded = true;
            }

            // The marker is accepted on a release inside the area once more than 0.7 s of the step
            // has passed, or automatically at 3 s. In the tutorial, about 1 s has already passed
            // when time freezes, so a release is accepted at once.
            if ((clickedOnMarkerArea && Input.GetMouseButtonUp(0) && m_MarkerHoldCounter > 0.7f )||m_BowlingHolded)
            {
                //making tutorial bg false
                if(!CGameSettings.m_userPlayedTutorial)
                {
                    tutorialTextBg.SetActive(false);
                    Time.timeScale = 1f;
                    CGameFSM.Instance.tutorialSkipButton.SetActive(false);
                }
                m_isBowlingBouncePositionSet = true;

                CGameFSM.Instance.m_BowlingMarkerObject.SetActive(true);

                // The player's aim is kept, and the actual bounce is a random point in a square
                // around it. With maxMarkerDeflection 0.3 and aim (1, 0, 5), x falls in [0.7, 1.3]
                // and z in [4.7, 5.3], and y is flattened to 0.
                CGameModuleHandler.Instance.m_OriginalPosition = CGameFSM.Instance.m_BowlingMarkerObject.transform.position;

                float range = CGameFSM.Instance.maxMarkerDeflection;

                CGameModuleHandler.Instance.m_ApproximatePositon = new Vector3(CGameModuleHandler.Instance.m_OriginalPosition.x + UnityEngine.Random.Range(-range, range), 0f, CGameModuleHandler.Instance.m_OriginalPosition.z + UnityEngine.Random.Range(-range, range));
                // Overwrites the provisional bounce position stored by OnClickBowlingSwing with
                // the deflected point.
                CGameModuleHandler.Instance.BowlingData.BouncePosition = CGameModuleHandler.Instance.m_ApproximatePositon;
                GameModuleHandler.ScaleDownMarker();
                BowledBall();
            }

        }

        // Swing step: the slider sweeps within the bowler type's range and the live spin degree is
        // shown each frame.
        if(!m_isBowlingSwingSet)
        {
            if(!CGameSettings.m_userPlayedTutorial)
            {
                CGameFSM.Instance.tutorialSkipButton.SetActive(false);
                tutorialText.text = "Tap the screen to select the desired angle of Spin / Swing.";

                //send swrve event
                if (!CGameSettings.m_userPlayedTutorial && doOnceStep7)
                {
                    doOnceStep7 = false;
                    Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
                    eventAttributes.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));

                    eventAttributes.Add("type", "FTUE");
                    eventAttributes.Add("step_number", "7");
                    eventAttributes.Add("step_name", "spin_selection_tutorial");

                    CNetworkManager.Instance.sendSwrveEventWithParams("funnel.FTUE_7", eventAttributes);
                }
            }

            //bowling swing slider update
            NewSwingUpdate();
            UpdateSwingDegreeValue();
        }


        // Speed step: the fill bounces between 0 and 1 at 2 units per second, so one full sweep
        // takes 0.5 s of scaled time.
        if(!m_isBowlingSpeedSet)
        {
            if(!CGameSettings.m_userPlayedTutorial)
            {
                tutorialTextBg.SetActive(true);
                tutorialText.text = "Tap the screen to select the speed of the delivery. Be careful bowling too fast can result in a No-Ball.";
                CGameFSM.Instance.tutorialSkipButton.SetActive(true);

                //send swrve event
                if (!CGameSettings.m_userPlayedTutorial && doOnceStep6)
                {
                    doOnceStep6 = false;
                    Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
                    eventAttributes.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));

                    eventAttributes.Add("type", "FTUE");
                    eventAttributes.Add("step_number", "6");
                    eventAttributes.Add("step_name", "speed_selection_tutorial");

                    CNetworkManager.Instance.sendSwrveEventWithParams("funnel.FTUE_6", eventAttributes);
                }
            }

            if(m_speedIncre)
            {
                if(m_BowlingSpeedValObj.GetComponent<Image>().fillAmount > 0f)
                {
                    // Fill can overshoot below 0 by one frame's step. The else branch then pins it
                    // to 0 and reverses.
                    m_BowlingSpeedValObj.GetComponent<Image>().fillAmount -= Time.deltaTime * 2f;
                }
                else
                {
                    m_BowlingSpeedValObj.GetComponent<Image>().fillAmount = 0f;
                    m_speedIncre = false;
                    m_speedDecre = true;
                }
            }
            else if (m_speedDecre)
            {
                if(m_BowlingSpeedValObj.GetComponent<Image>().fillAmount < 1f)
                {
                    m_BowlingSpeedValObj.GetComponent<Image>().fillAmount += Time.deltaTime * 2f;
                }
                else
                {
                    m_BowlingSpeedValObj.GetComponent<Image>().fillAmount = 1f;
                    m_speedIncre = true;
                    m_speedDecre = false;
                }
            }
        }

	}

    //---------------------------------------
    private void NewSwingUpdate()
    {

        bool slider_inc_first = false;
        bool slider_inc_second = false;
        bool sliderxx_inc = false;
        var leftDot = 0.5f;
        var rightDot = 0.5f;
        
        // Fast types sweep 0.3–0.7 and medium types 0.4–0.6, both around the 0.5 centre.
        // LegSpin_RH and OffSpin_LH use only 0–0.5, and LegSpin_LH and OffSpin_RH only 0.5–1, so
        // those spinners turn the ball one way.
        if(CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast_RH ||
           CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast)
        {
            leftDot = 0.3f;
            rightDot = 0.7f;
            sliderxx_inc = true;
        }
        else if(CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast_LH)
        {
            leftDot = 0.3f;
            rightDot = 0.7f;

            sliderxx_inc = true;
        }
        else if(CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium_LH)
        {
            leftDot = 0.4f;
            rightDot = 0.6f;

            sliderxx_inc = true;
        }
        else if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium_RH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium)
        {
            leftDot = 0.4f;
            rightDot = 0.6f;

            sliderxx_inc = true;
        }
        else if(CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.LegSpin_RH ||
                CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.OffSpin_LH)
        {
            leftDot = 0f;
            rightDot = 0.5f;

            slider_inc_second = true;
        }
        else if(CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.LegSpin_LH ||
                CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.OffSpin_RH)
        {
            leftDot = 0.5f;
            rightDot = 1f;

            slider_inc_first = true;
        }

        float sliderSpeed = Time.deltaTime * 0.7f;

        // The three branches run the same bounce logic. Both ifs can run in one frame, so a
        // reversal at rightDot also steps back down within that frame. For the 0–0.5 range,
        // starting at 0.5 and rising, the slider turns around on the first frame.
        if (slider_inc_first)
        {
            if (swingincre)
            {
                newBowlingSwingObj.value += sliderSpeed;
                if (newBowlingSwingObj.value >= rightDot)
                {
                    swingincre = false;
                    swingdecre = true;
                    newBowlingSwingObj.value = rightDot;
                }
            }
            if (swingdecre)
            {
                newBowlingSwingObj.value -= sliderSpeed;
                if (newBowlingSwingObj.value <= leftDot)
                {
                    newBowlingSwingObj.value = leftDot;
                    swingincre = true;
                    swingdecre = false;
                }
            }
        }
        else if (slider_inc_second)
        {
            if (swingincre)
            {
                newBowlingSwingObj.value += sliderSpeed;
                if (newBowlingSwingObj.value >= rightDot)
                {
                    swingincre = false;
                    swingdecre = true;
                    newBowlingSwingObj.value = rightDot;
                }
            }
            if (swingdecre)
            {
                newBowlingSwingObj.value -= sliderSpeed;
                if (newBowlingSwingObj.value <= leftDot)
                {
                    newBowlingSwingObj.value = leftDot;
                    swingincre = true;
                    swingdecre = false;
                }
            }
        }
        else if(sliderxx_inc)
        {
            if (swingincre)
            {
                newBowlingSwingObj.value += sliderSpeed;
                if (newBowlingSwingObj.value >= rightDot)
                {
                    swingincre = false;
                    swingdecre = true;
                    newBowlingSwingObj.value = rightDot;
                }
            }
            if (swingdecre)
            {
                newBowlingSwingObj.value -= sliderSpeed;
                if (newBowlingSwingObj.value <= leftDot)
                {
                    newBowlingSwingObj.value = leftDot;
                    swingincre = true;
                    swingdecre = false;
                }
            }
        }
    }
    //------------------------------------------
    private void NavigationByHand()
    {
        // Input in the left 10% or the top 20% of the screen is ignored (Unity screen y grows
        // upward), so presses there do not start or end a drag.
        if (!((Input.mousePosition.x > Screen.width * 0.1f) && (Input.mousePosition.y < Screen.height * 0.8f)))
            return;

        if (Input.GetMouseButtonDown(0))
        {
            touchDownStatus = true;
            firstPos = Input.mousePosition;
        }
        
        if (Input.GetMouseButtonUp(0))
        {
            touchDownStatus = false;
            clickedOnMarkerArea = true;
        }

        valXMarker = 0f;
        valYMarker = 0f;

        if (touchDownStatus)
        {
            notMovedYet = false;
            float slopeX = 0f;
            float slopeY = 0f;
            float dtime;
            float valueSpeed = 5.0f;
            slopeX = Input.mousePosition.x - firstPos.x;
            slopeY = Input.mousePosition.y - firstPos.y;
            dtime = 0.0167f;

            firstPos = Input.mousePosition;

            // Movement under 0.1 pixel in both axes is treated as jitter and moves nothing.
            // Otherwise the gain is 0.5 with a fixed 0.0167 time factor, and vertical screen
            // motion is tripled along z. For example, 60 px right and 60 px up moves x by about
            // 0.50 and z by about 1.50.
            if (slopeX < -0.10f || slopeY < -0.10f || slopeX > 0.10f || slopeY > 0.10f)
                valueSpeed = 0.5f;
            else
                valueSpeed = 0f;
            valXMarker = slopeX * dtime * valueSpeed;
            valYMarker = slopeY * dtime * valueSpeed* 3f;

            Vector3 newPosition = CGameFSM.Instance.m_BowlingMarkerObject.transform.position;
            // The offset is applied only while the marker is inside the rectangle. The clamps
            // below then pull an overshoot back onto the border, so the marker never stays
            // outside.
            if (newPosition.x >= -2.0f && newPosition.x <= 2.0f && newPosition.z <= 8.5f && newPosition.z >= 0)
            {
                newPosition += new Vector3(valXMarker, 0.0f, valYMarker);
                newPosition.y = 0f;
                CGameFSM.Instance.m_BowlingMarkerObject.transform.position = newPosition;
            }


            if (newPosition.x < -2.0f)
            {
                newPosition.x = -2.0f;
            }
            if (newPosition.x > 2.0f)
            {
                newPosition.x = 2.0f;
            }

            if (newPosition.z > 8.5f)
            {
                newPosition.z = 8.5f;
            }

            if (newPosition.z < 0f)
            {
                newPosition.z = 0f;
            }


            CGameFSM.Instance.m_BowlingMarkerObject.transform.position = newPosition;
        }
    }

    /// <summary>
    /// Finishes input for the delivery. The bowler side is applied, then the bowler start position
    /// is set, then the state machine is told bowling input is done.
    /// </summary>
    public void BowledBall()
    {
        CalculateBowlerSide();
        CGameModuleHandler.Instance.SetBowlerDataStartPos();
        CGameFSM.Instance.BowlingInputDone();
    }

    /// <summary>
    /// Confirms the speed step. It turns the meter fill into BowlingSpeedVal, a possible no-ball
    /// and a speed in BowlingAttributes, then activates the swing step.
    /// </summary>
    public void OnClickBowlingSpeed()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.PAUSE_BUTTON_PAGE);
        m_isBowlingSpeedSet = true;

        //No ball > 0.84
        if(!CGameSettings.m_userPlayedTutorial)
        {
            if(m_BowlingSpeedValObj.GetComponent<Image>().fillAmount > 0.84f)
            {
                m_BowlingSpeedValObj.GetComponent<Image>().fillAmount = 0.835f;
            }
        }

        float bowlerSpeedSliderValue = m_BowlingSpeedValObj.GetComponent<Image>().fillAmount;
        if (bowlerSpeedSliderValue < 0.15f)
        {
            m_BowlingSpeedValObj.GetComponent<Image>().fillAmount = 0.15f;
        }

        CGameFSM.Instance.BowlingSpeedVal = bowlerSpeedSliderValue;

        // Fills below 0.30 are replaced by a mid value of 0.5 in BowlingSpeedVal.
        if(CGameFSM.Instance.BowlingSpeedVal < 0.30f)
        {
            CGameFSM.Instance.BowlingSpeedVal = 0.5f;
        }

        // Fills above 0.84 mark the delivery as a no-ball in both the global ball type and the
        // bowling data.
        if (CGameFSM.Instance.BowlingSpeedVal > 0.84f)
        {
                CGameSettings.m_EBallType = CGameSettings.EBallType.NO_BALL;
                CGameModuleHandler.Instance.BowlingData.isNoBall = true;
        }


        // Arms the swing step. The next OnClickSpeedSwing tap will go to OnClickBowlingSwing.
        m_isBowlingSwingSet = false;

        float bowlerSpeed = (float)CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerBowling.Speed;
        float speedMin = bowlerSpeed * 0.5f;
        float speedDiff = bowlerSpeed - speedMin;


        if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast_RH || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast
            || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast_LH)
        {
            // Fast bowlers: top speed is 1.7 × the rated Speed, and the meter maps onto its upper
            // half with a +0.16 bias. With Speed 80, top is 136 and min 68, so a 0.5 fill gives 68
            // + 68 × 0.66 = 112.88. A 0.1 fill gives 85.68, which is under 90 and is replaced by a
            // random integer 90–109.
            bowlerSpeed = (bowlerSpeed * 1.7f); //100%
            speedMin = bowlerSpeed / 2.0f;
            speedDiff = bowlerSpeed - speedMin;

            CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed = speedMin +
                                                                              speedDiff * (bowlerSpeedSliderValue + 0.16f);
            if (CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed < 90)
            {
                CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed = 90 + UnityEngine.Random.Range(0, 20);
            }
        }
        else if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium_RH
                 || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium)
        {
            // Medium bowlers: the top-speed factor is 1.7 for batsmen, 1.5 for all-rounders and
            // 1.3 otherwise, and the range starts at 70% of that. Speed 60 at factor 1.3 gives top
            // 78 and min 54.6, so a 0.5 fill gives 54.6 + 23.4 × 0.66 ≈ 70.04. Results below 70
            // become a random integer 70–89.
            if (CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerType == CIGModelPlayer.EPlayerType.batsman)
            {
                bowlerSpeed = (bowlerSpeed * 1.7f); //100%
            }
            else if (CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerType == CIGModelPlayer.EPlayerType.allrounder)
            {
                bowlerSpeed = (bowlerSpeed * 1.5f); //100%
            }
            else
            {
                bowlerSpeed = (bowlerSpeed * 1.3f); //100%
            }
            speedMin = bowlerSpeed * 0.7f; //70% 
            speedDiff = bowlerSpeed - speedMin;

            CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed = speedMin +
                                                                              speedDiff * (bowlerSpeedSliderValue + 0.16f);
            if (CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed < 70)
            {
                CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed = 70 + UnityEngine.Random.Range(0, 20);
            }
        }
        else if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.LegSpin_RH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.OffSpin_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.LegSpin_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.OffSpin_RH)
        {
            if (CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerType == CIGModelPlayer.EPlayerType.batsman)
            {
                bowlerSpeed = (bowlerSpeed * 1.7f); //100%
            }
            else if (CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerType == CIGModelPlayer.EPlayerType.allrounder)
            {
                bowlerSpeed = (bowlerSpeed * 1.5f); //100%
            }
            else
            {
                bowlerSpeed = (bowlerSpeed * 1.3f); //100%
            }

            // Spinners use the same factors, but the range starts at 80%. Results below 50 become
            // a random integer 55–64.
            speedMin = bowlerSpeed * 0.8f; //80% 
            speedDiff = bowlerSpeed - speedMin;

            CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed = speedMin +
                                                                              speedDiff * (bowlerSpeedSliderValue + 0.16f);
            if (CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed < 50)
            {
                CGameModuleHandler.Instance.BowlingData.BowlingAttributes.Speed = 55 + UnityEngine.Random.Range(0, 10);
            }
        }
    }

    //-----------------------------------
    private void UpdateSwingDegreeValue()
    {
        var sliderValue = newBowlingSwingObj.value;

        // Both branches give the signed offset from the centre, value − 0.5, in the range [-0.5,
        // 0.5].
        if(sliderValue > 0.5f)
        {
            sliderValue -= 0.5f;
        }
        else
        {
            sliderValue = -(0.5f - newBowlingSwingObj.value);
        }
        // The degree scale is Ability × 5%, 3% or 15% for fast, medium and spin bowlers
        // respectively.
        float randomCalculation = 0f;
        if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast_RH || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast
            || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast_LH)
        {
            randomCalculation = CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerBowling.Ability * 5f / 100f;

        }
        else if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium_RH
                 || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium)
        {
            randomCalculation = CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerBowling.Ability * 3f / 100f;

        }
        else if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.LegSpin_RH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.OffSpin_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.LegSpin_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.OffSpin_RH)
        {
            randomCalculation = CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerBowling.Ability * 15f / 100f;
        }

        // A full-side offset of 0.5 gives the whole scale. For a fast bowler with Ability 80
        // (scale 4), a slider value of 0.7 gives 0.2 × 2 × 4 = 1.6, shown as 2.
        float spinDegree = sliderValue * 2f * randomCalculation;
        spinDegree = Mathf.RoundToInt(Mathf.Abs(spinDegree));

        spinDegreeText.gameObject.SetActive(true);
        spinDegreeText.text = spinDegree.ToString();
    }
    //-----------------------------------

    public void OnClickBowlingSwing()
    {
        sideChangeObject.SetActive(false);
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Marks the swing step done and opens the marker step that Update polls.
        m_isBowlingSwingSet = true;
        m_isBowlingBouncePositionSet = false;

        GameFSM.m_BowlingMarkerObject.SetActive(true);

        // Clears any press state left from the tap that confirmed the swing, so the marker does
        // not start in a drag.
        touchDownStatus = false;

        float bowlerSpin = newBowlingSwingObj.value;

        if (bowlerSpin > 0.5f)
        {
            bowlerSpin -= 0.5f;
        }
        else
        {
            bowlerSpin = -(0.5f - newBowlingSwingObj.value);
        }

        // Provisional bounce point at the marker's current spot. Update replaces it with the
        // deflected point when the marker is accepted.
        CGameModuleHandler.Instance.BowlingData.BouncePosition = CGameFSM.Instance.m_BowlingMarkerObject.transform.position;

        // Stops the minimap and preset label refresh in Update, and the arrows are hidden, so the
        // field is fixed from here on.
        m_isFieldingPresetsSet = true;

        leftArrowObj.SetActive(false);
        rightArrowObj.SetActive(false);

        float randomCalculation = 0f;
        if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast_RH || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast
            || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Fast_LH)
        {
            randomCalculation = CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerBowling.Ability * 5f / 100f;

        }
        else if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium_RH
                 || CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.Medium)
        {
            randomCalculation = CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerBowling.Ability * 3f / 100f;

        }
        else if (CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.LegSpin_RH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.OffSpin_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.LegSpin_LH ||
                 CGameSettings.CurrentBowlerType == CIGModelPlayer.EBowlerType.OffSpin_RH)
        {
            randomCalculation = CGameModuleHandler.Instance.BowlingModuleHandler.Bowler.m_IGPlayer.m_PlayerBowling.Ability * 15f / 100f;

        }

        // Same scale as UpdateSwingDegreeValue, but signed and unrounded. For a spinner with
        // Ability 80 (scale 12), a slider value of 0.25 stores −6, while the on-screen text shows
        // 6.
        CGameModuleHandler.Instance.BowlingData.SpinAngle = bowlerSpin * 2f * randomCalculation;
      
        //slide down hudpage
        CNewInGameScoreHud hudPage = (CNewInGameScoreHud)RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        hudPage.DownTheHud();
    }

    private void CalculateBowlerSide()
    {
        CBowlingData bowlingData = CGameFSM.ModuleHandler.BowlingData;
        CGameFSM.ModuleHandler.SetBowlerSide();
    }

    /// <summary>
    /// Sends the field-settings event and then switches to the next preset. m_FieldSetLabel is
    /// refreshed only in Update, so the event name carries the preset shown before the switch.
    /// </summary>
    public void OnClickNextFieldPosition()
    {
        int whichOver = CGameSettings.MaxBallToLoopAGame / MatchConstants.maxBallsInOver;
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));

        eventAttributes.Add("runs", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
        eventAttributes.Add("wickets", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.ingame_field_settings_"+m_FieldSetLabel.text, eventAttributes);
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        GameModuleHandler.FieldingModuleHandler.SetNextFieldingPosition();
    }

    /// <summary>
    /// The preset changes first here, but the label is still the one from the last Update, so the
    /// event again names the preset shown before the click.
    /// </summary>
    public void OnClickPreviousFieldPosition()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        GameModuleHandler.FieldingModuleHandler.SetPreviouseFieldingPosition();

        int whichOver = CGameSettings.MaxBallToLoopAGame / MatchConstants.maxBallsInOver;
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));

        eventAttributes.Add("runs", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
        eventAttributes.Add("wickets", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.ingame_field_settings_" + m_FieldSetLabel.text, eventAttributes);

    }

    /// <summary>
    /// Toggles between round and over the wicket. Over the wicket shows bowlerLeftSide and round
    /// the wicket shows bowlerRightSide, and the side is reapplied through SetBowlerSide.
    /// </summary>
    public void OnClickChangeBowlerSide()
    {
        CBowlingData bowlingData = CGameFSM.ModuleHandler.BowlingData;
        
        if (bowlingData.bowlingSide == CBowlingData.EBowlingSide.RoundTheWicket)
        {
            bowlingData.bowlingSide = CBowlingData.EBowlingSide.OverTheWicket;
            
                bowlerLeftSide.SetActive(true);
                bowlerRightSide.SetActive(false);
            
        }
        else
        {
            bowlingData.bowlingSide = CBowlingData.EBowlingSide.RoundTheWicket;
            
                bowlerLeftSide.SetActive(false);
                bowlerRightSide.SetActive(true);
            
        }
        CGameFSM.ModuleHandler.SetBowlerSide();
       
    }

    /// <summary>
    /// Projects each fielder's world x and z onto the minimap's local x and y, scaled by
    /// m_MiniMapRadius / m_GroundRadius and m_CameraDirection. With the defaults, a fielder at x
    /// 10, z −20 lands at about (44.9, −89.8). Null entries are skipped.
    /// </summary>
    public void SetFielderSpritePosition()
    {
        for (int i = 0; i < m_FielderTransformList.Count ; ++i)
        {
            if (i < m_FielderSpriteList.Count && i < m_FielderTransformList.Count)
            {
                if(m_FielderSpriteList[i]!=null && m_FielderTransformList[i] !=null)
                m_FielderSpriteList[i].transform.localPosition = new Vector3(
                    m_FielderTransformList[i].position.x * (m_MiniMapRadius / m_GroundRadius) * m_CameraDirection,
                     m_FielderTransformList[i].position.z * (m_MiniMapRadius / m_GroundRadius) * m_CameraDirection,
                    0f);
            }
        }
    }
    /// <summary>
    /// Single tap entry for the speed and swing steps. The first tap confirms speed, the second
    /// confirms swing, and later taps do nothing until Init runs again.
    /// </summary>
    public void OnClickSpeedSwing()
    {
        if(!m_isBowlingSpeedSet)
        {
            OnClickBowlingSpeed();
        }
        else if(!m_isBowlingSwingSet)
        {
            OnClickBowlingSwing();
        }
       
    }

    /// <summary>
    /// Sets over the wicket explicitly rather than toggling, reapplies the side, and reports the
    /// choice with coins, team strength, runs and wickets.
    /// </summary>
    public void OnClickLeftBowlerSide()
    {
        CBowlingData bowlingData = CGameFSM.ModuleHandler.BowlingData;

        {
            bowlingData.bowlingSide = CBowlingData.EBowlingSide.OverTheWicket;
           
            bowlerLeftSide.SetActive(true);
            bowlerRightSide.SetActive(false);
        }
        CGameFSM.ModuleHandler.SetBowlerSide();
        int whichOver = CGameSettings.MaxBallToLoopAGame / MatchConstants.maxBallsInOver;
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        eventAttributes.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventAttributes.Add("team_strength", CGameSettings.TeamOverall.ToString());
        eventAttributes.Add("runs", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
        eventAttributes.Add("wickets", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.ingame_sidechange_left", eventAttributes);
    }

    /// <summary>
    /// Mirror of OnClickLeftBowlerSide for round the wicket, showing bowlerRightSide instead.
    /// </summary>
    public void OnClickRightBowlerSide()
    {

        CBowlingData bowlingData = CGameFSM.ModuleHandler.BowlingData;

        {
            bowlingData.bowlingSide = CBowlingData.EBowlingSide.RoundTheWicket;
            
            bowlerLeftSide.SetActive(false);
            bowlerRightSide.SetActive(true);
        }

        CGameFSM.ModuleHandler.SetBowlerSide();
        int whichOver = CGameSettings.MaxBallToLoopAGame / MatchConstants.maxBallsInOver;
        Dictionary<string, string> eventAttributes = new Dictionary<string, string>();
        eventAttributes.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));

        eventAttributes.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventAttributes.Add("team_strength", CGameSettings.TeamOverall.ToString());
        eventAttributes.Add("runs", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalScore.ToString());
        eventAttributes.Add("wickets", CGameFSM.Instance.MatchScoreManager.m_UserMatchData.m_TotalWickets.ToString());
        CNetworkManager.Instance.sendSwrveEventWithParams("action.ingame_sidechange_right", eventAttributes);
    }
}
