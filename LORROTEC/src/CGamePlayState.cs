/*
 * Runs the in-match state. On entry it starts the crowd loop. Its loading coroutines bring up the
 * stadium scene, avatars, module handlers and player starting states for whichever innings the
 * match is in. ExecuteLoading picks a path from CGameSettings.ResumeMatch, the current innings and
 * the game mode, and every path ends by calling LoadingComplete on the FSM's current state.
 * LoadingComplete tells GameModuleHandler that gameplay loading is done and, for some matches,
 * hides the Loading page. Leaving the state stops the crowd loop and restores background music.
 */
using System.Collections;
using UnityEngine;
using LORROTEC;
using System.Collections.Generic;
using UnityEngine.UI;

public class CGamePlayState : CGameState
{
    public CGamePlayState()
    {
    }
    public override void Initialize()
    {
        base.Initialize();
        // This must be set in Initialize because Awake calls Initialize before
        // CGameFSM.AddState(this) registers the state under this key.
        m_stateEvent = StateEvents.GAMEPLAY_STATE;
    }
    public override void OnEnter()
    {
        base.OnEnter();

        // Starts the looping crowd sound for the match; OnExit stops this same SoundType, so the
        // two calls must stay paired.
        CGameFSM.Instance.p_SoundManagerInstance.PlaySound(SoundType.sfx_cricket_inGame_crowd_01_lp, 1f, 1f);
    }

    public override void LoadingComplete()
    {

        base.LoadingComplete();
        GameModuleHandler.GameplayLoadingComplete();
        // For example, a QuickMatch that is not a resume, for a user whose m_userPlayedTutorial is
        // true, fails all three tests, so the Loading page is not hidden here.
        if (GameFSM.CurrentGameMode == CGameFSM.EGameMode.LiveScenario || CGameSettings.ResumeMatch || !CGameSettings.m_userPlayedTutorial)
        {
            // The coroutine is started by name and not yielded on, so HidePage on the next line
            // runs in this same call rather than after the two-second wait.
            StartCoroutine("wait");
            RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.Loading_PAGE);
        }
    }
    /// <summary>
    /// Waits two seconds and then one more frame; it returns no value and changes no state.
    /// </summary>
    public IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        yield return null;
    }
    public override IEnumerator ExecuteLoading()
    {
        base.ExecuteLoading();
        // On a fresh start, CGameSettings.ECurrentInning decides the path: the first-innings load
        // also loads the scene, while the second-innings load loads no scene.
        if (!CGameSettings.ResumeMatch)
        {
            if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.SecondInning)
            {
                yield return StartCoroutine(ExecuteSecondInningLoading());
            }
            else
            {
                yield return StartCoroutine(ExecuteFirstInningLoading());
            }
            // This runs after the innings coroutine has finished, so the current state's
            // LoadingComplete sees avatars and modules already set up.
            GameFSM.CurrentState.LoadingComplete();
        }
        else
        {
            // An only-batting chase, like a live scenario's over, comes in at its innings from the menus.
            if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.LiveScenario || CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.OnlyBatting)
            {
                if (CGameSettings.ECurrentInning == CGameSettings.EMatchInnings.FirstInning)
                {
                    yield return StartCoroutine(ExecuteFirstInningLoading());
                }
                else
                {
                    // When a later innings is resumed, the scene is loaded and awaited here before
                    // Resume_ExecuteSecondInningLoading runs, because that coroutine loads no
                    // scene itself.
                    MBSingleton<CSceneLoadingHandler>.Instance.aOp = Singleton<AssetBundleManager>.Instance.LoadCurrentScene();
                    yield return MBSingleton<CSceneLoadingHandler>.Instance.aOp;
                    yield return StartCoroutine(Resume_ExecuteSecondInningLoading());
                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.QuickMatch)
            {
                // Quick matches take their innings from the saved CGameModuleHandler.m_matchdata
                // rather than from CGameSettings. With no match data, no loading coroutine runs,
                // but LoadingComplete below is still called.
                CMatchData data = CGameModuleHandler.Instance.m_matchdata;
                if (data == null)
                {
                }
                else
                {

                    if (data.currentMatchInning == CGameSettings.EMatchInnings.FirstInning)
                    {
                        yield return StartCoroutine(ExecuteFirstInningLoading());
                    }
                    else
                    {
                        MBSingleton<CSceneLoadingHandler>.Instance.aOp = Singleton<AssetBundleManager>.Instance.LoadCurrentScene();
                        yield return MBSingleton<CSceneLoadingHandler>.Instance.aOp;
                        yield return StartCoroutine(Resume_ExecuteSecondInningLoading());
                    }

                }
            }
            else if (CGameFSM.Instance.CurrentGameMode == CGameFSM.EGameMode.IPLTournament)
            {
                // Tournament matches read m_Tournamentmatchdata instead, and choose the innings
                // the same way the quick match branch does.
                CMatchData data = CGameModuleHandler.Instance.m_Tournamentmatchdata;

                if (data != null)
                {

                    if (data.currentMatchInning == CGameSettings.EMatchInnings.FirstInning)
                    {
                        yield return StartCoroutine(ExecuteFirstInningLoading());
                    }
                    else
                    {
                        MBSingleton<CSceneLoadingHandler>.Instance.aOp = Singleton<AssetBundleManager>.Instance.LoadCurrentScene();
                        yield return MBSingleton<CSceneLoadingHandler>.Instance.aOp;
                        yield return StartCoroutine(Resume_ExecuteSecondInningLoading());
                    }

                }
            }

            // This is reached for every resumed mode, including any mode not listed above; for
            // those modes nothing is loaded before LoadingComplete.
            GameFSM.CurrentState.LoadingComplete();
        }
    }

    IEnumerator ExecuteFirstInningLoading()
    {
        // LoadingText is updated before each stage, and the yield after SetupAnimationHashIDs lets
        // a frame pass before the scene is requested.
        CGameSettings.LoadingText = "Setting Up TV Broadcast";
        GameModuleHandler.SetupAnimationHashIDs();
        yield return null;
        CGameSettings.LoadingText = "Constructing Stadium";
        DebugUtils.Log("Starting Scene Async Loading", 0, DebugCategory.ALL);

        // When skipStadiumdownload is set, stadium IDs 2 and 3 are fetched through
        // CGameFSM.downloadStadium before the scene is requested; every other ID goes straight to
        // scene loading.
        if (CGameFSM.skipStadiumdownload)
        {
            if (CGameSettings.CurrentStadiumID == 2 || CGameSettings.CurrentStadiumID == 3)
            {
                yield return StartCoroutine(CGameFSM.Instance.downloadStadium());
            }
        }
        // The async operation is stored on CSceneLoadingHandler.aOp and yielded on, so avatar
        // setup starts only after the scene load completes.
        MBSingleton<CSceneLoadingHandler>.Instance.aOp = Singleton<AssetBundleManager>.Instance.LoadCurrentScene();
        yield return MBSingleton<CSceneLoadingHandler>.Instance.aOp;
        DebugUtils.Log("Complete Scene Async Loading", 0, DebugCategory.ALL);
        DebugUtils.Log("Avatar Creation", 0, DebugCategory.ALL);
        // The order is avatars, then module handlers, then player initial states. Each step waits
        // for the previous coroutine, so modules are set up after the avatars exist and initial
        // states are set after the modules exist.
        yield return StartCoroutine(GameModuleHandler.SetupAllAvatar());
        DebugUtils.Log("Avatar Complete", 0, DebugCategory.ALL);

        DebugUtils.Log("Seting Up Modules", 0, DebugCategory.ALL);
        yield return StartCoroutine(GameModuleHandler.SetupAllModuleHandler());
        DebugUtils.Log("Modules Setup Completed", 0, DebugCategory.ALL);
        yield return null;
        DebugUtils.Log("Setting up Player Inital States", 0, DebugCategory.ALL);
        GameModuleHandler.SetAllPlayerInitialState();
        DebugUtils.Log("Setting up Player Inital States Completed", 0, DebugCategory.ALL);

        yield return null;
    }

    /// <summary>
    /// Second-innings setup for a resumed match. The caller has already loaded the scene, and
    /// avatars come from Resume_SetupAllAvatar instead of SetupAllAvatar.
    /// </summary>
    IEnumerator Resume_ExecuteSecondInningLoading()
    {
        // Create avatars for the second inning
        DebugUtils.Log("Resume Seting Up Modules", 0, DebugCategory.ALL);
        yield return StartCoroutine(GameModuleHandler.Resume_SetupAllAvatar());
        yield return null;
        yield return StartCoroutine(GameModuleHandler.SetupAllModuleHandler());
        yield return null;
        yield return null;
        GameModuleHandler.SetAllPlayerInitialState();
        yield return null;

    }

    /// <summary>
    /// Second-innings setup for a match that was not resumed. It loads no scene and works on
    /// whichever scene is already loaded, using the same avatar, module and initial-state order as
    /// the first innings.
    /// </summary>
    IEnumerator ExecuteSecondInningLoading()
    {
        // Create avatars for the second inning
        yield return StartCoroutine(GameModuleHandler.SetupAllAvatar());
        yield return null;
        yield return null;
        yield return StartCoroutine(GameModuleHandler.SetupAllModuleHandler());
        yield return null;
        yield return null;
        GameModuleHandler.SetAllPlayerInitialState();
        yield return null;
    }

    public override void OnExit()
    {
        base.OnExit();
        // Stops the crowd loop started in OnEnter, then resumes background music.
        GameFSM.p_SoundManagerInstance.StopSound(SoundType.sfx_cricket_inGame_crowd_01_lp);

        GameFSM.p_SoundManagerInstance.PlayBackgroundMusic();
    }
}
