/*
 * Component holding default config values: a version, a master type, a visibility flag, and
 * league, leaderboard and reward settings with inspector defaults. setDefaultData takes the first
 * three from a ConfigData but the rest from static CGameSettings. setStoreTabData does the
 * reverse: it writes the first three into the ConfigData and pushes the other fields into
 * CGameSettings. The two calls therefore move the same settings between this component and
 * CGameSettings in opposite directions.
 */
using UnityEngine;

public class DefaultConfigData : MonoBehaviour {

    public int m_iVersion = 0;

    public bool m_SOTDVisible = false;

    public MasterBase.EMasterType m_masterType = MasterBase.EMasterType.Config;

	/// <summary>
	/// Inspector default, replaced from CGameSettings by setDefaultData.
	/// </summary>
	public int MultiplayerInitialScore = 500;
	
	public int LeaderboardMaxRecordToShow = 20;
	
	public int LeaderboardChallangersMaxRecordToShow = 5;

	public int TIME_TO_NOT_ACCESS_LEAGUE = 30;
	
	public int REWARD_PRICE_WINNER = 10000;
	
	public int REWARD_PRICE_RUNNER_UP = 7500;
	
	public int REWARD_PRICE_3_TO_10 = 5000;
	
	public int REWARD_PRICE_TOP_20_PERCENT = 2000;
	
	public int REWARD_PRICE_TOP_50_PERCENT = 750;

	public void setDefaultData(ConfigData sdata)
    {
        m_iVersion  = sdata.Version;
        m_masterType = sdata.MasterType;
        m_SOTDVisible = sdata.m_SOTDVisible;
		// These settings come from CGameSettings, not from sdata.
		MultiplayerInitialScore = CGameSettings.MultiplayerInitialScore;
		LeaderboardMaxRecordToShow = CGameSettings.LeaderboardMaxRecordToShow;	
		LeaderboardChallangersMaxRecordToShow = CGameSettings.LeaderboardChallangersMaxRecordToShow;
		TIME_TO_NOT_ACCESS_LEAGUE = CGameSettings.TIME_TO_NOT_ACCESS_LEAGUE;
		REWARD_PRICE_WINNER = CGameSettings.REWARD_PRICE_WINNER;
		REWARD_PRICE_RUNNER_UP = CGameSettings.REWARD_PRICE_RUNNER_UP;
		REWARD_PRICE_3_TO_10 = CGameSettings.REWARD_PRICE_3_TO_10;
		REWARD_PRICE_TOP_20_PERCENT = CGameSettings.REWARD_PRICE_TOP_20_PERCENT;
		REWARD_PRICE_TOP_50_PERCENT = CGameSettings.REWARD_PRICE_TOP_50_PERCENT;
    }

    /// <summary>
    /// The CGameSettings statics are overwritten here, so any values set on them at runtime are
    /// replaced by this component's fields.
    /// </summary>
    public  void setStoreTabData(ref ConfigData sdata)
    {
        sdata.Version = m_iVersion;
        sdata.MasterType = m_masterType;
        sdata.m_SOTDVisible = m_SOTDVisible;
		CGameSettings.MultiplayerInitialScore = MultiplayerInitialScore;
		CGameSettings.LeaderboardMaxRecordToShow = LeaderboardMaxRecordToShow;
		CGameSettings.LeaderboardChallangersMaxRecordToShow = LeaderboardChallangersMaxRecordToShow;
		CGameSettings.TIME_TO_NOT_ACCESS_LEAGUE = TIME_TO_NOT_ACCESS_LEAGUE;
		CGameSettings.REWARD_PRICE_WINNER = REWARD_PRICE_WINNER;
		CGameSettings.REWARD_PRICE_RUNNER_UP = REWARD_PRICE_RUNNER_UP;
		CGameSettings.REWARD_PRICE_3_TO_10 = REWARD_PRICE_3_TO_10;
		CGameSettings.REWARD_PRICE_TOP_20_PERCENT = REWARD_PRICE_TOP_20_PERCENT;
		CGameSettings.REWARD_PRICE_TOP_50_PERCENT = REWARD_PRICE_TOP_50_PERCENT;
    }
}
