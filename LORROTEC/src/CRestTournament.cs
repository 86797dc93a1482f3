using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// This class controls the behaviour of popup seen after compleating the all users rest tournament
/// </summary>
public class CRestTournament : RI_UIPage
{
	#region Local Variables
	/// <summary>
	/// Set by the caller before showing the popup. When true, confirming also returns to the main
	/// menu.
	/// </summary>
	public bool FromResumePage;
	#endregion //Local Variables
	#region OverRidden Variables and Function

	/// <summary>
	/// Initialise Data
	/// </summary>
	public override void Init()
	{
		base.Init();
	}

	/// <summary>
	/// Called on current object destroyed
	/// </summary>
	public override void DeInit()
	{
		base.DeInit();
		// Cleared on teardown so the next showing starts with false unless the caller sets it
		// again.
		FromResumePage = false;        
	}
	#endregion //OverRidden Variables and Function
	#region Public Methods
	/// <summary>
	/// This click is for user confirming the tournament reset.
	/// </summary>
	public void ResetTournamentYesClick()
	{   
		// Coins and team strength are captured and reported before the tournament is restarted.
		Dictionary<string, string> eventArgDict = new Dictionary<string, string>();
		eventArgDict.Add("coins", CGameSettings.GetUserCurrency().ToString());
		eventArgDict.Add("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament.reset_yes", eventArgDict);
		GameFSM.MatchScoreManager.RestartTournament();
		if (FromResumePage)
		{
			// Leaves for the main menu before the popup is hidden and the fixture page is
			// refreshed.
			GameFSM.ChangeStateToMainMenu();        
		}
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RESET_TOUNAMENT_POPUP);
		// The fixture page must be a CFixturePage. Otherwise "as" yields null and the next call
		// throws.
		CFixturePage fixturePage = RI_UIManager.Instance.GetPagebyID(RI_UIPage.EUIPageId.FIXTURE_PAGE) as CFixturePage;
		fixturePage.OnResetTounamentCalled();
	}

	public void CancelClick()
	{
		// Cancel reports the same parameters as confirm but leaves the tournament untouched.
		Dictionary<string, string> eventArgDict = new Dictionary<string, string>();
		eventArgDict.Add("coins", CGameSettings.GetUserCurrency().ToString());
		eventArgDict.Add("team_strength", CGameSettings.TeamOverall.ToString());
		CNetworkManager.Instance.sendSwrveEventWithParams("action.tournament.reset_cancel", eventArgDict);  
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.RESET_TOUNAMENT_POPUP);
	}

	public void RetryToConnect()
	{

	}
	#endregion //Public Methods
}
