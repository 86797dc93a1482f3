/*
 * Game state for the batting-only tournament map. Entering adds the map page; once it has loaded,
 * the loading scene is deleted and the background filler page is removed. Leaving removes the map
 * page.
 */
using UnityEngine;
public class COnlyBattingTournamentMapState : CGameState
{
    #region Public Functions
    public COnlyBattingTournamentMapState()
    {

    }

    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = StateEvents.ONLY_BATTING_TOURNAMENT_MAP_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        setUpUI();

    }

    public void setUpUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(
            CUIPage.EUIPageId.ONLY_BATTING_TOURNAMENT_MAP_PAGE, OnPageLoaded);
    }

    private void destroyUI()
    {
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(
            CUIPage.EUIPageId.ONLY_BATTING_TOURNAMENT_MAP_PAGE);
    }

    public override void OnExit()
    {
        base.OnExit();
        destroyUI();
    }

    #endregion

    #region Private Functions
    public void OnPageLoaded(CUIPage aPage)
    {
        // Both cleanup steps wait for this callback, so the loading scene and the filler stay up
        // until the map page exists.
        MBSingleton<CSceneLoadingHandler>.Instance.DeletionOfLoadingScene();
        CObjectBehaviourSingleton<CUIManager>.Instance.RemovePage(CUIPage.EUIPageId.BG_Filler);
    }
    #endregion
}
