using System;
using UnityEngine;

/// <summary>
/// The NGUI results page after a world tour or world cup match: the result, the user's progress
/// in the fixture being played, and the way on (back to the fixtures, or the main menu after a
/// world cup match).
/// </summary>
public class CWorldTourAndCupResultsPage : CUIPage
{
    /// <summary>The page while it is up.</summary>
    public static CWorldTourAndCupResultsPage instance;

    public UILabel m_ResultTitle;
    public UILabel m_FixtureProgress;
    public GameObject m_ScoreCardPanel;

    private Action m_onNext;
    private Action m_onAnimationComplete;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.WORLD_TOUR_CUP_RESULTS_PAGE;
    }

    protected override void OnStart()
    {
        base.OnStart();
        instance = this;
    }

    protected override void OnStop()
    {
        base.OnStop();
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>Called when the user presses Next.</summary>
    public void SetNextCallBack(Action a_onNext)
    {
        m_onNext = a_onNext;
    }

    /// <summary>Called once the result has been revealed.</summary>
    public void SetAnimationCompleteCallBack(Action a_onComplete)
    {
        m_onAnimationComplete = a_onComplete;
    }

    /// <summary>Shows the result and the fixture's tally; with nothing to animate, the reveal is complete at once.</summary>
    public void SetUpWorldTourResults(CWorldTourTeam.EMatchStatus a_eResult, string a_strResult)
    {
        if (m_ResultTitle != null)
        {
            m_ResultTitle.text = a_eResult == CWorldTourTeam.EMatchStatus.WIN ? "YOU WON" : a_eResult == CWorldTourTeam.EMatchStatus.DRAW ? "MATCH DRAWN" : "YOU LOST";
        }
        CFixtures l_fixture = GameFSM.m_CurrentTourData != null ? GameFSM.GetCurrentPlayingFixture() : null;
        if (m_FixtureProgress != null)
        {
            m_FixtureProgress.text = l_fixture == null ? a_strResult
                : l_fixture.m_MatchPlayed + "/" + l_fixture.m_lstOfTeam.Count + " PLAYED, " + l_fixture.UserPointForFixture + " POINTS";
        }
        if (m_onAnimationComplete != null)
        {
            m_onAnimationComplete();
        }
    }

    /// <summary>Opens the match's scorecard over the result.</summary>
    public void showPanelScoreCard()
    {
        if (m_ScoreCardPanel != null)
        {
            m_ScoreCardPanel.SetActive(true);
        }
    }

    /// <summary>Next: tells the state, then goes back to the tour's fixtures, or to the main menu after a world cup match.</summary>
    public void OnNextClicked()
    {
        if (m_onNext != null)
        {
            m_onNext();
        }
        GameFSM.TransitionTo(GameFSM.CurrentGameMode == CGameFSM.EGameMode.WorldTour
            ? CGameState.StateEvents.WORLD_TOUR_TROPHY_FIXTURE_STATE : CGameState.StateEvents.MAINMENU_STATE);
    }
}
