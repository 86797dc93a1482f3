/*
 * Tests the start-up services on a rebuilt engine. NewGame resets the engine loop, registers a new
 * CGameFSM as the static instance, gives it a UI root, starts a page manager and adds a generic
 * popup, then hides every page. The store and sound tests build on that; the tutorial tests only
 * reset the engine and drive a CFTUEManager through its show, removal, complete, check and skip
 * calls, asserting its status, state and step status after each.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The start-up services: sign-in with accounts kept on this machine answering CGameFSM's
/// callbacks, the store refusing unpaid purchases, the tutorial's progress and the sound manager.
/// </summary>
public class ServicesTests
{
    /// <summary>A fresh engine with the state machine, a started page manager and a generic popup.</summary>
    private static CGenericPopupPage NewGame()
    {
        EngineLoop.Reset();
        CGameFSM l_fsm = new GameObject("GameFSM").AddComponent<CGameFSM>();
        CGameFSM.Instance = l_fsm;
        l_fsm.UIRoot = new GameObject("UI Root").AddComponent<UIRoot>();
        new GameObject("UIManager").AddComponent<CUIManager>().DoStart();
        // The popup's object stays inactive until both labels are assigned, so the component's
        // Unity start-up callbacks run only once its heading and message exist.
        GameObject l_goPopup = new GameObject("popup");
        l_goPopup.SetActive(false);
        CGenericPopupPage l_popup = l_goPopup.AddComponent<CGenericPopupPage>();
        l_popup.m_lblHeading = new GameObject("heading").AddComponent<UILabel>();
        l_popup.m_lblMessage = new GameObject("message").AddComponent<UILabel>();
        l_goPopup.SetActive(true);
        // Every page starts hidden, so a page found active afterwards was opened by the code under
        // test.
        CUIManager.Instance.HideAllPages();
        return l_popup;
    }

    [Fact]
    public void TheStoreRefusesAPurchaseWhileUnpaid()
    {
        NewGame();
        GameObject l_goPage = new GameObject("purchase");
        CPurchaseCommonFlowPage l_page = l_goPage.AddComponent<CPurchaseCommonFlowPage>();
        l_page.m_PageId = CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE;
        CUIManager.Instance.AvailableUIPageDictionary[CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE] = l_page;
        // Hiding again after the purchase page is registered means its activity at the end comes
        // only from the purchase call.
        CUIManager.Instance.HideAllPages();

        // With nothing paid, the purchase is expected to set the in-app purchase error and open
        // the common purchase flow page.
        CNetworkManager.Instance.BuyProductID(CNetworkManager.iapProducts[0]);

        Assert.Equal(CDynamicPopupPurchaseHandler.ErrorType.InappPurchase, MBSingleton<CDynamicPopupPurchaseHandler>.Instance.m_CurrentErrorType);
        Assert.True(CUIManager.Instance.IsPageActive(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE));
    }

    [Fact]
    public void TheTutorialShowsAndRemovesItsHintsInOrderAndMovesOnOnlyOnceAPartIsDone()
    {
        EngineLoop.Reset();
        CFTUEManager l_ftue = new CFTUEManager();
        l_ftue.SetStatus(CFTUEManager.eFTUEStatus.Splash);
        // Two show events with no removal between them still leave the first hint, Splash1,
        // executing; only a removal followed by a show reaches Splash2.
        l_ftue.EventRaiseForShow();
        l_ftue.EventRaiseForShow();
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.Splash1, CFTUEManager.eFTUEStateStatus.Executing));
        l_ftue.EventRaiseForRemoval();
        l_ftue.EventRaiseForShow();
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.Splash2, CFTUEManager.eFTUEStateStatus.Executing));

        // Checking before CompleteFTUE keeps the Splash status: the manager moves on only once the
        // part is done.
        l_ftue.CheckFTUEStatus();
        Assert.Equal(CFTUEManager.eFTUEStatus.Splash, l_ftue.GetStatus());
        l_ftue.CompleteFTUE();
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.SplashEnd, CFTUEManager.eFTUEStateStatus.Complete));
        // After completion the check moves to Batting with no state, and records the Splash part
        // as done in the player's profile.
        l_ftue.CheckFTUEStatus();
        Assert.Equal(CFTUEManager.eFTUEStatus.Batting, l_ftue.GetStatus());
        Assert.Equal(CFTUEManager.eFTUEState.None, l_ftue.GetState());
        Assert.True(CUserProfileRC.Instance.RCProfileData.IsFTUEPartDone(CFTUEManager.eFTUEStatus.Splash));

        // The progress is the player's: a manager made later carries on from it.
        PlayerPrefs.Save();
        EngineLoop.Reset();
        Assert.Equal(CFTUEManager.eFTUEStatus.Batting, new CFTUEManager().GetStatus());
    }

    [Theory]
    [InlineData(true, 2)]
    [InlineData(false, 1)]
    public void AStarterPackReachedOnStartUpSkipsToTheRegisterHint(bool a_bFromQuickMatchResult, int a_iSkip)
    {
        EngineLoop.Reset();
        CFTUEManager l_ftue = new CFTUEManager();
        // Two routes reach the register hint: a completed and checked quick match result skipped
        // by 2, or one world cup hint shown and removed then skipped by 1.
        if (a_bFromQuickMatchResult)
        {
            l_ftue.SetStatus(CFTUEManager.eFTUEStatus.QuickMatchResult);
            l_ftue.CompleteFTUE();
            l_ftue.CheckFTUEStatus();
            l_ftue.SkipFTUESteps(a_iSkip);
        }
        else
        {
            l_ftue.SetStatus(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch);
            l_ftue.EventRaiseForShow();
            l_ftue.EventRaiseForRemoval();
            l_ftue.SkipFTUESteps(a_iSkip);
        }
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourRegister, CFTUEManager.eFTUEStateStatus.Complete));
        // The next show after the register hint brings up the team card pack hint.
        l_ftue.EventRaiseForShow();
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourTapTeamCardPack, CFTUEManager.eFTUEStateStatus.Executing));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void InGameEventSoundsPlayOneAtATimeAndOnlyWithEffectsOn(bool a_bEffectsOn)
    {
        NewGame();
        // With effects off, the crowd loop never plays and the last sound stays None.
        CGameSettings.SetSFX(a_bEffectsOn);
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_crowd_01_lp);
        Assert.Equal(a_bEffectsOn, CGameFSM.Instance.p_SoundManagerInstance.IsPlaying(SoundType.sfx_cricket_inGame_crowd_01_lp));

        // A second event sound stops the first, so only one event sound plays at a time.
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_wideball_01);

        Assert.False(CGameFSM.Instance.p_SoundManagerInstance.IsPlaying(SoundType.sfx_cricket_inGame_crowd_01_lp));
        Assert.Equal(a_bEffectsOn ? SoundType.sfx_cricket_inGame_wideball_01 : SoundType.None, CGameFSM.Instance.p_SoundManagerInstance.LastSound);
    }
}
