using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: creates the first scene's root objects with the game's own
/// components, as the scene holds them, then runs frames, printing each game state entered and
/// each exception the engine logs, until the main menu is entered or the frame limit passes.
/// Exits 0 when the main menu was reached with its page shown, and no page was missing and no
/// exception was logged on the way.
/// </summary>
public static class Program
{
    private const int c_iDefaultFrameLimit = 60 * 120;
    private const string c_strStateEntered = "State OnEnter : ";

    public static int Main(string[] a_args)
    {
        int l_iFrameLimit = a_args.Length > 0 ? int.Parse(a_args[0]) : c_iDefaultFrameLimit;
        int l_iFaults = 0;
        EngineLoop.ExceptionLogged += a_ex =>
        {
            l_iFaults++;
            Console.WriteLine("exception: " + a_ex.GetType().Name + ": " + a_ex.Message);
        };

        int l_iFrame = 0;
        // Each game state logs its event as it is entered; the UI managers warn of a page missing.
        Application.logMessageReceived += (a_strMessage, a_strStack, a_eType) =>
        {
            if (a_eType == LogType.Warning && (a_strMessage.Contains("no page") || a_strMessage.Contains("not available")))
            {
                l_iFaults++;
                Console.WriteLine("missing page: " + a_strMessage);
            }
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
                bool l_bShown = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).Active;
                Console.WriteLine("main menu reached, its page " + (l_bShown ? "shown" : "not shown") + ", " + l_iFaults + " missing pages and exceptions");
                return l_bShown && l_iFaults == 0 ? 0 : 1;
            }
        }
        Console.WriteLine("main menu not reached in " + l_iFrameLimit + " frames");
        return 1;
    }

    /// <summary>
    /// The first scene's root objects: the game manager, the two UI managers under the UI root,
    /// the scene-loading handler, the state machine with its controller and default data, one
    /// object holding every game state, and the match's (CGameSceneBuilder).
    /// </summary>
    public static void CreateFirstScene()
    {
        new GameObject("GameManager").AddComponent<CGameManager>();

        GameObject l_uiRoot = new GameObject("UI Root");
        l_uiRoot.AddComponent<UIRoot>();
        l_uiRoot.AddComponent<CUIManager>();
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
