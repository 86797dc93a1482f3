/*
 * Holds local preference values as inspector fields. GetAllDefaultPlayerPrefsKeysValues loads
 * three of them from PlayerPrefs, where a missing key reads back as an empty string.
 */
using UnityEngine;

public class DefaultPlayerPrefsKeys : MonoBehaviour
{
	public DefaultPlayerPrefsKeys m_Instance;
	public int FTUEFirstPartCompleted;
	public int MusicOn;
	public int SfxSoundOn;
	public int NewUserFileCreated;
	public int UserHomeFavTeamsId;
	public int UserOnlyBatsFavTeamsId;
	public int IsGuest;
	public int GameVersion;
	public string LoginID=string.Empty;
	public string Password=string.Empty;
	public string IssueOnLastLogin=string.Empty;
	public string LoginEmail=string.Empty;
	public string SelectedMusic = string.Empty;
	public string SelectedMusicIndex = string.Empty;
	public string ShowGamePadControles = string.Empty;
	public string teamname = string.Empty;
	public int PlayerHasSwitchedInGameCamera;
	public int PlayerRatedTheApp;
	public string LoadDRMUIDData = string.Empty;
	public const string MultiplayerSelectedPlayerInventoryID = "";
	public string SelectedPlayerInventoryID = string.Empty;
	public string UpdatedOnUserDataLocal=string.Empty;
	public string UpdatedOnGameDataLocal=string.Empty;
	public string BackgroundPushPayLoad=string.Empty;
	/// <summary>
	/// The getter returns m_Instance, which is null until assigned. The setter ignores the given
	/// value and stores this component, so any assignment makes Instance point at the object it was
	/// set on.
	/// </summary>
	public DefaultPlayerPrefsKeys  Instance
	{
		get{
					return m_Instance;
		   }
		set{
					m_Instance=this;
		   }
	}

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

	public void SetAllDefaultPlayerPrefsKeysValues()
	{

	}

	public void GetAllDefaultPlayerPrefsKeysValues()
	{
		// PlayerPrefs matches keys exactly, so a key spelled differently at save time reads back
		// here as an empty string instead of failing.
		UpdatedOnUserDataLocal=PlayerPrefs.GetString("UpdatedOnUserDataLocal");
		UpdatedOnGameDataLocal=PlayerPrefs.GetString("UpdatedOnGameDataLocal");
		BackgroundPushPayLoad = PlayerPrefs.GetString("payload");
		string SelectedPlayerInventoryID = PlayerPrefs.GetString("Selected_Player_Inventory_ID_For_Multiplayer");
	}

}
