/*
 * Drives the bowler, a fielder subclass, during a delivery. Animation events call in to start the
 * ball's flight and to ready the non-striker. The class can pause and restore the animator speed,
 * move the bowler directly, and expose the hand, body and foot transforms.
 */
using UnityEngine;

public class CBowler : CFielder 
{
	public CGameModuleHandler GameModuleHandler 
	{
		get { return CGameModuleHandler.Instance; }
	}
	
	public Vector3 BowlerPosition {
		get {
			return GetTransform.position;
		}
		set {
			// Root motion is switched off while the position is written, then switched back on. It
			// is always left on afterward, whatever it was before.
			Animator.applyRootMotion = false; 
			GetTransform.position = value;
			Animator.applyRootMotion = true;
		}
	}
	
	public Transform GetTransform {
		get {
			return m_Transform;
		}
	}

	public Transform m_FootStepTransform;

	public Transform m_parentBoneTransform;
	
	public void AnimEventDetachBall()
	{
        // On a dead ball nothing happens: the delivery is not started and the ball stays attached.
        if (CGameSettings.m_EBallType != CGameSettings.EBallType.DEAD_BALL)
        {
            CGameModuleHandler.Instance.StartBallDelivery();
            // The static ball-bat camera is used only when the player is not batting and the new
            // bowling camera is off.
            if (CGameSettings.IsPlayerBatting == false && CCameraSetting.m_UseNewBowlingCam == false)
                GameModuleHandler.CameraModuleHandler.ChangeStateTo(CCameraState.StateEvents.CameraStaticBallBatHitState);

            CGameSettings.m_IsBallDetached = true;
        }
	}

    private float m_lastSpeed;

    public void PauseRunningAnimation()
    {
        if (Animator != null)
        {
            // This speed is saved so ResumeRunningAnimation can restore it.
            m_lastSpeed = Animator.speed;
            SetAnimatorSpeed(0);
        }
    }

    public void ResumeRunningAnimation()
    {
        if (Animator != null)
        {
			SetAnimatorSpeed(m_lastSpeed);
        }
    }

    public void AnimEventJumpedForBowling()
    {
        // Fired by the bowler's jump animation event; it moves the non-striker to ReadyToRun.
        CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.ReadyToRun);
    }

    public Transform GetBowlersHandTransform()
    {
        // Right-handed bowlers use the fielder hand transform; any other handedness gets the
        // left-hand transform.
        if (IGPlayer.PlayerModelDetail.BowlingHand == CPlayerModel.EPlayerHandness.Right)
        {
            return m_FielderHandTransform;
        }

        return m_FielderLeftHandTransform;
    }

    public Transform GetBowlersBodyTransform()
    {
        return m_parentBoneTransform;
    }

    public Transform GetBowlersFootTransform()
    {
        return m_FootStepTransform;
    }

    public CIGModelPlayer.EPlayerTier m_PlayerType;
}
