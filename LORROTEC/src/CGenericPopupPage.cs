using UnityEngine;

/// <summary>
/// Message popup with OK and cancel, added through CUIManager under GENERIC_POPUP; the requester's
/// callback fills it with ShowPopUp. A click removes the popup, then tells the current game state
/// which popup was answered, so the state may open another popup from its handler.
/// </summary>
public class CGenericPopupPage : CUIPage
{
    /// <summary>Which popup was answered, passed back to the game state.</summary>
    public enum EPopupId { Popup1, Popup3, PopUpLoginRelated, Popup2, PopUp4, }

    /// <summary>Kind of message shown.</summary>
    public enum eMessageType { ErrorInfo, Error, }

    /// <summary>Kind of popup shown.</summary>
    public enum EPopupType { Other, }

    public UILabel m_lblHeading;
    public UILabel m_lblMessage;

    private EPopupId m_PopupId;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.GENERIC_POPUP;
    }

    /// <summary>
    /// Shows the message under the heading and remembers the id the buttons report. The message and
    /// popup types are taken for the callers; the layout here does not vary with them.
    /// </summary>
    public void ShowPopUp(string a_strMessage, eMessageType a_MessageType, string a_strHeading, EPopupId a_PopupId, EPopupType a_PopupType)
    {
        m_lblMessage.text = a_strMessage;
        m_lblHeading.text = a_strHeading;
        m_PopupId = a_PopupId;
    }

    /// <summary>OK button: removes the popup and calls the current state's OnGenericPopupOkClicked.</summary>
    public void OnOkClicked()
    {
        CUIManager.Instance.RemovePage(EUIPageId.GENERIC_POPUP);
        CGameFSM.Instance.CurrentState.OnGenericPopupOkClicked(m_PopupId);
    }

    /// <summary>Cancel button: removes the popup and calls the current state's OnGenericPopupCancelClicked.</summary>
    public void OnCancelClicked()
    {
        CUIManager.Instance.RemovePage(EUIPageId.GENERIC_POPUP);
        CGameFSM.Instance.CurrentState.OnGenericPopupCancelClicked(m_PopupId);
    }
}
