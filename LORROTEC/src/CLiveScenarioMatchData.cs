/*
 * Holds one live scenario's per-over JSON strings and turns them into match snapshots. SetData
 * walks overs 1 to totalOvers, picks the field and display title for each over, and parses it as
 * match data. It keeps each result that parses, attaching its over name, title and source JSON and
 * building its innings player data.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CLiveScenarioMatchData
{
	//ID
	public int matchID;
	/// <summary>
	/// totalOvers bounds SetData's loop. Values above 42 build names that match no case, which
	/// leaves that over's JSON empty.
	/// </summary>
	public int totalOvers;
	
	//JSON
	//42 overs -> 40 overs + 2 super overs
	public string overs_1;
	public string overs_2;
	public string overs_3;
	public string overs_4;
	public string overs_5;
	public string overs_6;
	public string overs_7;
	public string overs_8;
	public string overs_9;
	public string overs_10;
	public string overs_11;
	public string overs_12;
	public string overs_13;
	public string overs_14;
	public string overs_15;
	public string overs_16;
	public string overs_17;
	public string overs_18;
	public string overs_19;
	public string overs_20;

	public string overs_21;
	public string overs_22;
	public string overs_23;
	public string overs_24;
	public string overs_25;
	public string overs_26;
	public string overs_27;
	public string overs_28;
	public string overs_29;
	public string overs_30;

	public string overs_31;
	public string overs_32;
	public string overs_33;
	public string overs_34;
	public string overs_35;
	public string overs_36;
	public string overs_37;
	public string overs_38;
	public string overs_39;
	public string overs_40;

	public string overs_41; // first super over
	public string overs_42; // second super over

	public int lastOver;

	public List<CIPLMatchData> m_lstOfMatchData;

	public CLiveScenarioMatchData()
	{
		
	}
	public void setDataFromJson(string text)
	{
	}


	public void ConvertOverData()
	{
		foreach (CIPLMatchData matchData in m_lstOfMatchData)
		{
		}
	}


	public void SetData()
	{
		// The list is rebuilt on each SetData call, so entries from an earlier call are discarded.
		m_lstOfMatchData = new List<CIPLMatchData>();
		for(int i=1 ; i<= totalOvers ; i++)
		 {
			CIPLMatchData matchData = new CIPLMatchData();
			
			// Over numbers start at 1 to match the field names: i = 3 builds overs_3, which
			// selects the overs_3 field with the title 3rd Over.
			string overNumber = "overs_"+i;
			string overTitle = string.Empty;
			string JsonData = string.Empty;

			// Titles for overs 21 to 40 repeat those of overs 1 to 20, so overs_25 is titled 5th
			// Over; only overs 41 and 42 get super-over titles.
			switch(overNumber)
			{
			case "overs_1":
				overTitle = "1st Over";
				JsonData = overs_1;
				break;
			case "overs_2":
				overTitle = "2nd Over";
				JsonData = overs_2;
				break;
			case "overs_3":
				overTitle = "3rd Over";
				JsonData = overs_3;
				break;
			case "overs_4":
				overTitle = "4th Over";
				JsonData =  overs_4;
				break;
			case "overs_5":
				overTitle = "5th Over";
				JsonData = overs_5;
				break;
			case "overs_6":
				overTitle = "6th Over";
				JsonData = overs_6;	
				break;
			case "overs_7":
				overTitle = "7th Over";
				JsonData =  overs_7;
				break;
			case "overs_8":
				overTitle = "8th Over";
				JsonData = overs_8;		
				break;
			case "overs_9":
				overTitle = "9th Over";
				JsonData = overs_9;
				break;
			case "overs_10":
				overTitle = "10th Over";
				JsonData = overs_10;
				break;
			case "overs_11":
				overTitle = "11th Over";
				JsonData = overs_11;
				break;
			case "overs_12":
				overTitle = "12th Over";
				JsonData = overs_12;
				break;
			case "overs_13":
				overTitle = "13th Over";
				JsonData = overs_13;
				break;
			case "overs_14":
				overTitle = "14th Over";
				JsonData = overs_14;
				break;
			case "overs_15":
				overTitle = "15th Over";
				JsonData = overs_15;
				break;
			case "overs_16":
				overTitle = "16th Over";
				JsonData = overs_16;
				break;
			case "overs_17":
				overTitle = "17th Over";
				JsonData = overs_17;
				break;
			case "overs_18":
				overTitle = "18th Over";
				JsonData = overs_18;
				break;
			case "overs_19":
				overTitle = "19th Over";
				JsonData = overs_19;
				break;
			case "overs_20":
				overTitle = "20th Over";
				JsonData = overs_20;
				break;
			case "overs_21":
				overTitle = "1st Over";
				JsonData = overs_21;
				break;
			case "overs_22":
				overTitle = "2nd Over";
				JsonData = overs_22;
				break;
			case "overs_23":
				overTitle = "3rd Over";
				JsonData = overs_23;
				break;
			case "overs_24":
				overTitle = "4th Over";
				JsonData =  overs_24;
				break;
			case "overs_25":
				overTitle = "5th Over";
				JsonData = overs_25;
				break;
			case "overs_26":
				overTitle = "6th Over";
				JsonData = overs_26;	
				break;
			case "overs_27":
				overTitle = "7th Over";
				JsonData =  overs_27;
				break;
			case "overs_28":
				overTitle = "8th Over";
				JsonData = overs_28;		
				break;
			case "overs_29":
				overTitle = "9th Over";
				JsonData = overs_29;
				break;
			case "overs_30":
				overTitle = "10th Over";
				JsonData = overs_30;
				break;
			case "overs_31":
				overTitle = "11th Over";
				JsonData = overs_31;
				break;
			case "overs_32":
				overTitle = "12th Over";
				JsonData = overs_32;
				break;
			case "overs_33":
				overTitle = "13th Over";
				JsonData = overs_33;
				break;
			case "overs_34":
				overTitle = "14th Over";
				JsonData = overs_34;
				break;
			case "overs_35":
				overTitle = "15th Over";
				JsonData = overs_35;
				break;
			case "overs_36":
				overTitle = "16th Over";
				JsonData = overs_36;
				break;
			case "overs_37":
				overTitle = "17th Over";
				JsonData = overs_37;
				break;
			case "overs_38":
				overTitle = "18th Over";
				JsonData = overs_38;
				break;
			case "overs_39":
				overTitle = "19th Over";
				JsonData = overs_39;
				break;
			case "overs_40":
				overTitle = "20th Over";
				JsonData = overs_40;
				break;
			case "overs_41":
					overTitle = "1st - Super Over";
				JsonData = overs_41;
				break;
			case "overs_42":
				overTitle = "2nd - Super Over";
				JsonData = overs_42;
				break;
			}

			matchData = JsonUtility.FromJson<CIPLMatchData>(JsonData);
			
			// Only a non-null parse result is kept, so the list can be shorter than totalOvers,
			// and an entry's position need not be its over number minus one.
			if(matchData != null)
			{
				// The over name, title and JSON are private in CIPLMatchData and are not read from
				// the JSON, so they are set here after parsing.
				matchData.overNumber = overNumber;
				matchData.OverTitle = overTitle;
				matchData.JsonData = JsonData;
				// Only player data is built for each innings here; unlike LoadData, no innings
				// Init or batsman and bowler setup runs, and no game settings are changed.
				matchData.FirstInningData.AddBattingPlayerData ();
				matchData.FirstInningData.AddBowlingPlayerData ();
				matchData.SecondInningData.AddBattingPlayerData ();
				matchData.SecondInningData.AddBowlingPlayerData ();
				m_lstOfMatchData.Add(matchData);
			}
		}
	}
}
