/*
 * Lets the player choose an opponent team and a match length before a match starts. Start fills
 * m_ListTeamsData with the IPL-mode teams from the FSM's team data, sets fixed player and opponent
 * IDs, shows both names and selects the default overs entry. The next and previous buttons step an
 * index through that list, skip the player's team, and update opponentTeamId and its label. Overs
 * buttons replace the shared over object, and OnNextButtonClicked passes both IDs and a copy of it
 * to CGameFSM.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CNewOpponetSelectionAndLocationPage : RI_UIPage
{
    public CStadiumSelectionUI m_CurrentSelectedStadium;

    public COvers m_CurrentSelectedOvers;

    public List<CIGTeam> m_ListTeamsData;
    public List<COvers> m_ListNoOfOversTest;
    public List<Image> m_lstOfOversImage;
    public Sprite normalSprite;
    public Sprite pressSprite;

    public Text m_userTeamName;
    public Text m_oppentTeamName;

    /// <summary>
    /// -1 marks an unset ID; OnNextButtonClicked starts no match until both IDs differ from -1.
    /// </summary>
    private int playerTeamId = -1;
    private int opponentTeamId = -1;

    public int m_SelectedStadium = -1;

    /// <summary>
    /// Holds the current overs choice. Each OnOverSelectionButtonClick replaces it with a new
    /// object, and OnNextButtonClicked copies its two values; it is null until Start has run.
    /// </summary>
    COvers over;


    // Use this for initialization
    void Start()
    {
        // Only IPL-mode teams are appended, after any entries the list already holds, so the team
        // buttons never step onto teams of other modes.
        for (int i = 0; i < CGameFSM.Instance.TeamData.ListOfTeams.Count; i++)
        {
            if (CGameFSM.Instance.TeamData.ListOfTeams[i].m_ModeType == CIGTeam.ETeamModeType.IPL)
            {
                m_ListTeamsData.Add(CGameFSM.Instance.TeamData.ListOfTeams[i]);
            }
        }

        // Selects the first overs button at startup so one button is always shown as pressed; the
        // over object built here is the default read by OnNextButtonClicked.
        OnOverSelectionButtonClick(2);

        playerTeamId = 40005;
        opponentTeamId = 40001;
        // Names are looked up only in the filtered list, so a fixed ID that is not an IPL team
        // leaves its label unchanged.
        foreach (CIGTeam item in m_ListTeamsData)
        {
            if (item.m_iID == playerTeamId)
            {
               m_userTeamName.text = item.m_strTeamName;
            }
            if (item.m_iID == opponentTeamId)
            {
                m_oppentTeamName.text = item.m_strTeamName;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Overs is a match length, not a button index: 2, 5, 10 and 20 map to entry 0 to 3 of both
    /// m_ListNoOfOversTest and m_lstOfOversImage. Every button is reset to normalSprite first, so
    /// at most one shows pressSprite.
    /// </summary>
    public void OnOverSelectionButtonClick(int Overs)
    {
        foreach (Image item in m_lstOfOversImage)
        {
            item.sprite = normalSprite;
        }

        // The defaults of 2 overs with 1 power-play over stay when Overs is another value or the
        // matching template entry is missing or null, and then no button is highlighted. For
        // example, 10 copies both numbers from m_ListNoOfOversTest[2] and presses image 2.
        over = new COvers();
        over.m_NumberOfOver = 2;
        over.m_PowerPlayOver = 1;
        switch (Overs)
        {
            
            case 2:
                // The guard checks only the template list, so m_lstOfOversImage needs at least as
                // many entries for the indexing below.
                if (m_ListNoOfOversTest.Count >= 1 && m_ListNoOfOversTest[0] != null)
                {
                    over.m_NumberOfOver = m_ListNoOfOversTest[0].m_NumberOfOver;
                    over.m_PowerPlayOver = m_ListNoOfOversTest[0].m_PowerPlayOver;
                    m_lstOfOversImage[0].sprite = pressSprite;
                }
                break;
            case 5:
                if (m_ListNoOfOversTest.Count >= 2 && m_ListNoOfOversTest[1] != null)
                {
                    over.m_NumberOfOver = m_ListNoOfOversTest[1].m_NumberOfOver;
                    over.m_PowerPlayOver = m_ListNoOfOversTest[1].m_PowerPlayOver;
                    m_lstOfOversImage[1].sprite = pressSprite;
                }

                break;
            case 10:
                if (m_ListNoOfOversTest.Count >= 3 && m_ListNoOfOversTest[2] != null)
                {
                    over.m_NumberOfOver = m_ListNoOfOversTest[2].m_NumberOfOver;
                    over.m_PowerPlayOver = m_ListNoOfOversTest[2].m_PowerPlayOver;
                    m_lstOfOversImage[2].sprite = pressSprite;
                }
                break;
            case 20:

                if (m_ListNoOfOversTest.Count >= 4 && m_ListNoOfOversTest[3] != null)
                {
                    over.m_NumberOfOver = m_ListNoOfOversTest[3].m_NumberOfOver;
                    over.m_PowerPlayOver = m_ListNoOfOversTest[3].m_PowerPlayOver;
                    m_lstOfOversImage[3].sprite = pressSprite;
                }
                break;
            
        }
    }

    public int currentselectedID;
    public void OnTeamNext_ButtonClick()
    {
        // With four teams and the player at index 0, stepping from 3 gives 4, wraps to 0, lands on
        // the player's team and moves on to 1.
        currentselectedID++;

        if (currentselectedID > m_ListTeamsData.Count - 1)
        {
            currentselectedID = 0;
        }

        if(m_ListTeamsData[currentselectedID].m_iID == playerTeamId)
        {
          currentselectedID ++;  // Skip Users Team
        }

        // Wraps to 0 only when the skip steps past the last index.
        if ((m_ListTeamsData.Count - 1) < currentselectedID)
        {
            currentselectedID = 0;
        }

        opponentTeamId = m_ListTeamsData[currentselectedID].m_iID;

        foreach (CIGTeam item in m_ListTeamsData)
        {
            if (item.m_iID == opponentTeamId)
            {
                m_oppentTeamName.text = item.m_strTeamName;
            }
        }
    }


    /// <summary>
    /// This mirrors OnTeamNext_ButtonClick in the other direction. With the player at index 0,
    /// stepping from 1 gives 0, the skip makes it -1, and the wrap below sends it to the last
    /// index.
    /// </summary>
    public void OnTeamPervious_ButtonClick()
    {
        currentselectedID--;

        if (currentselectedID >= 0)
        {
            if (m_ListTeamsData[currentselectedID].m_iID == playerTeamId)
            {
                currentselectedID--;  // Skip Users Team
            }
        }

        if (currentselectedID < 0)
        {
            currentselectedID = m_ListTeamsData.Count-1;
        }

        opponentTeamId = m_ListTeamsData[currentselectedID].m_iID;

        foreach (CIGTeam item in m_ListTeamsData)
        {
            if (item.m_iID == opponentTeamId)
            {
                m_oppentTeamName.text = item.m_strTeamName;
            }
        }
    }

    /// <summary>
    /// This is a separate highlight scheme from OnOverSelectionButtonClick. buttonNo is a button
    /// index from 0 to 3: all four images are tinted black, the chosen one turns green, and overs
    /// records 2, 5, 10 or 20. Any other value leaves every button black and overs unchanged.
    /// </summary>
    public void oversClicked(int buttonNo)
    {
        over1 = over1_button.GetComponent<Image>();
        over2 = over2_button.GetComponent<Image>();
        over3 = over3_button.GetComponent<Image>();
        over4 = over4_button.GetComponent<Image>();

        over1.color = black;
        over2.color = black;
        over3.color = black;
        over4.color = black;

        switch (buttonNo)
        {
            case 0:
                over1.color = green;
                overs = 2;
                break;
            case 1:
                over2.color = green;
                overs = 5;
                break;
            case 2:
                over3.color = green;
                overs = 10;
                break;
            case 3:
                over4.color = green;
                overs = 20;
                break;
        }
    }

    private Color32 black = new Color32(0, 0, 0, 255);
    private Color32 green = new Color32(89, 255, 75, 200);
    public GameObject over1_button, over2_button, over3_button, over4_button;
    private Image over1, over2, over3, over4;
    private int overs;

    public void OnBackButtonClick()
    {
    }

    public string[] TeamNames = { "MUMBAI", "BANGALORE", "CHENNAI", "PUNJAB", "DELHI", "RAJASTHAN", "HYDERABAD" };

    public Sprite[] teamImages;
    public Text Opponent_Team_Text, Opponent_TeamLevel_Text, Opponent_TeamBattingLevel_Text, Opponent_TeamBowlingLevel_Text, Opponent_TeamFieldingLevel_Text;
    public Image Opponent_Team_Image;

    /// <summary>
    /// Starts the match only once both IDs are set, with a fresh copy of the selected overs
    /// configuration.
    /// </summary>
    public void OnNextButtonClicked()
    {
        if (playerTeamId != -1 && opponentTeamId != -1)
        {

            COvers over = new COvers();
            over.m_NumberOfOver = this.over.m_NumberOfOver;
            over.m_PowerPlayOver = this.over.m_PowerPlayOver;

            CGameFSM.Instance.TeamSelectionNextButtonClicked(playerTeamId, opponentTeamId, 1, over);
        }
        // This runs even when no match starts, and stores the real seconds since startup as a
        // string.
        CGameSettings.QuickstartTimimg = Time.realtimeSinceStartup.ToString();
    }
}
