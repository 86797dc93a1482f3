using UnityEngine;

/// <summary>
/// NGUI page of the batting control: the shot buttons, shown by their tween as the ball comes,
/// and the arrow to aim the shot.
/// </summary>
public class CBattingControlPage : CUIPage
{
    /// <summary>Tween that brings the shot buttons in.</summary>
    public UITweener m_ShotTween;
    public GameObject m_ShotButtons;
    public GameObject m_AngleSelectionArrow;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.BATTING_CONTROL_PAGE;
    }

    /// <summary>Shows the shot buttons and plays their tween in.</summary>
    public void EnableShotButtons()
    {
        m_ShotButtons.SetActive(true);
        m_ShotTween.tweenFactor = 0f;
        m_ShotTween.enabled = true;
    }

    /// <summary>Hides the aiming arrow and the shot buttons once the shot is taken.</summary>
    public void DisableAngleSelectionArrowAndShotButtons()
    {
        m_AngleSelectionArrow.SetActive(false);
        m_ShotButtons.SetActive(false);
    }
}
