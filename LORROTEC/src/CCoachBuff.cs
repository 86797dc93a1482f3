/*
 * Tracks, in static state, whether the batting and bowling coach buffs were bought for a match and
 * what they cost in gold. Buying either buff makes the coach unavailable until Reset.
 */
using UnityEngine;


public class CCoachBuff  {

    private static bool _isCoachAvail = true;
    private static bool _BuffBatting, _BuffBowling;
    public static int _BuffStatsBatting = 15;
    public static int _BuffStatsBowling = 20;

    public CCoachBuff () { }

    public static bool IsCoachAvailable()
    {
        return _isCoachAvail;
    }

    /// <summary>
    /// The cost grows linearly with the replay count. Replay 0 costs 50 and replay 2 costs 150.
    /// </summary>
    public static int GetGoldCost(int a_replayCount) 
    {
        return 50 * (a_replayCount + 1);
    }

    /// <summary>
    /// Replay 0 costs 40 and replay 2 costs 120.
    /// </summary>
    public static int GetGoldCostBalling(int a_replayCount)
    {
        return 40 * (a_replayCount + 1);
    }

    

    public static void SetBuffBoughtBatting(bool a_IsBought)
    {
        // The coach becomes unavailable even when a_IsBought is false.
        _isCoachAvail = false;
        _BuffBatting = a_IsBought;
    }

    public static bool IsBuffBoughtBatting() { return _BuffBatting; }

    public static void SetBuffBoughtBowling(bool a_IsBought) 
    {
        _isCoachAvail = false;
        _BuffBowling = a_IsBought; 
    }

    public static bool IsBuffBoughtBowling() { return _BuffBowling; }

    /// <summary>
    /// This also clears both coach-buff flags in CGameSettings, so the game-wide buff state matches
    /// this class again.
    /// </summary>
    public static void Reset() 
    {
        _isCoachAvail   = true;
        _BuffBatting    = false;
        _BuffBowling    = false;
        CGameSettings.m_bIsBattingCoachBuffOn = false;
        CGameSettings.m_bIsBowlingCoachBuffOn = false;
    }
}
