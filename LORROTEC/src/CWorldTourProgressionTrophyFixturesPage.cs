/// <summary>The NGUI page of the chosen trophy's matches; a match's button plays it.</summary>
public class CWorldTourProgressionTrophyFixturesPage : CUIPage
{
    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.WORLD_TOUR_PROGRESSION_TROPHY_FIXTURES_PAGE;
    }

    /// <summary>The match at this place in the trophy's fixture is to be played.</summary>
    public void OnMatchClicked(int a_iMatchIndex)
    {
        GameFSM.PlayWorldTourMatch(a_iMatchIndex);
    }
}
