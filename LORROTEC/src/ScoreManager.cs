using UnityEngine;

/// <summary>
/// Stand-in: the game synced its score-critical data (the user's coins and win streak) to the game
/// server. There is no server here, so SaveScore keeps that data as the last synced copy in the
/// local prefs.
/// </summary>
public class ScoreManager
{
    private static ScoreManager m_Instance;

    /// <summary>The one score manager.</summary>
    public static ScoreManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new ScoreManager();
            }
            return m_Instance;
        }
    }

    /// <summary>Records the score-critical data as synced.</summary>
    public void SaveScore()
    {
        PlayerPrefs.SetInt("SyncedCoins", CGameSettings.GetUserCurrency());
        PlayerPrefs.SetInt("SyncedWinsInaRow", PlayerPrefs.GetInt("TotalMatchesWinInaRow", 0));
        PlayerPrefs.Save();
    }
}
