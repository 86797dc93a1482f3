/*
 * Represents one player row in a batting-order list. It holds the row's texts, role icons and
 * player ID, and OnClick hands that ID to whichever selection screen is set as parent.
 * HideAllImage clears the batsman, bowler and all-rounder icons together.
 */
using UnityEngine;
using UnityEngine.UI;



public class CBatsmanStrip : MonoBehaviour {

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
	public GameObject m_Batsman;
	public GameObject m_Bowler;
	public GameObject m_AllRounder;
	public Image m_Selected;
	public Image m_Out;
	public string m_strPlayerName;
	public string m_extraText;
    public CNewBattingSelection m_parent;
    public CNewBattingSelectionPage m_InGameParent;
    public Image m_PlayerType;
    public stripStatus status;

	public void HideAllImage()
	{
		m_Batsman.SetActive(false);
		m_Bowler.SetActive(false);
		m_AllRounder.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void OnClick()
    {
        // Both parents are checked separately, so when both are set each receives the same player
        // ID.
        if (m_parent != null) //not null in innings screen
        {
            m_parent.BatsmanSelected(m_playerID);
        }
        if (m_InGameParent != null)
        {
            m_InGameParent.BatsmanSelected(m_playerID);
        }
    }
}
