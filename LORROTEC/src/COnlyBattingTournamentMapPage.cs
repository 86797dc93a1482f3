/*
 * Shows the only-batting tournament as a map of country icons and starts the next match from it.
 * OnStart reads the saved "OnlyBattingLevel" from PlayerPrefs, hides the player's own team on the
 * home grid, labels and unlocks every level up to the saved one, and preselects the current level
 * through EnterMatch. EnterMatch stores the chosen icon's name, moves the selection marker onto
 * that icon and shows that team as the opponent. OnPlayButtonClicked maps the stored name to a
 * level, a target and an opponent id, saves them to PlayerPrefs and passes them to CGameFSM.
 * PlayerPrefs carries progress between visits, and EnterMatch must run before Play for any match
 * to start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class COnlyBattingTournamentMapPage : CUIPage {
	/// <summary>
	/// Ordered by tournament level, so the saved level is used directly as an index; each icon's
	/// name is also the sprite name under Resources "Country/" and must equal a case in
	/// OnPlayButtonClicked.
	/// </summary>
	public GameObject[] CountryIcons;
	/// <summary>
	/// Indexed by CGameFSM.Instance.UserOnlyBatsFavTeamsId, the player's chosen team.
	/// </summary>
	public GameObject[] HomeCountryIcons;
	/// <summary>
	/// Name of the player's home icon, set only in OnStart and only when HomeCountryIcons is
	/// assigned.
	/// </summary>
	string teamname;
	public UI2DSprite HomeTeamSprite, OppTeamSprite;
	/// <summary>
	/// Name of the icon last passed to EnterMatch; it stays null until then, and a null matches no
	/// case in OnPlayButtonClicked.
	/// </summary>
	private string mSelectedTeamStr;
	public UI2DSprite SelectedSprite;
	public GameObject ScrollContainer;
	static Dictionary<string, int> tb;

	public COnlyBattingTournamentMapPage()
	{
	}

	/// <summary>
	/// Runs the base setup first, then assigns the id this page is known by.
	/// </summary>
	public override void Initialize () {
		base.Initialize();
		
		m_PageId = EUIPageId.ONLY_BATTING_TOURNAMENT_MAP_PAGE;
	}
	

	protected override void OnStart()
	{
		base.OnStart();

		// Hides the player's own country on the home grid, keeps its name for the home sprite, and
		// asks the grid to relayout.
		if (HomeCountryIcons != null) {
			// The favourite team id must be a valid index into HomeCountryIcons, or this line
			// throws before any sprite is set.
			GameObject g = HomeCountryIcons[CGameFSM.Instance.UserOnlyBatsFavTeamsId];
			g.SetActive (false);
			teamname = g.name;
			// The grid is found through the icon's parents, so the icon must sit under a UIGrid or
			// this line throws.
			g.GetComponentInParent<UIGrid>().repositionNow=true;
		}
		HomeTeamSprite.sprite2D = Resources.Load<Sprite>("Country/" + teamname);
		// The saved level indexes CountryIcons, so it must stay below the array length; a missing
		// key means level 0.
		OppTeamSprite.sprite2D = Resources.Load<Sprite>("Country/" + CountryIcons[PlayerPrefs.GetInt("OnlyBattingLevel")].name);


					
		// Marks every level up to the saved one as played and unlocks it; only the current level
		// is entered as the next match.
		for (int i=0; i <= PlayerPrefs.GetInt("OnlyBattingLevel");i++) {
			// The loop runs saved level + 1 times; with level 3, icons 0 to 2 read "Played" and
			// icon 3 reads "Not Played" and becomes the selection.
			if (i==PlayerPrefs.GetInt("OnlyBattingLevel")) {
				UILabel HomeCountrystatus = CountryIcons [i].FindComponentsInChildren<UILabel> ("CurrentStatus");
				HomeCountrystatus.text = "Not Played";
				// Preselecting here lets Play start the current match without the player tapping
				// an icon first.
				EnterMatch(CountryIcons [i].transform);
				GameObject CountryLogo_DisabledSprite = CountryIcons[i].FindInChildren("Disabled");
				if(CountryLogo_DisabledSprite!=null){
					CountryLogo_DisabledSprite.SetActive (false);
				}
				
			} else {
				UILabel HomeCountrystatus = CountryIcons[i].FindComponentsInChildren<UILabel> ("CurrentStatus");
				HomeCountrystatus.text= "Played";	
				GameObject CountryLogo_DisabledSprite = CountryIcons[i].FindInChildren("Disabled");
				if(CountryLogo_DisabledSprite!=null){
					CountryLogo_DisabledSprite.SetActive (false);
				}
			}

			// Moves the scroll bar to the current level as a share of 14; level 7 gives 0.5.
			float per = (float)i/14;
			// This value is written on every pass and only the last write stays, so the bar ends
			// at saved level / 14.
			ScrollContainer.GetComponent<UIScrollBar>().value = per;
		}

		// If the next opponent is the player's own team, skips ahead one level, except at the last
		// level, SouthAfrica; the map is already drawn, so the change shows on the next visit.
		if (teamname == CountryIcons[PlayerPrefs.GetInt ("OnlyBattingLevel")].name && teamname!="SouthAfrica") { 
		
			// Only the stored level changes here; teamname, the labels and the selection still
			// point at the skipped level until OnStart runs again.
			int CurrentPos = PlayerPrefs.GetInt ("OnlyBattingLevel");
			PlayerPrefs.SetInt ("OnlyBattingLevel", CurrentPos + 1);
		}
	}

	public void OnBackButtonClicked()
	{
		// The back action is handed to the game state machine's quick-match back handler.
		GameFSM.QuickMatcheBackButtonPressed();
	}

	/// <summary>
	/// Clears the Disabled overlay on every icon from level 0 to the saved level, the same
	/// unlocking OnStart does but without labels, scrolling or selection.
	/// </summary>
	public void CheckforUnlock(){

		// Any lookup failure, such as a level past the array or a missing Disabled child, ends the
		// loop quietly.
		try {
			for (int i = 0; i <= PlayerPrefs.GetInt("OnlyBattingLevel"); i++) {

				// Null entries in CountryIcons are skipped rather than ending the loop.
				if(CountryIcons[i]!= null) {
					CountryIcons[i].FindInChildren("Disabled").SetActive (false);
				}
			}		
		} catch (Exception) {
		}
	}
	/// <summary>
	/// Acts on the team stored by EnterMatch.
	/// </summary>
	public void OnPlayButtonClicked(){

		// Matched on the GameObject name set by EnterMatch, so the cases must equal the icon names
		// exactly, capitals included; an unmatched name does nothing.
		switch (mSelectedTeamStr) {
		case "India":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.India_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.INDIA_TARGET);
			// Each case uses its own opponent id from 1 to 14, and that id is both saved and
			// passed to the state machine.
			PlayerPrefs.SetInt("rmobOppTeamId",1);
			// Each case saves level, target, opponent id and 5 overs, then passes the same values
			// to the state machine and starts batting.
			PlayerPrefs.SetInt("rmobOvers",5);
			
			// Arguments go in the order level, target, player team id, opponent id, overs; here
			// the player's team id is read from the "UserOnlyBatsFavTeamsId" key, while OnStart
			// reads CGameFSM.Instance.UserOnlyBatsFavTeamsId.
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.India_Level,COnlyBatsCountrySettings.INDIA_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),1, 5);
			
			// In every case this call comes after OnlyBattingPlayClicked, so the match values are
			// already handed over when batting starts.
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();				
			break;
		case "SriLanka":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Shrilanka_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.SHRILANKA_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",6);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Shrilanka_Level,COnlyBatsCountrySettings.SHRILANKA_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),6, 5);

			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
				        
			break;
		case "Australia":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Australia_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.AUSTRALIA_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",5);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Australia_Level,COnlyBatsCountrySettings.AUSTRALIA_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),5, 5);
	
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
				
			break;
		case "NewZealand":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Newzealand_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.NEWZEALAND_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",3);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Newzealand_Level,COnlyBatsCountrySettings.NEWZEALAND_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),3, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		case "SouthAfrica":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.SouthAfrica_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.SOUTHAFRICA_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",10);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.SouthAfrica_Level,COnlyBatsCountrySettings.SOUTHAFRICA_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),10, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		// "BanglaDesh" is matched with exactly this casing.
		case "BanglaDesh":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Bangladesh_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.BANGLADESH_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",7);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Bangladesh_Level,COnlyBatsCountrySettings.BANGLADESH_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),7, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		case "Pakistan":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Pakistan_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.PAKISTAN_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",2);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Pakistan_Level,COnlyBatsCountrySettings.PAKISTAN_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),2, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		// "ZIMBABWE" and "ENGLAND" are all capitals, unlike the other cases, so their icons must
		// be named the same way.
		case "ZIMBABWE":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Zimbabwe_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.ZIMBABWE_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",8);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Zimbabwe_Level,COnlyBatsCountrySettings.ZIMBABWE_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),8, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		case "WestIndies":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.WestIndies_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.WESTINDIES_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",11);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.WestIndies_Level,COnlyBatsCountrySettings.WESTINDIES_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),11, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		case "UAE":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Uae_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.UAE_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",13);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Uae_Level,COnlyBatsCountrySettings.UAE_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),13, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		case "Scotland":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Scotland_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.SCOTLAND_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",14);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Scotland_Level,COnlyBatsCountrySettings.SCOTLAND_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),14, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		case "Ireland":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Ireland_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.IRELAND_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",9);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Ireland_Level,COnlyBatsCountrySettings.IRELAND_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),9, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		case "Afghanistan":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.Afghanistan_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.AFGHANISTAN_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",12);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.Afghanistan_Level,COnlyBatsCountrySettings.AFGHANISTAN_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),12, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		case "ENGLAND":
			PlayerPrefs.SetInt("rmobTeamLevel",COnlyBatsCountrySettings.England_Level);
			PlayerPrefs.SetInt("rmobTeamTarget",COnlyBatsCountrySettings.ENGLAND_TARGET);
			PlayerPrefs.SetInt("rmobOppTeamId",4);
			PlayerPrefs.SetInt("rmobOvers",5);
			CGameFSM.Instance.OnlyBattingPlayClicked(COnlyBatsCountrySettings.England_Level,COnlyBatsCountrySettings.ENGLAND_TARGET,PlayerPrefs.GetInt("UserOnlyBatsFavTeamsId"),4, 5);
			
			CGameFSM.Instance.TossPlayerSelectedBattingCallback();
			break;
		}
	}
	
	public void EnterMatch(Transform TeamId){
		// The name is stored for OnPlayButtonClicked and also used as the sprite name below.
		mSelectedTeamStr = TeamId.name;

		// Moves the selection marker onto the chosen icon, keeping its x and z and setting y to 0.
		SelectedSprite.transform.SetParent (TeamId);
		// SetParent with one argument keeps the world position, so the x and z kept here are the
		// marker's former spot expressed in the new icon's local space; only the height snaps to
		// the icon.
		SelectedSprite.transform.localPosition = new Vector3 (SelectedSprite.transform.localPosition.x, 0, SelectedSprite.transform.localPosition.z);

		// Uses the same "Country/" path as OnStart, so selecting a team also replaces the opponent
		// sprite OnStart set from the saved level.
		OppTeamSprite.sprite2D =Resources.Load<Sprite>("Country/" + TeamId.name);
	}
}
