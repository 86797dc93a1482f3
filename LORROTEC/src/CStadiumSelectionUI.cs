using UnityEngine;

/// <summary>A stadium tile of the opponent and ground page: the stadium it stands for.</summary>
public class CStadiumSelectionUI : MonoBehaviour
{
    /// <summary>The stadium's id, as CGameSettings.CurrentStadiumID takes it.</summary>
    public int m_iStadiumID;
}
