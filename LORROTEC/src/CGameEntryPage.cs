/*
 * Fills the two batsman cards on the game intro page with the current striker and non-striker. It
 * reads both from GameModuleHandler.BatsmanModuleHandler each time Init runs. Each card shows a
 * name, a portrait from GameFSM, a batting-hand line, a rounded level figure and an overseas plane
 * icon. Init reads both batsmen directly, so both must be assigned before the page's Init is
 * called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class is for game intro panel UI.
/// </summary>
public class CGameEntryPage : RI_UIPage
{
	#region Local variables
	#region STRIKER VARIABLES
	/// <summary>
	/// Striker card widgets, assigned in the Unity inspector; the non-striker set below mirrors
	/// them one for one.
	/// </summary>
	public Text Strikername;
	public Image StrikerImage;
	public Text StrikerBattingHand;
	public Text StrikerOverAll;
	public Image AirPlaneStrikerImage;
	#endregion
	#region NONSTRIKER VARIABLES
	public Text NonStrikername;
	public Image NonStrikerImage;
	public Text NonStrikerBattingHand;
	public Text NonStrikerOverAll;
	public Image AirPlaneNonStrikerImage;
	#endregion
	#endregion

	/// <summary>
	/// Initializes the Object
	/// </summary>
	public override void Init()
	{
		base.Init();

		Strikername.text = GameModuleHandler.BatsmanModuleHandler.Striker.IGPlayer.m_strPlayerName;
		StrikerImage.sprite = GameFSM.GetPlayerImageById(GameModuleHandler.BatsmanModuleHandler.Striker.IGPlayer.m_iID);
		// Any hand value other than emumRIGHT falls through to the left-hand text.
		if (GameModuleHandler.BatsmanModuleHandler.Striker.IGPlayer.PlayerModelDetail.BattingHand == BattingHand.emumRIGHT)
		{
			StrikerBattingHand.text = "Right Hand Batsman";
		} 
		else
		{
			StrikerBattingHand.text = "Left Hand Batsman";
		} 
		// The level is rounded with Mathf.RoundToInt, which sends halves to the even integer: 72.4
		// shows 72, 72.5 shows 72 and 73.5 shows 74.
		StrikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(GameModuleHandler.BatsmanModuleHandler.Striker.IGPlayer.m_iID)).ToString();
		// The plane icon is switched both on and off, so a reused page drops an icon left over
		// from an earlier overseas batsman.
		if (GameFSM.IsPlayerOverSeas(GameModuleHandler.BatsmanModuleHandler.Striker.IGPlayer.m_iID))
		{
			AirPlaneStrikerImage.gameObject.SetActive(true);
		}
		else
		{
			AirPlaneStrikerImage.gameObject.SetActive(false);        
		}
		// The non-striker card repeats the same steps with the same rules.
		NonStrikername.text = GameModuleHandler.BatsmanModuleHandler.NonStriker.IGPlayer.m_strPlayerName;
		NonStrikerImage.sprite = GameFSM.GetPlayerImageById(GameModuleHandler.BatsmanModuleHandler.NonStriker.IGPlayer.m_iID);
		if (GameModuleHandler.BatsmanModuleHandler.NonStriker.IGPlayer.PlayerModelDetail.BattingHand == BattingHand.emumRIGHT)
		{
			NonStrikerBattingHand.text = "Right Hand Batsman";
		} 
		else
		{
			NonStrikerBattingHand.text = "Left Hand Batsman";
		} 
		NonStrikerOverAll.text = Mathf.RoundToInt(CGameSettings.GetPlayerCurrentLevel(GameModuleHandler.BatsmanModuleHandler.NonStriker.IGPlayer.m_iID)).ToString();
		if (GameFSM.IsPlayerOverSeas(GameModuleHandler.BatsmanModuleHandler.NonStriker.IGPlayer.m_iID))
		{
			AirPlaneNonStrikerImage.gameObject.SetActive(true);
		}
		else
		{
			AirPlaneNonStrikerImage.gameObject.SetActive(false);        
		}
	}

	/// <summary>
	/// Called before first frame update
	/// </summary>
	void Start()
	{
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update()
	{
	}


}
