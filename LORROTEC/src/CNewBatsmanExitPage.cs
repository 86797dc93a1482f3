/*
 * Fills the dismissed-batsman popup for whichever batting slot has its out flag set, checking the
 * striker before the non-striker. The player tile is filled only when the user's side is batting.
 * Innings figures are taken from the team entry with the same player id in the batting side's
 * match data. The out flag is read but left set, so this page must be filled before the entry page
 * clears it. If neither slot is flagged, nothing on the page changes.
 */
using UnityEngine.UI;
using UnityEngine;

public class CNewBatsmanExitPage : RI_UIPage
{
    public Text m_BatsmanOutNameTxt;
    public Text cardPlayerNameText;
    public Text m_BatsmanOutRunsTxt;
    public Text m_BatsmanOutBallsTxt;
    public Text m_BatsmanOutDescTxt;
    public Text m_BatsmanOutFoursTxt;
    public Text m_BatsmanOutSixesTxt;
    public Text m_BatsmanOutStrikeRateTxt;
    public Text m_playerOverall;

    public Image m_BatsmanImage;
    public Image m_airPlaneImage;
    public Image m_playerTypeImage;

    public GameObject m_playerTile;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void ShowBatsmanOutPopup()
    {
        // Stays null when neither slot is flagged, and the rest of the method is then skipped.
        CBatsman l_BackupBatsmanActor = null;
        if (CGameFSM.Instance.GetStriker().m_IsBatsmanOut)
        {
            l_BackupBatsmanActor = CGameFSM.Instance.GetStriker();
        }
        else if (CGameFSM.Instance.GetNonStriker().m_IsBatsmanOut)
        {
            l_BackupBatsmanActor = CGameFSM.Instance.GetNonStriker();
        }

        if (l_BackupBatsmanActor != null)
        {
            m_BatsmanOutNameTxt.text = l_BackupBatsmanActor.IGPlayer.m_strPlayerName.ToString().Trim();
            cardPlayerNameText.text = m_BatsmanOutNameTxt.text;

            if (CGameSettings.IsPlayerBatting)
            {
                m_playerTile.SetActive(true);
                m_BatsmanImage.sprite = CGameFSM.Instance.GetPlayerImageById(l_BackupBatsmanActor.IGPlayer.m_iID);
                m_playerTypeImage.sprite = CGameFSM.Instance.GetPlayerType(l_BackupBatsmanActor.IGPlayer.m_iID);

            }
            else
            {
                m_playerTile.SetActive(false);
            }



            // The batting side's scorecard is used, which means user data when the player bats and
            // opponent data otherwise.
            CMatchDataVO TempUserMatchData;

            if (CGameSettings.IsPlayerBatting)
            {
                TempUserMatchData = CGameModuleHandler.Instance.MatchScoreManager.m_UserMatchData;
            }
            else
            {
                TempUserMatchData = CGameModuleHandler.Instance.MatchScoreManager.m_OpponentMatchData;
            }

            int l_CurrentStrikerId = l_BackupBatsmanActor.m_IGPlayer.m_iID;
            // This is a linear search by player id that stops at the first match. If no entry
            // matches, the run, ball, four, six and strike-rate texts keep their previous values.
            foreach (CTeamDataVO l_TeamData in TempUserMatchData.m_TeamData)
            {
                if (l_CurrentStrikerId == l_TeamData.ModelPlayer.m_iID)
                {
                    m_BatsmanOutRunsTxt.text = l_TeamData.m_RunsScored.ToString();

                    // The count is singular up to 1 and plural above it, e.g. 1 gives "1 Ball" and
                    // 12 gives "12 Balls".
                    string strBowlingWickets = " Ball";
                    if (l_TeamData.m_BallsFaced > 1)
                    {
                        strBowlingWickets = " Balls";
                    }

                    m_BatsmanOutBallsTxt.text = l_TeamData.m_BallsFaced.ToString() + strBowlingWickets;
                    m_BatsmanOutDescTxt.text = l_TeamData.m_WicketString;
                    m_BatsmanOutFoursTxt.text = "FOURS " + l_TeamData.m_Fours.ToString();
                    m_BatsmanOutSixesTxt.text = "SIXES " + l_TeamData.m_Sixes.ToString();

                    // The level text is only updated for the user's batsmen, matching the tile
                    // that is shown only in that case.
                    if (CGameSettings.IsPlayerBatting)
                    {
                        m_playerOverall.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(l_TeamData.ModelPlayer.m_iID)).ToString();
                    }

                    // Runs per 100 balls, e.g. 45 runs off 30 balls gives 45 / 30 * 100 = 150.
                    // With zero balls there is no division; the value is runs times 100, so 0 runs
                    // gives 0.
                    float l_StrikeRate = 0;
                    if (l_TeamData.m_BallsFaced > 0)
                    {
                        l_StrikeRate = ((float)l_TeamData.m_RunsScored / (float)l_TeamData.m_BallsFaced) * 100;
                    }
                    else
                    {

                        l_StrikeRate = l_TeamData.m_RunsScored * 100;
                    }
                    m_BatsmanOutStrikeRateTxt.text = "Strike Rate " + CUtilities.RoundToTwoDecimalPlaces(l_StrikeRate);
                    break;
                }
            }

            //Airplane Image Visibility
            if (GameFSM.IsPlayerOverSeas(l_BackupBatsmanActor.IGPlayer.m_iID))
            {
                // The marker is set in both branches so an earlier popup's state does not persist.
                m_airPlaneImage.gameObject.SetActive(true);
            }
            else
            {
                m_airPlaneImage.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The public entry point; it forwards to ShowBatsmanOutPopup and does not clear the out flag.
    /// </summary>
    public void SetCallBack()
    {
        ShowBatsmanOutPopup();
    }
}
