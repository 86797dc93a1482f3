// Stand-in: there is no game server, so no challengers or league records arrive; the page says
// the list is empty, and a challenge can only be answered with the popups the offline game shows.
using System;
using System.Text;

/// <summary>
/// The NGUI multiplayer page: the league's challengers, the challenge fee (in silver dust), and
/// the popups a challenge can meet (limit reached, not enough silver, challenges closed).
/// </summary>
public class CMultiplayerPage : CUIPage
{
    /// <summary>The page while it is up.</summary>
    public static CMultiplayerPage Instance;
    /// <summary>True while challenges are open in the running league.</summary>
    public static bool CanChallangeToPlayer;

    /// <summary>Silver dust a challenge costs.</summary>
    public float MatchFee = 10f;
    /// <summary>The opponent of the challenge being set up.</summary>
    public string OpponentName = string.Empty;
    public UILabel m_StatusLabel;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.MULTIPLAYER;
    }

    protected override void OnStart()
    {
        base.OnStart();
        Instance = this;
        SetStatus("LOADING CHALLENGERS...");
        new CMultiplayerChallengersList().LoadData();
    }

    protected override void OnStop()
    {
        base.OnStop();
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>The league match count as the save keeps it (base 64 of its digits).</summary>
    public static string getEncodedInt(int a_iValue)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(a_iValue.ToString()));
    }

    /// <summary>The challengers have loaded: with no server, none are listed.</summary>
    public void LoadChallangersDataSuccessfully()
    {
        SetStatus(Singleton<NetworkManager>.Instance.IsOnline ? string.Empty : "NO CHALLENGERS: YOU ARE OFFLINE");
    }

    /// <summary>A top-three player cannot be challenged.</summary>
    public void ShowChallangeLimitPopup()
    {
        ShowPopup("You cannot challenge the top three players of the league.");
    }

    /// <summary>Not enough silver for the fee.</summary>
    public void ShowBuySilverPopup()
    {
        ShowPopup("You need " + MatchFee + " silver to challenge. Get more in the store.");
    }

    /// <summary>Challenges are closed in this league.</summary>
    public void ShowChallangeClosePopup()
    {
        ShowPopup("Challenges are closed for this league.");
    }

    /// <summary>The user challenges this player: the opponent is kept and the user's side is shown.</summary>
    public void LoadUserPlayingTeam(string a_strTeamName, double a_dScore, int a_iRank)
    {
        OpponentName = a_strTeamName;
        GameFSM.CurrentGameMode = CGameFSM.EGameMode.Multiplayer;
        GameFSM.TransitionTo(CGameState.StateEvents.MULTIPAYER_TEAM_SELECT_STATE);
    }

    private void SetStatus(string a_strText)
    {
        if (m_StatusLabel != null)
        {
            m_StatusLabel.text = a_strText;
        }
    }

    private static void ShowPopup(string a_strMessage)
    {
        CUIManager.Instance.AddPage(EUIPageId.GENERIC_POPUP, a_page =>
        {
            CGenericPopupPage l_popup = a_page as CGenericPopupPage;
            if (l_popup != null)
            {
                l_popup.ShowPopUp(a_strMessage, CGenericPopupPage.eMessageType.ErrorInfo, "MULTIPLAYER", CGenericPopupPage.EPopupId.Popup1, CGenericPopupPage.EPopupType.Other);
            }
        });
    }
}
