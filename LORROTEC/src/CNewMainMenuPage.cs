/*
 * Main-menu page whose button handlers set CGameFSM's current game mode and then call the FSM's
 * matching entry method; the quick-match handler also plays a button sound first.
 */
using UnityEngine;

public class CNewMainMenuPage : RI_UIPage
{
    public CNewMainMenuPage() : base()
    {
    }
    // Use this for initialization
    void Start () 
    {

    }
	
    // Update is called once per frame
    void Update () 
    {

    }

    public void OnClickQuickMatch()
    {
        CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.QuickMatch;
        CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect, 1, 1);
        CGameFSM.Instance.QuickMatchODIButonPressed();
    }

    public void OnLiveScenario()
    {
        CGameFSM.Instance.CurrentGameMode = CGameFSM.EGameMode.LiveScenario;
        CGameFSM.Instance.OnLiveScenarioButonPressed();
    }
}
