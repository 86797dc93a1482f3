/// <summary>
/// NGUI page shown at the end of an over: the over's summary (runs, wickets, extras) and the bowler
/// who bowled it and the one who bowls next; closing it calls the state back.
/// </summary>
public class COverCompleteIndicator : CUIPage
{
    public UILabel m_OverLabel;
    public UILabel m_OldBowlerLabel;
    public UILabel m_SummaryLabel;
    public UILabel m_NewBowlerLabel;

    private System.Action m_OnClose;

    public void SetValues(System.Action a_OnClose, int a_iOver, string a_strOldBowler, string a_strOldBowlerType, int a_iRuns, int a_iWickets, int a_iNoBalls, int a_iWides, string a_strNewBowler, string a_strNewBowlerType, int a_iTotalRuns, int a_iByes)
    {
        m_OnClose = a_OnClose;
        m_OverLabel.text = "OVER " + a_iOver;
        m_OldBowlerLabel.text = a_strOldBowler + " (" + a_strOldBowlerType + ")";
        m_SummaryLabel.text = a_iRuns + " RUNS  " + a_iWickets + " WKTS  NB " + a_iNoBalls + "  WD " + a_iWides + "  B " + a_iByes + "  TOTAL " + a_iTotalRuns;
        m_NewBowlerLabel.text = a_strNewBowler + " (" + a_strNewBowlerType + ")";
    }

    /// <summary>The close button.</summary>
    public void OnCloseClicked()
    {
        if (m_OnClose != null)
        {
            m_OnClose();
        }
    }
}
