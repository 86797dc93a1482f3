using UnityEngine.UI;

/// <summary>
/// uGUI page shown while the reviewed ball is tracked: where it pitched and whether it was hitting
/// the stumps. When the tracking ends it gives the decision and hands it to the game module
/// handler, which keeps or overturns the umpire's call.
/// </summary>
public class CDRSInfoPage : RI_UIPage
{
    public const string OUT = "OUT";
    public const string NOT_OUT = "NOT OUT";

    public Text m_PitchText;
    public Text m_WicketText;
    public Text m_DecisionText;
    /// <summary>The reviewed ball.</summary>
    public CBallDataVO lastballdata;

    private bool m_bDecided;

    public override void Init()
    {
        base.Init();
        m_bDecided = false;
        m_DecisionText.text = string.Empty;
    }

    /// <summary>
    /// The review's decision: out when the tracked ball was hitting the stumps and did not pitch
    /// outside leg; otherwise not out.
    /// </summary>
    public static string GetDecision(string a_strPitch, string a_strWicket)
    {
        return a_strWicket == "HITTING" && a_strPitch != "OUTSIDE LEG" ? OUT : NOT_OUT;
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        m_PitchText.text = CGameSettings.pitch;
        m_WicketText.text = CGameSettings.Wicket;
        CDRSState l_state = GameModuleHandler.InGameModuleHandler.m_InGameFSM.GetCurrentState() as CDRSState;
        if (m_bDecided || l_state == null || l_state.m_lstOfBalls == null || l_state.m_lstOfBalls.Count == 0
            || l_state.m_lstOfBalls[0].m_Hawkeyestate != CHawkEye.Hawkeyestate.Completed)
        {
            return;
        }
        m_bDecided = true;
        string l_strDecision = GetDecision(CGameSettings.pitch, CGameSettings.Wicket);
        m_DecisionText.text = l_strDecision;
        GameModuleHandler.AfterDRSCompleted(lastballdata, l_strDecision);
    }
}
