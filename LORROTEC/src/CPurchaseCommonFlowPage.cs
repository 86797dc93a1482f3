using UnityEngine;

/// <summary>
/// The purchase flow page (NGUI): one popup at a time of the purchase handler's popups
/// (confirmation, success, not enough gold or slots, card pack bought, error...), with its
/// message. It lists the gold packs (m_GoldTabValues) the buy-gold popup shows.
/// </summary>
public class CPurchaseCommonFlowPage : CUIPage
{
    /// <summary>The page while it is in the scene.</summary>
    public static CPurchaseCommonFlowPage Instance;

    /// <summary>The popups, by EShowPopupType (a missing one is null).</summary>
    public GameObject[] m_arrPopups;
    public UILabel m_MessageLabel;
    /// <summary>The gold packs, one per in-app gold amount of the economy, in its order.</summary>
    public CTabValues m_GoldTabValues;
    /// <summary>The popup shown and the purchase it is about.</summary>
    public CDynamicPopupPurchaseHandler.EShowPopupType m_CurrentPopup;
    public CDynamicPopupPurchaseHandler.EPurchaseType m_CurrentPurchaseType;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.PURCHASE_COMMON_FLOW_PAGE;
        Instance = this;
        m_GoldTabValues = new CTabValues();
        int[] l_arrGold = Singleton<CMasterTables>.Instance.EconomyValuesInstance.InAppGold;
        for (int i = 0; i < l_arrGold.Length; i++)
        {
            m_GoldTabValues.m_Contents.Add(new CTabContentValue { m_ItemOrderNo = i });
        }
    }

    /// <summary>
    /// Shows the popup of the type, alone. Its message is a_strMessage, or for an error the
    /// purchase handler's error message.
    /// </summary>
    public void ActivatePopup(CDynamicPopupPurchaseHandler.EShowPopupType a_ePopup, CDynamicPopupPurchaseHandler.EPurchaseType a_ePurchase, string a_strMessage, int a_iAmount)
    {
        m_CurrentPopup = a_ePopup;
        m_CurrentPurchaseType = a_ePurchase;
        for (int i = 0; m_arrPopups != null && i < m_arrPopups.Length; i++)
        {
            if (m_arrPopups[i] != null)
            {
                m_arrPopups[i].SetActive(i == (int)a_ePopup);
            }
        }
        if (m_MessageLabel != null)
        {
            m_MessageLabel.text = a_ePopup == CDynamicPopupPurchaseHandler.EShowPopupType.ErrorPopup && string.IsNullOrEmpty(a_strMessage)
                ? MBSingleton<CDynamicPopupPurchaseHandler>.Instance.ReturnErrorMsg() : a_strMessage;
        }
    }

    /// <summary>The purchase handler's answer to a buy button: the popup it chose.</summary>
    public void ShowPopupOfType(CDynamicPopupPurchaseHandler.EShowPopupType a_PopupTypeToShow, CDynamicPopupPurchaseHandler.EPurchaseType a_PurchaseType)
    {
        ActivatePopup(a_PopupTypeToShow, a_PurchaseType, string.Empty, 0);
    }

    /// <summary>The close button: back to the popup that led here, or the page goes when there is none.</summary>
    public void OnCloseClicked()
    {
        CDynamicPopupPurchaseHandler.EShowPopupType l_ePrevious = MBSingleton<CDynamicPopupPurchaseHandler>.Instance.GetPreviousPopupState();
        if (l_ePrevious == CDynamicPopupPurchaseHandler.EShowPopupType.None)
        {
            CUIManager.Instance.RemovePage(m_PageId);
            return;
        }
        ActivatePopup(l_ePrevious, m_CurrentPurchaseType, string.Empty, 0);
    }
}
