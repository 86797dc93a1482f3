/*
 * Game state for the first-time starter pack. On enter it shows the tap page and sets the game
 * mode to WorldTour. Tapping grants the first 11 cards and opens the open page, which replaces the
 * tap page. Pressing open moves to NAME_YOUR_TEAM_STATE. Along the way it skips tutorial steps
 * when the stored FTUE status shows the user arrived here at startup, and it raises tutorial show
 * or removal events at matching steps.
 */
using UnityEngine;
using UnityEngine.UI;
public class CFTUEStarterPackState : CGameState
{


    public CFTUEStarterPackState()
    {

    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.FTUE_STARTER_PACK;

    }

    /// <Summary>
    /// On Enter call backs..
    /// </Summary>
   public override void OnEnter() {
		base.OnEnter();
		setUpUI();
        GameFSM.CurrentGameMode = CGameFSM.EGameMode.WorldTour;
    }


    public override void OnExit() {
		base.OnExit();
		destroyUI();
    }

	public void setUpUI()
	{
		CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.FTUE_STARTER_PACK_TAP, OnTapPageCreated);
	}

	private void OnTapPageCreated(CUIPage page)
	{
		(page as CFTUEStarterPackTap).SetListener(TapToOpenClicked);
		// The status correction, and the PC-only skip, run before the TestConditions check below,
		// so that check sees the status after any skip.
		SetFTUEStatusIfUserComesOnStarterPackOnStartUp();
		if (CDebugSettings.Instance.RunningForPCBuild)
			SkipLoginFTUEInPC();
		if(GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch,CFTUEManager.eFTUEState.WorldTourRegister,CFTUEManager.eFTUEStateStatus.Complete))
			GameFSM.FTUEManager.EventRaiseForShow();
    }
	private void TapToOpenClicked()
	{
		CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect);

		// Removal is raised only while the WorldTourTapTeamCardPack step is executing; the cards
		// are granted either way.
		if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourTapTeamCardPack, CFTUEManager.eFTUEStateStatus.Executing))
			GameFSM.FTUEManager.EventRaiseForRemoval();

		GameFSM.GrantFirst11Cards();
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.FTUE_STARTER_PACK_OPEN, OnOpenCreated);
		
	}
	private void OnOpenCreated(CUIPage page)
	{
		(page as CFTUEStarterPackOpen).SetListener(OpenClicked);
		// The tap page is removed inside the open page's creation callback, so this happens only
		// after the open page exists.
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.FTUE_STARTER_PACK_TAP);

		if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourTapTeamCardPack, CFTUEManager.eFTUEStateStatus.Complete))
			GameFSM.FTUEManager.EventRaiseForShow();
    }
    
	private void OpenClicked()
	{
		CGameSoundManager.GetSoundManagerInstance().PlaySound(SoundType.old_button_over_effect);
		GameFSM.TransitionTo(StateEvents.NAME_YOUR_TEAM_STATE,false);
    }
	private void destroyUI() {
		// Only the open page is removed here, because the tap page is removed in OnOpenCreated.
		CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.FTUE_STARTER_PACK_OPEN);
    }

    /// <summary>
    /// Picks the skip from the stored status. QuickMatchResult/QuickMatchResultEnd/Complete runs
    /// CheckFTUEStatus and skips two steps.
    /// MainMenuWorldCupMatch/MainMenuWorldTourHighlight/Complete skips one step. Any other status
    /// changes nothing.
    /// </summary>
    void SetFTUEStatusIfUserComesOnStarterPackOnStartUp()
    {
		if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.QuickMatchResult, CFTUEManager.eFTUEState.QuickMatchResultEnd, CFTUEManager.eFTUEStateStatus.Complete))
		{//Closed app at starter pack on first launch
			GameFSM.FTUEManager.CheckFTUEStatus();
			GameFSM.FTUEManager.SkipFTUESteps(2);
		}
		else if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.MainMenuWorldTourHighlight, CFTUEManager.eFTUEStateStatus.Complete))
		{
			GameFSM.FTUEManager.SkipFTUESteps(1);
		}
    }
	/// <summary>
	/// Performs the same one-step skip as the second branch above, but only for PC builds. It runs
	/// after that method, so it tests the status left behind.
	/// </summary>
	void SkipLoginFTUEInPC()
	{
		if (GameFSM.FTUEManager.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.MainMenuWorldTourHighlight, CFTUEManager.eFTUEStateStatus.Complete))
		{
			GameFSM.FTUEManager.SkipFTUESteps(1);
		}
	}
}
