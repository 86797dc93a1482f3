using UnityEngine;

/// <summary>
/// The wicketkeeper: a fielder who stands behind the striker's stumps (up to them for a spinner,
/// back for a pacer), shuffles across to the line of the ball, takes deliveries and throws with
/// the catch clips of the keeper animation table, and fields like anyone else when the AI sends
/// him after the ball.
/// </summary>
public class CWicketKeeper : CFielder
{
    /// <summary>Where the keeper stands to a spinner and to a pacer.</summary>
    public Vector3 m_vSpinnerKeepingPosition = new Vector3(0f, 0f, 11.2f);
    public Vector3 m_vPacerKeepingPosition = new Vector3(0f, 0f, 19f);

    /// <summary>Speed the next catch clip plays at, so its catch frame meets the ball.</summary>
    public float m_AnimationTargetSpeed = 1f;
    /// <summary>Side of the sideways shuffle: 0 left, 1 right.</summary>
    public int m_MovementWeight;
    /// <summary>Blend between the two extreme catch clips of a blend-tree catch.</summary>
    public float m_ShotAnimationWeight;
    /// <summary>The clip that takes a fielder's throw at the stumps.</summary>
    public CWicketKeeperAnimationData m_RunoutCatchAnimation;

    private float m_fMoveTimeLeft;
    private float m_fMoveSpeed;
    private float m_fTargetX;
    private bool m_bMoving;

    /// <summary>The glove the ball is held in.</summary>
    public Transform HandTransform
    {
        get { return m_FielderHandTransform; }
    }

    /// <summary>Stands the keeper behind the stumps for the current bowler, facing him.</summary>
    public void SetDefaultPosition()
    {
        ResetCounters();
        transform.position = CGameSettings.IsBowlerSpinner ? m_vSpinnerKeepingPosition : m_vPacerKeepingPosition;
        transform.rotation = Quaternion.Euler(0f, 180f, 0f);
    }

    /// <summary>Stops any shuffle and clears the per-ball weights.</summary>
    public void ResetCounters()
    {
        m_bMoving = false;
        m_fMoveTimeLeft = 0f;
        m_MovementWeight = 0;
        m_ShotAnimationWeight = 0f;
    }

    /// <summary>Shuffles across to x over the time given; at once when the time is not positive.</summary>
    public void MoveWicketKeeper(float a_BallTravelTime, float a_fTargetX)
    {
        m_fTargetX = a_fTargetX;
        if (a_BallTravelTime <= 0f)
        {
            SetX(a_fTargetX);
            m_bMoving = false;
            return;
        }
        m_fMoveTimeLeft = a_BallTravelTime;
        m_fMoveSpeed = Mathf.Abs(a_fTargetX - transform.position.x) / a_BallTravelTime;
        m_bMoving = true;
    }

    /// <summary>Plays a keeper clip at the target speed.</summary>
    public void PlayAnimation(CAnimationEnums.WicketKeeperAnimation a_anim)
    {
        if (Animator == null)
        {
            return;
        }
        SetAnimatorSpeed(m_AnimationTargetSpeed);
        SetAnimatorParameter("MovementWeight", (float)m_MovementWeight);
        SetAnimatorParameter("ShotWeight", m_ShotAnimationWeight);
        PlayAnimationInAnimator(Animator.StringToHash(a_anim.ToString()));
    }

    /// <summary>
    /// The catch clip's event at its catch frame, on a ball the batsman let go past: the ball is
    /// taken in the gloves and the ball is dead (in a replay, the replay ends).
    /// </summary>
    public void AnimEventWicketKeeperCatchBall()
    {
        if (CGameSettings.m_bBallHit)
        {
            return;
        }
        GameModuleHandler.BallModuleHandler.ChangeStateTo(CBallState.StateEvents.WicketKeeperInHandState);
        CGameModuleHandler.Instance.SetGameReadyForReset(false);
    }

    /// <summary>Drops the keeper's animator controller, as the module is torn down.</summary>
    public void DetroyAnimationControllers()
    {
        if (Animator != null)
        {
            Animator.runtimeAnimatorController = null;
        }
    }

    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);
        if (!m_bMoving)
        {
            return;
        }
        m_fMoveTimeLeft -= a_fDeltaTime;
        if (m_fMoveTimeLeft <= 0f)
        {
            SetX(m_fTargetX);
            m_bMoving = false;
            return;
        }
        SetX(Mathf.MoveTowards(transform.position.x, m_fTargetX, m_fMoveSpeed * a_fDeltaTime));
    }

    private void SetX(float a_x)
    {
        Vector3 l_pos = transform.position;
        l_pos.x = a_x;
        transform.position = l_pos;
    }
}
