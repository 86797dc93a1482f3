using UnityEngine;

/// <summary>
/// NGUI page of the no-ball control: a bar of the bowler's run-up split into the cancel zone, the
/// dead zone at its top and the green zone, with a pointer that follows the bowler's front foot;
/// tapping it (its collider) lets the state judge the front foot.
/// </summary>
public class CBowlingNoBallControlPage : CUIPage
{
    public UISprite m_CancelZoneSprite;
    public UISprite m_DeadZoneSprite;
    public UISprite m_GreenZoneSprite;
    public UISprite m_Pointer;
    public BoxCollider m_Collider;
    /// <summary>The no-ball control state driving the page.</summary>
    public CBowlingNoBallControlState m_State;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.BOWLING_NO_BALL_CONTROL;
    }

    /// <summary>Puts the dead zone at the top of the cancel zone, taking a_iPercent of it.</summary>
    public void SetNewCancelTop(int a_iPercent)
    {
        Vector3 l_cancel = m_CancelZoneSprite.transform.localPosition;
        m_DeadZoneSprite.transform.localPosition = new Vector3(l_cancel.x, l_cancel.y + m_CancelZoneSprite.height * (100 - a_iPercent) / 100f, l_cancel.z);
    }

    /// <summary>Moves the pointer into zone 1 (cancel), 2 (dead) or 3 (green), at the percent of its height.</summary>
    public void UpdatePointer(int a_iZone, float a_fPercent)
    {
        UISprite l_zone = a_iZone == 1 ? m_CancelZoneSprite : a_iZone == 2 ? m_DeadZoneSprite : m_GreenZoneSprite;
        Vector3 l_pos = l_zone.transform.localPosition;
        m_Pointer.transform.localPosition = new Vector3(m_Pointer.transform.localPosition.x, l_pos.y + l_zone.height * Mathf.Clamp01(a_fPercent / 100f), l_pos.z);
    }

    public void EnableCollider()
    {
        m_Collider.enabled = true;
    }

    public void DisableCollider()
    {
        m_Collider.enabled = false;
    }
}
