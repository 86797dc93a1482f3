/*
 * Shows an in-game event popup by turning on at most one of three images (four, six or out) for
 * the requested event kind, then reports back through a callback once a fixed 2-second timer
 * expires. Init resets the timer and Update advances it; ShowPopUp does not, so the completion
 * time counts from page initialisation. Only the latest ShowPopUp call's callback and kind are
 * kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class CNewIngameEventPopups : RI_UIPage
{

    public enum eInGamePopUp
    {
        None,
        Runs100,
        Runs50,
        Runs100PartnerShip,
        Runs50PartnerShip,
        Bowled,
        caught,
        FourRuns,
        SixRuns,
        FreeHit,
        Hattrick,
        Lbw,
        Out,
        PowerPlay,
        RunOut,
        NoBall,
        NotOut
    }

    /// <summary>
    /// Signature of the completion callback; it receives the kind passed to the latest ShowPopUp.
    /// </summary>
    public delegate void IngamePopupDelegate(eInGamePopUp a_CurrentPopUp);

    [SerializeField]
    public Image m_4Image;
    public Image m_6Image;
    public Image m_OutImage;
    IngamePopupDelegate popUpCompleted;

    /// <summary>
    /// Seconds after Init before the completion callback runs.
    /// </summary>
    float AnimationTime = 2f;
    float currentTime;
    bool m_AnimationCompleted;
    eInGamePopUp m_CurrentPopUp;

    public void ShowPopUp(eInGamePopUp a_PopupToShow, float a_delayBy = 0.0f, IngamePopupDelegate popUpCompletedCallBack = null)
    {
        popUpCompleted = popUpCompletedCallBack;
        m_CurrentPopUp = a_PopupToShow;

        // All five dismissal kinds share the out image; every other kind, including NoBall,
        // FreeHit and milestones, hides all three images.
        switch (a_PopupToShow)
        {
            case eInGamePopUp.FourRuns:
                m_4Image.gameObject.SetActive(true);
                m_6Image.gameObject.SetActive(false);
                m_OutImage.gameObject.SetActive(false);
                break;
            case eInGamePopUp.SixRuns:
                m_4Image.gameObject.SetActive(false);
                m_6Image.gameObject.SetActive(true);
                m_OutImage.gameObject.SetActive(false);
                break;
            case eInGamePopUp.Bowled:
            case eInGamePopUp.caught:
            case eInGamePopUp.Lbw:
            case eInGamePopUp.Out:
            case eInGamePopUp.RunOut:
                m_4Image.gameObject.SetActive(false);
                m_6Image.gameObject.SetActive(false);
                m_OutImage.gameObject.SetActive(true);
                break;
            default:
                m_4Image.gameObject.SetActive(false);
                m_6Image.gameObject.SetActive(false);
                m_OutImage.gameObject.SetActive(false);
                break;
        }
    }

    public override void Init()
    {
        base.Init();
        currentTime = 0.0f;
        m_AnimationCompleted = false;
    }

    public void AnimationCompleted()
    {
        if (popUpCompleted != null)
        {
            // Reports m_CurrentPopUp, the popup kind most recently passed to ShowPopUp.
            popUpCompleted(m_CurrentPopUp);
        }
    }

    void Update()
    {
        if (m_AnimationCompleted == false)
        {
            currentTime += Time.deltaTime;
            if (currentTime >= AnimationTime)
            {
                // Set before the callback so the timer fires only once until Init clears it again.
                m_AnimationCompleted = true;
                AnimationCompleted();
            }
        }
    }


}
