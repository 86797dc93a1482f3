/*
 * Holds remote game configuration as a versioned master table. The JSON constructor reads the SOTD
 * visibility flag and writes multiplayer reward and leaderboard values straight into static
 * CGameSettings fields, so building an instance changes global settings. LoadData runs
 * MasterBase.Load and then hands the resulting singleton to the game FSM's default-config holder;
 * the callback and post-load steps follow the same pattern as the other masters.
 */
using System;

[Serializable]
public class ConfigData : MasterBase
{
	[NonSerialized]
	public static ConfigData m_objConfig;

	protected MasterBase.EMasterType m_masterType = MasterBase.EMasterType.Config;

	public bool m_SOTDVisible;

	public ConfigData()
	{
		m_masterType = MasterBase.EMasterType.Config;
		// The default instance starts at version -1 with no settings applied.
		m_iVersion = -1;
	}
	
	public ConfigData(JSON a_objJSON)
	{
		m_masterType = MasterBase.EMasterType.Config;
		
		// When offline, m_SOTDVisible stays false and the CGameSettings fields keep their earlier
		// values.
		if (Singleton<NetworkManager>.Instance.IsOnline)
		{
			// Each value is read as text and parsed; a missing key or non-numeric text throws, and
			// any settings assigned before that point stay changed.
			m_SOTDVisible = bool.Parse((string)a_objJSON["sotd_visible"]);
			CGameSettings.REWARD_PRICE_WINNER = int.Parse((string)a_objJSON["multiplayer_rewards"]["winner"]);
			CGameSettings.REWARD_PRICE_RUNNER_UP = int.Parse((string)a_objJSON["multiplayer_rewards"]["runner_up"]);
			CGameSettings.REWARD_PRICE_3_TO_10 = int.Parse((string)a_objJSON["multiplayer_rewards"]["3_to_10"]);
			CGameSettings.REWARD_PRICE_TOP_20_PERCENT = int.Parse((string)a_objJSON["multiplayer_rewards"]["top_20_percent"]);
			CGameSettings.REWARD_PRICE_TOP_50_PERCENT = int.Parse((string)a_objJSON["multiplayer_rewards"]["top_50_percent"]);
			CGameSettings.MultiplayerInitialScore = int.Parse((string)a_objJSON["multiplayer_rewards"]["multiplayer_initial_score"]);
			CGameSettings.LeaderboardMaxRecordToShow = int.Parse((string)a_objJSON["multiplayer_rewards"]["leaderboard_max_record_show"]);
			CGameSettings.LeaderboardChallangersMaxRecordToShow = int.Parse((string)a_objJSON["multiplayer_rewards"]["leaderboard_challanger_max_record_show"]);
			CGameSettings.TIME_TO_NOT_ACCESS_LEAGUE = Int32.Parse((string)a_objJSON["multiplayer_rewards"]["time_to_not_access_league"]);
		}
	}
	
	protected override string ResourceName
	{
		get
		{
			return "Config";
		}
	}

	public bool SOTDVisible
	{
		get {return m_SOTDVisible; }
	}
	
	public ConfigData ConstructorMethod_JSON(JSON a_objJSON)
	{
		return new ConfigData(a_objJSON);
	}

	public static ConfigData Instance
	{
		get
		{
			if (ConfigData.m_objConfig == null)
			{
				ConfigData.m_objConfig = new ConfigData();
			}
			return ConfigData.m_objConfig;
		}
	}

	protected override void LoadFromServer()
	{
		Singleton<StorageManager>.Instance.LoadDataFromConfig(NetworkCall.LoadConfig, StorageManager.KEY_CONFIG_VERSION);
	}

	public override void LoadData()
	{
		this.Load(ref ConfigData.m_objConfig, VersionData.Instance.ConfigVersion, ConstructorMethod_JSON);
		// Passes whatever m_objConfig holds once Load returns.
		CGameFSM.Instance.m_DefaultConfigData.setDefaultData(m_objConfig);
	}
	
	public override void LoadDataCallBack(string a_strData)
	{
		this.LoadCallBack(a_strData, ref ConfigData.m_objConfig, ConstructorMethod_JSON);
	}

	protected override void PostLoadData()
	{
		CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
	}
}
