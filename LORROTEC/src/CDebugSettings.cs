using UnityEngine;

/// <summary>
/// The developer switches: cheats, debug drawing, and how the build runs. The defaults play the
/// game normally; this desktop build runs as the PC build, keeping its data on this machine.
/// </summary>
public class CDebugSettings
{
    /// <summary>The one set of switches the game reads.</summary>
    public static CDebugSettings Instance = new CDebugSettings();

    /// <summary>Runs as the PC build: no sign-in, the user's data kept on this machine.</summary>
    public bool RunningForPCBuild = true;
    /// <summary>Loads the user's data only from this machine's files, never from a server.</summary>
    public bool m_bLoadOnlyFromLocal = true;

    /// <summary>Plays a match of m_iNumberOfBall balls instead of whole overs.</summary>
    public bool m_bOneBallOver;
    /// <summary>Balls in a match when m_bOneBallOver is set.</summary>
    public int m_iNumberOfBall = 1;

    /// <summary>Cheats, all off.</summary>
    public bool HitSix;
    public bool UseOnceForFieldingCheat;
    public bool IsAttributeEditCheatOn;
    public bool m_bGuruShotModificationCheat;
    public bool m_bCalvevexShotModificationCheat;
    public bool m_SpeedCheatOn;
    public bool CheatForEdge;
    /// <summary>The edge forced on the shot while CheatForEdge is set.</summary>
    public CGameSettings.EdgeType CheatWithBatEdge = CGameSettings.EdgeType.None;

    /// <summary>Debug drawing, all off.</summary>
    public bool isBowlingPointsDebuggingOn;
    public bool isBallTrailVisibleWhileBowling;
    public bool showBowlingTranjectoryEndPoint;
    public bool isFieldingAITrailOn;
    /// <summary>Parent of the debug markers; none, so they stay at the scene root.</summary>
    public Transform m_transform;

    /// <summary>The striker's difficulty level, kept for the debug display.</summary>
    public CHitRegionTypes.DifficultyLevel CurrentDiffLevel;
}
