/*
 * Bowling-selection page that builds eleven row objects from a prefab and fills them from match
 * team data. Instantiations, or the identical Oncreate, must run before FillData, because FillData
 * takes rows from m_ListOfItems by team position. FillData registers each row in m_listItems under
 * that position, wires its click to SelectionPressed, and marks the first eligible row as
 * selected. SelectionPressed moves the highlight. NextButtonPressed hands the selected row's
 * player id to the stored callback and then advances the game state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CBowlingSelectionPage : CUIPage
{
    public GameObject m_PlayerListItem;
    public UIGrid m_PlayerListGrid;
    public UISprite CoachHiredSprite;
    public UILabel CoachHiredLabel;

    /// <summary>
    /// Rows keyed by team position; the same key is the row's m_Index and the value passed back by
    /// clicks. It is cleared in FillData and OnStop.
    /// </summary>
    private Dictionary<int, CBowlingSelectionPageItem> m_listItems = new Dictionary<int, CBowlingSelectionPageItem>();
    /// <summary>
    /// Key of the currently selected row in m_listItems; it starts at 0 until a default or a click
    /// sets it.
    /// </summary>
    private int m_finalSelection;
    /// <summary>
    /// Once true, later rows in FillData are not considered as the default. It is reset in OnStart
    /// only, so a second FillData without a restart keeps the earlier default.
    /// </summary>
    private bool m_SetFirstAvailableBowler;
    private NextCallBackReceiver _callBackReceiver;
    private bool m_IsCoachHired = false;
    private List<CBowlingSelectionPageItem> m_ListOfItems;

    public bool IsBowlerCoachHired
    {
        get { return m_IsCoachHired; }
        set { m_IsCoachHired = value; }
    }

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.BOWLING_ORDER_SELECTION_PAGE;
    }

    protected override void OnStart()
    {
        base.OnStart();

        GetReferences();
        m_SetFirstAvailableBowler = false;
        // Team strength is first set to the plain team value; UpdateCoachStatus adds the coach
        // bonus on top when a coach is hired.
        CTeamStrengthManager.teamStrengthManager.setTeamStrengthParamaters(CTeamStrengthManager.teamStrengthManager.getMyteamStrength(), 0);
        IsBowlerCoachHired = false;

    }

    public override void Instantiations()
    {
        base.Instantiations();
        m_ListOfItems = new List<CBowlingSelectionPageItem>();

        // Existing grid children are destroyed before new rows are added, so repeated calls do not
        // accumulate rows.
        BetterList<Transform> aLis = new BetterList<Transform>();

        aLis = m_PlayerListGrid.GetChildList();
        if (aLis.size>0)
        {
            foreach (Transform t in aLis)
            {
                NGUITools.Destroy(t.gameObject);
            }
        }
        m_ListOfItems.Clear();

        // Exactly eleven rows; FillData indexes them by team position, so it needs at most eleven
        // team entries.
        for (int i = 0; i < 11; i++)
        {
            GameObject newPlayer = NGUITools.AddChild(m_PlayerListGrid.gameObject, m_PlayerListItem);
            m_ListOfItems.Add(newPlayer.GetComponent<CBowlingSelectionPageItem>());
        }
        if (IsBowlerCoachHired)
        {
            UpdateCoachStatus();
        }
    }

    /// <summary>
    /// Same grid rebuild as Instantiations, without calling the base class.
    /// </summary>
    public void Oncreate()
    {
        m_ListOfItems = new List<CBowlingSelectionPageItem>();

        BetterList<Transform> aLis = new BetterList<Transform>();

        aLis = m_PlayerListGrid.GetChildList();
        if (aLis.size > 0)
        {
            foreach (Transform t in aLis)
            {
                NGUITools.Destroy(t.gameObject);
            }
        }
        m_ListOfItems.Clear();

        for (int i = 0; i < 11; i++)
        {
            GameObject newPlayer = NGUITools.AddChild(m_PlayerListGrid.gameObject, m_PlayerListItem);
            m_ListOfItems.Add(newPlayer.GetComponent<CBowlingSelectionPageItem>());
        }
        if (IsBowlerCoachHired)
        {
            UpdateCoachStatus();
        }
    }

    protected override void OnStop()
    {
        base.OnStop();
        m_listItems.Clear();
    }

    public void NextButtonPressed()
    {
        // Does nothing unless the selected key was registered by FillData. The callback receives
        // the player id first, and only then is the game state advanced.
        if (m_listItems.ContainsKey(m_finalSelection))
        {
            _callBackReceiver(m_listItems[m_finalSelection].m_PlayerId);
            GameFSM.OnBowlingSelectionNext();
        }
    }

    public void SelectionPressed(int aIndex)
    {
        // Requires m_finalSelection to already be a key. The old row is reset before the new index
        // is stored and highlighted.
        m_listItems[m_finalSelection].ResetColorToNormal();
        m_finalSelection = aIndex;
        m_listItems[m_finalSelection].SetColorToSelected();
        GameFSM.p_SoundManagerInstance.PlaySound(SoundType.old_button_over_effect, 1f, 1f);
    }

    internal void FillData(CMatchDataVO aUserMatchData, NextCallBackReceiver aCallBackReceiver)
    {
        if (aCallBackReceiver != null)
        {
            // A null callback keeps the one from a previous call.
            _callBackReceiver = aCallBackReceiver;
        }
        m_listItems.Clear();
        int i = 0;
        if (aUserMatchData != null)
        {
            if (aUserMatchData.m_TeamData != null && aUserMatchData.m_TeamData.Count > 0)
            {
                foreach (CTeamDataVO data in aUserMatchData.m_TeamData)
                {
                    CBowlingSelectionPageItem player = m_ListOfItems[i];
                    int aIndex = i;

                    string aStrPlayerBowlingType = data.m_ModelPlayer.PlayerBowlerType.ToString();
                    // A row is disabled when the max-over test holds or when the player is the
                    // current bowler; |= combines the two.
                    bool aIsDisable = GameModuleHandler.BowlingModuleHandler.TestMaxOver(data);
                    aIsDisable |= aUserMatchData.m_CurrentBowlerId == data.ModelPlayer.m_iID;


                    m_listItems.Add(aIndex, player);
                    // The delegate targets SelectionPressed by method name, and its parameter is
                    // bound to the row's m_Index field. FillData sets that field to aIndex, so a
                    // click passes the row's dictionary key.
                    EventDelegate aEventDelegate = new EventDelegate(this, "SelectionPressed");
                    aEventDelegate.parameters[0] = new EventDelegate.Parameter(player, "m_Index");
                    player.FillData(data.m_ModelPlayer, aIndex, aIsDisable, aEventDelegate);

                    // Until the tutorial status is Complete, non-bowlers are blocked: they are
                    // skipped as the default choice, and their button and collider are switched
                    // off.
                    bool l_bBlockedInFTUE = CGameFSM.Instance.FTUEManager.GetStatus() != CFTUEManager.eFTUEStatus.Complete &&
                        data.m_ModelPlayer.m_PlayerType != CIGModelPlayer.EPlayerType.bowler;

                    if (m_SetFirstAvailableBowler == false && !l_bBlockedInFTUE)
                    {
                        SetDefaultBowlerSelection(data, player);
                    }
                    i++;
                    //disable the player if it is not bowler while doing FTUE
                    if (l_bBlockedInFTUE)
                    {
                        player.gameObject.GetComponent<UIButton>().enabled = false;
                        player.gameObject.GetComponent<BoxCollider>().enabled = false;
                    }

                }
                DebugUtils.Log("Received aUserMatchData.m_TeamData Is NULL !!!", 0, DebugCategory.ALL);
            }
            DebugUtils.Log("Received aUserMatchData Is NULL !!!", 0, DebugCategory.ALL);
        }
        m_PlayerListGrid.Reposition();
    }

    /// <summary>
    /// Skips disabled rows. For example, if row 0 holds the current bowler and row 1 is free and
    /// not blocked, m_finalSelection becomes 1 and row 1 is highlighted.
    /// </summary>
    private void SetDefaultBowlerSelection(CTeamDataVO aData, CBowlingSelectionPageItem aItem)
    {
        if (aItem.m_bDisabled == false)
        {
            m_finalSelection = aItem.m_Index;
            aItem.SetColorToSelected();
            m_SetFirstAvailableBowler = true;
        }
    }
    public void UpdateCoachStatus()
    {
        if (CoachHiredLabel != null && CoachHiredSprite != null)
        {
            NGUITools.SetActiveSelf(CoachHiredLabel.gameObject, m_IsCoachHired);
        }
        // Shows or hides the coach sprite, and the label when both references exist, to match the
        // hired flag.
        NGUITools.SetActiveSelf(CoachHiredSprite.gameObject, m_IsCoachHired);

        if (m_ListOfItems != null && m_ListOfItems.Count > 0)
        {
            for (int i = 0; i < m_ListOfItems.Count; i++)
            {
                
            }
        }
        if (IsBowlerCoachHired)
        {
            int myTeamStrength = CTeamStrengthManager.teamStrengthManager.getMyteamStrength();
            // The coach buff is counted three times for each of eleven players, matching the three
            // bowling stats the row strips the buff from. For example, strength 500 with buff 2
            // gives 500 + 33 × 2 = 566.
            int totalWithBatsmanRating = myTeamStrength + (3 * 11) * CCoachBuff._BuffStatsBowling;
            CGameSettings.totalTeamStrength = totalWithBatsmanRating;
            CTeamStrengthManager.teamStrengthManager.setTeamStrengthParamaters(CGameSettings.totalTeamStrength, 0);
        }
    }


    private void GetReferences()
    {
        CoachHiredSprite = GetComponentInChildren<UISprite>("CoachHiredBG");
        CoachHiredLabel = GetComponentInChildren<UILabel>("CoachHiredLabel");
    }

    /// <summary>
    /// Same child-by-name lookup as the batting row: inactive children are included, the first
    /// exact name match is returned, otherwise an assert report and null.
    /// </summary>
    private T GetComponentInChildren<T>(string a_strGOName) where T : Component
    {
        T found = gameObject.GetComponentsInChildren<T>(true).FirstOrDefault(item => item.gameObject.name == a_strGOName);
        DebugUtils.Assert(found != null || found != null, string.Format("Could not find the component {0} with name {1} in the hierarchy", typeof(T), a_strGOName));
        return found;
    }

    /// <summary>
    /// Receives the chosen player's id from NextButtonPressed.
    /// </summary>
    public delegate void NextCallBackReceiver(int aID);


}
