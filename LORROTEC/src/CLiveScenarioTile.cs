/*
 * Serializable live scenario tile record: a match ID, scenario timing kept as strings, team IDs
 * defaulting to 2 and 3, and an icon address.
 */
using UnityEngine;

[System.Serializable]
public class CLiveScenarioTile
{

	public int matchID;
	public string currentTime;
	public string scenarioTileStartTime;
	public string scenarioStartTime;
	public string scenarioEndTime;
	public string msgEndDate;
	public string scenarioMatchDate;
	
	public int playerTeam = 2;
	public int opponentTeam = 3;
	
	// Team ID Start Date End Date

	public string scenarioIconURL = "https://files.example/tiles/scenario_tile.jpg";
	// Match Tile

	public CLiveScenarioTile()
	{
		
	}
}
