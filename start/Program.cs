using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: creates the first scene's root objects with the game's own
/// components, as the scene holds them, then runs frames, printing each game state entered and
/// each exception the engine logs, until the main menu is entered or the frame limit passes.
/// Exits 0 when the main menu was reached.
/// </summary>
public static class Program
{
    private const int c_iDefaultFrameLimit = 60 * 120;
    private const string c_strStateEntered = "State OnEnter : ";

    public static int Main(string[] a_args)
    {
        int l_iFrameLimit = a_args.Length > 0 ? int.Parse(a_args[0]) : c_iDefaultFrameLimit;
        EngineLoop.ExceptionLogged += a_ex => Console.WriteLine("exception: " + a_ex.GetType().Name + ": " + a_ex.Message);

        int l_iFrame = 0;
        // Each game state logs its event as it is entered.
        Application.logMessageReceived += (a_strMessage, a_strStack, a_eType) =>
        {
            int l_iAt = a_strMessage.IndexOf(c_strStateEntered, StringComparison.Ordinal);
            if (l_iAt >= 0)
            {
                string l_strState = a_strMessage.Substring(l_iAt + c_strStateEntered.Length);
                Console.WriteLine("frame " + l_iFrame + ": state " + l_strState.Substring(0, l_strState.IndexOf(' ')));
            }
        };

        CreateFirstScene();

        for (; l_iFrame < l_iFrameLimit; l_iFrame++)
        {
            EngineLoop.RunFrame();
            if (CGameFSM.Instance != null && CGameFSM.Instance.CurrentState != null && CGameFSM.Instance.CurrentState.m_stateEvent == CGameState.StateEvents.MAINMENU_STATE)
            {
                Console.WriteLine("main menu reached");
                return 0;
            }
        }
        Console.WriteLine("main menu not reached in " + l_iFrameLimit + " frames");
        return 1;
    }

    /// <summary>
    /// The first scene's root objects: the game manager, the two UI managers under the UI root
    /// (with the starter pack's pages),
    /// the scene-loading handler, the state machine with its controller and default data, one
    /// object holding every game state, and the match's (CGameSceneBuilder).
    /// </summary>
    public static void CreateFirstScene()
    {
        new GameObject("GameManager").AddComponent<CGameManager>();

        GameObject l_uiRoot = new GameObject("UI Root");
        l_uiRoot.AddComponent<UIRoot>();
        l_uiRoot.AddComponent<CUIManager>();
        // The starter pack's pages a first run shows, hidden until the game adds them.
        foreach (Type l_page in new[] { typeof(CFTUEStarterPackTap), typeof(CFTUEStarterPackOpen) })
        {
            GameObject l_pageObject = new GameObject(l_page.Name);
            l_pageObject.transform.SetParent(l_uiRoot.transform, false);
            l_pageObject.AddComponent(l_page);
            l_pageObject.SetActive(false);
        }
        new GameObject("RI_UIManager").AddComponent<RI_UIManager>();
        new GameObject("SceneLoadingHandler").AddComponent<CSceneLoadingHandler>();

        GameObject l_fsmObject = new GameObject("GameFSM");
        CGameFSM l_fsm = l_fsmObject.AddComponent<CGameFSM>();
        l_fsm.m_DefaultConfigData = l_fsmObject.AddComponent<DefaultConfigData>();
        l_fsm.m_DefaultEventBase = l_fsmObject.AddComponent<DefaultEventBase>();
        l_fsm.m_DefaultSuperStarOfTheDayValue = l_fsmObject.AddComponent<DefaultSuperStarOfTheDayValue>();

        GameObject l_states = new GameObject("GameStates");
        foreach (Type l_type in typeof(CGameState).Assembly.GetTypes()
                     .Where(a_type => typeof(CGameState).IsAssignableFrom(a_type) && !a_type.IsAbstract && a_type != typeof(CGameState))
                     .OrderBy(a_type => a_type.Name))
        {
            l_states.AddComponent(l_type);
        }

        l_fsmObject.AddComponent<CGameFSMController>();
        CGameSceneBuilder.Hook();
    }
}
