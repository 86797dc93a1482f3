/// <summary>
/// The swap screen: the team management page showing the substitutes, one of whom takes the place
/// in the eleven of the player being swapped (CGameFSM.SwapPlayerID); then back to team management.
/// </summary>
public class CSwapPlayerState : CGameState
{
    public override void Initialize()
    {
        base.Initialize();
        m_stateEvent = CGameState.StateEvents.SWAP_PLAYER_STATE;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        RI_UIManager.Instance.ShowPage(RI_UIPage.EUIPageId.TEAM_MANAGEMENT);
        CTeamManagement l_page = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.TEAM_MANAGEMENT) as CTeamManagement;
        if (l_page != null)
        {
            l_page.playingToggle.isOn = false;
            l_page.substitutesToggle.isOn = true;
            l_page.startingElevenPanel.SetActive(false);
            l_page.substitutesPanel.SetActive(true);
        }
    }

    public override void OnExit()
    {
        base.OnExit();
        RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.TEAM_MANAGEMENT);
    }

    /// <summary>
    /// The substitute takes the swapped player's place in the eleven, unless he is not an owned
    /// substitute or would make the eleven hold more overseas players than allowed. Done, the
    /// team strength is worked out again and the screen goes back.
    /// </summary>
    public bool SwapIn(int a_iPlayerID)
    {
        CGameFSM l_fsm = GameFSM;
        int l_iOut = l_fsm.SwapPlayerID;
        if (!CGameSettings.GetPlayerPartofEleven(l_iOut) || !CGameSettings.GetPlayerOwn(a_iPlayerID) || CGameSettings.GetPlayerPartofEleven(a_iPlayerID))
        {
            return false;
        }
        if (l_fsm.IsPlayerOverSeas(a_iPlayerID) && !l_fsm.IsPlayerOverSeas(l_iOut) && CountOverseasInEleven(l_fsm) >= CGameFSM.MAX_OVERSEAS_IN_ELEVEN)
        {
            l_fsm.showTextAnim("CAN'T SELECT MORE THAN " + CGameFSM.MAX_OVERSEAS_IN_ELEVEN + " OVERSEAS PLAYERS", UnityEngine.Vector3.zero, new UnityEngine.Vector3(0, 175, 0), 1.5f, 57);
            return false;
        }
        CGameSettings.SetPlayerPartofEleven(l_iOut, false);
        CGameSettings.SetPlayerPartofEleven(a_iPlayerID, true);
        l_fsm.teamChanged = true;
        CGameSettings.SetTeamOverallValue();
        l_fsm.OnSwapBackClick();
        return true;
    }

    private static int CountOverseasInEleven(CGameFSM a_fsm)
    {
        int l_iCount = 0;
        foreach (int l_iID in a_fsm.PlayerIds)
        {
            if (CGameSettings.GetPlayerPartofEleven(l_iID) && a_fsm.IsPlayerOverSeas(l_iID))
            {
                l_iCount++;
            }
        }
        return l_iCount;
    }
}
