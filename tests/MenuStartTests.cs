using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The menu jobs from the main menu's own buttons in the started game: quick match into play,
/// the resume and quit popups, the settings, the store, and a first run from a fresh save.
/// </summary>
public class MenuStartTests
{
    private readonly ITestOutputHelper m_output;
    public MenuStartTests(ITestOutputHelper a_output) { m_output = a_output; }

    private static CGameState.StateEvents State { get { return CGameFSM.Instance.CurrentState.m_stateEvent; } }

    private static T Page<T>(RI_UIPage.EUIPageId a_eId) where T : RI_UIPage { return (T)RI_UIManager.Instance.GetPagebyID(a_eId); }

    [Fact]
    public void AQuickMatchFromTheMainMenuGoesThroughItsPagesAndTheTossIntoPlay()
    {
        CMatchDriver d = new CMatchDriver();
        try
        {
            d.StartAtMainMenu();
            Page<CMainMenu>(RI_UIPage.EUIPageId.MAIN_MENU_PAGE).OnClickQuickMatch();
            d.RunUntil(() => State == CGameState.StateEvents.QUICK_MATCH_STATE, 100);
            QuickMatch l_quick = Page<QuickMatch>(RI_UIPage.EUIPageId.QUICK_MATCH);
            Assert.True(l_quick.Active);
            l_quick.oversClicked(1);
            l_quick.teamChanged(1);
            l_quick.OnNextButtonClicked();
            d.RunUntil(() => State == CGameState.StateEvents.TOSS_STATE, 100);
            m_output.WriteLine("state " + State);
            CNewTossPage l_toss = Page<CNewTossPage>(RI_UIPage.EUIPageId.TOSS_PAGE);
            Assert.True(l_toss.Active);
            l_toss.OnClickHeadTail();
            d.RunUntil(() => l_toss.selectBattingBowlingPanel.activeSelf, 60);
            // Seeded, the computer wins the toss and chooses; the user goes on with the other side.
            Assert.True(l_toss.opponentWonPanel.activeSelf);
            l_toss.OnClickContinue();
            d.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetSceneByName("GameScene_00").isLoaded && CMatchDriver.InGameState != null, 600);
            Assert.Equal(CGameState.StateEvents.GAMEPLAY_STATE, State);
            Assert.NotNull(CMatchDriver.InGameState);
            Assert.Equal(l_toss.aiSelectBatBowl.text == "BOWL.", CGameSettings.IsPlayerBatting);
            Assert.Equal(5 * 6, CGameSettings.MaxBallToLoopAGame);
            Assert.Equal(40007, CGameFSM.Instance.OppositionTeamID);
            Assert.Empty(d.m_lstExceptions);
        }
        finally { d.Dump(m_output); }
    }
}
