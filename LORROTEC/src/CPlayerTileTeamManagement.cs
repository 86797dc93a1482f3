using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's tile on the team management page (CTeamManagement fills it): his picture, role,
/// names, overall and overseas mark, and the buttons under it. On the swap screen a substitute's
/// tile brings him into the eleven.
/// </summary>
public class CPlayerTileTeamManagement : MonoBehaviour
{
    public int m_id;
    public Text m_playerOverall;
    public Text m_playerFirstName;
    public Text m_playerLastName;
    public Image m_Image;
    public Image m_playerType;
    public GameObject airplaneImage;
    /// <summary>The buttons shown under the tile while it is picked.</summary>
    public GameObject buttonHolder;
    /// <summary>Shown on the eleven's tiles only.</summary>
    public GameObject swapButton;
    /// <summary>The page that made the tile.</summary>
    public CTeamManagement _cTeamManagementRef;

    /// <summary>The tile is tapped: on the swap screen a substitute goes in; otherwise the page shows its buttons.</summary>
    public void OnClickTile()
    {
        CSwapPlayerState l_swap = CGameFSM.Instance.CurrentState as CSwapPlayerState;
        if (l_swap != null && !swapButton.activeSelf)
        {
            l_swap.SwapIn(m_id);
            return;
        }
        _cTeamManagementRef.OnClickTile(this);
    }

    /// <summary>The upgrade button: the player's upgrade screen.</summary>
    public void onClickUpgrade()
    {
        _cTeamManagementRef.onClickUpgradePlayer(this);
    }

    /// <summary>The swap button: the swap screen for this player of the eleven.</summary>
    public void onClickSwap()
    {
        _cTeamManagementRef.onClickSwap(this);
    }
}
