using UnityEngine;

/// <summary>
/// One slot of the score HUD's this-over strip: the ball's text, and a red marker shown for a
/// wicket.
/// </summary>
public class CThisOverBallData : MonoBehaviour
{
    public UILabel m_NewBallTxt;
    public UISprite m_NewRedSprite;
}
