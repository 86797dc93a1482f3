using UnityEngine;

/// <summary>
/// The NGUI page of the world tour's trophies: the trophies won out of all of them, and a trophy
/// (fixture) to play chosen from a season.
/// </summary>
public class CWorldTourProgressionTrophySelectPage : CUIPage
{
    public UILabel m_TopBarTitle;
    public UILabel m_TopBarCoins;
    public UILabel m_TrophyCount;

    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.WORLD_TOUR_PROGRESSION_TROPHY_SELECT_PAGE;
    }

    /// <summary>Shows the page's title, the user's coins and the trophies won.</summary>
    public void SetUpTopBar()
    {
        SetTopBar(m_TopBarTitle, m_TopBarCoins, "WORLD TOUR");
        CTourData l_tour = GameFSM.m_CurrentTourData;
        if (m_TrophyCount != null && l_tour != null)
        {
            m_TrophyCount.text = l_tour.Tour.TrophyWonCount + "/" + l_tour.Tour.TotalTrophyCount;
        }
    }

    /// <summary>A trophy is chosen: it is played unless another trophy is part played, which the user is asked about first.</summary>
    public void OnTrophySelected(int a_iSeasonID, int a_iFixtureID)
    {
        GameFSM.SelectWorldTourFixture(a_iSeasonID, a_iFixtureID);
    }

    /// <summary>Fills a top bar's title and the user's coins.</summary>
    public static void SetTopBar(UILabel a_title, UILabel a_coins, string a_strTitle)
    {
        if (a_title != null)
        {
            a_title.text = a_strTitle;
        }
        if (a_coins != null)
        {
            a_coins.text = CGameSettings.GetUserCurrencyInString(CGameSettings.GetUserCurrency());
        }
    }
}
