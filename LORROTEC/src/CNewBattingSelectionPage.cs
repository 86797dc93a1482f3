/*
 * Runs the pick of one incoming batsman for the user's side. Init builds a strip per team member,
 * locks players who are out or already at the crease, and preselects the first selectable strip.
 * BatsmanSelected moves that single selection to another selectable strip when it is tapped. The
 * next button passes the chosen strip index and the non-striker's index to the callback stored by
 * CreateBattingSelectionPlayersGrid, then advances the game state machine, so the callback must be
 * stored before next is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

public class CNewBattingSelectionPage : RI_UIPage {
	/// <summary>
	/// Strip indices handed to the callback; they are set only in SelectAndSetBattingOrder.
	/// </summary>
	int m_firstIndex, m_secondIndex;

    bool m_IsNextButtonClicked = false;

    public GameObject m_BatsmanStrips;

    public GameObject m_Content;

    public List<GameObject> m_lstOfBatsmanStrips = new List<GameObject>();

    CMatchDataVO battingTeam;

    bool m_bStriker = false;
    int strikerID;
    public int strikerIndex = 0;

    bool m_bNonStriker = false;
    int NonStrikerID;
    public int NonstrikerIndex = 0;


    public GameObject m_PlayButton;

    bool m_bBatsman = false;
    public int BatsmanID;
    /// <summary>
    /// Index of the chosen strip. Init changes it only when a selectable strip exists.
    /// </summary>
    public int BatsmanIndex = 0;

    /// <summary>
    /// Both arguments are strip indices, passed in the order SelectAndSetBattingOrder uses: chosen
    /// batsman first, then the non-striker.
    /// </summary>
    public delegate void NextCallBackReceiver ( int aStrikerIndexInList, int aNonStrikerIndexInList );

	NextCallBackReceiver _callBackReceiver;

	public List<CTeamDataVO> m_TeamData = new List<CTeamDataVO>();

    public void OnNextButtonPressed()
    {
		// The callback runs before OnBattingSelectionNext, so the receiver has the indices before
		// the state moves on.
		SelectAndSetBattingOrder ();
        CGameFSM.Instance.OnBattingSelectionNext();
    }


	void SelectAndSetBattingOrder() {
		if ( CGameSettings.m_BattingOrderSelection == CGameSettings.EOrderSelectionLocation.INNING_START ) {
			m_firstIndex = 0;
			m_secondIndex = 1;
		}

		// These values overwrite the INNING_START branch above. The chosen batsman index and the
		// non-striker index are always what get passed on.
		m_firstIndex = BatsmanIndex;

		m_secondIndex = NonstrikerIndex;

		// The callback is invoked without a null check, so CreateBattingSelectionPlayersGrid must
		// have stored a receiver before this call.
		_callBackReceiver ( m_firstIndex,m_secondIndex );
	}

    public void CreateBattingSelectionPlayersGrid(NextCallBackReceiver aCallBackReceiver)
    {
        _callBackReceiver = aCallBackReceiver;
    }

    /// <summary>
    /// Only the strips are destroyed; the role fields and BatsmanIndex are not reset here.
    /// </summary>
    public override void DeInit()
    {
        base.DeInit();

        foreach (GameObject go in m_lstOfBatsmanStrips)
        {
            if (go != null)
            {
                GameObject.Destroy(go);
            }
        }

        m_lstOfBatsmanStrips.Clear();
       
    }

    public override void Init()
    {
        base.Init();

        m_TeamData = new List<CTeamDataVO>();

        if(m_lstOfBatsmanStrips == null)
        { 
            m_lstOfBatsmanStrips = new List<GameObject>();
        }
        m_lstOfBatsmanStrips.Clear();

        battingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;

        m_TeamData = battingTeam.m_TeamData;

        for (int i = 0; i < m_TeamData.Count; i++)
        {
            GameObject go = (GameObject)UnityEngine.Object.Instantiate(m_BatsmanStrips);
            CBatsmanStrip strip = go.GetComponent<CBatsmanStrip>();
            strip.m_PositionText.text = (i + 1).ToString();

            strip.m_playerID = m_TeamData[i].ModelPlayer.m_iID;
            strip.m_strPlayerName = m_TeamData[i].ModelPlayer.m_strPlayerName;
            strip.m_playerName.text = m_TeamData[i].ModelPlayer.m_strPlayerName;
            strip.m_OverallText.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(m_TeamData[i].ModelPlayer.m_iID)).ToString();
            strip.HideAllImage();

            // Not-out players start selectable. A not-out player who is no longer still to bat
            // gets the m_Out marker but keeps status None at this step.
            if (m_TeamData[i].m_WicketType == CPlayerDataVO.EWicketStatus.NOT_OUT)
            {
                strip.status = CBatsmanStrip.stripStatus.None;
                strip.m_Out.gameObject.SetActive(false);
                if (!m_TeamData[i].m_bStillToBat)
                {
                    strip.m_Out.gameObject.SetActive(true);
                }
            }
            else
            {
                // Anyone with a wicket type other than NOT_OUT can't be picked.
                strip.status = CBatsmanStrip.stripStatus.CantSelect;
                strip.m_Out.gameObject.SetActive(true);
            }

            strip.m_PlayerType.sprite = CGameFSM.Instance.GetPlayerType(m_TeamData[i].ModelPlayer.m_iID);

            strip.m_Batsman.SetActive(false);
            strip.m_Bowler.SetActive(false);
            strip.m_AllRounder.SetActive(false);

            go.transform.parent = m_Content.transform;
            go.transform.localScale = Vector3.one;

            strip.m_InGameParent = this;

            m_lstOfBatsmanStrips.Add(go);

        }

        
        // Finds the current pair's indices by model id. If an id is absent, the previous strikerID
        // or NonStrikerID is kept.
        for (int i = 0; i < m_TeamData.Count; i++)
        {
            if (battingTeam.m_CurrentStrikerId == m_TeamData[i].ModelPlayer.m_iID)
            {
                strikerID = battingTeam.m_CurrentStrikerId;
                m_bStriker = true;
                strikerIndex = i;

            }
            if (battingTeam.m_CurrentNonStrikerId == m_TeamData[i].ModelPlayer.m_iID)
            {
                NonStrikerID = battingTeam.m_CurrentNonStrikerId;
                m_bNonStriker = true;
                NonstrikerIndex = i;
            }
        }


        // Locks the two batsmen at the crease by showing their m_Out marker and setting
        // CantSelect, so the preselection below and BatsmanSelected both pass over them.
        for (int i = 0; i < m_lstOfBatsmanStrips.Count; i++)
        {
            CBatsmanStrip strip = m_lstOfBatsmanStrips[i].GetComponent<CBatsmanStrip>();
            if (strip.m_playerID == strikerID )
            {
                strip.m_Out.gameObject.SetActive(true);
                strip.m_playerName.text = strip.m_strPlayerName;
                strip.m_PlayerStrikerText.text = strip.m_extraText;
                strip.status = CBatsmanStrip.stripStatus.CantSelect;
                strikerIndex = i;

            }
            if (strip.m_playerID == NonStrikerID )
            {
                strip.m_Out.gameObject.SetActive(true);
                strip.m_playerName.text = strip.m_strPlayerName;
                strip.m_PlayerStrikerText.text = strip.m_extraText;
                strip.status = CBatsmanStrip.stripStatus.CantSelect;
                NonstrikerIndex = i;
            }
            strip.m_extraText = string.Empty;

        }


        // Preselects the first strip still in None. If strips 0 to 3 are out or at the crease,
        // strip 4 is selected and BatsmanIndex becomes 4.
        for (int i = 0; i < m_lstOfBatsmanStrips.Count; i++)
        {
            CBatsmanStrip strip = m_lstOfBatsmanStrips[i].GetComponent<CBatsmanStrip>();
            if(strip.status == CBatsmanStrip.stripStatus.None)
            {
                strip.status = CBatsmanStrip.stripStatus.Selected;
                strip.m_Selected.gameObject.SetActive(true);
                BatsmanIndex = i;
                break;
            }
            

        }

    }

    /// <summary>
    /// Only a None strip reacts; tapping a Selected or CantSelect strip changes nothing. The
    /// selection is exclusive: every Selected strip returns to None and every marker is hidden
    /// before the tapped strip is marked.
    /// </summary>
    public void BatsmanSelected(int m_iID)
    {
        for (int i = 0; i < m_lstOfBatsmanStrips.Count; i++)
        {
            CBatsmanStrip strip = m_lstOfBatsmanStrips[i].GetComponent<CBatsmanStrip>();

            if (strip.m_playerID == m_iID)
            {
                switch (strip.status)
                {
                    case CBatsmanStrip.stripStatus.None:
                        {

                            if (strip.status == CBatsmanStrip.stripStatus.None)
                            {

                                foreach(GameObject bats in m_lstOfBatsmanStrips)
                                {
                                    CBatsmanStrip tempStrip = bats.GetComponent<CBatsmanStrip>();

                                    // Only Selected turns back into None, so CantSelect strips
                                    // stay locked even though their marker is hidden too.
                                    if (tempStrip.status == CBatsmanStrip.stripStatus.Selected)
                                    {
                                        tempStrip.status = CBatsmanStrip.stripStatus.None;
                                    }
                                    tempStrip.m_Selected.gameObject.SetActive(false);
                                    
                                }

                                // Disabling All Previous Selections and
                                // only making current selection active

                                strip.m_Selected.gameObject.SetActive(true);

                                strip.m_extraText = string.Empty;
                                strip.m_playerName.text = strip.m_strPlayerName;
                                strip.m_PlayerStrikerText.text = strip.m_extraText;
                                strip.status = CBatsmanStrip.stripStatus.Selected;
                                // BatsmanIndex is the value SelectAndSetBattingOrder passes on;
                                // BatsmanID and m_bBatsman record the same pick by id.
                                BatsmanID = m_iID;
                                m_bBatsman = true;
                                BatsmanIndex = i;
                            }
                            break;
                        }
                }
            }

        }

    }

}
