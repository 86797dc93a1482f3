/*
 * Game state for nets practice. Entering shows the in-game score HUD and switches it to its
 * on-screen-debug-only mode. Loading runs as a coroutine that sets the first innings, sets up
 * animation hashes, loads the current scene from asset bundles and builds the avatars and module
 * handlers. It then idles the bowling and ball modules. When loading completes, the in-game and
 * camera modules switch to batting or bowling control according to IsPlayerBatting. Leaving
 * restarts the background music and hides the HUD.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;

public class CNetsGameplayState : CGameState
{
    #region Public Functions
    public CNetsGameplayState()
    {
    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.NETS_GAMEPLEY_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
        
        OnlyShowonScreenDebug();
    }

    public void OnlyShowonScreenDebug()
    {
        // The HUD is looked up through the game UI manager. The as-cast gives null if no matching
        // page is registered, and the null check then skips the call.
        CInGameScoreHudPage page = GameFSM.GameUIManager.GetPageByEnum
                            (CUIPage.EUIPageId.INGAME_SCORE_HUD_PAGE) as CInGameScoreHudPage;
        if (page != null)
        {
            page.OnlyShowonScreenDebug();
        }
    }

    public override void LoadingComplete()
    {
        base.LoadingComplete();

        if (CGameSettings.IsPlayerBatting)
        {
            GameModuleHandler.InGameChangeStateTo(CInGameState.StateEvents.BattingControlState);
            // With in-game camera switching turned on, batting starts on the idle camera instead
            // of the user batting camera.
            if (CCameraSetting.m_SwitchInGameCamera)
                GameModuleHandler.CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraIdleState);
            else
                GameModuleHandler.CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraUserBattingState);
        }
        else
        {
            GameModuleHandler.InGameChangeStateTo(CInGameState.StateEvents.BowlingControlState);
            GameModuleHandler.CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraIdleState);

        }
        
    }

    public override IEnumerator ExecuteLoading()
    {
        base.ExecuteLoading();

        // Nets are always counted as the first innings, whatever innings was set before.
        CGameSettings.ECurrentInning = CGameSettings.EMatchInnings.FirstInning;

        yield return StartCoroutine(ExecuteNetsLoading());
        GameFSM.CurrentState.LoadingComplete();
    }

    private IEnumerator ExecuteNetsLoading()
    {

        CGameSettings.LoadingText = "Setting Up TV Broadcast";
        GameModuleHandler.SetupAnimationHashIDs();
        yield return null;

        CGameSettings.LoadingText = "Constructing Stadium";
        DebugUtils.Log("Step 1 Excuting", 0, DebugCategory.ALL);

        // The async operation is stored on the scene loading handler before it is yielded, so the
        // handler holds the in-flight load. The coroutine resumes only after the scene has
        // finished loading.
        MBSingleton<CSceneLoadingHandler>.Instance.aOp = Singleton<AssetBundleManager>.Instance.LoadCurrentScene();
        yield return MBSingleton<CSceneLoadingHandler>.Instance.aOp;

        yield return StartCoroutine(GameModuleHandler.SetupAllAvatarForNets());
        yield return StartCoroutine(GameModuleHandler.SetupAllModuleHandler());

        GameModuleHandler.BowlingModuleHandler.ChangeStateTo(CBowlingState.EStateEvents.BowlingIdleState);
        yield return null;
        
        GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.Idle);
        yield return null;
    }

    

    public override void OnExit()
    {
        base.OnExit();
        GameFSM.p_SoundManagerInstance.PlayBackgroundMusic();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.INGAME_SCORE_HUD_PAGE);
    }

    #endregion
}
