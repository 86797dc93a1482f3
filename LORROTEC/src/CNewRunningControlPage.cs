/*
 * Drives the run-between-the-wickets HUD for a batting side. Tapping the run or cancel button
 * steps a run counter and tells CGameFSM to run up or down the pitch. The striker and non-striker
 * markers follow the batsmen's bat tips along a clamped vertical strip. Each run tap and cancel is
 * stamped with the seconds since Init into lstofrunTime, which Update mirrors into
 * CGameSettings.m_lstofruntime and DeInit copies there before clearing. In replay mode the buttons
 * stay hidden, and Update replays the last ball's stamps through TakeRun and CancelRun as
 * currentTime passes them. Until the tutorial has been played, Update instead pauses the game
 * before any ball is counted and blinks the run button until it is tapped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CNewRunningControlPage : RI_UIPage
{
    /// <summary>
    /// One to Six count the runs started this ball. TakeOrCancelRun sends odd counts up and even
    /// counts down, and cancel reverses the direction of the state before it.
    /// </summary>
    public enum erunningState
    {
        None = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        cancel = 7
    }
    /// <summary>
    /// Set by taking a run. While it is true, or whenever the player is not batting, FixedUpdate
    /// keeps the batsman markers in sync.
    /// </summary>
    bool m_RunningEnabled = false;

    public GameObject m_Run, m_CancelRun;

    public Image m_Striker, m_NonStriker;
    Vector3 m_Scale;
    /// <summary>
    /// Half-height of the marker strip in local units. Markers are clamped to plus or minus this,
    /// and Init divides it by the crease position to get the scale.
    /// </summary>
    float m_YBound = 160.0f;

    /// <summary>
    /// Seconds of scaled time since Init, used as the clock for every run and cancel stamp and for
    /// replaying them. It does not advance while the tutorial branch of Update returns early.
    /// </summary>
    float currentTime = 0;

    GameObject pitchobj;
    public GameObject m_Pitchrbw;
    /// <summary>
    /// Run stamps for the current ball, newest last. CancelRun writes its cancel time into the last
    /// entry.
    /// </summary>
    public List<runtime> lstofrunTime;

    /// <summary>
    /// Source of the stamps replayed in replay mode. Update changes the runstate of these entries,
    /// not of the copies in lstofrunTime.
    /// </summary>
    CBallDataVO lastballdata;
    public GameObject m_pitchCamera;

    public GameObject tutorialTextBg;
    public Text tutorialText;

    public erunningState currentRunningState = erunningState.None;
    /// <summary>
    /// Kept by changeRunningState so a cancel knows which direction to reverse, and so TakeRun can
    /// resume after a cancel.
    /// </summary>
    public erunningState PreviousRunningState = erunningState.None;

    /// <summary>
    /// Scaled seconds the tutorial has waited. It stops growing once timeScale is set to 0.
    /// </summary>
    float pauseRunTutorialCounter = 0;
    /// <summary>
    /// Grows by a fixed step per frame rather than by deltaTime, so the blink keeps running while
    /// the game is paused.
    /// </summary>
    float runButtonScaleCounter = 0;

    /// <summary>
    /// Makes the pause, tutorial text and analytics event happen once. Init does not reset it.
    /// </summary>
    bool doOnce = true;

    bool showRunForTutorial = true;

    void Start()
    {

    }

    /// <summary>
    /// Hands this ball's run stamps to CGameSettings as fresh copies before clearing lstofrunTime.
    /// Copying matters because Update may have made the global list the same object as
    /// lstofrunTime, so clearing it in place would empty the saved stamps. The copies start with
    /// runstate None.
    /// </summary>
    public override void DeInit()
    {
        base.DeInit();
        if (lstofrunTime != null && lstofrunTime.Count > 0)
        {
            CGameSettings.m_lstofruntime = new List<runtime>();
            foreach (var item in lstofrunTime)
            {
                CGameSettings.m_lstofruntime.Add(new runtime(item.m_runclickTime, item.m_CancelrunclickTime));
            }
        }
        else
        {
            if (CGameSettings.m_lstofruntime != null)
                CGameSettings.m_lstofruntime.Clear();

            CGameSettings.m_lstofruntime = new List<runtime>();
        }
        currentTime = 0;
        lstofrunTime.Clear();
        m_pitchCamera.SetActive(false);
    }

    /// <summary>
    /// Resets the clock, the stamps and the run state for a new ball.
    /// </summary>
    public override void Init()
    {
        base.Init();
        currentTime = 0;
        lstofrunTime = new List<runtime>();

        currentRunningState = erunningState.None;
        PreviousRunningState = erunningState.None;

        // A batsman at his crease is drawn at the strip's end.
        m_Scale = Vector3.one * (m_YBound / CGameSettings.m_StrikerCreaseZPos);
        SetCurrentBatsmanPosition();

        m_CancelRun.SetActive(false);


        if (CGameSettings.m_userPlayedTutorial)
            m_Run.SetActive(true);

        // Replay shows no buttons and preloads the previous ball's stamps, so DeInit hands the
        // same stamps on again.
        if (CGameSettings.ReplayMode)
        {
            CGameModuleHandler.Instance.BatsmanModuleHandler.m_ProvisionalRuns = 0;
            CMatchData matchData = CGameModuleHandler.Instance.m_matchdata;
            lastballdata = matchData.GetLastBallData();
            m_CancelRun.SetActive(false);
            m_Run.SetActive(false);
            if (lastballdata != null && lastballdata.lstofrunTime != null && lastballdata.lstofrunTime.Count > 0)
            {
                foreach (var item in lastballdata.lstofrunTime)
                {
                    lstofrunTime.Add(new runtime(item.m_runclickTime, item.m_CancelrunclickTime));
                }
            }
        }
        m_pitchCamera.SetActive(true);
        // The pitch object is created on the first Init and kept across later Inits.
        if (pitchobj == null)
            pitchobj = (GameObject)Instantiate(m_Pitchrbw);
    }

    /// <summary>
    /// Maps each bat tip's world x/z onto the HUD. The scaled z becomes the marker's local y, while
    /// the marker keeps its own local x, so only distance along the pitch moves it. For example,
    /// with a crease position of 10 the scale is 16, and a bat tip at z 5 lands at y 80.
    /// </summary>
    void SetCurrentBatsmanPosition()
    {
        Vector3 a_StrikerPosition = CGameFSM.Instance.GetStriker().m_BatBoneTip.transform.position;
        Vector3 a_NonStrikerPosition = CGameFSM.Instance.GetNonStriker().m_BatBoneTip.transform.position;
        a_StrikerPosition = new Vector3(a_StrikerPosition.x, a_StrikerPosition.z, 0.0f);
        a_NonStrikerPosition = new Vector3(a_NonStrikerPosition.x, a_NonStrikerPosition.z, 0.0f);

        a_StrikerPosition.Scale(m_Scale);
        a_NonStrikerPosition.Scale(m_Scale);

        a_StrikerPosition = new Vector3(m_Striker.transform.localPosition.x, a_StrikerPosition.y, 0.0f);
        a_NonStrikerPosition = new Vector3(m_NonStriker.transform.localPosition.x, a_NonStrikerPosition.y, 0.0f);

        m_Striker.transform.localPosition = a_StrikerPosition;
        m_NonStriker.transform.localPosition = a_NonStrikerPosition;
    }

    /// <summary>
    /// Refreshes the markers, then clamps each y into the range minus m_YBound to m_YBound while
    /// keeping x. With the bound of 160, a marker computed at y 200 is pinned at 160, and one at
    /// -175 is pinned at -160.
    /// </summary>
    void UpdateRunningBetweenWicketsHUD()
    {

        SetCurrentBatsmanPosition();
        float a_StrikerPosition = m_Striker.transform.localPosition.y;
        float a_NonStrikerPosition = m_NonStriker.transform.localPosition.y;

        float Strikerx = m_Striker.transform.localPosition.x;
        float nonStrikery = m_NonStriker.transform.localPosition.x;

        if (a_StrikerPosition > m_YBound)
        {
            m_Striker.transform.localPosition = new Vector3(Strikerx, m_YBound, 0.0f);
        }
        else if (a_StrikerPosition < -m_YBound)
        {
            m_Striker.transform.localPosition = new Vector3(Strikerx, -m_YBound, 0.0f);
        }

        if (a_NonStrikerPosition > m_YBound)
        {
            m_NonStriker.transform.localPosition = new Vector3(nonStrikery, m_YBound, 0.0f);
        }
        else if (a_NonStrikerPosition < -m_YBound)
        {
            m_NonStriker.transform.localPosition = new Vector3(nonStrikery, -m_YBound, 0.0f);
        }
    }

    /// <summary>
    /// Runs the tutorial, mirrors the stamps to CGameSettings and plays replays. The tutorial
    /// branch returns early, so nothing after it, including the clock, runs until the tutorial is
    /// marked played.
    /// </summary>
    void Update()
    {
        if (!CGameSettings.m_userPlayedTutorial)
        {
            if (CGameSettings.IsPlayerBatting ==true && CGameFSM.Instance.MatchScoreManager.GetTotalBalls() == 0)
            {
                pauseRunTutorialCounter += Time.deltaTime;
                // After 4 seconds of batting before any ball is counted, the game is paused for
                // the run tutorial. Before that, the run button stays hidden.
                if (pauseRunTutorialCounter> 4)
                {
					if (doOnce) {
						Time.timeScale = 0;
						doOnce = false;
						tutorialTextBg.SetActive (true);
						tutorialText.text = "Tap the run button to run between the wickets.";

						Dictionary<string, string> extraInfo = new Dictionary<string, string> ();
						extraInfo.Add ("user_id", CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetString ("UserID", string.Empty));
						extraInfo.Add ("type", "FTUE");
						extraInfo.Add ("step_number", "3");
						extraInfo.Add ("step_name", "tap_to_run_tutorial");
						CNetworkManager.Instance.sendSwrveEventWithParams ("funnel.FTUE_3", extraInfo);

						m_Run.SetActive (true);
					}

                    if (showRunForTutorial)
                    {
                        // Blinks on a 40-frame cycle. At 0.063 per frame the highlight child shows
                        // for frames 1 to 31 (up to 1.953) and hides for frames 32 to 40. On frame
                        // 40 the counter reaches 2.52 and is reset.
                        runButtonScaleCounter += 0.063f;
                        if (runButtonScaleCounter < 2)
                        {
                            m_Run.transform.GetChild(0).gameObject.SetActive(true);
                        }
                        else {
                            if(runButtonScaleCounter > 2.5f)
                            {
                                runButtonScaleCounter = 0;
                            }
                            m_Run.transform.GetChild(0).gameObject.SetActive(false);
                        }
                    }

                }
                else
                {
                    m_Run.SetActive(false);
                }  
            }
            if (CGameSettings.IsPlayerBatting == false)
            {
                m_Run.SetActive(false);
            }
            return;
        }

        if (CGameSettings.IsPlayerBatting == false)
        {
            m_CancelRun.SetActive(false);
            m_Run.SetActive(false);
        }

        currentTime += Time.deltaTime;

        // Makes the global list the same object as lstofrunTime while it has stamps. Otherwise the
        // global list is emptied and replaced.
        if (CGameSettings.m_lstofruntime != null && lstofrunTime.Count > 0)
        {
            CGameSettings.m_lstofruntime = lstofrunTime;
        }
        else
        {
            if (CGameSettings.m_lstofruntime != null)
                CGameSettings.m_lstofruntime.Clear();

            CGameSettings.m_lstofruntime = new List<runtime>();
        }

        if (CGameSettings.ReplayMode)
        {
            m_CancelRun.SetActive(false);
            m_Run.SetActive(false);
            if (lastballdata != null && lastballdata.lstofrunTime != null && lastballdata.lstofrunTime.Count > 0)
            {
                for (int i = 0; i < lastballdata.lstofrunTime.Count; i++)
                {
                    runtime run = lastballdata.lstofrunTime[i];
                    // A stamp of 0 never fires. When a run starts, every earlier entry is marked
                    // Completed so it cannot start again.
                    if (run.runstate == runtime.runningstate.None && run.m_runclickTime > 0 && run.m_runclickTime <= currentTime)
                    {
                        for (int j = 0; j < i; j++)
                        {
                            runtime repeatedrun = lastballdata.lstofrunTime[j];
                            repeatedrun.runstate = runtime.runningstate.Completed;
                        }
                        run.runstate = runtime.runningstate.Started;
                        TakeRun();
                    }
                    // Checked in the same pass, so a run whose cancel time has already passed is
                    // started and cancelled in one frame.
                    if (run.runstate == runtime.runningstate.Started && run.m_CancelrunclickTime > 0 && run.m_CancelrunclickTime <= currentTime)
                    {
                        run.runstate = runtime.runningstate.Completed;
                        CancelRun();
                    }
                }
            }
        }
        return;
    }

    void FixedUpdate()
    {
        // Markers move only once a run has been taken, or at any time while the player is not
        // batting.
        if(m_RunningEnabled || !CGameSettings.IsPlayerBatting)
        {
            UpdateRunningBetweenWicketsHUD();
        }
    }

    /// <summary>
    /// Rearms the run button. For a batting player after the tutorial, cancel is hidden and run is
    /// shown, whichever end and camera setting apply.
    /// </summary>
    public void ConsecutiveRun(bool a_NonStrikerEnd)
    {
        bool a_bool = true;


        if (CGameSettings.m_userPlayedTutorial == false)
            return;

        bool l_bSwitchInGameCameraEnabled = CCameraSetting.m_SwitchInGameCamera;

        if (l_bSwitchInGameCameraEnabled == false)
        {
            if (CGameSettings.IsPlayerBatting == false)
            {
                return;
            }

            if (a_NonStrikerEnd == true)
            {
                m_CancelRun.SetActive(false);
                m_Run.SetActive(true);
            }
            else
            {
                m_CancelRun.SetActive(false);
                m_Run.SetActive(true);
            }
        }
        else if(l_bSwitchInGameCameraEnabled == a_bool)
        {
            if (CGameSettings.IsPlayerBatting == false)
            {
                return;
            }

            if (a_NonStrikerEnd == true)
            {
                m_CancelRun.SetActive(false);
                m_Run.SetActive(true);
            }
            else
            {
                m_CancelRun.SetActive(false);
                m_Run.SetActive(true);

            }
        }
           
    }

    /// <summary>
    /// Shifts the current state into PreviousRunningState before setting the new one.
    /// </summary>
    void changeRunningState(erunningState a_state)
    {
        PreviousRunningState = currentRunningState;
        currentRunningState = a_state;

    }

    /// <summary>
    /// Tells CGameFSM which way to run for the current state, and does nothing until the shot has
    /// been tapped. Odd counts also enable marker updates. For a cancel the direction is the
    /// reverse of the previous state: cancelling One, Three or Five sends a down click, and
    /// cancelling any other state sends an up click.
    /// </summary>
    void TakeOrCancelRun()
    {

        if (CGameModuleHandler.Instance.BatsmanModuleHandler.m_ShotTapped == false)
        {
            return;
        }

        switch (currentRunningState)
        {
            case erunningState.None:
                {

                }
                break;
            case erunningState.One:
            case erunningState.Three:
            case erunningState.Five:
                {
                    bool l_bSwitchInGameCameraEnabled = CCameraSetting.m_SwitchInGameCamera;

                    if (l_bSwitchInGameCameraEnabled == false)
                    {
                        m_RunningEnabled = true;
						CGameFSM.Instance.UpRunningControlClicked ();
                    }
                    else
                    {

                        m_RunningEnabled = true;
						CGameFSM.Instance.UpRunningControlClicked ();
                    }

                }
                break;
            case erunningState.Two:
            case erunningState.Four:
            case erunningState.Six:
                {
                    bool l_bSwitchInGameCameraEnabled = CCameraSetting.m_SwitchInGameCamera;

                    if (l_bSwitchInGameCameraEnabled == false)
                    {

						CGameFSM.Instance.DownRunningControlClicked ();
                    }
                    else
                    {
						CGameFSM.Instance.DownRunningControlClicked ();
                    }
                }
                break;
            case erunningState.cancel:
                {
                    if (PreviousRunningState == erunningState.One || PreviousRunningState == erunningState.Three || PreviousRunningState == erunningState.Five)
                    {

                        bool l_bSwitchInGameCameraEnabled = CCameraSetting.m_SwitchInGameCamera;

                        if (l_bSwitchInGameCameraEnabled == false)
                        {
							CGameFSM.Instance.DownRunningControlClicked ();
                        }
                        else
                        {
							CGameFSM.Instance.DownRunningControlClicked ();
                        }
                    }
                    else
                    {

                        bool l_bSwitchInGameCameraEnabled = CCameraSetting.m_SwitchInGameCamera;

                        if (l_bSwitchInGameCameraEnabled == false)
                        {
							CGameFSM.Instance.UpRunningControlClicked ();
                        }
                        else
                        {
							CGameFSM.Instance.UpRunningControlClicked ();
                        }
                    }
                }
                break;
        }

        return;
    }

    /// <summary>
    /// Outside replay, stamps the cancel time on the newest run. It then switches to cancel so
    /// TakeOrCancelRun reverses direction, and swaps the cancel button back to run.
    /// </summary>
    public void CancelRun()
    {

        if (CGameSettings.ReplayMode == false)
        {
            if (lstofrunTime != null && lstofrunTime.Count > 0)
            {
                lstofrunTime[lstofrunTime.Count - 1].m_CancelrunclickTime = currentTime;
            }
        }
        changeRunningState(erunningState.cancel);

        TakeOrCancelRun();

        m_CancelRun.SetActive(false);
        m_Run.SetActive(true);

        return;
    }

    /// <summary>
    /// Records a run stamp outside replay, advances the count by one and sends the run to CGameFSM.
    /// After a cancel, the default case restores the state before it. So from One, a cancel
    /// followed by another run gives One again (an up click) rather than Two.
    /// </summary>
    public void TakeRun()
    {

        if (CGameSettings.ReplayMode == false)
        {
            runtime run = new runtime(currentTime);
            lstofrunTime.Add(run);
        }
        m_RunningEnabled = true;

        switch (currentRunningState)
        {
            case erunningState.None:
                {
                    changeRunningState(erunningState.One);
                }
                break;
            case erunningState.One:
                {
                    changeRunningState(erunningState.Two);
                }
                break;
            case erunningState.Two:
                {
                    changeRunningState(erunningState.Three);
                }
                break;
            case erunningState.Three:
                {
                    changeRunningState(erunningState.Four);
                }
                break;
            case erunningState.Four:
                {
                    changeRunningState(erunningState.Five);
                }
                break;
            case erunningState.Five:
                {
                    changeRunningState(erunningState.Six);
                }
                break;
            case erunningState.Six:
                {
                    // At Six the count stops, with no state change, no CGameFSM call and no button
                    // change.
                    return;
                }
            default:
                {
                    changeRunningState(PreviousRunningState);
                }
                break;
        }

        TakeOrCancelRun();
        // After the tutorial, the cancel button takes the run button's place. During the tutorial,
        // this tap resumes time, ends the blink and leaves the highlight child shown.
        if (CGameSettings.m_userPlayedTutorial)
            m_CancelRun.SetActive(true);
        else if (!CGameSettings.m_userPlayedTutorial)
        {
            Time.timeScale = 1f;
            showRunForTutorial = false;
            tutorialTextBg.SetActive(false);
            m_Run.transform.GetChild(0).gameObject.SetActive(true);
        }
        m_Run.SetActive(false);

        return;
    }

    /// <summary>
    /// Runs down when the in-game camera switch is on. Otherwise it enables marker updates and runs
    /// up.
    /// </summary>
    void TakeRunfromNonStrikerEnd()
    {
        bool l_bSwitchInGameCameraEnabled = CCameraSetting.m_SwitchInGameCamera;
        
        if (l_bSwitchInGameCameraEnabled == true)
        {
            Debug.Log("1111 - 0000");
            CGameFSM.Instance.DownRunningControlClicked();
        }
        else
        {
            Debug.Log("1111 - 1111");
            m_RunningEnabled = true;
            CGameFSM.Instance.UpRunningControlClicked();
        }

    }

}
