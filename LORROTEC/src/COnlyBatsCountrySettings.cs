/// <summary>
/// Per-country constants indexed by level, from 0 (UAE) to 13 (South Africa), plus each country's
/// won value read from PlayerPrefs. Normal rewards are 15 × (level + 1) except South Africa's 1500:
/// for example, Ireland at level 2 gives 15 × 3 = 45. The won values are instance fields set by
/// their initializers. Each instance therefore holds a snapshot taken when it is constructed and
/// does not see later PlayerPrefs writes.
/// </summary>
public class COnlyBatsCountrySettings
{
	/// <summary>
	/// The targets are not evenly spaced: the gap between neighbours grows from 3 (19 to 22) to 22
	/// (131 to 153).
	/// </summary>
	public  const int UAE_TARGET = 19;
	public  const int SCOTLAND_TARGET = 22;
	public  const int IRELAND_TARGET = 26;
	public  const int AFGHANISTAN_TARGET = 31;
	public  const int ZIMBABWE_TARGET = 36;
	public  const int BANGLADESH_TARGET = 43;
	public  const int WESTINDIES_TARGET = 50;
	public  const int NEWZEALAND_TARGET = 59;
	public  const int PAKISTAN_TARGET = 69;
	public  const int ENGLAND_TARGET = 81;
	public  const int SHRILANKA_TARGET = 95;
	public  const int INDIA_TARGET = 111;
	public  const int AUSTRALIA_TARGET = 131;
	public  const int SOUTHAFRICA_TARGET = 153;

	/// <summary>
	/// Level numbers run 0 to 13 in the same country order as the target, reward, replay reward and
	/// won blocks.
	/// </summary>
	public const int Uae_Level = 0;
	public const int Scotland_Level =1;
	public const int Ireland_Level = 2;
	public const int Afghanistan_Level = 3;
	public const int Zimbabwe_Level = 4;
	public const int Bangladesh_Level = 5;
	public const int WestIndies_Level = 6;
	public const int Newzealand_Level = 7;
	public const int Pakistan_Level = 8;
	public const int England_Level = 9;
	public const int Shrilanka_Level = 10;
	public const int India_Level = 11;
	public const int Australia_Level = 12;
	public const int SouthAfrica_Level = 13;

	public  const int Uae_reward = 15;
	public  const int Scotland_reward = 30;
	public  const int Ireland_reward = 45;
	public  const int Afghanistan_reward = 60;
	public  const int Zimbabwe_reward = 75;
	public  const int Bangladesh_reward = 90;
	public  const int WestIndies_reward = 105;
	public  const int Newzealand_reward = 120;
	public  const int Pakistan_reward = 135;
	public  const int England_reward = 150;
	public  const int Srilanka_reward = 165;
	public  const int India_reward = 180;
	public  const int Australia_reward = 195;
	public  const int SouthAfrica_reward = 1500;

	/// <summary>
	/// Replay rewards follow 5 × (level + 1), one third of the normal reward: Ireland gets 15
	/// against 45. The exception is South Africa, whose 70 sits far below its 1500.
	/// </summary>
	public  const int Uae_replayreward = 5;
	public  const int Scotland_replayreward = 10;
	public  const int Ireland_replayreward = 15;
	public  const int Afghanistan_replayreward = 20;
	public  const int Zimbabwe_replayreward = 25;
	public  const int Bangladesh_replayreward = 30;
	public  const int WestIndies_replayreward = 35;
	public  const int Newzealand_replayreward = 40;
	public  const int Pakistan_replayreward = 45;
	public  const int England_replayreward = 50;
	public  const int Shrilanka_replayreward = 55;
	public  const int India_replayreward = 60;
	public  const int Australia_replayreward = 65;
	public  const int SouthAfrica_replayreward = 70;

	/// <summary>
	/// Each key is a lowercase country name followed by _won, and it reads as 0 when nothing has
	/// been saved under it.
	/// </summary>
	public int UAE_WON = UnityEngine.PlayerPrefs.GetInt("uae_won", 0);
	public int SCOTLAND_WON = UnityEngine.PlayerPrefs.GetInt("scotland_won", 0);
	public int IRELAND_WON = UnityEngine.PlayerPrefs.GetInt("ireland_won", 0);
	public int AFGHANISTAN_WON = UnityEngine.PlayerPrefs.GetInt("afghanistan_won", 0);
	public int ZIMBABWE_WON = UnityEngine.PlayerPrefs.GetInt("zimbabwe_won", 0);
	public int BANGLADESH_WON = UnityEngine.PlayerPrefs.GetInt("bangladesh_won", 0);
	public int WESTINDIES_WON = UnityEngine.PlayerPrefs.GetInt("westindies_won", 0);
	public int NEWZEALAND_WON = UnityEngine.PlayerPrefs.GetInt("newzealand_won", 0);
	public int PAKISTAN_WON = UnityEngine.PlayerPrefs.GetInt("pakistan_won", 0);
	public int ENGLAND_WON = UnityEngine.PlayerPrefs.GetInt("england_won", 0);
	public int SHRILANKA_WON = UnityEngine.PlayerPrefs.GetInt("shrilanka_won", 0);
	public int INDIA_WON = UnityEngine.PlayerPrefs.GetInt("india_won", 0);
	public int AUSTRALIA_WON = UnityEngine.PlayerPrefs.GetInt("australia_won", 0);
	public int SOUTHAFRICA_WON = UnityEngine.PlayerPrefs.GetInt("southafrica_won", 0);
}
