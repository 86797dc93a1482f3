using UnityEngine;

/// <summary>
/// The in-match camera's views: the broadcast view behind the bowler (for pace and for spin), the
/// view once the ball leaves the hand, the view behind the batsman when the user bats, and the
/// player's choice of in-game camera. The bowler follow state rewrites the bowling views each ball.
/// </summary>
public static class CCameraSetting
{
    /// <summary>True to follow the bowler with the broadcast camera; false keeps the older trailing camera.</summary>
    public static bool m_UseNewBowlingCam = true;
    /// <summary>True for the switched in-game camera (idle broadcast view) instead of the view behind the batsman.</summary>
    public static bool m_SwitchInGameCamera = false;

    public static Vector3 m_BowlingCamPosOnBallDetached = new Vector3(0f, 18f, -100.9f);
    public static Vector3 m_BowlingCamRotOnBallDetached = new Vector3(8f, 0f, 0f);
    public static float m_BowlingCamFOVOnBallDetached = 14f;

    public static Vector3 m_newBowlingCamPos = new Vector3(0f, 18f, -100.9f);
    public static Vector3 m_newBowlingCamPosSpinner = new Vector3(0f, 16.1f, -95.95f);
    public static Vector3 m_newBowlingCamRotation = new Vector3(8f, 0f, 0f);
    public static Vector3 m_newBowlingCamRotationSpinner = new Vector3(7f, 0f, 0f);
    public static float m_newBowlingCamFOV = 14f;
    /// <summary>The following camera stops once it passes this z.</summary>
    public static float m_ZToCompare = -90f;
    /// <summary>Height and distance of the older camera behind the bowler (x, y kept; z behind him).</summary>
    public static Vector3 m_UserBowlingOffSet = new Vector3(0f, 3f, 6f);

    public static Vector3 m_CameraUserBattingPositionRightHandBatsman = new Vector3(0.6f, 2.4f, 14f);
    public static Vector3 m_CameraUserBattingPositionLeftHandBatsman = new Vector3(-0.6f, 2.4f, 14f);
    public static Vector3 m_CameraUserBattingRotation = new Vector3(10f, 180f, 0f);
}
