/*
 * Takes pages through both UI managers' life cycles. CUIManager either finds a page already in the
 * scene or builds one from a prefab registered in Resources, then starts, updates and stops it,
 * and throws when neither exists. The generic popup passes its answer to the current game state's
 * handler. RI_UIManager registers uGUI pages, runs Init and DeInit on show and hide, and flies a
 * coin along a curve. The counting page classes tally life-cycle calls, so each test can check
 * single starts and stops and that updates cease once a page is hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The page frameworks: CUIManager adding, updating and removing NGUI pages (from the scene, from a
/// fallback prefab, or missing), the generic popup answering the current game state, and
/// RI_UIManager showing, updating and hiding uGUI pages.
/// </summary>
public class UIPageTests
{
    /// <summary>A page as a prefab would hold it, counting its life cycle.</summary>
    public class CCountingPage : CUIPage
    {
        /// <summary>
        /// Public counters, read directly by the tests.
        /// </summary>
        public int m_iStarts, m_iStops, m_iUpdates;

        public override void Initialize()
        {
            base.Initialize();
            // The id is set after base.Initialize runs, which makes this the page CUIManager finds
            // for SKIP.
            m_PageId = EUIPageId.SKIP;
        }

        /// <summary>
        /// Each override calls its base before counting, so the page's own handling still happens.
        /// </summary>
        protected override void OnStart() { base.OnStart(); m_iStarts++; }
        protected override void OnStop() { base.OnStop(); m_iStops++; }
        protected override void OnGameUpdate(float a_fDeltaTime) { base.OnGameUpdate(a_fDeltaTime); m_iUpdates++; }
    }

    /// <summary>A uGUI page counting what RI_UIManager runs on it.</summary>
    public class CCountingRIPage : RI_UIPage
    {
        public int m_iInits, m_iDeInits, m_iUpdates;

        public override void Init() { base.Init(); m_iInits++; }
        public override void DeInit() { base.DeInit(); m_iDeInits++; }
        protected override void OnGameUpdate(float a_fDeltaTime) { base.OnGameUpdate(a_fDeltaTime); m_iUpdates++; }
    }

    /// <summary>A game state recording the popup answers it is told of.</summary>
    public class CAnsweringState : CGameState
    {
        public List<string> m_lstAnswers = new List<string>();

        /// <summary>
        /// Answers are recorded as "ok" or "cancel" followed by the popup id, for example "ok
        /// Popup1".
        /// </summary>
        public override void OnGenericPopupOkClicked(CGenericPopupPage.EPopupId a_PopUpId) { m_lstAnswers.Add("ok " + a_PopUpId); }
        public override void OnGenericPopupCancelClicked(CGenericPopupPage.EPopupId a_PopUpId) { m_lstAnswers.Add("cancel " + a_PopUpId); }
    }

    /// <summary>A fresh engine with the state machine (holding the UI root) and a started CUIManager.</summary>
    private static CUIManager NewUIManager()
    {
        EngineLoop.Reset();
        CGameFSM l_fsm = new GameObject("GameFSM").AddComponent<CGameFSM>();
        // Instance and the UI root are set before the manager starts, since pages built from
        // prefabs are parented under that root.
        CGameFSM.Instance = l_fsm;
        l_fsm.UIRoot = new GameObject("UI Root").AddComponent<UIRoot>();
        CUIManager l_manager = new GameObject("UIManager").AddComponent<CUIManager>();
        l_manager.DoStart();
        return l_manager;
    }

    [Fact]
    public void CUIManagerShowsStartsUpdatesAndRemovesAPageOfTheScene()
    {
        CUIManager l_manager = NewUIManager();
        CCountingPage l_page = new GameObject("Skip").AddComponent<CCountingPage>();
        // Hidden as the scene loader leaves the pages no one asked for.
        l_manager.HideAllPages();
        Assert.False(l_page.gameObject.activeSelf);
        CUIPage l_called = null;

        // AddPage finds the scene page by its SKIP id, activates it, runs OnStart once and passes
        // the page to the callback.
        l_manager.AddPage(CUIPage.EUIPageId.SKIP, a_page => l_called = a_page);

        Assert.Same(l_page, l_called);
        Assert.True(l_page.gameObject.activeSelf);
        Assert.Same(l_page, l_manager.GetPageByEnum(CUIPage.EUIPageId.SKIP));
        Assert.Equal(1, l_page.m_iStarts);

        // No owner updates the manager here, so the engine does, and the manager updates the page.
        EngineLoop.RunFrames(3);
        // Three engine frames give exactly three page updates.
        Assert.Equal(3, l_page.m_iUpdates);

        l_manager.RemovePage(CUIPage.EUIPageId.SKIP);
        // One frame runs before the checks. Afterwards the page is inactive, has stopped once, and
        // has had no further updates, so the count stays at 3.
        EngineLoop.RunFrame();

        Assert.False(l_manager.IsPageActive(CUIPage.EUIPageId.SKIP));
        Assert.False(l_page.gameObject.activeSelf);
        Assert.Equal(1, l_page.m_iStops);
        Assert.Equal(3, l_page.m_iUpdates);
        // A page of the scene stays available for the next request.
        Assert.Same(l_page, l_manager.GetAvialablePageByEnum(CUIPage.EUIPageId.SKIP));
    }

    [Fact]
    public void CUIManagerBuildsAMissingPageFromItsPrefabAndDestroysItOnRemoval()
    {
        CUIManager l_manager = NewUIManager();
        GameObject l_prefab = new GameObject("prefab");
        // The prefab is registered under the UI asset path plus the enum name. The component added
        // after registration is still present, because the registered object is that same
        // GameObject.
        Resources.RegisterAsset(CGameSettings.UIAssetPath + CUIPage.EUIPageId.SKIP, l_prefab);
        l_prefab.AddComponent<CCountingPage>();

        l_manager.AddPage(CUIPage.EUIPageId.SKIP);

        CUIPage l_page = l_manager.GetPageByEnum(CUIPage.EUIPageId.SKIP);
        Assert.NotNull(l_page);
        // The built instance is named by the enum, SKIP, parented under the UI root, and recorded
        // in FallBackPageDictionary.
        Assert.Equal("SKIP", l_page.gameObject.name);
        Assert.Same(CGameFSM.Instance.UIRoot.transform, l_page.transform.parent);
        Assert.Same(l_page, l_manager.FallBackPageDictionary[CUIPage.EUIPageId.SKIP]);

        l_manager.RemovePage(CUIPage.EUIPageId.SKIP);
        EngineLoop.RunFrame();

        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
        // detect. Unlike a scene page, a built page is destroyed on removal and dropped from the
        // dictionary.
        Assert.True(l_page == null);
        Assert.Null(l_manager.GetAvialablePageByEnum(CUIPage.EUIPageId.SKIP));
        Assert.Empty(l_manager.FallBackPageDictionary);
    }

    [Fact]
    public void CUIManagerFailsOnAPageNeitherInTheSceneNorInResources()
    {
        CUIManager l_manager = NewUIManager();

        // Unity's Instantiate of the missing (null) prefab throws out of AddPage.
        Assert.Throws<ArgumentException>(() => l_manager.AddPage(CUIPage.EUIPageId.STORE_PAGE));

        // After the exception, the page is not left active.
        Assert.False(l_manager.IsPageActive(CUIPage.EUIPageId.STORE_PAGE));
    }

    [Fact]
    public void GenericPopupOkRemovesItselfThenAnswersTheCurrentState()
    {
        CUIManager l_manager = NewUIManager();
        CAnsweringState l_state = new GameObject("state").AddComponent<CAnsweringState>();
        CGameFSM.Instance.TransitionTo(l_state);
        GameObject l_goPopup = new GameObject("popup");
        // The popup object is inactive while its labels are assigned, so Unity defers its Awake
        // until activation, when the labels are already in place.
        l_goPopup.SetActive(false);
        CGenericPopupPage l_popup = l_goPopup.AddComponent<CGenericPopupPage>();
        l_popup.m_lblHeading = new GameObject("heading").AddComponent<UILabel>();
        l_popup.m_lblMessage = new GameObject("message").AddComponent<UILabel>();
        l_goPopup.SetActive(true);
        l_manager.HideAllPages();

        // The callback fills the popup through ShowPopUp with id Popup1, and the message and
        // heading land in the two labels.
        l_manager.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, a_page => (a_page as CGenericPopupPage).ShowPopUp("Online connection lost.", CGenericPopupPage.eMessageType.ErrorInfo, "Internet Connectivity Lost", CGenericPopupPage.EPopupId.Popup1, CGenericPopupPage.EPopupType.Other));
        Assert.Equal("Online connection lost.", l_popup.m_lblMessage.text);
        Assert.Equal("Internet Connectivity Lost", l_popup.m_lblHeading.text);

        // OK leaves exactly one answer, "ok Popup1", on the current state and removes the popup,
        // so it is inactive afterwards.
        l_popup.OnOkClicked();

        Assert.Equal(new[] { "ok Popup1" }, l_state.m_lstAnswers);
        Assert.False(l_manager.IsPageActive(CUIPage.EUIPageId.GENERIC_POPUP));
        Assert.False(l_goPopup.activeSelf);
    }

    [Fact]
    public void RIUIManagerShowsUpdatesAndHidesAPageUnderIt()
    {
        EngineLoop.Reset();
        GameObject l_goCanvas = new GameObject("Canvas");
        GameObject l_goPage = new GameObject("Fatigue");
        l_goPage.transform.SetParent(l_goCanvas.transform);
        // The page is inactive and under the canvas before RI_UIManager is added, yet the manager
        // still registers it under FATIGUE_POPUP.
        l_goPage.SetActive(false);
        CCountingRIPage l_page = l_goPage.AddComponent<CCountingRIPage>();
        l_page.m_PageId = RI_UIPage.EUIPageId.FATIGUE_POPUP;
        l_goCanvas.AddComponent<RI_UIManager>();

        // Known while hidden, as the states test Active before hiding.
        Assert.Same(l_page, RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.FATIGUE_POPUP));
        Assert.False(l_page.Active);
        // A hidden page receives no updates.
        EngineLoop.RunFrame();
        Assert.Equal(0, l_page.m_iUpdates);

        // ShowPage activates the page and runs Init once. Each following frame updates it once.
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.FATIGUE_POPUP);
        Assert.True(l_page.Active);
        Assert.Equal(1, l_page.m_iInits);
        EngineLoop.RunFrames(2);
        Assert.Equal(2, l_page.m_iUpdates);

        // HidePage runs DeInit once and stops updates, leaving the count at 2.
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.FATIGUE_POPUP);
        Assert.False(l_page.Active);
        Assert.Equal(1, l_page.m_iDeInits);
        EngineLoop.RunFrame();
        Assert.Equal(2, l_page.m_iUpdates);
    }

    [Fact]
    public void RIUIManagerHideAllpagesDeInitsOnlyTheShownPages()
    {
        EngineLoop.Reset();
        GameObject l_goCanvas = new GameObject("Canvas");
        GameObject l_goPause = new GameObject("pause");
        l_goPause.transform.SetParent(l_goCanvas.transform);
        l_goPause.SetActive(false);
        CCountingRIPage l_hidden = l_goPause.AddComponent<CCountingRIPage>();
        l_hidden.m_PageId = RI_UIPage.EUIPageId.PAUSE_PAGE;
        RI_UIManager l_manager = l_goCanvas.AddComponent<RI_UIManager>();
        // A page waking after the manager, elsewhere, registers itself (under the default id).
        CCountingRIPage l_shown = new GameObject("running").AddComponent<CCountingRIPage>();
        Assert.Same(l_shown, l_manager.GetPagebyID(RI_UIPage.EUIPageId.RUNNING_CONTROL_PAGE));

        // HideAllpages runs DeInit only on the page that was shown; the page already hidden gets
        // none.
        l_manager.HideAllpages();

        Assert.False(l_shown.Active);
        Assert.Equal(1, l_shown.m_iDeInits);
        Assert.Equal(0, l_hidden.m_iDeInits);
    }

    [Fact]
    public void BezierEffectFliesTheCoinToItsDestinationThenHidesIt()
    {
        EngineLoop.Reset();
        RI_UIManager l_manager = new GameObject("Canvas").AddComponent<RI_UIManager>();
        GameObject l_coin = new GameObject("coin");
        l_coin.SetActive(false);
        Vector3 l_vTo = new Vector3(300f, 500f, 0f);

        // The coin is activated at once and leaves the start point after one frame. After 120 more
        // frames it is hidden and sits exactly on the destination.
        l_manager.playBerzirEffectRandom(l_coin, Vector3.zero, l_vTo);

        Assert.True(l_coin.activeSelf);
        EngineLoop.RunFrame();
        Assert.NotEqual(Vector3.zero, l_coin.transform.position);
        EngineLoop.RunFrames(120);
        Assert.False(l_coin.activeSelf);
        Assert.Equal(l_vTo, l_coin.transform.position);
    }
}
