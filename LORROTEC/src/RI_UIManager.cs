using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the uGUI pages by id, shows and hides them, and runs OnGameUpdate on the shown ones each
/// frame. When it wakes it takes every page under it, shown or not; pages that wake later
/// elsewhere register themselves.
/// </summary>
public class RI_UIManager : MonoBehaviour
{
    /// <summary>The manager that woke last.</summary>
    public static RI_UIManager Instance;

    /// <summary>Seconds a coin takes from source to destination, before the random spread.</summary>
    public float m_fBezierDuration = 0.8f;
    /// <summary>Largest random offset of the curve's middle point from the straight line.</summary>
    public float m_fBezierSpread = 150f;

    private Dictionary<RI_UIPage.EUIPageId, RI_UIPage> m_dicPages = new Dictionary<RI_UIPage.EUIPageId, RI_UIPage>();

    private void Awake()
    {
        Instance = this;
        foreach (RI_UIPage l_page in GetComponentsInChildren<RI_UIPage>(true))
        {
            RegisterPage(l_page);
        }
    }

    private void Update()
    {
        // A copy, as a page's update may show, hide or register pages.
        foreach (RI_UIPage l_page in new List<RI_UIPage>(m_dicPages.Values))
        {
            if (l_page != null && l_page.Active)
            {
                l_page.GameUpdate(Time.deltaTime);
            }
        }
    }

    /// <summary>Keeps the page under its id; a later page with the same id replaces it.</summary>
    internal void RegisterPage(RI_UIPage a_page)
    {
        m_dicPages[a_page.m_PageId] = a_page;
    }

    /// <summary>The page kept under the id, shown or not; null when there is none.</summary>
    public RI_UIPage GetPagebyID(RI_UIPage.EUIPageId a_pageId)
    {
        RI_UIPage l_page;
        m_dicPages.TryGetValue(a_pageId, out l_page);
        return l_page;
    }

    /// <summary>Makes the page active and runs its Init, each time it is called.</summary>
    public void ShowPage(RI_UIPage.EUIPageId a_pageId)
    {
        RI_UIPage l_page = GetPagebyID(a_pageId);
        if (l_page == null)
        {
            Debug.LogWarning("RI_UIManager.ShowPage: no page " + a_pageId);
            return;
        }
        l_page.gameObject.SetActive(true);
        l_page.Init();
    }

    /// <summary>Runs the page's DeInit and makes it inactive.</summary>
    public void HidePage(RI_UIPage.EUIPageId a_pageId)
    {
        RI_UIPage l_page = GetPagebyID(a_pageId);
        if (l_page == null)
        {
            Debug.LogWarning("RI_UIManager.HidePage: no page " + a_pageId);
            return;
        }
        l_page.DeInit();
        l_page.gameObject.SetActive(false);
    }

    /// <summary>Hides every page that is shown.</summary>
    public void HideAllpages()
    {
        foreach (RI_UIPage l_page in new List<RI_UIPage>(m_dicPages.Values))
        {
            if (l_page != null && l_page.Active)
            {
                HidePage(l_page.m_PageId);
            }
        }
    }

    /// <summary>
    /// Flies the object (a reward coin) from one position to another along a curve bent by a random
    /// middle point, over a slightly random time; it is active during the flight and inactive after.
    /// </summary>
    public void playBerzirEffectRandom(GameObject a_goObject, Vector3 a_vFrom, Vector3 a_vTo)
    {
        Vector3 l_vMiddle = (a_vFrom + a_vTo) * 0.5f + new Vector3(Random.Range(-m_fBezierSpread, m_fBezierSpread), Random.Range(-m_fBezierSpread, m_fBezierSpread), 0f);
        float l_fDuration = m_fBezierDuration * Random.Range(0.75f, 1.25f);
        StartCoroutine(FlyAlongBezier(a_goObject, a_vFrom, l_vMiddle, a_vTo, l_fDuration));
    }

    private IEnumerator FlyAlongBezier(GameObject a_goObject, Vector3 a_vFrom, Vector3 a_vMiddle, Vector3 a_vTo, float a_fDuration)
    {
        a_goObject.SetActive(true);
        for (float l_fT = 0f; l_fT < 1f; l_fT += Time.deltaTime / a_fDuration)
        {
            if (a_goObject == null)
            {
                yield break;
            }
            float l_fU = 1f - l_fT;
            a_goObject.transform.position = l_fU * l_fU * a_vFrom + 2f * l_fU * l_fT * a_vMiddle + l_fT * l_fT * a_vTo;
            yield return null;
        }
        if (a_goObject != null)
        {
            a_goObject.transform.position = a_vTo;
            a_goObject.SetActive(false);
        }
    }
}
