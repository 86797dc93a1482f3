/*
 * Fills the incoming-batsman popup for the batting slot whose out flag is set. The striker is
 * checked first, then the non-striker. The popup shows the player now in that slot: name, batting
 * hand, overseas marker and, only when the user's side bats, a tile with portrait, rounded level
 * and type sprite. Showing the popup clears the slot's out flag, so the exit page, which reads
 * that flag without clearing it, has to be filled before this one. The score and batsman resources
 * are then refreshed whether or not a flag was set.
 */
using UnityEngine.UI;
using UnityEngine;

public class CNewBatsmanEntryPage : RI_UIPage
{
    public Text m_BatsmanInNameTxt;
    public Text cardPlayerNameText;
    public Text m_BatsmanInHandedTypeTxt;

    public Image m_BatsmanImage;
    public Image m_airPlaneImage;
    public Image m_playerTypeImage;

    public Text m_playerOverall;

    public GameObject m_playerTile;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The public entry point; it only forwards to ShowBatsmanInPopup.
    /// </summary>
    public void SetCallBack()
    {
        ShowBatsmanInPopup();
    }

    public void ShowBatsmanInPopup()
    {
        // The striker wins if both flags are set, and the non-striker's flag then stays set for a
        // later call.
        if (CGameFSM.Instance.GetStriker().m_IsBatsmanOut)
        {

            // The player tile is shown only for the user's own batsmen and is hidden otherwise, so
            // no values are left over from an earlier popup.
            if (CGameSettings.IsPlayerBatting)
            {
                m_playerTile.SetActive(true);
                m_BatsmanImage.sprite = CGameFSM.Instance.GetPlayerImageById(CGameFSM.Instance.GetStriker().IGPlayer.m_iID);
                // The level is rounded to a whole number for display, e.g. 71.6 becomes "72".
                m_playerOverall.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(CGameFSM.Instance.GetStriker().IGPlayer.m_iID)).ToString();
                m_playerTypeImage.sprite = CGameFSM.Instance.GetPlayerType(CGameFSM.Instance.GetStriker().IGPlayer.m_iID);
            }
            else
            {
                m_playerTile.SetActive(false);
            }
            m_BatsmanInNameTxt.text = CGameFSM.Instance.GetStriker().IGPlayer.m_strPlayerName.ToString().Trim();
            // The card shows the same trimmed name as the main label.
            cardPlayerNameText.text = m_BatsmanInNameTxt.text;
            m_BatsmanInHandedTypeTxt.text = CGameFSM.Instance.GetStriker().IGPlayer.PlayerModelDetail.BattingHand.ToString()+ " Handed Batsman";

            // Clearing the flag here stops a second call from showing the same batsman again, and
            // the exit page will no longer find this slot as out.
            CGameFSM.Instance.GetStriker().m_IsBatsmanOut = false;


            //Airplane Image Visibility
            if (GameFSM.IsPlayerOverSeas(GameFSM.GetStriker().IGPlayer.m_iID))
            {
                // The marker is set in both branches so its visibility never carries over from the
                // previous batsman.
                m_airPlaneImage.gameObject.SetActive(true);
            }
            else
            {
                m_airPlaneImage.gameObject.SetActive(false);
            }
        }
        else if (CGameFSM.Instance.GetNonStriker().m_IsBatsmanOut)
        {
            if (CGameSettings.IsPlayerBatting)
            {
                m_playerTile.SetActive(true);
                m_BatsmanImage.sprite = CGameFSM.Instance.GetPlayerImageById(CGameFSM.Instance.GetNonStriker().IGPlayer.m_iID);
                m_playerOverall.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(CGameFSM.Instance.GetNonStriker().IGPlayer.m_iID)).ToString();
                m_playerTypeImage.sprite = CGameFSM.Instance.GetPlayerType(CGameFSM.Instance.GetNonStriker().IGPlayer.m_iID);
            }
            else
            {
                m_playerTile.SetActive(false);
            }

            m_BatsmanInNameTxt.text = CGameFSM.Instance.GetNonStriker().IGPlayer.m_strPlayerName.ToString().Trim();
            cardPlayerNameText.text = m_BatsmanInNameTxt.text;
            m_BatsmanInHandedTypeTxt.text =  CGameFSM.Instance.GetNonStriker().IGPlayer.PlayerModelDetail.BattingHand.ToString() + " Handed Batsman";

            CGameFSM.Instance.GetNonStriker().m_IsBatsmanOut = false;

            //Airplane Image Visibility
            if (GameFSM.IsPlayerOverSeas(GameFSM.GetNonStriker().IGPlayer.m_iID))
            {
                m_airPlaneImage.gameObject.SetActive(true);
            }
            else
            {
                m_airPlaneImage.gameObject.SetActive(false);
            }
        }

        // These two calls run even when neither batsman was flagged out.
        CGameModuleHandler.Instance.UpdateScore();
        CGameModuleHandler.Instance.SetDefaultResourceForBatsman();
    }
}
