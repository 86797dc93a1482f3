using UnityEngine;

/// <summary>
/// The delivery being bowled: release, bounce and expected end points, the side of the wicket,
/// the swing/spin angle, the bowler's attributes for this ball and whether it is a no-ball.
/// The game module handler keeps one and fills it for each ball; a replay rebuilds one from the
/// saved ball.
/// </summary>
public class CBowlingData
{
    /// <summary>The side of the stumps the bowler runs in from.</summary>
    public enum EBowlingSide
    {
        RoundTheWicket,
        OverTheWicket,
    }

    /// <summary>Where the ball leaves the bowler's hand.</summary>
    public Vector3 startPosition;
    /// <summary>Where the ball pitches.</summary>
    public Vector3 BouncePosition;
    /// <summary>Where the ball is expected to end after pitching, at the bowled angle.</summary>
    public Vector3 endPosition;
    public EBowlingSide bowlingSide = EBowlingSide.OverTheWicket;
    /// <summary>Degrees the ball turns or swings off the straight line after pitching.</summary>
    public float SpinAngle;
    /// <summary>Speed, accuracy and spin used for this ball.</summary>
    public CPlayerBowling BowlingAttributes = new CPlayerBowling();
    public float xMappingFactor;
    public float zMappingFactor;
    public bool isNoBall;
    public bool isInswing;
}
