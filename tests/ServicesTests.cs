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
        GameObject l_goPopup = new GameObject("popup");
        l_goPopup.SetActive(false);
        CGenericPopupPage l_popup = l_goPopup.AddComponent<CGenericPopupPage>();
        l_popup.m_lblHeading = new GameObject("heading").AddComponent<UILabel>();
        l_popup.m_lblMessage = new GameObject("message").AddComponent<UILabel>();
        l_goPopup.SetActive(true);
        CUIManager.Instance.HideAllPages();
        return l_popup;
    }

    /// <summary>Creates the account as the create-account page does, and lets its answer arrive.</summary>
    private static void CreateAccount(string a_strEmail, string a_strPassword)
    {
        NewGame();
        CGameFSM.Instance.OnCreateAccountOkClicked("Strikers", a_strEmail, a_strPassword, a_strPassword);
        EngineLoop.RunFrame();
    }

    [Theory]
    [InlineData("known@example.com", "wrong", UserManager.ERROR_WRONG_PASSWORD)]
    [InlineData("nobody@example.com", "secret", UserManager.ERROR_NO_SUCH_USER)]
    public void AWrongPasswordOrAnUnknownAccountTakesTheLoginErrorPath(string a_strEmail, string a_strPassword, int a_iError)
    {
        CreateAccount("known@example.com", "secret");
        CGenericPopupPage l_popup = NewGame();
        bool l_bWasLoggedIn = Singleton<UserManager>.Instance.IsLoggedin;

        Singleton<UserManager>.Instance.LoginUsingShepHertz(a_strEmail, a_strPassword);
        Assert.False(CUIManager.Instance.IsPageActive(CUIPage.EUIPageId.GENERIC_POPUP));
        EngineLoop.RunFrame();

        Assert.Equal(a_iError, CGameFSM.Instance.m_ErrorCodeLogin);
        Assert.Equal("Yes", PlayerPrefs.GetString("issueOnLastLogin"));
        Assert.True(CUIManager.Instance.IsPageActive(CUIPage.EUIPageId.GENERIC_POPUP));
        Assert.Contains(a_iError.ToString(), l_popup.m_lblMessage.text);
        Assert.False(CGameFSM.Instance.isComingFromLogin);
        Assert.Equal(l_bWasLoggedIn, Singleton<UserManager>.Instance.IsLoggedin);
    }

    [Fact]
    public void AnAccountCreatedThenLoggedIntoSucceeds()
    {
        CreateAccount("Player@Example.com", "s3cret");
        Assert.True(Singleton<UserManager>.Instance.IsLoggedin);
        Assert.True(Singleton<UserManager>.Instance.IsNewUser);

        NewGame();
        PlayerPrefs.SetString("issueOnLastLogin", "Yes");
        Singleton<UserManager>.Instance.LoginUsingShepHertz(" player@example.com", "s3cret");
        EngineLoop.RunFrame();

        Assert.Equal(UserManager.ERROR_NONE, CGameFSM.Instance.m_ErrorCodeLogin);
        Assert.True(CGameFSM.Instance.isComingFromLogin);
        Assert.False(Singleton<UserManager>.Instance.IsNewUser);
        Assert.Equal("player@example.com", Singleton<UserManager>.Instance.UserName);
        Assert.False(PlayerPrefs.HasKey("issueOnLastLogin"));
    }

    [Fact]
    public void RegisteringAnEmailTakenAlreadyFails()
    {
        CreateAccount("taken@example.com", "one");
        CGenericPopupPage l_popup = NewGame();

        CGameFSM.Instance.OnCreateAccountOkClicked("Others", "TAKEN@example.com", "two", "two");
        EngineLoop.RunFrame();

        Assert.Equal(UserManager.ERROR_USER_EXISTS, CGameFSM.Instance.m_RegisterUserErrorCode);
        Assert.Contains(UserManager.ERROR_USER_EXISTS.ToString(), l_popup.m_lblMessage.text);
    }

    [Fact]
    public void TheStoreRefusesAPurchaseWhileUnpaid()
    {
        NewGame();
        GameObject l_goPage = new GameObject("purchase");
        CPurchaseCommonFlowPage l_page = l_goPage.AddComponent<CPurchaseCommonFlowPage>();
        l_page.m_PageId = CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE;
        CUIManager.Instance.AvailableUIPageDictionary[CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE] = l_page;
        CUIManager.Instance.HideAllPages();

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
        l_ftue.EventRaiseForShow();
        l_ftue.EventRaiseForShow();
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.Splash1, CFTUEManager.eFTUEStateStatus.Executing));
        l_ftue.EventRaiseForRemoval();
        l_ftue.EventRaiseForShow();
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.Splash2, CFTUEManager.eFTUEStateStatus.Executing));

        l_ftue.CheckFTUEStatus();
        Assert.Equal(CFTUEManager.eFTUEStatus.Splash, l_ftue.GetStatus());
        l_ftue.CompleteFTUE();
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.Splash, CFTUEManager.eFTUEState.SplashEnd, CFTUEManager.eFTUEStateStatus.Complete));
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
        l_ftue.EventRaiseForShow();
        Assert.True(l_ftue.TestConditions(CFTUEManager.eFTUEStatus.MainMenuWorldCupMatch, CFTUEManager.eFTUEState.WorldTourTapTeamCardPack, CFTUEManager.eFTUEStateStatus.Executing));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void InGameEventSoundsPlayOneAtATimeAndOnlyWithEffectsOn(bool a_bEffectsOn)
    {
        NewGame();
        CGameSettings.SetSFX(a_bEffectsOn);
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_crowd_01_lp);
        Assert.Equal(a_bEffectsOn, CGameFSM.Instance.p_SoundManagerInstance.IsPlaying(SoundType.sfx_cricket_inGame_crowd_01_lp));

        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_inGame_wideball_01);

        Assert.False(CGameFSM.Instance.p_SoundManagerInstance.IsPlaying(SoundType.sfx_cricket_inGame_crowd_01_lp));
        Assert.Equal(a_bEffectsOn ? SoundType.sfx_cricket_inGame_wideball_01 : SoundType.None, CGameFSM.Instance.p_SoundManagerInstance.LastSound);
    }
}
