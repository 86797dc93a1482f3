using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The first-time user experience (tutorial): an ordered list of parts (eFTUEStatus), each an
/// ordered list of hints (eFTUEState). Showing the next hint marks it Executing, removing it marks
/// it Complete; a part is done when its last hint is Complete, and CheckFTUEStatus then moves to
/// the next part. The progress is kept in the player's save, and the parts done in the user's profile.
/// </summary>
public class CFTUEManager
{
    /// <summary>The tutorial's parts, in the order the player meets them.</summary>
    public enum eFTUEStatus
    {
        Splash,
        Batting,
        Bowling,
        QuickMatchResult,
        MainMenuWorldCupMatch,
        ResultPageDetails,
        Complete,
    }

    /// <summary>The hints of the parts; None is the place before a part's first hint.</summary>
    public enum eFTUEState
    {
        None,
        Splash1, Splash2, Splash3, SplashEnd,
        BattingBatsmanEntry, BattingBowlerStartRunning, BattingBallBouncePosition, BattingGround,
        BattingFirstRun, BattingFirstRunSecondTime, BattingLoft, BattingGeneralShot, BattingCancelRun, BattingEnd,
        BowlingTrajectory, BowlingNoBallControl, BowlingEnd,
        QuickMatchResult, QuickMatchResultEnd,
        MainMenuWorldTourHighlight, WorldTourRegister, WorldTourTapTeamCardPack, WorldTourOpenAllCards,
        WorldTourSelectTeamLogo, WorldMapHighlight, WorldTrophyHighlight, WorldFixtureHightlight,
        WorldTourSelectTeamForMatch, WorldTourSelectBowler, WorldTourBattingOrder, WorldCupMatchEnd,
        ResultPageDetailsEnd,
    }

    /// <summary>Whether the current hint is showing or done.</summary>
    public enum eFTUEStateStatus
    {
        Complete,
        Executing,
    }

    private static readonly Dictionary<eFTUEStatus, eFTUEState[]> s_dicSteps = new Dictionary<eFTUEStatus, eFTUEState[]>
    {
        { eFTUEStatus.Splash, new[] { eFTUEState.Splash1, eFTUEState.Splash2, eFTUEState.Splash3, eFTUEState.SplashEnd } },
        { eFTUEStatus.Batting, new[] { eFTUEState.BattingBatsmanEntry, eFTUEState.BattingBowlerStartRunning, eFTUEState.BattingBallBouncePosition,
            eFTUEState.BattingGround, eFTUEState.BattingFirstRun, eFTUEState.BattingFirstRunSecondTime, eFTUEState.BattingLoft,
            eFTUEState.BattingGeneralShot, eFTUEState.BattingCancelRun, eFTUEState.BattingEnd } },
        { eFTUEStatus.Bowling, new[] { eFTUEState.BowlingTrajectory, eFTUEState.BowlingNoBallControl, eFTUEState.BowlingEnd } },
        { eFTUEStatus.QuickMatchResult, new[] { eFTUEState.QuickMatchResult, eFTUEState.QuickMatchResultEnd } },
        { eFTUEStatus.MainMenuWorldCupMatch, new[] { eFTUEState.MainMenuWorldTourHighlight, eFTUEState.WorldTourRegister,
            eFTUEState.WorldTourTapTeamCardPack, eFTUEState.WorldTourOpenAllCards, eFTUEState.WorldTourSelectTeamLogo,
            eFTUEState.WorldMapHighlight, eFTUEState.WorldTrophyHighlight, eFTUEState.WorldFixtureHightlight,
            eFTUEState.WorldTourSelectTeamForMatch, eFTUEState.WorldTourSelectBowler, eFTUEState.WorldTourBattingOrder,
            eFTUEState.WorldCupMatchEnd } },
        { eFTUEStatus.ResultPageDetails, new[] { eFTUEState.ResultPageDetailsEnd } },
        { eFTUEStatus.Complete, new eFTUEState[0] },
    };

    private const string STATUS_PREF = "FTUEStatus";
    private const string STEP_PREF = "FTUEStep";
    private const string STEP_STATUS_PREF = "FTUEStepStatus";

    private eFTUEStatus m_eStatus;
    private int m_iStep;
    private eFTUEStateStatus m_eStepStatus;

    /// <summary>Reads the player's progress from the save; a new player starts before the first splash hint.</summary>
    public CFTUEManager()
    {
        m_eStatus = (eFTUEStatus)ObscuredPrefs.GetInt(STATUS_PREF, (int)eFTUEStatus.Splash);
        m_iStep = ObscuredPrefs.GetInt(STEP_PREF, -1);
        m_eStepStatus = (eFTUEStateStatus)ObscuredPrefs.GetInt(STEP_STATUS_PREF, (int)eFTUEStateStatus.Complete);
    }

    private eFTUEState[] Steps
    {
        get { return s_dicSteps[m_eStatus]; }
    }

    /// <summary>The current part.</summary>
    public eFTUEStatus GetStatus()
    {
        return m_eStatus;
    }

    /// <summary>The current hint, or None before the part's first.</summary>
    public eFTUEState GetState()
    {
        return m_iStep < 0 ? eFTUEState.None : Steps[m_iStep];
    }

    /// <summary>Whether the current hint is showing or done.</summary>
    public eFTUEStateStatus GetStateStatus()
    {
        return m_eStepStatus;
    }

    /// <summary>True when the tutorial is at that part, that hint, in that status.</summary>
    public bool TestConditions(eFTUEStatus a_eStatus, eFTUEState a_eState, eFTUEStateStatus a_eStateStatus)
    {
        return m_eStatus == a_eStatus && GetState() == a_eState && m_eStepStatus == a_eStateStatus;
    }

    /// <summary>Shows the part's next hint, once the current one is done and the part has one left.</summary>
    public void EventRaiseForShow()
    {
        if (m_eStepStatus == eFTUEStateStatus.Complete && m_iStep + 1 < Steps.Length)
        {
            MoveTo(m_eStatus, m_iStep + 1, eFTUEStateStatus.Executing);
        }
    }

    /// <summary>Removes the hint showing, marking it done.</summary>
    public void EventRaiseForRemoval()
    {
        if (m_eStepStatus == eFTUEStateStatus.Executing)
        {
            MoveTo(m_eStatus, m_iStep, eFTUEStateStatus.Complete);
        }
    }

    /// <summary>Passes over the next hints without showing them, up to the part's last.</summary>
    public void SkipFTUESteps(int a_iCount)
    {
        MoveTo(m_eStatus, System.Math.Min(m_iStep + a_iCount, Steps.Length - 1), eFTUEStateStatus.Complete);
    }

    /// <summary>Finishes the current part: its last hint is done.</summary>
    public void CompleteFTUE()
    {
        MoveTo(m_eStatus, Steps.Length - 1, eFTUEStateStatus.Complete);
    }

    /// <summary>Moves on to the next part, before its first hint, if the current part is finished.</summary>
    public void CheckFTUEStatus()
    {
        if (m_eStatus != eFTUEStatus.Complete && m_iStep == Steps.Length - 1 && m_eStepStatus == eFTUEStateStatus.Complete)
        {
            SetStatus(m_eStatus + 1);
        }
    }

    /// <summary>Goes to the given part, before its first hint.</summary>
    public void SetStatus(eFTUEStatus a_eStatus)
    {
        MoveTo(a_eStatus, -1, eFTUEStateStatus.Complete);
    }

    private void MoveTo(eFTUEStatus a_eStatus, int a_iStep, eFTUEStateStatus a_eStepStatus)
    {
        m_eStatus = a_eStatus;
        m_iStep = a_iStep;
        m_eStepStatus = a_eStepStatus;
        ObscuredPrefs.SetInt(STATUS_PREF, (int)m_eStatus);
        ObscuredPrefs.SetInt(STEP_PREF, m_iStep);
        ObscuredPrefs.SetInt(STEP_STATUS_PREF, (int)m_eStepStatus);
        // The user's profile records which parts are done: those before the current one, and
        // Complete once it is reached.
        for (eFTUEStatus l_part = eFTUEStatus.Splash; l_part <= eFTUEStatus.Complete; l_part++)
        {
            CUserProfileRC.Instance.SetFTUEStatus(l_part, l_part < m_eStatus || m_eStatus == eFTUEStatus.Complete);
        }
    }
}
