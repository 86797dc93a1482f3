/*
 * Shows one player's row on a batting-selection list: serial number, name, captain and role icons,
 * batting type, stats with "+" bonuses and level, plus the button colour and collider state. Awake
 * caches the UIButton's colours first, so the later colour setters can restore them. Two FillData
 * overloads read a CBattingSelectionPageItemData and keep it for GetPageItemData and GetPlayerID.
 * The third takes loose values and stores no data object. CBattingSelectionPageItemData at the end
 * is the plain value holder those overloads read.
 */
using System.Linq;
using UnityEngine;

public class CBattingSelectionPageItem : MonoBehaviour
{
    public UILabel m_IndexLabel;
    public UILabel m_NameLabel;
    public GameObject m_CaptainHolderSprite;
    public GameObject m_BattingSprite;
    public GameObject m_BowlingSprite;
    public UILabel m_BattingType;
    public UILabel m_PowerLabel;
    public UILabel m_InlineLabel;
    public UILabel m_TimingLabel;
    public UILabel m_PlayerLevelNoLabel;
    public UILabel m_Power_BonusLabel;
    public UILabel m_Elevation_BonusLabel;
    public UILabel m_Timing_BonusLabel;
    public UILabel m_Inline_BonusLabel;
    /// <summary>
    /// Row number used by click handlers: copied from the data's m_Index in the data overloads, or
    /// from serialNumber in the loose-value overload.
    /// </summary>
    [HideInInspector]
    public int m_Index;


    private UIButton m_button;
    /// <summary>
    /// Copies of the button's own colours, taken in Awake before any setter below overwrites the
    /// button's fields; ResetColorToNormal and SetColorToEnabled restore from these.
    /// </summary>
    private Color m_pressed;
    private Color m_normal;
    private Color m_hover;
    private Color m_Disabled;
    /// <summary>
    /// Assigned only inside SetColorToBatsmanOut.
    /// </summary>
    private Color m_BatsmanOut;
    /// <summary>
    /// Set only by the data overloads; the loose-value overload leaves whatever an earlier fill
    /// stored, or null if there was none.
    /// </summary>
    private CBattingSelectionPageItemData m_PageItemData;

    /// <summary>
    /// Needs a UIButton on the same GameObject, and must run before any FillData or colour setter,
    /// since those use m_button and the cached colours.
    /// </summary>
    private void Awake()
    {
        m_button = GetComponent<UIButton>();

        m_pressed = m_button.pressed;
        m_normal = m_button.defaultColor;
        m_hover = m_button.hover;
        m_Disabled = m_button.disabledColor;
    }

    /// <summary>
    /// Full fill with click wiring: the same steps as the next overload, plus the serial label and
    /// a guarded click handler.
    /// </summary>
    internal void FillData(CBattingSelectionPageItemData a_PageItemData, EventDelegate aEventDelegate)
    {
        this.m_PageItemData = a_PageItemData;
        m_Index = a_PageItemData.m_Index;
        m_IndexLabel.text = a_PageItemData.m_SrNo;
        m_NameLabel.text = a_PageItemData.m_PlayerName;
        if (a_PageItemData.m_ISCaptain)
        {
            NGUITools.SetActive(m_CaptainHolderSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_CaptainHolderSprite, false);
        }

        if (a_PageItemData.m_ISBatsman)
        {
            NGUITools.SetActive(m_BattingSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_BattingSprite, false);
        }

        if (a_PageItemData.m_ISBowler)
        {
            NGUITools.SetActive(m_BowlingSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_BowlingSprite, false);
        }
        m_BattingType.text = a_PageItemData.m_BattingType;
        m_PowerLabel.text = a_PageItemData.m_Power.ToString();
        m_InlineLabel.text = a_PageItemData.m_Inline.ToString();
        m_TimingLabel.text = a_PageItemData.m_Timing.ToString();
        m_Power_BonusLabel.text = "+" + a_PageItemData.m_Power_Bonus.ToString();
        m_Elevation_BonusLabel.text = "+" + a_PageItemData.m_Elevation_Bonus.ToString();
        m_Timing_BonusLabel.text = "+" + a_PageItemData.m_Timing_Bonus.ToString();
        m_Inline_BonusLabel.text = "+" + a_PageItemData.m_Inline_Bonus.ToString();

        // The stored level is zero-based and shown plus one; a negative value is shown as "1". For
        // example 0 gives "1", 4 gives "5", and -1 gives "1".
        if (a_PageItemData.m_PlayerBattingLevel < 0)
        {
            m_PlayerLevelNoLabel.text = "1";
        }
        else
        {
            m_PlayerLevelNoLabel.text = (a_PageItemData.m_PlayerBattingLevel + 1).ToString();
        }
        // The tier step uses BattingTier, not the bowling tier held in the same data.
        SetDeactive();
        SetActive(a_PageItemData.BattingTier);

        // A disabled row whose player is out takes the out colour, otherwise the disabled colour;
        // both turn the collider off. An enabled row switches the button on, and SetColorToEnabled
        // brings the collider back if an earlier fill disabled it.
        if (a_PageItemData.m_ISDisabled)
        {
            if (a_PageItemData.m_ISOut)
            {
                SetColorToBatsmanOut();
            }
            else
            {
                SetColorToDisabled();
            }
        }
        else
        {
            m_button.enabled = true;
            SetColorToEnabled();
        }
        // The handler is added only while the click list is empty, so refilling a reused row does
        // not stack handlers. A different delegate passed on a later fill is ignored.
        if (m_button.onClick.Count == 0)
        {
            m_button.onClick.Add(aEventDelegate);
        }
    }

    /// <summary>
    /// Refresh-only fill: the serial label is left as it is and no click handler is added, so
    /// wiring from an earlier fill stays in place.
    /// </summary>
    internal void FillData(CBattingSelectionPageItemData a_PageItemData)
    {
        this.m_PageItemData = a_PageItemData;
        m_Index = a_PageItemData.m_Index;
        m_NameLabel.text = a_PageItemData.m_PlayerName;
        if (a_PageItemData.m_ISCaptain)
        {
            NGUITools.SetActive(m_CaptainHolderSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_CaptainHolderSprite, false);
        }

        if (a_PageItemData.m_ISBatsman)
        {
            NGUITools.SetActive(m_BattingSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_BattingSprite, false);
        }

        if (a_PageItemData.m_ISBowler)
        {
            NGUITools.SetActive(m_BowlingSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_BowlingSprite, false);
        }
        m_BattingType.text = a_PageItemData.m_BattingType;
        m_PowerLabel.text = a_PageItemData.m_Power.ToString();
        m_InlineLabel.text = a_PageItemData.m_Inline.ToString();
        m_TimingLabel.text = a_PageItemData.m_Timing.ToString();
        m_Power_BonusLabel.text = "+" + a_PageItemData.m_Power_Bonus.ToString();
        m_Elevation_BonusLabel.text = "+" + a_PageItemData.m_Elevation_Bonus.ToString();
        m_Timing_BonusLabel.text = "+" + a_PageItemData.m_Timing_Bonus.ToString();
        m_Inline_BonusLabel.text = "+" + a_PageItemData.m_Inline_Bonus.ToString();

        if (a_PageItemData.m_PlayerBattingLevel < 0)
        {
            m_PlayerLevelNoLabel.text = "1";
        }
        else
        {
            m_PlayerLevelNoLabel.text = (a_PageItemData.m_PlayerBattingLevel + 1).ToString();
        }
        SetDeactive();
        SetActive(a_PageItemData.BattingTier);

        if (a_PageItemData.m_ISDisabled)
        {
            if (a_PageItemData.m_ISOut)
            {
                SetColorToBatsmanOut();
            }
            else
            {
                SetColorToDisabled();
            }
        }
        else
        {
            m_button.enabled = true;
            SetColorToEnabled();
        }
    }

    private void SetDeactive()
    {

    }

    private void SetActive(CIGModelPlayer.EPlayerTier a_tier)
    {
        switch (a_tier)
        {
            case CIGModelPlayer.EPlayerTier.Bronze:
                {

                    break;
                }
            case CIGModelPlayer.EPlayerTier.Silver:
                {

                    break;
                }
            case CIGModelPlayer.EPlayerTier.Gold:
                {

                    break;
                }
            case CIGModelPlayer.EPlayerTier.Legend:
                {

                    break;
                }
            case CIGModelPlayer.EPlayerTier.Platinum:
                {

                    break;
                }
        }
    }

    internal CBattingSelectionPageItemData GetPageItemData()
    {
        return this.m_PageItemData;
    }

    /// <summary>
    /// Loose-value fill: serialNumber is both the row index and the label, and handedness becomes
    /// "LH" or "RH". Disabling only toggles button.enabled and leaves colours and the collider
    /// alone. The delegate is appended on every call, with no empty-list guard.
    /// </summary>
    internal void FillData(int serialNumber,
        string name,
        bool isCaptain,
        bool isBatsman,
        bool isBowler,
        bool isLeftHander,
        bool isDisabled,
        EventDelegate aEventDelegate,
        float aPower,
        float aPower_Bonus,
        float aElevation,
        float aElevation_Bonus,
        float aTiming,
        float aTiming_Bonus,
        float aInline,
        float aInline_Bonus,
        int aPlayerBattingLevel,
        CIGModelPlayer.EPlayerTier aPlayerTier)
    {
        m_Index = serialNumber;
        m_IndexLabel.text = serialNumber.ToString();
        m_NameLabel.text = name;
        if (isCaptain)
        {
            NGUITools.SetActive(m_CaptainHolderSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_CaptainHolderSprite, false);
        }

        if (isBatsman)
        {
            NGUITools.SetActive(m_BattingSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_BattingSprite, false);
        }

        if (isBowler)
        {
            NGUITools.SetActive(m_BowlingSprite, true);
        }
        else
        {
            NGUITools.SetActive(m_BowlingSprite, false);
        }
        if (isLeftHander)
        {
            m_BattingType.text = "LH";
        }
        else
        {
            m_BattingType.text = "RH";
        }
        m_PowerLabel.text = aPower.ToString();
        m_InlineLabel.text = aInline.ToString();
        m_TimingLabel.text = aTiming.ToString();
        m_Power_BonusLabel.text = "+"+aPower_Bonus.ToString();
        m_Elevation_BonusLabel.text = "+" + aElevation_Bonus.ToString();
        m_Timing_BonusLabel.text = "+" + aTiming_Bonus.ToString();
        m_Inline_BonusLabel.text = "+" + aInline_Bonus.ToString();

        // Same level rule as the data overloads: zero-based input shown plus one, negatives shown
        // as "1".
        if (aPlayerBattingLevel < 0)
        {
            m_PlayerLevelNoLabel.text = "1";
        }
        else
        {
            m_PlayerLevelNoLabel.text = (aPlayerBattingLevel + 1).ToString();
        }
        SetDeactive();
        SetActive(aPlayerTier);
        if (isDisabled)
        {
            m_button.enabled = false;
        }
        else
        {
            m_button.enabled = true;
        }

        m_button.onClick.Add(aEventDelegate);
    }

    /// <summary>
    /// Default and hover are both set to the pressed colour, so the row keeps its highlight while
    /// the pointer is over it; ResetColorToNormal reverts both.
    /// </summary>
    internal void SetColorToSelected()
    {
        m_button.SetDefaultColorImmediately = m_pressed;
        m_button.hover = m_pressed;
    }

    internal void SetColorToDisabled()
    {
        // Turning the collider off stops clicks reaching the button; the null check lets rows
        // without a BoxCollider still take the colour.
        BoxCollider boxCollider = m_button.GetComponent<BoxCollider>();
        if (boxCollider)
        {
            boxCollider.enabled = false;
        }
        m_button.SetDefaultColorImmediately = m_Disabled;
    }

    /// <summary>
    /// Undoes SetColorToDisabled and SetColorToBatsmanOut on a row refilled with an active player:
    /// the collider is turned back on and the colours restored.
    /// </summary>
    private void SetColorToEnabled()
    {
        BoxCollider boxCollider = m_button.GetComponent<BoxCollider>();
        // Acts only when the collider exists and is currently off. On a row that was never
        // disabled this does nothing, so a selection highlight set earlier is kept.
        if (boxCollider && !boxCollider.enabled)
        {
            boxCollider.enabled = true;
            // SetColorToBatsmanOut overwrote disabledColor, so the cached value is put back before
            // the normal colours are restored.
            m_button.disabledColor = m_Disabled;
            ResetColorToNormal();
        }
    }

    internal void SetColorToBatsmanOut()
    {
        // A fixed RGB colour is rebuilt on each call, then used for both the disabled and the
        // default colour.
        m_BatsmanOut = new Color(0.74f, 0.21f, 0.21f);
        BoxCollider boxCollider = m_button.GetComponent<BoxCollider>();
        if (boxCollider)
        {
            boxCollider.enabled = false;
        }
        // Both colours are set because the collider is off: the row shows the out colour whichever
        // state the button is drawn in.
        m_button.disabledColor = m_BatsmanOut;
        m_button.SetDefaultColorImmediately = m_BatsmanOut;
    }

    /// <summary>
    /// Puts back the default and hover colours cached in Awake, undoing SetColorToSelected.
    /// </summary>
    internal void ResetColorToNormal()
    {
        m_button.SetDefaultColorImmediately = m_normal;
        m_button.hover = m_hover;
    }

    /// <summary>
    /// Parsing the int's own ToString returns the same value, so this equals the stored data's
    /// m_Index.
    /// </summary>
    internal int GetPlayerID()
    {
        return int.Parse(m_PageItemData.m_Index.ToString());
    }

    /// <summary>
    /// Looks up the four bonus labels by child GameObject name, replacing whatever the inspector
    /// fields held.
    /// </summary>
    private void GetReferences()
    {
        m_Power_BonusLabel = GetComponentInChildren<UILabel>("PowerStat_Bonus");
        m_Elevation_BonusLabel = GetComponentInChildren<UILabel>("ElevationStat_Bonus");
        m_Timing_BonusLabel = GetComponentInChildren<UILabel>("AccuracyStat_Bonus");
        m_Inline_BonusLabel = GetComponentInChildren<UILabel>("AbilityStat_Bonus");
    }
    /// <summary>
    /// Searches all children, inactive ones included because of the true argument, and returns the
    /// first whose GameObject name matches exactly. If none matches, the assert reports it and null
    /// is returned.
    /// </summary>
    private T GetComponentInChildren<T>(string a_strGOName) where T : Component
    {
        T found = gameObject.GetComponentsInChildren<T>(true).FirstOrDefault(item => item.gameObject.name == a_strGOName);
        DebugUtils.Assert(found != null || found != null, string.Format("Could not find the component {0} with name {1} in the hierarchy", typeof(T), a_strGOName));
        return found;
    }

}

/// <summary>
/// Value holder for one batting row. The constructor sets every field except the levels and tiers,
/// which stay at their defaults until assigned. For example, an unset m_PlayerBattingLevel of 0 is
/// shown as "1".
/// </summary>
public class CBattingSelectionPageItemData
{
    public int m_Index;
    public string m_SrNo;
    public string m_PlayerName;
    public bool m_ISCaptain;
    public bool m_ISBatsman;
    public bool m_ISBowler;
    public bool m_ISDisabled;
    public bool m_ISOut;
    public string m_BattingType;
    public float m_Power;
    public float m_Elevation;
    public float m_Timing;
    public float m_Inline;
    public float m_Power_Bonus;
    public float m_Elevation_Bonus;
    public float m_Timing_Bonus;
    public float m_Inline_Bonus;
    public int m_PlayerBattingLevel;
    public int m_PlayerBowingLevel;
    private CIGModelPlayer.EPlayerTier m_BattingTier;
    public CIGModelPlayer.EPlayerTier m_BowlingingTier;

    public CBattingSelectionPageItemData(int a_Index, string a_SrNo,
        string a_PlayerName,
        bool a_ISCaptain,
        bool a_ISBatsman,
        bool a_ISBowler,
        string a_BattingType,
        bool a_ISDisabled,
        bool a_ISOut,
        float aPower,
        float aElevation,
        float aTiming,
        float aInline,
        float aPower_Bonus,
        float aElevation_Bonus,
        float aTiming_Bonus,
        float aInline_Bonus
        )
    {
        this.m_Index = a_Index;
        this.m_SrNo = a_SrNo;
        this.m_PlayerName = a_PlayerName;
        this.m_ISCaptain = a_ISCaptain;
        this.m_ISBatsman = a_ISBatsman;
        this.m_ISBowler = a_ISBowler;
        this.m_BattingType = a_BattingType;
        this.m_ISDisabled = a_ISDisabled;
        this.m_ISOut = a_ISOut;
        this.m_Power = aPower;
        this.m_Elevation = aElevation;
        this.m_Timing = aTiming;
        this.m_Inline = aInline;
        this.m_Power_Bonus = aPower_Bonus;
        this.m_Elevation_Bonus = aElevation_Bonus;
        this.m_Timing_Bonus = aTiming_Bonus;
        this.m_Inline_Bonus = aInline_Bonus;
    }

    /// <summary>
    /// Property over the private batting-tier field; the fill methods pass it to the tier step.
    /// </summary>
    public CIGModelPlayer.EPlayerTier BattingTier
    {
        get { return m_BattingTier; }
        set { m_BattingTier = value; }
    }

    /// <summary>
    /// Property over m_BowlingingTier, which is itself public, so both routes reach the same value.
    /// </summary>
    public CIGModelPlayer.EPlayerTier BowlingingTier
    {
        get { return m_BowlingingTier; }
        set { m_BowlingingTier = value; }
    }
}
