/*
 * Splash state. Entering instantiates the SPLASH prefab, loaded from Resources under the UI asset
 * path. A coroutine waits three seconds and then moves to the main menu. Leaving destroys the
 * instantiated object.
 */
using UnityEngine;
using System.Collections;

public class CSplashState : CGameState
{
    #region Private Variables
    private GameObject m_splashGameObject;
    #endregion
    #region Public Functions
    public CSplashState() { }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.SPLASH_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_splashGameObject = (GameObject)Instantiate(Resources.Load(CGameSettings.UIAssetPath + "SPLASH"));
        StartCoroutine(WaitFor3Sec());
    }
    private IEnumerator WaitFor3Sec()
    {
        // WaitForSeconds runs on scaled time, so a time scale of zero would keep the splash on
        // screen.
        yield return new WaitForSeconds(3);
        TransitionTo(StateEvents.MAINMENU_STATE, false);
    }

    public override void OnExit()
    {
        base.OnExit();

        Destroy(m_splashGameObject);
    }
    #endregion
}
