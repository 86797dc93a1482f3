using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's outside services: analytics, ads, notifications and the app store. Stand-in: no
/// service can be reached. Analytics events are only written to the debug log; a rewarded video is
/// always ready and plays to its end at once (nothing is shown or sent), no interstitial is ever
/// available; no notification is scheduled; the store answers every purchase unpaid, unless a
/// test has approved it first through ApprovePurchase; restore finds nothing.
/// </summary>
public class CNetworkManager : MBSingleton<CNetworkManager>
{
    /// <summary>Rewards an ad may pay; the finished-ad callers compare reward_type with them.</summary>
    public enum eReward
    {
        eNONE = 0,
        eCHANGETOSS = 3,
    }

    /// <summary>The store's gold packs, in the order of the economy table's in-app gold amounts.</summary>
    public static string[] iapProducts = { "gold_box", "gold_bag", "gold_kit", "gold_pot", "gold_stadium" };

    /// <summary>The reward the ad being watched pays (callers' tags; 0 for none).</summary>
    public static int reward_type;
    /// <summary>The player the ad being watched is for.</summary>
    public static int playerid;
    /// <summary>The ad placement last chosen.</summary>
    public static string placementName;

    private const string REPLENISH_PREF = "AdReplenishDay";
    private readonly HashSet<string> m_setApproved = new HashSet<string>();

    /// <summary>Sends an analytics event with its fields: written to the debug log only.</summary>
    public void sendSwrveEventWithParams(string a_strEvent, Dictionary<string, string> a_dicPayload)
    {
        DebugUtils.Log("Analytics " + a_strEvent + (a_dicPayload != null ? " " + CUtilities.DictionaryToJson(a_dicPayload) : string.Empty), 5, DebugCategory.ALL);
    }

    /// <summary>Sends an analytics event: written to the debug log only.</summary>
    public void sendSwrveEvent(string a_strEvent)
    {
        sendSwrveEventWithParams(a_strEvent, null);
    }

    /// <summary>Sends an attribution event with its fields: written to the debug log only.</summary>
    public void sendKochavaEventWithParams(string a_strEvent, Dictionary<string, object> a_dicParams)
    {
        DebugUtils.Log("Attribution " + a_strEvent + (a_dicParams != null ? " " + MiniJSON.Json.Serialize(a_dicParams) : string.Empty), 5, DebugCategory.ALL);
    }

    /// <summary>Sends an attribution event: written to the debug log only.</summary>
    public void sendKochavaEvent(string a_strEvent)
    {
        sendKochavaEventWithParams(a_strEvent, null);
    }

    /// <summary>The time by the server: there is none, so this machine's clock (UTC).</summary>
    public DateTime getCurrentServerTime()
    {
        return DateTime.UtcNow;
    }

    /// <summary>Whether a rewarded video is ready for the placement: always.</summary>
    public bool checkForRewardedVideo(string a_strPlacement)
    {
        return true;
    }

    /// <summary>Shows a rewarded video: it plays to its end at once, nothing shown.</summary>
    public void displayRewardedVideo(string a_strPlacement)
    {
        DebugUtils.Log("Rewarded video played to its end for " + a_strPlacement, 5, DebugCategory.ALL);
    }

    /// <summary>Whether an interstitial ad is ready for the placement: never.</summary>
    public bool checkForInterstitial(string a_strPlacement)
    {
        return false;
    }

    /// <summary>Shows an interstitial ad: none is available, so nothing is shown.</summary>
    public void displayInterstitial(string a_strPlacement)
    {
        DebugUtils.Log("No interstitial for " + a_strPlacement, 5, DebugCategory.ALL);
    }

    /// <summary>Hears how the ad just asked for ended: it played to its end, so it hears at once that it finished.</summary>
    public void adFinishedCallback(Action<bool> a_addFinish)
    {
        if (a_addFinish != null)
        {
            a_addFinish(true);
        }
    }

    /// <summary>Whether a fatigue replenish by ad is left today: one a day.</summary>
    public bool getReplenishCounter()
    {
        return PlayerPrefs.GetString(REPLENISH_PREF, string.Empty) != DateTime.Now.ToString("yyyy-MM-dd");
    }

    /// <summary>Uses up today's replenish by ad.</summary>
    public void setReplenishCounter()
    {
        PlayerPrefs.SetString(REPLENISH_PREF, DateTime.Now.ToString("yyyy-MM-dd"));
    }

    /// <summary>Cancels the player's fatigue notification: none is scheduled, as there is no notification service.</summary>
    public void cancelNotificationForID(int a_iPlayerID)
    {
        DebugUtils.Log("No notification to cancel for player " + a_iPlayerID, 5, DebugCategory.ALL);
    }

    /// <summary>For tests: the store will take payment for the next purchase of the product.</summary>
    public void ApprovePurchase(string a_strProductId)
    {
        m_setApproved.Add(a_strProductId);
    }

    /// <summary>
    /// Buys the product from the store. Unpaid (the store's only answer here unless a test approved
    /// it), the purchase fails through the purchase handler's error popup; paid, the gold pack goes
    /// through the handler's success path and popup.
    /// </summary>
    public void BuyProductID(string a_strProductId)
    {
        CDynamicPopupPurchaseHandler l_handler = MBSingleton<CDynamicPopupPurchaseHandler>.Instance;
        int l_iIndex = Array.IndexOf(iapProducts, a_strProductId);
        if (l_iIndex < 0 || !m_setApproved.Remove(a_strProductId))
        {
            DebugUtils.Log("Store: purchase of " + a_strProductId + " failed, not paid", 5, DebugCategory.ALL);
            ShowPurchasePage(l_handler.PurchaseUnSuccessfulFlowPageAdded);
            return;
        }
        l_handler.m_PurchaseItemId = l_iIndex;
        l_handler.GoldPurchasedSuccessfully();
        ShowPurchasePage(l_handler.PurchaseSuccessfulFlowPageAdded);
    }

    /// <summary>Restores the store's earlier purchases: the store holds none, so nothing is restored.</summary>
    public void RestorePurchases()
    {
        DebugUtils.Log("Store: no purchases to restore", 5, DebugCategory.ALL);
    }

    private static void ShowPurchasePage(CUIPage.OnDownloadCompleteCallBack a_onPage)
    {
        CUIPage l_page = CObjectBehaviourSingleton<CUIManager>.Instance.GetPageByEnum(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE);
        if (l_page != null)
        {
            a_onPage(l_page);
        }
        else
        {
            CObjectBehaviourSingleton<CUIManager>.Instance.AddPage(CUIPage.EUIPageId.PURCHASE_COMMON_FLOW_PAGE, a_onPage);
        }
    }
}
