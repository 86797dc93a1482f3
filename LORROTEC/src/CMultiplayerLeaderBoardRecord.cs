/*
 * Drives one row of the multiplayer leaderboard UI. ShowPlayerInfo runs when the row is pressed:
 * it plays a click sound and then goes through a chain of checks (connectivity, a running league,
 * a top-3 row, challenges open, enough Dust for the match fee) before loading the opponent's team
 * or showing the matching popup. LockRecord makes the row unclickable, while SetTopRankers flags
 * the row as top 3 and tints it.
 */
using UnityEngine;

public class CMultiplayerLeaderBoardRecord : CObjectBehaviour {

	public UI2DSprite bgSprite;
    [HideInInspector]
    public int m_Rank;
    [HideInInspector]
    public string userID;
    [HideInInspector]
    public string m_TeamName;
    [HideInInspector]
    public double m_Score;
    public UI2DSprite disableSprite;
    public UILabel m_RankLable;
    public UILabel m_TeamNameLable;
    public UILabel m_ScoreLable;
    public UIButton m_ThisButton;
    public UILabel m_ChallangeLable;
    private bool isTop_3_Rank;
    

    public bool IsTop_3_Rank
    {
        get { return isTop_3_Rank; }
        set { isTop_3_Rank = value; }
    }

    /// <summary>
    /// Offline shows the network-lost popup, and online without a running league does nothing. A
    /// top-3 row shows the limit popup, and closed challenges show the closed popup. Otherwise a
    /// fee of 50 against 40 Dust opens the buy popup, while 50 against 50 loads the team.
    /// </summary>
    public void ShowPlayerInfo()
    {
        CGameFSM.Instance.p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect, 1.0f, 1.0f);
        if (Singleton<NetworkManager>.Instance.IsOnline)
        {
            if (CGameSettings.isAnyLeagueRunning)
            {
                if (isTop_3_Rank)
                {
                    CMultiplayerPage.Instance.ShowChallangeLimitPopup();
                }
                else
                {
                    if (CMultiplayerPage.CanChallangeToPlayer)
                    {
                        if (CMultiplayerPage.Instance.MatchFee <= Singleton<CUserInventory>.Instance.UserProfile.Dust)
                            CMultiplayerPage.Instance.LoadUserPlayingTeam(m_TeamName, m_Score, m_Rank);
                        else
                            CMultiplayerPage.Instance.ShowBuySilverPopup();
                    }
                    else
                    {
                        CMultiplayerPage.Instance.ShowChallangeClosePopup();
                    }
                }
            }
        }
        else
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.GENERIC_POPUP, ShowNetworkLostPopup);
        }
    }

    void ShowNetworkLostPopup(CUIPage aPage)
    {
        // AddPage passes the opened page back here; it is cast with 'as', so the cast gives null
        // unless the page is a CGenericPopupPage.
        CGenericPopupPage popup = aPage as CGenericPopupPage;
        popup.ShowPopUp("You are not connected to Internet. Kindly Check your internet Connection", CGenericPopupPage.eMessageType.Error, "Network Lost", CGenericPopupPage.EPopupId.Popup3, CGenericPopupPage.EPopupType.Other);
    }

    /// <summary>
    /// Shows the overlay and turns off the button, its collider and its animation so that the row
    /// cannot react to presses; the label is dimmed to alpha 170 of 255.
    /// </summary>
    public void LockRecord()
    {
        disableSprite.gameObject.SetActive(true);
        m_ThisButton.enabled = false;
        m_ThisButton.GetComponent<BoxCollider>().enabled = false;
        m_ThisButton.GetComponent<AnimatedButton>().enabled = false;
        Color c = new Color32(255, 255, 255, 170);
        m_ChallangeLable.color = c;
    }

    public void SetTopRankers()
    {
        // Setting the flag first makes later presses show the challenge-limit popup instead of
        // starting a match.
        isTop_3_Rank = true;
        AssignStripToTop_3();
    }

    public void AssignStripToTop_3()
    {
        // Unlike LockRecord, this leaves the button enabled and only tints the overlay; the label
        // depth of 55 is meant to keep it drawn above the overlay.
        disableSprite.gameObject.SetActive(true);
        Color c = new Color32(116, 208, 185, 158);
        disableSprite.color = c;
        m_ChallangeLable.depth = 55;
    }
}
