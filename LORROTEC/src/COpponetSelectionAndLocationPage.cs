/// <summary>The NGUI page where the opponent and the ground of a match are chosen; it also lends out team crests.</summary>
public class COpponetSelectionAndLocationPage : CUIPage
{
    public override void Initialize()
    {
        base.Initialize();
        m_PageId = EUIPageId.OPPONENT_SELECTION_AND_LOCATION_PAGE;
    }

    /// <summary>Shows the crest of the team in the sprite (no crest when the team or its art is missing).</summary>
    public static void SetTeamSprite(int a_iTeamId, UI2DSprite a_sprite)
    {
        CIGTeam l_team = CGameFSM.Instance.TeamData.GetTeamByID(a_iTeamId);
        a_sprite.sprite2D = l_team != null ? l_team.m_teamIcon : null;
    }
}
