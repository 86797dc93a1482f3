/*
 * Manages UI pages from a single instance, keeping pages present in the scene in an available
 * dictionary and the pages being shown in an active one. AddPage shows an available page, first
 * building it from a prefab under CGameSettings.UIAssetPath when none is available. RemovePage
 * hides and stops the page, and destroys it again if it was built that way. Game and fixed updates
 * are forwarded to active pages. Separately, single GameObjects are hidden by moving their local z
 * to HideDepth, and shown again at the position remembered when they were hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CUIManager : CObjectBehaviourSingleton<CUIManager>
{
    private UIRoot m_UiRoot;
    private Dictionary<CUIPage.EUIPageId, CUIPage> m_dicstionaryOfActiveUIPage;
    private Dictionary<CUIPage.EUIPageId, CUIPage> m_dictionaryOfAvailablePages;

    /// <summary>
    /// Pages built from prefabs by FallBackByCreatingPage are kept here by page ID, so
    /// RemovePageFromActiveList knows which page objects to destroy.
    /// </summary>
    public Dictionary<CUIPage.EUIPageId, CUIPage> FallBackPageDictionary = new Dictionary<CUIPage.EUIPageId, CUIPage>();

    /// <summary>
    /// HideElement treats any z at or below -9000 as already hidden.
    /// </summary>
    public float HideDepth = -9999f;
    private Dictionary<object, Vector3> m_DictionaryOfObjectToBeMoved = new Dictionary<object, Vector3>();
    public int m_PushUpDepthValue = 30;

    // Property

    public Dictionary<CUIPage.EUIPageId, CUIPage> ActiveUIPageDictionary
    {
        // The dictionary is created on first read, so this property never returns null.
        get {
            if (m_dicstionaryOfActiveUIPage == null)
            {
                m_dicstionaryOfActiveUIPage = new Dictionary<CUIPage.EUIPageId, CUIPage>();
            }
            return m_dicstionaryOfActiveUIPage;
        }
    }

    public Dictionary<CUIPage.EUIPageId, CUIPage> AvailableUIPageDictionary
    {
        get {
            if (m_dictionaryOfAvailablePages == null)
            {
                m_dictionaryOfAvailablePages = new Dictionary<CUIPage.EUIPageId, CUIPage>();
            }
            return m_dictionaryOfAvailablePages;
        }
    }

    // Methods

    protected override void OnStart()
    {
        base.OnStart();
        m_UiRoot = CGameFSM.Instance.UIRoot;
    }


    /// <summary>
    /// Returns the page only while it is active, and null otherwise.
    /// </summary>
    public CUIPage GetPageByEnum(CUIPage.EUIPageId a_value)
    {
        CUIPage uiPage;

        if (ActiveUIPageDictionary != null && (ActiveUIPageDictionary.TryGetValue(a_value, out uiPage)))
        {
            return uiPage;
        }
        return null;
    }

   public bool IsPageActive(CUIPage.EUIPageId a_value)
    {
        if (ActiveUIPageDictionary != null)
        {
            return ActiveUIPageDictionary.ContainsKey(a_value);
        }

      return false;
    }

    public CUIPage GetAvialablePageByEnum(CUIPage.EUIPageId a_value)
    {
        CUIPage uiPage;

        if (AvailableUIPageDictionary != null && (AvailableUIPageDictionary.TryGetValue(a_value, out uiPage)))
        {
            return uiPage;
        }
        return null;
    }
  
    protected override void OnGameUpdate(float a_fDeltaTime)
    {
        base.OnGameUpdate(a_fDeltaTime);

        // If a page adds another page from inside GameUpdate or FixGameUpdate, this dictionary
        // changes mid-loop and the enumeration throws.
        foreach (CUIPage uiPage in ActiveUIPageDictionary.Values)
        {
            if (uiPage != null)
            {
                uiPage.GameUpdate(a_fDeltaTime);
            }
        }
    }


    protected override void OnFixGameUpdate(float a_fDeltaTime)
    {
        base.OnFixGameUpdate(a_fDeltaTime);

        foreach (CUIPage uiPage in ActiveUIPageDictionary.Values)
        {
            if (uiPage != null)
            {
                uiPage.FixGameUpdate(a_fDeltaTime);
            }
        }
    }

    public void AddPage(CUIPage.EUIPageId a_pageId, CUIPage.OnDownloadCompleteCallBack callBack = null)
    {
        // AddPage and RemovePage both refuse this page ID.
        if (a_pageId == CUIPage.EUIPageId.CROSS_PROMOTION_PAGE)
        {
            DebugUtils.Log("PAGE CANNOT BE ADDED : " + a_pageId);
            return;
        }
        // A page not yet active is shown from the available pages; one not available is first
        // built from its prefab, whose page makes itself available when it wakes.
        if (!ActiveUIPageDictionary.ContainsKey(a_pageId))
        {
            if (!AvailableUIPageDictionary.ContainsKey(a_pageId))
                FallBackByCreatingPage(a_pageId);
            // The page returned by FallBackByCreatingPage is not used directly; the page is looked
            // up again by ID among the available pages.
            GetPageFromAvailablePages(a_pageId, callBack);
        }
        else
        {
            DebugUtils.Log("Page already exits : " + a_pageId.ToString());
        }
    }

    private void GetPageFromAvailablePages(CUIPage.EUIPageId a_pageId, CUIPage.OnDownloadCompleteCallBack callBack)
    {
        CUIPage page;
        // If the page is missing, a warning is logged and nothing else is done.
        if (!AvailableUIPageDictionary.TryGetValue(a_pageId, out page))
        {
            DebugUtils.Warning("Page is not available in the scene currently, you might have forgotten to to add it to the scene : " + a_pageId);
            return;
        }
        // The callback is stored, and the page is added to the active dictionary, before the page
        // is shown, started and told its download is complete. IsPageActive therefore already
        // reports the page during those calls.
        page.callBack = callBack;
        ActiveUIPageDictionary.Add(a_pageId, page);
        page.ShowPage();
        page.DoStart();
        page.DownloadingComplete();
    }

    private CUIPage FallBackByCreatingPage(CUIPage.EUIPageId a_pageId)
    {
        string baseResourcePath = CGameSettings.UIAssetPath;
        
        var prefab = Resources.Load(baseResourcePath + a_pageId.ToString());
        DebugUtils.Log("FallBackByCreatingPage = "+baseResourcePath + a_pageId.ToString());
        GameObject pageGO = (GameObject)UnityEngine.Object.Instantiate(prefab);
        if (pageGO != null)
        {
            DebugUtils.Log("FallBackByCreatingPage = " + baseResourcePath + a_pageId.ToString());
            // Assigning transform.parent keeps the object's world position and scale, so the local
            // position and scale are reset afterwards to place it at the UI root's origin.
            pageGO.transform.parent = CGameFSM.Instance.UIRoot.gameObject.transform;
            pageGO.transform.localPosition = new Vector3(0f, 0f, 0f);
            pageGO.transform.localScale = new Vector3(1f, 1f, 1f);
            pageGO.name = a_pageId.ToString();
            CUIPage pageFallBack = pageGO.GetComponent<CUIPage>();
            // The page is recorded so RemovePageFromActiveList destroys this instance later;
            // Dictionary.Add throws if the ID is already recorded.
            FallBackPageDictionary.Add(a_pageId, pageFallBack);
            return pageFallBack;
        }
        DebugUtils.Log("FallBackByCreatingPage page not instantiated ");

        return null;
    }

    public void RemovePage(CUIPage.EUIPageId a_pageId)
    {
        if (a_pageId == CUIPage.EUIPageId.CROSS_PROMOTION_PAGE)
        {
            DebugUtils.Log("page not added so dont remove " + a_pageId);
            return;
        }
        RemovePageFromActiveList(a_pageId);
    }

    private void RemovePageFromActiveList(CUIPage.EUIPageId a_pageId)
    {
        CUIPage uiPage;
        if (!ActiveUIPageDictionary.TryGetValue(a_pageId, out uiPage))
        {
            return;
        }
        // The page leaves the active dictionary before HidePage and DoStop run. A prefab-built
        // page is also dropped from the available pages and its GameObject is destroyed, which
        // Unity does at the end of the frame. The next AddPage then builds that page again.
        ActiveUIPageDictionary.Remove(a_pageId);
        uiPage.HidePage();
        uiPage.DoStop();
        if (FallBackPageDictionary.ContainsKey(a_pageId))
        {
            uiPage = FallBackPageDictionary[a_pageId];
            FallBackPageDictionary.Remove(a_pageId);
            if(AvailableUIPageDictionary.ContainsKey(a_pageId))
                AvailableUIPageDictionary.Remove(a_pageId);
            UnityEngine.Object.Destroy(uiPage.gameObject);
        }
    }

    /// <summary>
    /// Active pages keep their current state.
    /// </summary>
    public void HideAllPages()
    {
        foreach (KeyValuePair<CUIPage.EUIPageId, CUIPage> val in AvailableUIPageDictionary)
        {
            CUIPage value;
            if (!ActiveUIPageDictionary.TryGetValue(val.Key, out value))
            {
                val.Value.HidePage();
            }
        }
    }


    /// <summary>
    /// This coroutine waits two seconds of scaled time, then calls InstantiatePage on each
    /// available page, one page per frame.
    /// </summary>
    public IEnumerator ReadyInstantiationForAllPages()
    {
        yield return new WaitForSeconds(2.0f);

        // The loop yields between pages, so it walks a copy of the available dictionary. Changes
        // to the dictionary while the coroutine is suspended would otherwise make the enumeration
        // throw.
        Dictionary<CUIPage.EUIPageId, CUIPage> tempUIPageDictionary = new Dictionary<CUIPage.EUIPageId, CUIPage>(AvailableUIPageDictionary);

        foreach (KeyValuePair<CUIPage.EUIPageId, CUIPage> aPair in tempUIPageDictionary)
        {
            aPair.Value.InstantiatePage();
            yield return null;
        }
    }

    public void SetActive(GameObject aObj, bool aActive)
    {
        if (aActive)
        {
            ShowElement(aObj);
        }
        else
        {
            HideElement(aObj);
        }
    }

    /// <summary>
    /// Example: an element at (10, 20, 0) is stored as (10, 20, 0) and moved to (10, 20, -9999).
    /// Hiding it again finds z at -9999, so the stored position is kept.
    /// </summary>
    public void HideElement(GameObject aObj)
    {
        Vector3 localPosition = aObj.transform.localPosition;
        Vector3 vector;
        if (m_DictionaryOfObjectToBeMoved.TryGetValue(aObj, out vector))
        {
            // store object's local position to check position while moving up
            if (localPosition.z > -9000f)
            {
                m_DictionaryOfObjectToBeMoved[aObj] = localPosition;
            }
        }
        else // for first time only
        {
            // store object's local position to check position while moving up
            if (localPosition.z > -9000f)
            {
                m_DictionaryOfObjectToBeMoved.Add(aObj, localPosition);
            }
        }

        aObj.transform.localPosition = new Vector3(localPosition.x, localPosition.y, HideDepth);
    }

    /// <summary>
    /// The stored position stays in the dictionary for later calls. An element that was never
    /// hidden, or was hidden before CleanTheDictionaryOfObjects ran, keeps its x and y and gets z
    /// set to 0.
    /// </summary>
    public void ShowElement(GameObject aObj)
    {
        Vector3 localPosition = aObj.transform.localPosition;
        Vector3 item;
        if (!m_DictionaryOfObjectToBeMoved.TryGetValue(aObj, out item))
        {
            item = localPosition;
            item.z = 0f;
        }

        aObj.transform.localPosition = item;
    }
    public void CleanTheDictionaryOfObjects()
    {
        m_DictionaryOfObjectToBeMoved.Clear();
    }
    /// <summary>
    /// Searches the page's GameObject when the page is available, and otherwise the UI root, for a
    /// UIWidget with each name. The found widgets' GameObjects are returned in name order, and
    /// names with no match are skipped. Nothing is moved.
    /// </summary>
    internal List<GameObject> PushWidgetListUp(List<string> itemNameList, CUIPage.EUIPageId a_WidgetContainingPageId)
    {
        GameObject parentScreenGameObject = null;
        if (m_dictionaryOfAvailablePages.ContainsKey(a_WidgetContainingPageId))
        {
            parentScreenGameObject = m_dictionaryOfAvailablePages[a_WidgetContainingPageId].gameObject;
        }
        else if (CGameFSM.Instance.UIRoot != null)
        {
            parentScreenGameObject = CGameFSM.Instance.UIRoot.gameObject;
        }

        List<GameObject> listItemFound = new List<GameObject>();

        foreach (var item in itemNameList)
        {
            UIWidget itemFound = CUtilities.FindComponentsInChildren<UIWidget>(parentScreenGameObject, item);
            if (itemFound != null)
            {
                listItemFound.Add(itemFound.gameObject);
            }
        }
        return listItemFound;
    }

    /// <summary>
    /// Example: a from scale of (1, 1, 1) gives a target of (1.1, 1.1, 1.1). Because the target is
    /// recomputed from the from scale each time, repeated calls do not grow it.
    /// </summary>
    internal void PutScaling(string itemName)
    {
            UIWidget itemFound = CUtilities.FindComponentsInChildren<UIWidget>(CGameFSM.Instance.UIRoot.gameObject, itemName);
            GameObject gameObject= itemFound.gameObject;
            TweenScale tweenComp= gameObject.GetComponent<TweenScale>();
            if (tweenComp == null)
            {
                tweenComp = gameObject.AddComponent<TweenScale>();
            }
            tweenComp.to = tweenComp.from * 1.1f;
            tweenComp.style = UITweener.Style.PingPong;
            tweenComp.enabled = true;
    }
}
