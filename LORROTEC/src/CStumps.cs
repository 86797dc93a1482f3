/*
 * Drives one set of stumps: their Animator, the striker or non-striker animator controller in use,
 * and the glow effect handed to CStumpsGlow. OnStart loads and instantiates both controllers, and
 * AssignControllerAndAvatar then chooses one and records which end the stumps are at.
 * PlayAnimation clears that end's dismissal flags before setting the requested one and starting or
 * stopping the glow. At the striker's end, a ball entering the trigger in a bowling or third
 * projectile state moves the stumps module to the striker bowled state.
 */
using UnityEngine;

public class CStumps : CObjectBehaviour 
{
    public GameObject m_PositiveGameObject = null;
    public GameObject m_NegativeGameObject = null;
    public GameObject m_HeightGameObject = null;
    public CStumpsGlow m_GlowController = null;

    private Animator m_Animator;

    private CAvatarController m_AvatarController = null;
    private RuntimeAnimatorController m_StrikerRunTimeAnimController = null;
    private RuntimeAnimatorController m_NonStrikerRunTimeAnimController = null;
    private CHashId m_Hash;

    private bool m_IsAtStrikerEnd;

    public CGameModuleHandler GameModuleHandler
    {
        get { return CGameModuleHandler.Instance; }
    }

    public Animator Animator
    {
        get { return m_Animator; }
    }


    /// <summary>
    /// Uses the Animator on this object only if none was set. This has to run before
    /// AssignControllerAndAvatar or PlayAnimation, which use m_Animator and the controllers.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        if (m_Animator == null)
        {
            m_Animator = GetComponent<Animator>();
        }
        CreateControllerAndAvatar();
        m_GlowController.DoStart();

    }

    void CreateControllerAndAvatar()
    {
        // Expects a tagged AvatarController object in the scene. The two controllers are
        // instantiated copies of Resources assets, which DetroyAnimationControllers later
        // destroys.
        m_AvatarController = GameObject.FindGameObjectWithTag("AvatarController").GetComponent<CAvatarController>();
        m_StrikerRunTimeAnimController = (RuntimeAnimatorController) Instantiate(Resources.Load("AnimationController/StumpsStrikerAnimController"));
        m_NonStrikerRunTimeAnimController = (RuntimeAnimatorController)Instantiate(Resources.Load("AnimationController/StumpsNonStrikerAnimController"));
        m_Hash = CGameFSM.Instance.AnimationHashIDs;
    }

    public void AssignControllerAndAvatar(bool a_IsStriker)
    {
        m_IsAtStrikerEnd = a_IsStriker;
        m_Animator.runtimeAnimatorController = a_IsStriker ? m_StrikerRunTimeAnimController : m_NonStrikerRunTimeAnimController;
    }
    public void PlayAnimation(CAnimationEnums.StumpsAnimation a_Anim, bool a_IsStriker)
    {
        // Clearing the end's bools first stops a previous dismissal flag from staying set
        // alongside the new one.
        ResetAllAnimations(a_IsStriker);
        switch (a_Anim)
        {
            case CAnimationEnums.StumpsAnimation.Idle:
                if (a_IsStriker)
                {
                    m_Animator.Play(m_Hash.ST_StateStrikerIdle);
                }
                else
                {
                    m_Animator.Play(m_Hash.ST_StateNonStrikerIdle);
                }
                m_GlowController.StopGlowing();

                break;
            case CAnimationEnums.StumpsAnimation.Bowled:
                // Bowled sends the non-striker back to the crease and always sets the striker
                // bowled bool, whatever a_IsStriker says.
                CGameFSM.Instance.NonStrikerChangeStateTo(CNonStrikerState.StateEvents.ReturnToCrease);
                m_Animator.SetBool(m_Hash.ST_bStrikerBowled, true);
                m_GlowController.StartGlowing();
                break;
            case CAnimationEnums.StumpsAnimation.DirectHit:
                if (a_IsStriker)
                {
                    m_Animator.SetBool(m_Hash.ST_bStrikerDirectHit, true);
                }
                else
                {
                    m_Animator.SetBool(m_Hash.ST_bNonStrikerDirectHit, true);
                }
                m_GlowController.StartGlowing();
                break;
            case CAnimationEnums.StumpsAnimation.Stumping:
                if (a_IsStriker)
                {
                    m_Animator.SetBool(m_Hash.ST_bStrikerStumping, true);
                }
                else
                {
                    m_Animator.SetBool(m_Hash.ST_bNonStrikerStumping, true);
                }
                m_GlowController.StartGlowing();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only the striker end has a bowled bool, so the non-striker branch clears just direct hit and
    /// stumping.
    /// </summary>
    private void ResetAllAnimations(bool a_IsStriker = true)
    {
        if (a_IsStriker)
        {
            m_Animator.SetBool(m_Hash.ST_bStrikerBowled, false);
            m_Animator.SetBool(m_Hash.ST_bStrikerDirectHit, false);
            m_Animator.SetBool(m_Hash.ST_bStrikerStumping, false);
        }
        else
        {
            m_Animator.SetBool(m_Hash.ST_bNonStrikerDirectHit, false);
            m_Animator.SetBool(m_Hash.ST_bNonStrikerStumping, false);
        }
    }

    /// <summary>
    /// true destroys the striker controller and false the non-striker one; each call destroys only
    /// one.
    /// </summary>
    public void DetroyAnimationControllers(bool a_Bool = true)
    {
        if (a_Bool)
        {
            Destroy(m_StrikerRunTimeAnimController);
        }
        else
        {
            Destroy(m_NonStrikerRunTimeAnimController);
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // Only stumps marked as being at the striker's end react. The batting tutorial and the
        // cheat flag in debug settings both turn the bowled check off.
        if (m_IsAtStrikerEnd)
        {
            if (CGameFSM.Instance.FTUEManager.GetStatus() == CFTUEManager.eFTUEStatus.Batting)
            {
                return;
            }
            CBallState.StateEvents BallState = GameModuleHandler.BallModuleHandler.BallFSM.CurrentState.m_stateEvent;
            if (CDebugSettings.Instance.m_bGuruShotModificationCheat == false)
            {
                if ((BallState == CBallState.StateEvents.BowlingProjectile || BallState == CBallState.StateEvents.ThirdProjectile))
                {
                    GameModuleHandler.StumpsModuleHandler.ChangeStrikerStateTo(CStumpsStrikerState.StateEvents.StrikerBowledState);
                }
            }
        }
    }

    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);
        // Ticks the glow blink every frame.
        m_GlowController.GameUpdate(a_fDeltaTime);      
    }

    protected override void OnStop()
    {
        base.OnStop();
        m_GlowController.DoStop();
    }
}
