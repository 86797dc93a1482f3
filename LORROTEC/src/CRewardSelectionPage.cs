using UnityEngine;

/// <summary>
/// The reward choice shown over a world tour result (NGUI): its panel offers the rewards, and goes
/// when the user turns the choice down.
/// </summary>
public class CRewardSelectionPage : CUIPage
{
    /// <summary>The page while it is in the scene.</summary>
    public static CRewardSelectionPage Instance;

    /// <summary>The panel of rewards.</summary>
    public GameObject m_RewardPanel;

    public override void Initialize()
    {
        base.Initialize();
        Instance = this;
    }

    /// <summary>Takes the reward panel away.</summary>
    public void RemoveRewardPanel()
    {
        m_RewardPanel.SetActive(false);
    }
}
