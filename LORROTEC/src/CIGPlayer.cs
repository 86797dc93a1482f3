using UnityEngine;

/// <summary>
/// Base of the players on the field (batsmen, fielders, bowler, keeper): the player's match data,
/// the animator it is driven through, and the kit it is built in for its role.
/// </summary>
public class CIGPlayer : CObjectBehaviour
{
    /// <summary>The role a player was built for.</summary>
    public enum ERole
    {
        None,
        Batsman,
        Fielder,
        Bowler,
        WicketKeeper,
    }

    /// <summary>The player's match data.</summary>
    public CIGModelPlayer m_IGPlayer = new CIGModelPlayer();
    /// <summary>The scene's avatar holder, found by tag when the player sets up.</summary>
    public CAvatarController AvatarController;
    /// <summary>Shadows made for the player, destroyed with it.</summary>
    public Object m_RealTimeShadowObject;
    public Object m_NightShadowObject;

    private Animator m_Animator;

    /// <summary>The player's match data.</summary>
    public CIGModelPlayer IGPlayer
    {
        get { return m_IGPlayer; }
        set { m_IGPlayer = value; }
    }

    /// <summary>The animator the player is driven through.</summary>
    public Animator Animator
    {
        get { return m_Animator; }
        set { m_Animator = value; }
    }

    public void MakeBatsman(string a_strDressName, CIGModelPlayer.EPlayerTier a_eTier, bool a_bUserTeam)
    {
        MakePlayer(ERole.Batsman, a_strDressName, a_eTier);
    }

    public void MakeFielderPlayer(string a_strDressName, CIGModelPlayer.EPlayerTier a_eTier, bool a_bUserTeam)
    {
        MakePlayer(ERole.Fielder, a_strDressName, a_eTier);
    }

    public void MakeBowlerPlayer(string a_strDressName, CIGModelPlayer.EPlayerTier a_eTier, bool a_bUserTeam)
    {
        MakePlayer(ERole.Bowler, a_strDressName, a_eTier);
    }

    public void MakeWicketKeeper(string a_strDressName, CIGModelPlayer.EPlayerTier a_eTier, bool a_bUserTeam)
    {
        MakePlayer(ERole.WicketKeeper, a_strDressName, a_eTier);
    }

    /// <summary>
    /// Builds the player for the role in the team's kit: the kit texture (Resources
    /// "Kits/dress_role_tier") goes on each of its renderers; without the art the player keeps its look.
    /// </summary>
    private void MakePlayer(ERole a_eRole, string a_strDressName, CIGModelPlayer.EPlayerTier a_eTier)
    {
        Texture l_kit = Resources.Load("Kits/" + a_strDressName + "_" + a_eRole + "_" + a_eTier, typeof(Texture)) as Texture;
        if (l_kit == null)
        {
            return;
        }
        foreach (Renderer l_renderer in GetComponentsInChildren<Renderer>(true))
        {
            l_renderer.material.mainTexture = l_kit;
        }
    }

    /// <summary>Takes over another player's match data, as when a fielder and the keeper swap places.</summary>
    public void SwapData(CIGModelPlayer a_Player)
    {
        m_IGPlayer = a_Player;
    }

    public void SetRuntimeAnimator(RuntimeAnimatorController a_Controller)
    {
        if (m_Animator != null)
        {
            m_Animator.runtimeAnimatorController = a_Controller;
        }
    }

    public void SetAnimatorSpeed(float a_fSpeed)
    {
        if (m_Animator != null)
        {
            m_Animator.speed = a_fSpeed;
        }
    }

    public void SetRootMotionInAnimator(bool a_bRootMotion)
    {
        if (m_Animator != null)
        {
            m_Animator.applyRootMotion = a_bRootMotion;
        }
    }

    public void PlayAnimationInAnimator(int a_iHash)
    {
        if (m_Animator != null)
        {
            m_Animator.Play(a_iHash);
        }
    }

    public void SetAnimatorParameter(int a_iHash, bool a_bValue)
    {
        if (m_Animator != null)
        {
            m_Animator.SetBool(a_iHash, a_bValue);
        }
    }

    public void SetAnimatorParameter(int a_iHash, float a_fValue)
    {
        if (m_Animator != null)
        {
            m_Animator.SetFloat(a_iHash, a_fValue);
        }
    }

    public void SetAnimatorParameter(string a_strName, bool a_bValue)
    {
        SetAnimatorParameter(Animator.StringToHash(a_strName), a_bValue);
    }

    public void SetAnimatorParameter(string a_strName, float a_fValue)
    {
        SetAnimatorParameter(Animator.StringToHash(a_strName), a_fValue);
    }

    public void SetAnimatorTrigger(int a_iHash)
    {
        if (m_Animator != null)
        {
            m_Animator.SetTrigger(a_iHash);
        }
    }

    public void ResetTriggerInAnimator(int a_iHash)
    {
        if (m_Animator != null)
        {
            m_Animator.ResetTrigger(a_iHash);
        }
    }

    public void ReSetAnimatorTrigger(int a_iHash)
    {
        ResetTriggerInAnimator(a_iHash);
    }

    public void SetIKPositionInAnimator(AvatarIKGoal a_Goal, Vector3 a_vPosition)
    {
        if (m_Animator != null)
        {
            m_Animator.SetIKPosition(a_Goal, a_vPosition);
        }
    }

    public void SetIKPositionWeightInAnimator(AvatarIKGoal a_Goal, float a_fWeight)
    {
        if (m_Animator != null)
        {
            m_Animator.SetIKPositionWeight(a_Goal, a_fWeight);
        }
    }

    public void SetLookAtPositionInAnimator(Vector3 a_vPosition)
    {
        if (m_Animator != null)
        {
            m_Animator.SetLookAtPosition(a_vPosition);
        }
    }

    public void SetLookAtWeightInAnimator(float a_fWeight, float a_fBody, float a_fHead, float a_fEyes, float a_fClamp)
    {
        if (m_Animator != null)
        {
            m_Animator.SetLookAtWeight(a_fWeight, a_fBody, a_fHead, a_fEyes, a_fClamp);
        }
    }
}
