/*
 * Splash page. When LoadBaseScene runs, it hides itself through the UI manager and then switches
 * levels from the splash scene to the base scene.
 */
using UnityEngine;
public class CSplashPage : RI_UIPage
{
    public UISprite m_BG;
    
    public override void Init()
    {
        base.Init();
    }

    void LoadBaseScene()
    {
        RI_UIManager.Instance.HidePage(EUIPageId.SPLASH_PAGE);
        MBSingleton<CSceneLoadingHandler>.Instance.SwitchLevel(CGameSettings.EGameScenes.SplashScene, CGameSettings.EGameScenes.BaseScene);
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
    }

    void setSplashPage()
    {

    }
}
