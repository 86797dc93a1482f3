/*
 * Holds inspector-editable default values for the current league and copies them to and from a
 * CCurrentLeagueInformation. setDefaultData reads every field from a given object, and
 * setStoreTabData writes them back. The two previous-leaderboard strings are static on
 * CCurrentLeagueInformation, so they move between this component and state shared by every
 * instance of that class.
 */
using UnityEngine;
using System;

public class DefaultCurrentLeagueInformation : MonoBehaviour 
{
	public int m_iVersion;
	public MasterBase.EMasterType m_masterType=MasterBase.EMasterType.Abusive;
	public string m_endTime;
	public string m_previousLeaderboard;
	/// <summary>
	/// Keeps this initializer only until setDefaultData overwrites it from the static of the same
	/// name.
	/// </summary>
	public string m_previousLeaderboardDeafuleValue="NoLeague";
	public string m_leagueLeaderboard;
	public bool isShowTimer;
	public string nextLeagueTime=string.Empty;
	public long nextLeagueTimeSpan;
	public string mTournamentID;
	public void setDefaultData(CCurrentLeagueInformation sdata)
	{
		m_iVersion = sdata.Version;
		m_masterType = sdata.MasterType;
		m_endTime = sdata.m_endTime;
		m_previousLeaderboard = CCurrentLeagueInformation.m_previousLeaderboard;
		m_previousLeaderboardDeafuleValue = CCurrentLeagueInformation.m_previousLeaderboardDeafuleValue;
		m_leagueLeaderboard = sdata.m_leagueLeaderboard;
		isShowTimer = sdata.isShowTimer;
		nextLeagueTime = sdata.nextLeagueTime;
		nextLeagueTimeSpan = sdata.nextLeagueTimeSpan;

		mTournamentID =sdata.mTournamentID;
	}

	public void setStoreTabData(ref CCurrentLeagueInformation sdata)
	{
		sdata.m_iVersion = m_iVersion;
		sdata.MasterType = m_masterType;
		sdata.m_endTime = m_endTime;
		sdata.m_leagueLeaderboard = m_leagueLeaderboard;
		// Writes the statics, so every CCurrentLeagueInformation sees these two values, not only
		// sdata.
		CCurrentLeagueInformation.m_previousLeaderboard = m_previousLeaderboard;
		CCurrentLeagueInformation.m_previousLeaderboardDeafuleValue = m_previousLeaderboardDeafuleValue;
		sdata.isShowTimer = isShowTimer;
		sdata.nextLeagueTime = nextLeagueTime;
		sdata.nextLeagueTimeSpan = nextLeagueTimeSpan;
		sdata.mTournamentID = mTournamentID;
	}
}
