/*
 * Shows the summary panel at the end of an over. SetValues copies the given bowler names, bowler
 * types and per-over counts into the text labels, and the close button moves the in-game FSM to
 * the HawkEye state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CNewOverCompleteIndicator : RI_UIPage
{
    public Text m_OldBowlerName, m_OldBowlerType, m_TotalRunsInThisOver, m_RunsThisOver, m_NoBallsThisOver, m_WideBallsThisOver, m_ByesThisOver, m_NewBowlerName, m_NewBowlerType;
    private System.Action CloseCallBack;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnCloseButtonClicked()
    {
        CGameFSM.Instance.InGameChangeStateTo(CInGameState.StateEvents.HawkEyeState);
    }

    internal void SetValues(System.Action OnCloseClicked, int OverNumber, string OldBowlerName, string OldBowlerType, int RunsThisOver, int WicketsThisOver, int NoBallsThisOver, int WideBallsThisOver, string NewBowlerName,
string NewBowlerType, int TotalRunsInThisOver, int ByesThisOver)
    {
        CloseCallBack = OnCloseClicked;

        m_OldBowlerName.text = OldBowlerName;
        m_OldBowlerType.text = OldBowlerType;
        m_TotalRunsInThisOver.text = TotalRunsInThisOver.ToString();
        // Total runs appear as a bare number, while the other counts get a caption; for example, 7
        // runs gives "RUNS 7".
        m_RunsThisOver.text = "RUNS " + RunsThisOver.ToString();
        m_NoBallsThisOver.text = "NO BALL " + NoBallsThisOver.ToString();
        m_WideBallsThisOver.text = "WIDES " + WideBallsThisOver.ToString();
        m_ByesThisOver.text = "BYES " + ByesThisOver.ToString();
        m_NewBowlerName.text = NewBowlerName;
        m_NewBowlerType.text = NewBowlerType;
    }
}
