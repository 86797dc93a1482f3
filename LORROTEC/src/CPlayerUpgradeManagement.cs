/*
 * Runs a player upgrade screen where coins buy batting, bowling and fielding points for one
 * selected player. Init takes the player from the current CPlayerUpgradeState and stores his
 * starting skills on his first visit. It then fills three skill bars and places milestone markers
 * from the player's upgrade lists. The plus and minus handlers only move a preview bar and a count
 * of pending clicks per skill, and CalculateTotalCost prices them. Nothing is stored until
 * OnClickUpgradeButton charges the coins, adds the clicks, advances the milestone indexes and
 * queues reward popups. OnClickPopUpOk then shows those popups one skill at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Each skill has two stacked fill images. The committed one shows the stored skill, and the
/// showing-upgrade one runs ahead of it by the pending clicks. Both map a skill value v to (v -
/// start) / (100 - start), where start is the UpgradeValue of entry 0 of that skill's list. The bar
/// is empty at the starting skill and full at 100.
/// </summary>
public class CPlayerUpgradeManagement : RI_UIPage
{
    public int fatigueLevel;
    public int playerOverall;
    /// <summary>
    /// Coins owed for the pending clicks. CalculateTotalCost sets it, and the purchase checks it
    /// against the balance. Init and each completed purchase set it back to 0.
    /// </summary>
    public int upgradeCost;
    public int fillfatigueCost;

    public Text battingSkillOverall;
    public Text bowlingSkill;
    public Text fieldingSkill;
    public Text overAll;
    public Text playerOverallText;
    public Text m_PlayerFirstName;
    public Text m_PlayerLastName;
    public Text m_playerInfo;
    public Image m_PlayerImage;
    public Image m_playerType;

    public Text m_UpgradeCost;
    public Text m_FillFatigueCost;

    /// <summary>
    /// Shows 100 minus the stored fatigue, refreshed every frame in OnGameUpdate.
    /// </summary>
    public Slider m_FatigueSlider;
    public CPlayerUpgrade _cPlayerUpgradeRef;

    /// <summary>
    /// Committed bars, which follow the stored skills. They change only in Init and after a
    /// purchase.
    /// </summary>
    public Image m_BattingSliderImage;
    public Image m_BowlingSliderImage;
    public Image m_FieldingSliderImage;

    /// <summary>
    /// Preview bars, moved by the plus and minus clicks. The shown skill numbers are read from
    /// these while clicks are pending.
    /// </summary>
    public Image m_BattingSliderShowingUpgradeImage;
    public Image m_BowlingSliderShowingUpgradeImage;
    public Image m_FieldingSliderShowingUpgradeImage;

    /// <summary>
    /// Scratch value, recomputed as 100 / (100 - start) before every use. Dividing it by 100 gives
    /// the fill for one skill point. With a start of 60 it is 2.5, or 0.025 fill per point.
    /// </summary>
    float oneClickVal = 0f;

    /// <summary>
    /// Pending points per skill. Plus clicks add to these and minus clicks take away. They reach
    /// the stored skills only in OnClickUpgradeButton, which then sets them back to 0.
    /// </summary>
    int batClickCount = 0;
    int bowlClickCount = 0;
    int fieldClickCount = 0;

    // upgrade popup
    public GameObject upgradePopup;
    public GameObject airplaneImage;

    public int m_currentSelectedPlayerID = 0;
    public Button replenishButton;
    public Text battingUpgradeRewardText;
    public Text bowlingUpgradeRewardText;
    public Text fieldingUpgradeRewardText;
    public Text buttonText;
    public Text popUpHeaderText;
    /// <summary>
    /// Set for each skill that reached a milestone in the last purchase. Each is cleared when that
    /// skill's popup is shown, so OnClickPopUpOk can tell which popups are still waiting.
    /// </summary>
    bool battingUpgradeOn = false;
    bool bowlingUpgradeOn = false;
    bool fieldingUpgradeOn = false;
    /// <summary>
    /// Number of skills, 0 to 3, that reached at least one milestone in the last purchase. It
    /// selects the OK and NEXT sequence of the reward popups.
    /// </summary>
    int totalNumberOfUpgrades = 0;

    /// <summary>
    /// Plus buttons whose local positions anchor the floating price text of both plus and minus
    /// clicks.
    /// </summary>
    public Transform battingPlus, bowlingPlus, fieldingplus;

    /// <summary>
    /// Data of the selected player, loaded in Init. Every handler reads upgrade lists and per-click
    /// prices from it.
    /// </summary>
    CIGModelPlayer _tempPlayerData;
    public GameObject[] _batMilestone;

    /// <summary>
    /// Marker prefabs, one per skill, cloned by UpdateMilestones under the matching list parent.
    /// </summary>
    public GameObject m_BatMilestonePrefab, m_BowlMilestonePrefab, m_FieldMilestonePrefab;
    public GameObject batListParent, bowlListParent, fieldListParent;
    /// <summary>
    /// Markers made by UpdateMilestones, kept per skill and rebuilt on each call.
    /// </summary>
    List<GameObject> battingUpgradeImages;
    List<GameObject> bowlingUpgradeImages;
    List<GameObject> fieldingUpgradeImages;
    /// <summary>
    /// Local width of a milestone bar. Markers are placed from minus to plus half of it, -382 to
    /// 382.
    /// </summary>
    float _totalMileSStoneBarWidth = 764;

    public override void Init()
    {
        base.Init();

        m_playerInfo.text = string.Empty;
        // Placeholder value, which OnGameUpdate overwrites from the stored fatigue every frame.
        m_FatigueSlider.value = 100;
        m_FillFatigueCost.text = "C 500";
        upgradeCost = 0;
        m_UpgradeCost.text = "0";

        // Relies on the current state being a CPlayerUpgradeState, which supplies the selected
        // player id.
        CPlayerUpgradeState upgradeState = GameFSM.CurrentState as CPlayerUpgradeState;

        // Pending clicks from an earlier visit are dropped, so the preview bars set below start
        // level with the stored skills.
        batClickCount = 0;
        bowlClickCount = 0;
        fieldClickCount = 0;

        m_currentSelectedPlayerID = upgradeState.LastPlayerClickID;
        _tempPlayerData = CGameFSM.Instance.PlayerData.GetPlayerData(m_currentSelectedPlayerID);
        // A player never upgraded has no skills stored: his starting ones are stored, for an upgrade to add to.
        if (!CGameSettings.GetPlayerID_HasKey(m_currentSelectedPlayerID))
        {
            CGameSettings.SetPlayerID_ObscuredPrefs(m_currentSelectedPlayerID, m_currentSelectedPlayerID);
            // Entry 0 of each upgrade list holds the starting skill, and the later entries are
            // milestones.
            CGameSettings.SetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID, _tempPlayerData.ListOfBattingUpgrade[0].UpgradeValue);
            CGameSettings.SetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID, _tempPlayerData.ListOfBowlingUpgrade[0].UpgradeValue);
            CGameSettings.SetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID, _tempPlayerData.ListOfFieldingUpgrade[0].UpgradeValue);
        }

        // Overall is read from stored settings and rounded to a whole number for both labels.
        overAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(m_currentSelectedPlayerID)).ToString();
        playerOverallText.text = overAll.text;

        m_PlayerImage.sprite = CGameFSM.Instance.GetPlayerImageById(m_currentSelectedPlayerID);
        m_playerType.sprite = CGameFSM.Instance.GetPlayerType(m_currentSelectedPlayerID);

        // The airplane image shows only for an overseas player.
        airplaneImage.SetActive(CGameFSM.Instance.IsPlayerOverSeas(m_currentSelectedPlayerID));

        // Split with no arguments breaks on whitespace. The first two words become the first and
        // last name, so the name must hold at least two words and a third is not shown.
        string[] arrayNames = _tempPlayerData.m_strPlayerName.Split();

        m_PlayerFirstName.text = arrayNames[0];
        m_PlayerLastName.text = arrayNames[1];

        // The replenish button shows only while the player is fatigued.
        replenishButton.gameObject.SetActive(CGameSettings.GetIsPlayerFatigue(m_currentSelectedPlayerID));
        m_playerInfo.text = CGameFSM.Instance.getPlayerBio(m_currentSelectedPlayerID);
        /*********Fill bat sliders*******/
        int unlockibleAbility = _tempPlayerData.ListOfBattingUpgrade[0].UpgradeValue;

        // Worked example: a start of 60 and a stored skill of 70 give oneClickVal 2.5 and a fill
        // of (70 - 60) * 2.5 / 100 = 0.25. The start must be below 100, since 100 - start is the
        // divisor.
        oneClickVal = (100f / (100 - unlockibleAbility));

        m_BattingSliderImage.GetComponent<Image>().fillAmount = (((float)CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) - unlockibleAbility) * oneClickVal / 100f);
        // The preview bar starts equal to the committed bar because no clicks are pending.
        m_BattingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount = m_BattingSliderImage.GetComponent<Image>().fillAmount;
        /*********Fill bat sliders*******/


        /*********Fill ball sliders*******/
        unlockibleAbility = _tempPlayerData.ListOfBowlingUpgrade[0].UpgradeValue;

        oneClickVal = (100f / (100 - unlockibleAbility));

        // Same mapping as batting, using the bowling list's starting value.
        m_BowlingSliderImage.GetComponent<Image>().fillAmount = (((float)CGameSettings.GetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID) - unlockibleAbility) * oneClickVal / 100f);
        m_BowlingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount = m_BowlingSliderImage.GetComponent<Image>().fillAmount;
        /*********Fill ball sliders*******/


        /*********Fill field sliders*******/
        unlockibleAbility = _tempPlayerData.ListOfFieldingUpgrade[0].UpgradeValue;

        oneClickVal = (100f / (100 - unlockibleAbility));

        // Same mapping again for fielding, with the fielding list's starting value.
        m_FieldingSliderImage.GetComponent<Image>().fillAmount = (((float)CGameSettings.GetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID) - unlockibleAbility) * oneClickVal / 100f);
        m_FieldingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount = m_FieldingSliderImage.GetComponent<Image>().fillAmount;
        /*********Fill field sliders*******/

        UpdateMilestones();

        // Runs after the bars are filled, since it reads the skill values back from the committed
        // fill amounts.
        CalculateBatBowlFieldOverAll();
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        // The slider follows the stored fatigue every frame, so a replenish shows here without
        // reopening the page.
        m_FatigueSlider.value = 100 - CGameSettings.GetPlayerCurrentFatigue(m_currentSelectedPlayerID);
    }

    /// <summary>
    /// Rebuilds the markers under the three list parents. Old children are destroyed first, so
    /// calling Init again does not stack markers. Then one marker per milestone entry, from index 1
    /// on, is cloned from the skill's prefab and kept in the matching list.
    /// </summary>
    private void UpdateMilestones()
    {
        battingUpgradeImages = new List<GameObject>();
        bowlingUpgradeImages = new List<GameObject>();
        fieldingUpgradeImages = new List<GameObject>();

        battingUpgradeImages.Clear();
        bowlingUpgradeImages.Clear();
        fieldingUpgradeImages.Clear();

        foreach (Transform t in batListParent.transform)
        {
            // Destroy takes effect at the end of the frame, so children can be removed while the
            // transform is iterated. The old markers still exist beside the new ones until then.
            Destroy(t.gameObject);
        }

        foreach (Transform t in bowlListParent.transform)
        {
            Destroy(t.gameObject);
        }

        foreach (Transform t in fieldListParent.transform)
        {
            Destroy(t.gameObject);
        }

        int unlockibleAbility = _tempPlayerData.ListOfBattingUpgrade[0].UpgradeValue;
        int totalNoOfMilestone = _tempPlayerData.ListOfBattingUpgrade.Count - 1;//-1 because the starting condition is not to be counted

        for (int i = 1; i < _tempPlayerData.ListOfBattingUpgrade.Count; i++)
        {
            GameObject m_InstantiatedMilestone = Instantiate(m_BatMilestonePrefab);
            // The parent is set before localPosition, so the position below is relative to the
            // list parent.
            m_InstantiatedMilestone.transform.parent = batListParent.transform;

            float totalPossibleRange = 100 - unlockibleAbility;
            float currentMilestoneRange = _tempPlayerData.ListOfBattingUpgrade[i].UpgradeValue - unlockibleAbility;

            // Fraction of the way from the starting skill to 100 where this milestone sits. A
            // start of 60 and a milestone of 70 give 10 / 40 = 0.25.
            float currentPercantageOfMilestoneInRange = currentMilestoneRange / totalPossibleRange;

            float expectedMilestonePosition = _totalMileSStoneBarWidth * currentPercantageOfMilestoneInRange;

            // Both branches subtract half the bar width, turning the distance from the bar's left
            // end into an offset from its centre. For example, 764 * 0.25 = 191 becomes 191 - 382
            // = -191.
            if (expectedMilestonePosition < _totalMileSStoneBarWidth / 2)
            {
                expectedMilestonePosition = -(_totalMileSStoneBarWidth / 2) + expectedMilestonePosition;
            }
            else
            {
                expectedMilestonePosition = expectedMilestonePosition - (_totalMileSStoneBarWidth / 2);
            }

            // A milestone at or near the starting value would land at the left edge, -382, so it
            // is held at -355.
            if (expectedMilestonePosition < -355f)
            {
                expectedMilestonePosition = -355f;
            }
            // Every marker shares the height 44 and differs only in x.
            m_InstantiatedMilestone.transform.localPosition = new Vector3(expectedMilestonePosition, 44, 0);

            battingUpgradeImages.Add(m_InstantiatedMilestone);
        }



        unlockibleAbility = _tempPlayerData.ListOfBowlingUpgrade[0].UpgradeValue;
        totalNoOfMilestone = _tempPlayerData.ListOfBowlingUpgrade.Count - 1;

        for (int i = 1; i < _tempPlayerData.ListOfBowlingUpgrade.Count; i++)
        {
            // Bowling markers use the same placement, based on the bowling list's starting value.
            GameObject m_InstantiatedMilestone = Instantiate(m_BowlMilestonePrefab);
            m_InstantiatedMilestone.transform.parent = bowlListParent.transform;

            float totalPossibleRange = 100 - unlockibleAbility;
            float currentMilestoneRange = _tempPlayerData.ListOfBowlingUpgrade[i].UpgradeValue - unlockibleAbility;

            float currentPercantageOfMilestoneInRange = currentMilestoneRange / totalPossibleRange;

            float expectedMilestonePosition = _totalMileSStoneBarWidth * currentPercantageOfMilestoneInRange;

            if (expectedMilestonePosition < _totalMileSStoneBarWidth / 2)
            {
                expectedMilestonePosition = -(_totalMileSStoneBarWidth / 2) + expectedMilestonePosition;
            }
            else
            {
                expectedMilestonePosition = expectedMilestonePosition - (_totalMileSStoneBarWidth / 2);
            }

            if (expectedMilestonePosition < -355f)
            {
                expectedMilestonePosition = -355f;
            }

            m_InstantiatedMilestone.transform.localPosition = new Vector3(expectedMilestonePosition, 44, 0);
            bowlingUpgradeImages.Add(m_InstantiatedMilestone);
        }


        unlockibleAbility = _tempPlayerData.ListOfFieldingUpgrade[0].UpgradeValue;
        totalNoOfMilestone = _tempPlayerData.ListOfFieldingUpgrade.Count - 1;

        for (int i = 1; i < _tempPlayerData.ListOfFieldingUpgrade.Count; i++)
        {
            // Fielding markers use the same placement again, based on the fielding list's starting
            // value.
            GameObject m_InstantiatedMilestone = Instantiate(m_FieldMilestonePrefab);
            m_InstantiatedMilestone.transform.parent = fieldListParent.transform;
            float totalPossibleRange = 100 - unlockibleAbility;
            float currentMilestoneRange = _tempPlayerData.ListOfFieldingUpgrade[i].UpgradeValue - unlockibleAbility;

            float currentPercantageOfMilestoneInRange = currentMilestoneRange / totalPossibleRange;

            float expectedMilestonePosition = _totalMileSStoneBarWidth * currentPercantageOfMilestoneInRange;
            if (expectedMilestonePosition < _totalMileSStoneBarWidth / 2)
            {
                expectedMilestonePosition = -(_totalMileSStoneBarWidth / 2) + expectedMilestonePosition;
            }
            else
            {
                expectedMilestonePosition = expectedMilestonePosition - (_totalMileSStoneBarWidth / 2);
            }

            if (expectedMilestonePosition < -355f)
            {
                expectedMilestonePosition = -355f;
            }
            m_InstantiatedMilestone.transform.localPosition = new Vector3(expectedMilestonePosition, 44, 0);
            fieldingUpgradeImages.Add(m_InstantiatedMilestone);
        }

    }

    public void onClickStore()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Navigation is left to the state machine, after the button sound.
        CGameFSM.Instance.ChangeToStore();
    }

    public void onClickBack()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Leaving drops any pending clicks, since they are only stored by a purchase.
        CGameFSM.Instance.onPlayerUpgradeBackClick();
    }

    /// <summary>
    /// Turns each committed fill back into a skill value, start + fill * (100 - start), and shows
    /// it rounded. A start of 60 and a fill of 0.25 show 70. It reads the committed bars, so
    /// pending clicks are not shown.
    /// </summary>
    void CalculateBatBowlFieldOverAll()
    {
        int predefinedUpgCount = _tempPlayerData.ListOfBattingUpgrade[0].UpgradeValue;
        float totalUpgRemaining = (100 - predefinedUpgCount);

        float batOver = predefinedUpgCount + ((m_BattingSliderImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

        battingSkillOverall.text = (Mathf.RoundToInt(batOver)).ToString();

        predefinedUpgCount = _tempPlayerData.ListOfBowlingUpgrade[0].UpgradeValue;
        totalUpgRemaining = (100 - predefinedUpgCount);

        float bowOver = predefinedUpgCount + ((m_BowlingSliderImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

        bowlingSkill.text = (Mathf.RoundToInt(bowOver)).ToString();

        predefinedUpgCount = _tempPlayerData.ListOfFieldingUpgrade[0].UpgradeValue;
        totalUpgRemaining = (100 - predefinedUpgCount);

        float fieldOver = predefinedUpgCount + ((m_FieldingSliderImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

        fieldingSkill.text = (Mathf.RoundToInt(fieldOver)).ToString();


    }

    /// <summary>
    /// Adds one pending batting point unless the stored skill plus pending clicks has reached 100,
    /// which keeps the preview within a full bar. Each click grows the preview fill by 1 / (100 -
    /// start), reprices the order, floats the per-click price and shows the previewed skill. The
    /// analytics event is sent on every press, including presses refused at 100.
    /// </summary>
    public void onClickBattingUpgradePlus()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        if (CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) + batClickCount < 100)
        {
            int unlockibleAbility = _tempPlayerData.ListOfBattingUpgrade[0].UpgradeValue;

            oneClickVal = (100f / (100 - unlockibleAbility));

            m_BattingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount += oneClickVal / 100f;
            batClickCount++;

            CalculateTotalCost();

            Vector3 startingPos = new Vector3((battingPlus.localPosition.x + 60), battingPlus.localPosition.y, 0);
            Vector3 endingPos = new Vector3((battingPlus.localPosition.x + 60), battingPlus.localPosition.y + 75, 0);

            // The floating text shows PerUPBat, the amount CalculateTotalCost charges per batting
            // click. It rises 75 units from a point 60 units right of the plus button.
            CGameFSM.Instance.showTextAnim("+" + _tempPlayerData.PerUPBat.ToString(), startingPos, endingPos, 0.35f, 30, 0.2f, 0.5f);

            int predefinedUpgCount = _tempPlayerData.ListOfBattingUpgrade[0].UpgradeValue;
            float totalUpgRemaining = (100 - predefinedUpgCount);

            // Previewed skill. With a start of 60, a stored 70 and two clicks, the fill is 0.3 and
            // 60 + 0.3 * 40 = 72.
            float batOver = predefinedUpgCount + ((m_BattingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

            battingSkillOverall.text = (Mathf.RoundToInt(batOver)).ToString();
        }

        // Records the balance and team strength at the moment of the press.
        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());

        CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade.batplus_click", eventParams);
    }

    /// <summary>
    /// Works like the batting plus button, with the bowling values. Its floating text rises from
    /// 110 to 35 units below the bowling plus button.
    /// </summary>
    public void onClickBowlingUpgradePlus()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        if (CGameSettings.GetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID) + bowlClickCount < 100)
        {
            int unlockibleAbility = _tempPlayerData.ListOfBowlingUpgrade[0].UpgradeValue;

            oneClickVal = (100f / (100 - unlockibleAbility));

            m_BowlingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount += oneClickVal / 100f;

            bowlClickCount++;

            CalculateTotalCost();

            Vector3 startingPos = new Vector3(bowlingPlus.localPosition.x, bowlingPlus.localPosition.y - 110, 0);
            Vector3 endingPos = new Vector3(bowlingPlus.localPosition.x, bowlingPlus.localPosition.y - 35, 0);

            CGameFSM.Instance.showTextAnim("+" + _tempPlayerData.PerUPBowl.ToString(), startingPos, endingPos, 0.35f, 30, 0.2f, 0.5f);

            int predefinedUpgCount = _tempPlayerData.ListOfBowlingUpgrade[0].UpgradeValue;
            float totalUpgRemaining = 100 - predefinedUpgCount;

            float bowlOver = predefinedUpgCount + ((m_BowlingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

            bowlingSkill.text = (Mathf.RoundToInt(bowlOver)).ToString();
        }

        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());

        CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade.bowlplus_click", eventParams);

    }

    /// <summary>
    /// Works like the batting plus button, with the fielding values. Its floating text rises from
    /// 190 to 115 units below the fielding plus button.
    /// </summary>
    public void onClickFieldingUpgradePlus()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        if (CGameSettings.GetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID) + fieldClickCount < 100)
        {
            int unlockibleAbility = _tempPlayerData.ListOfFieldingUpgrade[0].UpgradeValue;

            oneClickVal = (100f / (100 - unlockibleAbility));

            m_FieldingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount += oneClickVal / 100f;
            fieldClickCount++;

            CalculateTotalCost();

            Vector3 startingPos = new Vector3(fieldingplus.localPosition.x, (fieldingplus.localPosition.y - 190), 0);
            Vector3 endingPos = new Vector3(fieldingplus.localPosition.x, (fieldingplus.localPosition.y - 115), 0);

            CGameFSM.Instance.showTextAnim("+" + _tempPlayerData.PerUPField.ToString(), startingPos, endingPos, 0.35f, 30, 0.2f, 0.5f);

            int predefinedUpgCount = _tempPlayerData.ListOfFieldingUpgrade[0].UpgradeValue;
            float totalUpgRemaining = (100 - predefinedUpgCount);

            float fieldOver = predefinedUpgCount + ((m_FieldingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

            fieldingSkill.text = (Mathf.RoundToInt(fieldOver)).ToString();
        }

        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());

        CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade.fieldplus_click", eventParams);

    }

    /// <summary>
    /// Removes one pending batting point. Only clicks made since the last purchase or Init can be
    /// taken back, so the preview never drops below the committed bar. The per-click price floats
    /// with a minus sign at the same spot as the plus animation.
    /// </summary>
    public void onClickBattingUpgradeMinus()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        if (batClickCount > 0)
        {
            int unlockibleAbility = _tempPlayerData.ListOfBattingUpgrade[0].UpgradeValue;

            oneClickVal = (100f / (100 - unlockibleAbility));

            m_BattingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount -= oneClickVal / 100f;
            batClickCount--;

            CalculateTotalCost();

            Vector3 startingPos = new Vector3((battingPlus.localPosition.x + 60), battingPlus.localPosition.y, 0);
            Vector3 endingPos = new Vector3((battingPlus.localPosition.x + 60), battingPlus.localPosition.y + 75, 0);

            CGameFSM.Instance.showTextAnim("-" + _tempPlayerData.PerUPBat.ToString(), startingPos, endingPos, 0.35f, 30, 0.2f, 0.5f);

            int predefinedUpgCount = _tempPlayerData.ListOfBattingUpgrade[0].UpgradeValue;
            float totalUpgRemaining = (100 - predefinedUpgCount);

            // The shown skill is rounded with RoundToInt, so small float remainders from repeated
            // adds and subtracts of the step do not show.
            float batOver = predefinedUpgCount + ((m_BattingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

            battingSkillOverall.text = (Mathf.RoundToInt(batOver)).ToString();
        }

        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());

        CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade.batminus_click", eventParams);

    }

    /// <summary>
    /// Takes back one pending bowling point, with the same rules and animation position as the
    /// bowling plus button.
    /// </summary>
    public void onClickBowlingUpgradeMinus()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);

        if (bowlClickCount > 0)
        {
            int unlockibleAbility = _tempPlayerData.ListOfBowlingUpgrade[0].UpgradeValue;

            oneClickVal = (100f / (100 - unlockibleAbility));

            m_BowlingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount -= oneClickVal / 100f;
            bowlClickCount--;

            CalculateTotalCost();

            Vector3 startingPos = new Vector3(bowlingPlus.localPosition.x, bowlingPlus.localPosition.y - 110, 0);
            Vector3 endingPos = new Vector3(bowlingPlus.localPosition.x, bowlingPlus.localPosition.y - 35, 0);

            CGameFSM.Instance.showTextAnim("-" + _tempPlayerData.PerUPBowl.ToString(), startingPos, endingPos, 0.35f, 30, 0.2f, 0.5f);

            int predefinedUpgCount = _tempPlayerData.ListOfBowlingUpgrade[0].UpgradeValue;
            float totalUpgRemaining = 100 - predefinedUpgCount;

            float bowlOver = predefinedUpgCount + ((m_BowlingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

            bowlingSkill.text = (Mathf.RoundToInt(bowlOver)).ToString();
        }

        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());

        CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade.bowlminus_click", eventParams);
    }

    /// <summary>
    /// Takes back one pending fielding point, with the same rules and animation position as the
    /// fielding plus button.
    /// </summary>
    public void onClickFieldingUpgradeMinus()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        if (fieldClickCount > 0)
        {
            int unlockibleAbility = _tempPlayerData.ListOfFieldingUpgrade[0].UpgradeValue;

            oneClickVal = (100f / (100 - unlockibleAbility));

            m_FieldingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount -= oneClickVal / 100f;
            fieldClickCount--;

            CalculateTotalCost();

            Vector3 startingPos = new Vector3(fieldingplus.localPosition.x, (fieldingplus.localPosition.y - 190), 0);
            Vector3 endingPos = new Vector3(fieldingplus.localPosition.x, (fieldingplus.localPosition.y - 115), 0);

            CGameFSM.Instance.showTextAnim("-" + _tempPlayerData.PerUPField.ToString(), startingPos, endingPos, 0.35f, 30, 0.2f, 0.5f);

            int predefinedUpgCount = _tempPlayerData.ListOfFieldingUpgrade[0].UpgradeValue;
            float totalUpgRemaining = 100 - predefinedUpgCount;

            float fieldOver = predefinedUpgCount + ((m_FieldingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount) * totalUpgRemaining);

            fieldingSkill.text = (Mathf.RoundToInt(fieldOver)).ToString();
        }

        Dictionary<string, string> eventParams = new Dictionary<string, string>();
        eventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
        eventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());

        CNetworkManager.Instance.sendSwrveEventWithParams("action.playerupgrade.fieldminus_click", eventParams);
    }

    /// <summary>
    /// Prices all pending clicks at the player's per-point cost for each skill and writes a
    /// shortened label. Below 99999 the number is shown as it is. Below 9999999 it is shown in
    /// units of 100000 with two decimals and " L", and above that in units of 10000000 with " CR".
    /// For example, 250000 shows "2.5 L" and 12345678 shows "1.23 CR".
    /// </summary>
    void CalculateTotalCost()
    {
        upgradeCost = (batClickCount * _tempPlayerData.PerUPBat) + (bowlClickCount * _tempPlayerData.PerUPBowl) + (fieldClickCount * _tempPlayerData.PerUPField);
        float shortenedCost;

        if (upgradeCost < 99999)
        {
            shortenedCost = upgradeCost;
            m_UpgradeCost.text = shortenedCost.ToString();
        }
        else if (upgradeCost < 9999999)
        {
            // An exact 99999 falls in this range: 0.99999 * 100 rounds to 100, so it shows "1 L".
            float tempCost = upgradeCost / (float)100000;
            shortenedCost = Mathf.Round(tempCost * 100f) / 100f;
            m_UpgradeCost.text = shortenedCost.ToString() + " L";
        }
        else
        {
            float tempCost = upgradeCost / (float)10000000;
            shortenedCost = Mathf.Round(tempCost * 100f) / 100f;
            m_UpgradeCost.text = shortenedCost.ToString() + " CR";
        }
    }


    /// <summary>
    /// Buys all pending points. It checks the balance, charges upgradeCost and adds the clicks to
    /// the stored skills, capped at 100. It then reports analytics, advances each skill's milestone
    /// index, fills the reward texts, syncs the bars and opens the first popup. A press while the
    /// popup is open is ignored before any coins move.
    /// </summary>
    public void OnClickUpgradeButton()
    {
        // Shared dictionary held by CGameFSM. Each use below clears and refills it, so every event
        // carries only its own keys.
        Dictionary<string, string> upgradeOverallVal = CGameFSM.Instance.swerveDictionary;
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        if (upgradePopup.activeSelf)
        {
            return;
        }

        // A cost equal to the balance is allowed, and a cost of 0 also passes, so this branch runs
        // even with nothing pending.
        if (upgradeCost <= CGameSettings.GetUserCurrency())
        {
            PlayerPrefs.SetInt("matchcountwithoutupgrade", 0);

            int oldBatStr = CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID);
            int oldBowlStr = CGameSettings.GetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID);
            int oldFieldStr = CGameSettings.GetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID);

            // Any purchase resets these two match counters in PlayerPrefs.
            PlayerPrefs.SetInt("matchcountwithoutupgrade", 0);
            PlayerPrefs.SetInt("matchcountlose", 0);

            // The reward texts are blanked to a single space, so only skills that reach a
            // milestone in this purchase get lines.
            battingUpgradeRewardText.text = " ";
            bowlingUpgradeRewardText.text = " ";
            fieldingUpgradeRewardText.text = " ";
            // Passes the negated cost to the currency setter before any skill is written.
            CGameSettings.SetUserCurrency(-upgradeCost);
            totalNumberOfUpgrades = 0;

            // Stored skill plus pending clicks. The plus buttons keep this sum at or below 100,
            // and the checks below cap it at 100 as well.
            CGameSettings.SetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID, CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) + batClickCount);
            CGameSettings.SetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID, CGameSettings.GetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID) + bowlClickCount);
            CGameSettings.SetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID, CGameSettings.GetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID) + fieldClickCount);

            if (CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) >= 100)
            {
                CGameSettings.SetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID, 100);
            }
            if (CGameSettings.GetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID) >= 100)
            {
                CGameSettings.SetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID, 100);
            }
            if (CGameSettings.GetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID) >= 100)
            {
                CGameSettings.SetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID, 100);
            }

            // The capped values are read back for the upgrade event and the per-skill click
            // events.
            int newBatStr = CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID);
            int newBowlStr = CGameSettings.GetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID);
            int newFieldStr = CGameSettings.GetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID);

            Dictionary<string, string> eventParams = new Dictionary<string, string>();
            eventParams.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
            eventParams.Add("id", m_currentSelectedPlayerID.ToString());
            eventParams.Add("coins", CGameSettings.GetUserCurrency().ToString());
            eventParams.Add("team_strength", CGameSettings.TeamOverall.ToString());
            eventParams.Add("current_batting_strength", oldBatStr.ToString());
            eventParams.Add("updated_batting_strength", newBatStr.ToString());
            eventParams.Add("current_bowling_strength", oldBowlStr.ToString());
            eventParams.Add("updated_bowling_strength", newBowlStr.ToString());
            eventParams.Add("current_fielding_strength", oldFieldStr.ToString());
            eventParams.Add("updated_fielding_strength", newFieldStr.ToString());
            eventParams.Add("spend_upgrade", upgradeCost.ToString());

            CNetworkManager.Instance.sendSwrveEventWithParams("action.player_upgrade", eventParams);


            int jj = 0;

            bool isPlayerUpgradeTotallyCompleted = false;

            // Number of milestone entries this purchase reaches. It is recomputed for each skill.
            int milestonesUnlocked = 0;

            //batting

            if (CGameSettings.GetPlayerBT(m_currentSelectedPlayerID) < (_tempPlayerData.ListOfBattingUpgrade.Count - 1))
            {
                // GetPlayerBT holds the index of the last batting milestone already rewarded. The
                // enclosing check skips this block once the last entry is reached.
                int currentBatIndex = CGameSettings.GetPlayerBT(m_currentSelectedPlayerID);
                jj = currentBatIndex + 1;

                if (jj > (_tempPlayerData.ListOfBattingUpgrade.Count - 1))
                {
                    isPlayerUpgradeTotallyCompleted = true;
                }

                // Counts later entries whose value the new skill meets. Indexing by the old index
                // plus this count assumes the list values rise, so the entries reached are the
                // ones right after the old index. Example: values 60, 70, 80, 90, old index 1 and
                // new skill 92 give a count of 2 and compare entry 3 against entry 1.
                for (int i = (currentBatIndex + 1); i < _tempPlayerData.ListOfBattingUpgrade.Count; i++)
                {
                    if (CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) >= _tempPlayerData.ListOfBattingUpgrade[i].UpgradeValue)
                    {
                        milestonesUnlocked++;
                    }
                }

                // The per-player click event is sent whenever batting points were bought, whether
                // or not a milestone was reached.
                if (batClickCount > 0)
                {
                    upgradeOverallVal.Clear();
                    upgradeOverallVal.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
                    upgradeOverallVal.Add("spend_upgrade", upgradeCost.ToString());
                    upgradeOverallVal.Add("old_strength", oldBatStr.ToString());
                    upgradeOverallVal.Add("new_strength", newBatStr.ToString());

                    CNetworkManager.Instance.sendSwrveEventWithParams("action.player_upgrade.batting_" + m_currentSelectedPlayerID.ToString() + "_click", upgradeOverallVal);
                }

                if (!isPlayerUpgradeTotallyCompleted)
                {
                    if (milestonesUnlocked > 0)
                    {
                        upgradeOverallVal.Clear();
                        upgradeOverallVal.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
                        upgradeOverallVal.Add("player_name", _tempPlayerData.m_strPlayerName);
                        // The milestone label is the new index, M3 in the example above.
                        upgradeOverallVal.Add("milestone", ("M" + (currentBatIndex + milestonesUnlocked).ToString()));


                        CNetworkManager.Instance.sendSwrveEventWithParams("action.player_upgrade.batting_milestone", upgradeOverallVal);
                        // Counts skills, not milestones: several batting milestones reached at
                        // once still add 1.
                        totalNumberOfUpgrades++;
                        // Each reward is the difference in one stat between the old milestone
                        // entry and the new one.
                        int preBattingAbility = _tempPlayerData.ListOfBattingUpgrade[currentBatIndex].m_BattingAbility;
                        int postBattingAbility = _tempPlayerData.ListOfBattingUpgrade[currentBatIndex + milestonesUnlocked].m_BattingAbility;


                        int preBattingAccuraccy = _tempPlayerData.ListOfBattingUpgrade[currentBatIndex].m_BattingAccuracy;
                        int postBattingAccurracy = _tempPlayerData.ListOfBattingUpgrade[currentBatIndex + milestonesUnlocked].m_BattingAccuracy;

                        int preBattingPower = _tempPlayerData.ListOfBattingUpgrade[currentBatIndex].m_BattingPower;
                        int postBattingPower = _tempPlayerData.ListOfBattingUpgrade[currentBatIndex + milestonesUnlocked].m_BattingPower;


                        string abilityRewardPopup = "Skill +" + (postBattingAbility - preBattingAbility).ToString();
                        string accuraccyRewardPopup = "Timing +" + (postBattingAccurracy - preBattingAccuraccy).ToString();
                        string powerRewardPopup = "Power +" + (postBattingPower - preBattingPower).ToString();
                        string shotReward = string.Empty;



                        // Only this first line replaces the text, and the later lines append. When
                        // skill did not rise, the space set earlier stays at the front. A stat
                        // that did not grow gets no line.
                        if (postBattingAbility - preBattingAbility > 0)
                        {
                            battingUpgradeRewardText.text = abilityRewardPopup + "\n";
                        }
                        if (postBattingAccurracy - preBattingAccuraccy > 0)
                        {
                            battingUpgradeRewardText.text += accuraccyRewardPopup + "\n";
                        }
                        if (postBattingPower - preBattingPower > 0)
                        {
                            battingUpgradeRewardText.text += powerRewardPopup + "\n";
                        }

                        // Shot unlocks advance through stages stored per player, from 0 to 4. One
                        // purchase moves at most one stage, and only when batting reached a
                        // milestone. Stages 2 and 3 also need the unlock list to hold a third and
                        // a fourth entry.
                        if (CGameSettings.GetPlayerSH(m_currentSelectedPlayerID) == 0)
                        {
                            if (CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) >= _tempPlayerData.ListOfShotUnlockUpgrade[0].UpgradeValue)
                            {
                                CGameSettings.SetPlayerSH(m_currentSelectedPlayerID, 1);
                                // The reward text for each stage is fixed here, not read from the
                                // player data.
                                shotReward = "Shots +4";
                            }
                        }
                        else if (CGameSettings.GetPlayerSH(m_currentSelectedPlayerID) == 1)
                        {
                            if (CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) >= _tempPlayerData.ListOfShotUnlockUpgrade[1].UpgradeValue)
                            {
                                CGameSettings.SetPlayerSH(m_currentSelectedPlayerID, 2);
                                shotReward = "Shots +3";
                            }
                        }
                        else if (CGameSettings.GetPlayerSH(m_currentSelectedPlayerID) == 2)
                        {
                            if (_tempPlayerData.ListOfShotUnlockUpgrade.Count > 2)
                            {
                                if (CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) >= _tempPlayerData.ListOfShotUnlockUpgrade[2].UpgradeValue)
                                {
                                    CGameSettings.SetPlayerSH(m_currentSelectedPlayerID, 3);
                                    shotReward = "Shots +4";
                                }
                            }
                        }
                        else if (CGameSettings.GetPlayerSH(m_currentSelectedPlayerID) == 3)
                        {
                            if (_tempPlayerData.ListOfShotUnlockUpgrade.Count > 3)
                            {
                                if (CGameSettings.GetPlayerCurrentBTUpgrade(m_currentSelectedPlayerID) >= _tempPlayerData.ListOfShotUnlockUpgrade[3].UpgradeValue)
                                {
                                    CGameSettings.SetPlayerSH(m_currentSelectedPlayerID, 4);
                                    shotReward = "Shots +4";
                                }
                            }
                        }

                        battingUpgradeRewardText.text += shotReward;

                        // Written after the old and new reads above, which need the old index.
                        CGameSettings.SetPlayerBT(m_currentSelectedPlayerID, (CGameSettings.GetPlayerBT(m_currentSelectedPlayerID) + milestonesUnlocked));
                        battingUpgradeOn = true;

                        Dictionary<string, object> param = new Dictionary<string, object>();
                        param.Add("player_id", m_currentSelectedPlayerID);
                        param.Add("coins_balance", CGameSettings.GetUserCurrency());
                        // One batting_upgrade event is sent per purchase that reaches a batting
                        // milestone.
                        CNetworkManager.Instance.sendKochavaEventWithParams("batting_upgrade", param);
                    }
                }
            }

            jj = 0;
            //bowling

            if (CGameSettings.GetPlayerBO(m_currentSelectedPlayerID) < (_tempPlayerData.ListOfBowlingUpgrade.Count - 1))
            {
                // Bowling repeats the batting steps with GetPlayerBO, without shot unlocks.
                jj = CGameSettings.GetPlayerBO(m_currentSelectedPlayerID);
                jj = CGameSettings.GetPlayerBO(m_currentSelectedPlayerID) + 1;
                // The flag is reset for each skill.
                isPlayerUpgradeTotallyCompleted = false;

                if (jj > (_tempPlayerData.ListOfBowlingUpgrade.Count - 1))
                {
                    isPlayerUpgradeTotallyCompleted = true;
                }

                milestonesUnlocked = 0;

                for (int i = (CGameSettings.GetPlayerBO(m_currentSelectedPlayerID) + 1); i < _tempPlayerData.ListOfBowlingUpgrade.Count; i++)
                {
                    if (CGameSettings.GetPlayerCurrentBOUpgrade(m_currentSelectedPlayerID) >= _tempPlayerData.ListOfBowlingUpgrade[i].UpgradeValue)
                    {
                        milestonesUnlocked++;
                    }
                }
            
                if (bowlClickCount > 0)
                {
                    upgradeOverallVal.Clear();
                    upgradeOverallVal.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
                    upgradeOverallVal.Add("spend_upgrade", upgradeCost.ToString());
                    upgradeOverallVal.Add("old_strength", oldBowlStr.ToString());
                    upgradeOverallVal.Add("new_strength", newBowlStr.ToString());

                    CNetworkManager.Instance.sendSwrveEventWithParams("action.player_upgrade.bowling_" + m_currentSelectedPlayerID.ToString() + "_click", upgradeOverallVal);
                }

                if (!isPlayerUpgradeTotallyCompleted)
                {
                    if (milestonesUnlocked > 0)
                    {
                        upgradeOverallVal.Clear();
                        upgradeOverallVal.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
                        upgradeOverallVal.Add("player_name", _tempPlayerData.m_strPlayerName);
                        // GetPlayerBO still returns the old index here and in the reads below. It
                        // is raised only at SetPlayerBO, so the label and each old and new pair
                        // compare the correct entries.
                        upgradeOverallVal.Add("milestone", ("M" + (CGameSettings.GetPlayerBO(m_currentSelectedPlayerID) + milestonesUnlocked).ToString()));

                        CNetworkManager.Instance.sendSwrveEventWithParams("action.player_upgrade.bowling_milestone", upgradeOverallVal);
                        totalNumberOfUpgrades++;

                        int preBowlingAbility = _tempPlayerData.ListOfBowlingUpgrade[CGameSettings.GetPlayerBO(m_currentSelectedPlayerID)].m_BowlingAbility;
                        int postBowlingAbility = _tempPlayerData.ListOfBowlingUpgrade[CGameSettings.GetPlayerBO(m_currentSelectedPlayerID) + milestonesUnlocked].m_BowlingAbility;


                        int preBowlingAccuraccy = _tempPlayerData.ListOfBowlingUpgrade[CGameSettings.GetPlayerBO(m_currentSelectedPlayerID)].m_BowlingAccuracy;
                        int postBowlingAccurracy = _tempPlayerData.ListOfBowlingUpgrade[CGameSettings.GetPlayerBO(m_currentSelectedPlayerID) + milestonesUnlocked].m_BowlingAccuracy;

                        int preBowlingPower = _tempPlayerData.ListOfBowlingUpgrade[CGameSettings.GetPlayerBO(m_currentSelectedPlayerID)].m_BowlingPower;
                        int postBowlingPower = _tempPlayerData.ListOfBowlingUpgrade[CGameSettings.GetPlayerBO(m_currentSelectedPlayerID) + milestonesUnlocked].m_BowlingPower;

                        // Bowling reward lines follow the same replace-then-append order as
                        // batting.
                        string abilityRewardPopup = "Ability +" + (postBowlingAbility - preBowlingAbility).ToString();
                        string accuraccyRewardPopup = "Accuracy +" + (postBowlingAccurracy - preBowlingAccuraccy).ToString();
                        string speedRewardPopup = "Speed +" + (postBowlingPower - preBowlingPower).ToString();

                        if (postBowlingAbility - preBowlingAbility > 0)
                        {
                            bowlingUpgradeRewardText.text = abilityRewardPopup + "\n";
                        }
                        if (postBowlingAccurracy - preBowlingAccuraccy > 0)
                        {
                            bowlingUpgradeRewardText.text += accuraccyRewardPopup + "\n";
                        }
                        if (postBowlingPower - preBowlingPower > 0)
                        {
                            bowlingUpgradeRewardText.text += speedRewardPopup + "\n";
                        }

                        // Raised by the number of milestones reached, so the next purchase counts
                        // from the new index.
                        CGameSettings.SetPlayerBO(m_currentSelectedPlayerID, (CGameSettings.GetPlayerBO(m_currentSelectedPlayerID) + milestonesUnlocked));
                        bowlingUpgradeOn = true;

                        Dictionary<string, object> param = new Dictionary<string, object>();
                        param.Add("player_id", m_currentSelectedPlayerID);
                        param.Add("coins_balance", CGameSettings.GetUserCurrency());
                        CNetworkManager.Instance.sendKochavaEventWithParams("bowling_upgrade", param);
                    }
                }
            }

            //fielding

            if (CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) < (_tempPlayerData.ListOfFieldingUpgrade.Count - 1))
            {
                // Fielding repeats the steps with GetPlayerFD, comparing four stats: throwing,
                // catching, running speed and dexterity.
                jj = CGameSettings.GetPlayerFD(m_currentSelectedPlayerID);

                jj = CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) + 1;

                isPlayerUpgradeTotallyCompleted = false;

                if (jj > (_tempPlayerData.ListOfFieldingUpgrade.Count - 1))
                {
                    isPlayerUpgradeTotallyCompleted = true;
                }

                milestonesUnlocked = 0;

                for (int i = (CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) + 1); i < _tempPlayerData.ListOfFieldingUpgrade.Count; i++)
                {
                    if (CGameSettings.GetPlayerCurrentFDUpgrade(m_currentSelectedPlayerID) >= _tempPlayerData.ListOfFieldingUpgrade[i].UpgradeValue)
                    {
                        milestonesUnlocked++;
                    }
                }

                if (fieldClickCount > 0)
                {
                    upgradeOverallVal.Clear();
                    upgradeOverallVal.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
                    upgradeOverallVal.Add("spend_upgrade", upgradeCost.ToString());
                    upgradeOverallVal.Add("old_strength", oldFieldStr.ToString());
                    upgradeOverallVal.Add("new_strength", newFieldStr.ToString());

                    CNetworkManager.Instance.sendSwrveEventWithParams("action.player_upgrade.fielding_" + m_currentSelectedPlayerID.ToString() + "_click", upgradeOverallVal);
                }

                if (milestonesUnlocked > 0)
                {
                    upgradeOverallVal.Clear();
                    upgradeOverallVal.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
                    upgradeOverallVal.Add("player_name", _tempPlayerData.m_strPlayerName);
                    // The old index is still stored here, so the label is old index plus count, as
                    // with bowling.
                    upgradeOverallVal.Add("milestone", ("M" + (CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) + milestonesUnlocked).ToString()));

                    CNetworkManager.Instance.sendSwrveEventWithParams("action.player_upgrade.fielding_milestone", upgradeOverallVal);
                    totalNumberOfUpgrades++;

                    int preThrowing = _tempPlayerData.ListOfFieldingUpgrade[CGameSettings.GetPlayerFD(m_currentSelectedPlayerID)].m_FieldingThrowing;
                    int postThrowing = _tempPlayerData.ListOfFieldingUpgrade[CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) + milestonesUnlocked].m_FieldingThrowing;


                    int preCatching = _tempPlayerData.ListOfFieldingUpgrade[CGameSettings.GetPlayerFD(m_currentSelectedPlayerID)].m_FieldingCatching;
                    int postCatching = _tempPlayerData.ListOfFieldingUpgrade[CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) + milestonesUnlocked].m_FieldingCatching;

                    int preRunningSpeed = _tempPlayerData.ListOfFieldingUpgrade[CGameSettings.GetPlayerFD(m_currentSelectedPlayerID)].m_FieldingRunningSpeed;
                    int postRunningSpeed = _tempPlayerData.ListOfFieldingUpgrade[CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) + milestonesUnlocked].m_FieldingRunningSpeed;

                    int preDexterity = _tempPlayerData.ListOfFieldingUpgrade[CGameSettings.GetPlayerFD(m_currentSelectedPlayerID)].m_FieldingDexterity;
                    int postDexterity = _tempPlayerData.ListOfFieldingUpgrade[CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) + milestonesUnlocked].m_FieldingDexterity;

                    string throwingRewardPopup = "Throwing +" + (postThrowing - preThrowing).ToString();
                    string catchingRewardPopup = "Catching +" + (postCatching - preCatching).ToString();
                    string speedRewardPopup = "Speed +" + (postRunningSpeed - preRunningSpeed).ToString();
                    string dexterityRewardPopup = "Dexterity +" + (postDexterity - preDexterity).ToString();


                    if (postThrowing - preThrowing > 0)
                    {
                        fieldingUpgradeRewardText.text = throwingRewardPopup + "\n";
                    }
                    if (postCatching - preCatching > 0)
                    {
                        fieldingUpgradeRewardText.text += catchingRewardPopup + "\n";
                    }
                    if (postRunningSpeed - preRunningSpeed > 0)
                    {
                        fieldingUpgradeRewardText.text += speedRewardPopup + "\n";
                    }
                    if (postDexterity - preDexterity > 0)
                    {
                        fieldingUpgradeRewardText.text += dexterityRewardPopup + "\n";
                    }

                    // Written after all old and new reads, which depend on the old fielding index.
                    CGameSettings.SetPlayerFD(m_currentSelectedPlayerID, (CGameSettings.GetPlayerFD(m_currentSelectedPlayerID) + milestonesUnlocked));
                    fieldingUpgradeOn = true;

                    Dictionary<string, object> param = new Dictionary<string, object>();
                    param.Add("player_id", m_currentSelectedPlayerID);
                    param.Add("coins_balance", CGameSettings.GetUserCurrency());
                    CNetworkManager.Instance.sendKochavaEventWithParams("fielding_upgrade", param);
                }
            }

            // The committed bars take the preview fills, which now match the stored skills, so
            // each pair of images lines up again.
            m_FieldingSliderImage.GetComponent<Image>().fillAmount = m_FieldingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount;
            m_BowlingSliderImage.GetComponent<Image>().fillAmount = m_BowlingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount;
            m_BattingSliderImage.GetComponent<Image>().fillAmount = m_BattingSliderShowingUpgradeImage.GetComponent<Image>().fillAmount;

            // Overall is read again from settings, now that the skills have changed.
            overAll.text = (Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(m_currentSelectedPlayerID))).ToString();
            playerOverallText.text = overAll.text;
            // Pending clicks and cost are cleared after the bars are synced, so the next purchase
            // does not count them again.
            batClickCount = 0;
            bowlClickCount = 0;
            fieldClickCount = 0;
            upgradeCost = 0;
            m_UpgradeCost.text = upgradeCost.ToString();

            // Recomputes the skill labels from the committed fills just copied.
            CalculateBatBowlFieldOverAll();

            // One skill reached a milestone, so a single popup with OK shows it, checking batting,
            // bowling and fielding in that order.
            if (totalNumberOfUpgrades == 1)
            {
                buttonText.text = "OK";
                if (battingUpgradeOn)
                {
                    BattingUpgradePopupOn();
                }
                else if (bowlingUpgradeOn)
                {
                    BowlingUpgradePopupOn();
                }
                else if (fieldingUpgradeOn)
                {
                    FieldingUpgradePopupOn();
                }
            }

            // Two skills reached milestones. The first in batting, bowling, fielding order is
            // shown with NEXT. Its popup method clears its flag, so OnClickPopUpOk finds the other
            // one still set.
            if (totalNumberOfUpgrades == 2)
            {
                buttonText.text = "NEXT";
                if (battingUpgradeOn)
                {
                    BattingUpgradePopupOn();
                }
                else if (bowlingUpgradeOn)
                {
                    BowlingUpgradePopupOn();
                }
                else if (fieldingUpgradeOn)
                {
                    FieldingUpgradePopupOn();
                }
            }

            // Three skills reached milestones. Batting is shown first with NEXT, and
            // OnClickPopUpOk then shows bowling and fielding in turn.
            if (totalNumberOfUpgrades == 3)
            {
                buttonText.text = "NEXT";
                BattingUpgradePopupOn();
            }
        }
        else
        {
            // Not enough coins: nothing is charged or stored, and the pending clicks stay in
            // place.
            RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.INSUFFICIENT_COINS);
        }
        // Team overall is recomputed after every press that gets past the open-popup check,
        // whether or not anything was bought.
        CGameSettings.SetTeamOverallValue();
    }

    /// <summary>
    /// Each popup method clears its own flag, marking that skill's popup as shown.
    /// </summary>
    void BattingUpgradePopupOn()
    {
        battingUpgradeOn = false;
        popUpHeaderText.text = "BATTING UPGRADE";
        upgradePopup.SetActive(true);
    }

    void BowlingUpgradePopupOn()
    {
        bowlingUpgradeOn = false;
        popUpHeaderText.text = "BOWLING UPGRADE";
        // The popup body is battingUpgradeRewardText, so bowling and fielding copy their text into
        // it. The batting text is overwritten from that point on.
        battingUpgradeRewardText.text = bowlingUpgradeRewardText.text;
        upgradePopup.SetActive(true);
    }

    void FieldingUpgradePopupOn()
    {
        fieldingUpgradeOn = false;
        popUpHeaderText.text = "FIELDING UPGRADE";
        // Same copy for fielding. The popup only shows whichever text was copied last.
        battingUpgradeRewardText.text = fieldingUpgradeRewardText.text;
        upgradePopup.SetActive(true);
    }

    /// <summary>
    /// Steps through the popups queued by OnClickUpgradeButton. With one skill it closes. With two,
    /// it shows the other flagged skill with OK and closes on the next press. With three, it shows
    /// bowling with NEXT, then fielding with OK, then closes. Only bowling and fielding are checked
    /// here because batting is always shown first.
    /// </summary>
    public void OnClickPopUpOk()
    {
        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        if (totalNumberOfUpgrades == 1)
        {
            upgradePopup.SetActive(false);
        }
        else if (totalNumberOfUpgrades == 2)
        {
            buttonText.text = "OK";
            if (bowlingUpgradeOn)
            {
                bowlingUpgradeOn = false;
                BowlingUpgradePopupOn();
            }
            else if (fieldingUpgradeOn)
            {
                fieldingUpgradeOn = false;
                FieldingUpgradePopupOn();
            }
            else
            {
                upgradePopup.SetActive(false);
            }
        }
        else if (totalNumberOfUpgrades == 3)
        {
            if (bowlingUpgradeOn)
            {
                bowlingUpgradeOn = false;
                buttonText.text = "NEXT";
                BowlingUpgradePopupOn();
            }
            else if (fieldingUpgradeOn)
            {
                fieldingUpgradeOn = false;
                buttonText.text = "OK";
                FieldingUpgradePopupOn();
            }
            else
            {
                upgradePopup.SetActive(false);
            }
        }
    }

    public void onClickReplenish()
    {
        // The shared dictionary is cleared before filling, so this event carries only its own
        // three keys.
        Dictionary<string, string> upgradeOverallVal = CGameFSM.Instance.swerveDictionary;
        upgradeOverallVal.Clear();
        upgradeOverallVal.Add("user_id", ObscuredPrefs.GetString("UserID", string.Empty));
        upgradeOverallVal.Add("coins", CGameSettings.GetUserCurrency().ToString());
        upgradeOverallVal.Add("team_strength", CGameSettings.TeamOverall.ToString());

        // Sent before Replenish runs, so it records the balance and team strength from before the
        // replenish.
        CNetworkManager.Instance.sendSwrveEventWithParams("action.player_upgrade.buyfatigue_clicked", upgradeOverallVal);

        CGameFSM.Instance.PlayIngameEventSounds(SoundType.sfx_cricket_procricket_button_press1_03);
        // Any change Replenish makes to the stored fatigue reaches the slider through
        // OnGameUpdate.
        CGameFSM.Instance.Replenish(m_currentSelectedPlayerID);
    }

}
