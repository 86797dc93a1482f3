/*
 * Bowler-selection page whose Init builds one strip per team member like CNewBowlingSelection, but
 * locks the current bowler and any player for whom TestMaxOver returns true as CantSelect, then
 * selects the first strip still in None state. Strips reach BowlerSelected through m_InGameParent,
 * which moves the selection while keeping locked strips locked. NextButtonPressed hands bowlerID
 * to the callback stored by FillData and then advances the state machine, so FillData must have
 * supplied a callback first. A separate index-keyed item model, m_listItems with m_finalSelection,
 * backs SelectionPressed and SetDefaultBowlerSelection.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CNewBowlingSelectionPage : RI_UIPage
{
    /// <summary>
    /// Receives the chosen bowler's player id when Next is pressed.
    /// </summary>
    public delegate void NextCallBackReceiver(int aID);

    /// <summary>
    /// Key in m_listItems of the highlighted item; SelectionPressed clears the highlight under this
    /// key before storing the new one.
    /// </summary>
    int m_finalSelection;

    bool m_SetFirstAvailableBowler = false; 

    private NextCallBackReceiver _callBackReceiver;

    /// <summary>
    /// Items keyed by index; SelectionPressed reads them through the indexer, which throws
    /// KeyNotFoundException for a key that is not present.
    /// </summary>
    private Dictionary<int, CBowlingSelectionPageItem> m_listItems = new Dictionary<int, CBowlingSelectionPageItem>();

    private List<CBowlingSelectionPageItem> m_ListOfItems;

    public GameObject m_BowlerStrips;
    public GameObject m_Content;
    public List<GameObject> m_lstOfBowlingStrips;
    CMatchDataVO bowlingTeam;
    bool m_bBowler=false;
    int bowlerID;
    public int bowlerIndex = 0;
    public GameObject m_PlayButton;

    public List<CTeamDataVO> m_TeamData;

    /// <summary>
    /// Creates 11 inactive empty GameObjects, each given a CBowlingSelectionPageItem component, and
    /// collects those components in a new m_ListOfItems.
    /// </summary>
    public void Instantiations()
    {
        m_ListOfItems = new List<CBowlingSelectionPageItem>();
        m_ListOfItems.Clear();
        for (int i = 0; i < 11; i++)
        {
            GameObject m_NewItem = new GameObject();
            CBowlingSelectionPageItem m_itemsScript = m_NewItem.AddComponent<CBowlingSelectionPageItem>();
            m_ListOfItems.Add(m_itemsScript);
            m_NewItem.SetActive(false);
        }
        
    }


    /// <summary>
    /// _callBackReceiver is invoked directly, so it must already be set by FillData; it gets the id
    /// chosen in Init or BowlerSelected before the state machine moves on.
    /// </summary>
    public void NextButtonPressed()
    {
        _callBackReceiver(bowlerID);
        CGameFSM.Instance.OnBowlingSelectionNext();
    }

    /// <summary>
    /// Stores the callback only when one is given, so passing null keeps the earlier receiver;
    /// clears m_listItems and logs when the match data is null or its team list is null or empty.
    /// </summary>
    internal void FillData(CMatchDataVO aUserMatchData, NextCallBackReceiver aCallBackReceiver)
    {
        if (aCallBackReceiver != null)
        {
            _callBackReceiver = aCallBackReceiver;
        }

        m_listItems.Clear();

        int m_index = 0;

        if (aUserMatchData != null)
        {
            if (aUserMatchData.m_TeamData != null && aUserMatchData.m_TeamData.Count > 0)
            {
                foreach (CTeamDataVO m_Data in aUserMatchData.m_TeamData)
                {
                }
            }
            else
            {
                DebugUtils.Log("Received aUserMatchData.m_TeamData Is NULL !!!");
            }
        }
        else
        {
            DebugUtils.Log("Received aUserMatchData Is NULL !!!");
        }
    }

    /// <summary>
    /// Highlights aItem and records its index as the final selection; a disabled item leaves
    /// everything unchanged.
    /// </summary>
    void SetDefaultBowlerSelection(CTeamDataVO aData, CBowlingSelectionPageItem aItem)
    {
        if (aItem.m_bDisabled)
            return;

        m_finalSelection = aItem.m_Index;
        aItem.SetColorToSelected();
        
        m_SetFirstAvailableBowler=true;
    }

    /// <summary>
    /// Moves the highlight from the item at m_finalSelection to the item at aIndex and plays a
    /// button sound; both keys must be present in m_listItems.
    /// </summary>
    public void SelectionPressed(int aIndex)
    {
        m_listItems[m_finalSelection].ResetColorToNormal();

        m_finalSelection = aIndex;
        m_listItems[m_finalSelection].SetColorToSelected();
        CGameFSM.Instance.p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect, 1.0f, 1f);
    }

    /// <summary>
    /// DestroyImmediate removes the strips at once. Unlike CNewBowlingSelection, bowlerID,
    /// bowlerIndex and m_bBowler are left as they are, and Init overwrites them only when a
    /// selectable strip exists.
    /// </summary>
    public override void DeInit()
    {
        base.DeInit();
        foreach (GameObject Item in m_lstOfBowlingStrips)
        {
            if (Item != null) {
                DestroyImmediate (Item);
            }
        }
        m_lstOfBowlingStrips.Clear ();
    }

    public override void Init()
    {
        base.Init();
        m_TeamData = new List<CTeamDataVO>();
        bowlingTeam = new CMatchDataVO();
        if (m_lstOfBowlingStrips == null)
        {
            m_lstOfBowlingStrips = new List<GameObject>();
        }
        m_lstOfBowlingStrips.Clear();


         // The user's match data supplies both the team list and the current bowler id checked
         // below.
         bowlingTeam = CGameFSM.Instance.MatchScoreManager.m_UserMatchData;
        m_TeamData = bowlingTeam.m_TeamData;
        for (int i=0;i< m_TeamData.Count;i++)
        {
            GameObject m_newItem = (GameObject)Instantiate(m_BowlerStrips);
            CBowlerStrip m_itemsScripts = m_newItem.GetComponent<CBowlerStrip>();
            m_itemsScripts.m_PositionText.text = (i + 1).ToString();
            m_itemsScripts.m_playerID = m_TeamData[i].ModelPlayer.m_iID;
            m_itemsScripts.m_strPlayerName = m_TeamData[i].ModelPlayer.m_strPlayerName;
            m_itemsScripts.m_playerName.text = m_TeamData[i].ModelPlayer.m_strPlayerName;


            // Same label mapping as CNewBowlingSelection: plain and _RH types read right arm, _LH
            // types left arm, and an unlisted type keeps the prefab text.
            if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Fast||
                m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Fast_RH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Right Arm Fast";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Medium||
                m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Medium_RH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Right Arm Medium Fast";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.LegSpin||
                m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.LegSpin_RH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Right Arm Leg Spin";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.OffSpin||
                m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.OffSpin_RH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Right Arm Off Spin";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.OffSpin_LH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Left Arm Off Spin";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.LegSpin_LH)
            {
               m_itemsScripts.m_BowlerTypeText.text = "Left Arm Leg Spin";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Fast_LH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Left Arm Fast";
            }
            else if (m_TeamData[i].ModelPlayer.m_PlayerBowlerType == CIGModelPlayer.EBowlerType.Medium_LH)
            {
                m_itemsScripts.m_BowlerTypeText.text = "Left Arm Medium Fast";
            }

            // Current level rounded to the nearest integer, e.g. 81.3 shows 81.
            m_itemsScripts.m_OverallText.text =((Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(m_TeamData[i].ModelPlayer.m_iID)))).ToString();
            m_itemsScripts.HideAllImage();
            m_itemsScripts.m_PlayerType.sprite = CGameFSM.Instance.GetPlayerType(m_TeamData[i].ModelPlayer.m_iID);

            m_itemsScripts.m_Batsman.SetActive(false);
            m_itemsScripts.m_Bowler.SetActive(false);
            m_itemsScripts.m_AllRounder.SetActive(false);
            // localScale is reset after parenting because assigning transform.parent keeps the
            // world scale.
            m_newItem.transform.parent = m_Content.transform;
            m_newItem.transform.localScale=Vector3.one;
            m_itemsScripts.m_InGameParent=this;
            m_lstOfBowlingStrips.Add(m_newItem);

            // The bowler of the current over is locked: its m_Out marker shows and the strip
            // becomes CantSelect, so BowlerSelected ignores it and the default pick skips it.
            if (bowlingTeam.m_CurrentBowlerId == m_TeamData[i].ModelPlayer.m_iID)
            {

                m_itemsScripts.m_Out.gameObject.SetActive(true);
                m_itemsScripts.status = CBowlerStrip.stripStatus.CantSelect;
            }
            // TestMaxOver's result is kept on the strip and, when true, locks it the same way;
            // either check alone is enough to lock a player.
            m_itemsScripts.m_maxoverbowled = GameModuleHandler.BowlingModuleHandler.TestMaxOver(m_TeamData[i]);
            if (m_itemsScripts.m_maxoverbowled)
            {
                m_itemsScripts.m_Out.gameObject.SetActive(true);
                m_itemsScripts.status = CBowlerStrip.stripStatus.CantSelect;
            }

        }
        // Default pick: the first strip still in None state becomes Selected, and its team index
        // gives bowlerID because strips follow team order; return stops there. If every strip is
        // locked, nothing is highlighted and bowlerID keeps its earlier value.
        for (int i=0;i<m_lstOfBowlingStrips.Count;i++)
        {
            CBowlerStrip m_itemsScripts = m_lstOfBowlingStrips[i].GetComponent<CBowlerStrip>();
            
            if (m_itemsScripts.status == CBowlerStrip.stripStatus.None)
            {
                m_itemsScripts.status = CBowlerStrip.stripStatus.Selected;
                bowlerIndex = i;
                bowlerID = m_TeamData[i].ModelPlayer.m_iID;
                m_itemsScripts.m_Selected.gameObject.SetActive(true);
                return;
            }
        
        }
    }

    /// <summary>
    /// Moves the selection like CNewBowlingSelection.BowlerSelected: a strip that is CantSelect or
    /// already Selected is ignored, and any other choice becomes the single Selected strip.
    /// </summary>
    public void BowlerSelected(int m_iID){

        for(int i=0;i<m_lstOfBowlingStrips.Count;i++){

            CBowlerStrip m_itemsScripts = m_lstOfBowlingStrips[i].GetComponent<CBowlerStrip>();
            if (m_itemsScripts.m_playerID == m_iID) {
                switch(m_itemsScripts.status){
                case CBowlerStrip.stripStatus.CantSelect:break;
                default:{
                        if(m_itemsScripts.status==CBowlerStrip.stripStatus.None){
                            foreach(GameObject Item in m_lstOfBowlingStrips){
                                CBowlerStrip m_itemScripts = Item.GetComponent<CBowlerStrip>();
                                // Only unlocked strips go back to None, so locked bowlers stay
                                // unselectable after a change, while every highlight is still
                                // switched off.
                                if(m_itemScripts.status!=CBowlerStrip.stripStatus.CantSelect)
                                    m_itemScripts.status=CBowlerStrip.stripStatus.None;
                                m_itemScripts.m_Selected.gameObject.SetActive(false);
                            }
                                m_itemsScripts.m_Selected.gameObject.SetActive(true);
                                m_itemsScripts.m_extraText="";
                                m_itemsScripts.m_playerName.text=m_itemsScripts.m_strPlayerName;
                                m_itemsScripts.m_PlayerStrikerText.text=m_itemsScripts.m_extraText;
                                m_itemsScripts.status=CBowlerStrip.stripStatus.Selected;
                                bowlerID=m_iID;
                                m_bBowler=true;
                                bowlerIndex=i;
                        }
                        break;
                    }
                }
            } else {
            }
        }
    }
}
