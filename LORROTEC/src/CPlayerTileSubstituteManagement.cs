using UnityEngine;

/// <summary>
/// A substitute's tile on the swap screen: tapped, he takes the place of the player being
/// swapped; its buttons open his upgrade screen or the store.
/// </summary>
public class CPlayerTileSubstituteManagement : MonoBehaviour
{
    public int m_id;
    /// <summary>The team management page the tile belongs to.</summary>
    public CTeamManagement _cTeamManagementRef;

    /// <summary>The tile is tapped on the swap screen: the substitute goes into the eleven.</summary>
    public void onClickSwapIn()
    {
        CSwapPlayerState l_swap = CGameFSM.Instance.CurrentState as CSwapPlayerState;
        if (l_swap != null)
        {
            l_swap.SwapIn(m_id);
        }
    }

    /// <summary>The upgrade button.</summary>
    public void onClickUpgrade()
    {
        _cTeamManagementRef.onClickUpgradePlayer(this);
    }

    /// <summary>The store button.</summary>
    public void onClickStore()
    {
        _cTeamManagementRef.onClickStore(this);
    }
}
