/*
 * Represents one player row in a bowler list, with the player's texts, role icons, ID and an
 * overs-limit flag. Clicking the row passes the ID to the pre-match or the in-game selection
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class CBowlerStrip : MonoBehaviour {

	public enum stripStatus
    {
        None,
        Selected,
        CantSelect,
        CantChange
    }		
	public int m_playerID;
	public Text m_playerName;
	public Text m_PositionText;
	public Text m_PlayerStrikerText;
	public Text m_OverallText;
	public Text m_BowlerTypeText;
	public GameObject m_Batsman;
	public GameObject m_Bowler;
	public GameObject m_AllRounder;
	public Image m_Selected;
	public Image m_Out;
	public string m_strPlayerName;
	public string m_extraText;
    public CNewBowlingSelection m_parent;
    public CNewBowlingSelectionPage m_InGameParent;	
	public bool m_maxoverbowled;
    public Image m_PlayerType;
    public stripStatus status;

	/// <summary>
	/// Turns off all three role icons at once, leaving the row with no role shown.
	/// </summary>
	public void HideAllImage()
	{
		m_Batsman.SetActive(false);
		m_Bowler.SetActive(false);
		m_AllRounder.SetActive(false);
	}


    public void OnClick()
    {
        // Either parent may be null; when both are set, both are notified.
        if (m_parent != null)
        {
            m_parent.BowlerSelected(m_playerID);
        }
        if (m_InGameParent != null)
        {
            m_InGameParent.BowlerSelected(m_playerID);
        }
    }
}
