/*
 * Tracks league timing for multiplayer and which league's reward is still to be claimed. The JSON
 * constructor scans the server's league list. It picks the first league whose window covers the
 * current time or, if none does, the earliest upcoming start as a Unix-seconds countdown, and it
 * sets the shared CGameSettings.isAnyLeagueRunning flag. The static m_previousLeaderboard holds
 * the leaderboard awaiting reward, with "NoLeague" meaning none; AssignReward,
 * checkForRewardedLeague and ReAssignLeguePrefeb read or replace it, and
 * AssignLeaderboardNameForReward stores it Base64-encoded and starts a server sync. Loading goes
 * through the MasterBase Load and LoadCallBack helpers on the lazily created static instance, and
 * PostLoadData then hands control back to CGameFSM.
 */
using System;
using UnityEngine;

#region CCurrentLeagueInformation

[Serializable]
public class CCurrentLeagueInformation : MasterBase
{
	protected MasterBase.EMasterType m_masterType = EMasterType.LeagueDetails;
	
	public string m_endTime;
	public static string m_previousLeaderboard;

    /// <summary>
    /// Sentinel stored in m_previousLeaderboard when no league is waiting to be rewarded; the
    /// reward checks compare against it by exact string equality.
    /// </summary>
    public static string m_previousLeaderboardDeafuleValue = "NoLeague";
    public string m_leagueLeaderboard;
    public bool isShowTimer;
    /// <summary>
    /// Seconds since the Unix epoch (UTC) of the next league start; it stays 0 when a league is
    /// running or none is upcoming.
    /// </summary>
    public long nextLeagueTimeSpan;
    public string nextLeagueTime=string.Empty;
	public string mTournamentID;
	private string previousLeagueEndTime =string.Empty;

    public static string M_previousLeaderboard
    {
        get { return m_previousLeaderboard; }
        set { m_previousLeaderboard = value; }
    }
    public string MTournamentID
    {
        get { return mTournamentID;}
    }

    public long NextLeagueTimeSpan
    {
        get { return nextLeagueTimeSpan;}
    }

    public bool IsShowTimer
    {
        get { return isShowTimer; }
    }

    public string M_leagueLeaderboard
    {
        get { return m_leagueLeaderboard; }
    }

    public string M_endTime
    {
        get { return m_endTime; }
    }
    

	public CCurrentLeagueInformation()
	{
		m_masterType = MasterBase.EMasterType.LeagueDetails;
		m_iVersion = -1;
	}
	
	public CCurrentLeagueInformation(JSON a_objJSON)
	{
        // When offline the constructor returns before setting anything, so the leaderboard stays
        // null, isShowTimer stays false and isAnyLeagueRunning keeps whatever value it already
        // had.
        if (!Singleton<NetworkManager>.Instance.IsOnline)
            return;
		m_iVersion = -1;
        m_masterType = MasterBase.EMasterType.LeagueDetails;

        // bool.Parse accepts only "true" or "false" (case ignored) and throws FormatException for
        // anything else.
        isShowTimer = bool.Parse((string)a_objJSON["isShowNextLeagueTime"]);

        JSON leaugue = a_objJSON["League"];

        nextLeagueTimeSpan = 0;
        nextLeagueTime = string.Empty;
        CGameSettings.isAnyLeagueRunning = false;
        for(int i=0; i < leaugue.Count; i++)
        {
            JSON item = leaugue[i];
            string leaugueId = (string)item["leagueId"];
            string startTime = (string)item["startTime"];
            string endTime =  (string)item["endTime"];
            string leaderboardName = (string)item["leaderboardname"];

            // The first league whose UTC window CGameTimer.TimeBetween accepts wins, and the break
            // means any later league in the list is not looked at.
            if (MBSingleton<CGameTimer>.Instance.TimeBetween(DateTime.Parse(startTime).ToUniversalTime(), DateTime.Parse(endTime).ToUniversalTime()))
            {                
                mTournamentID = leaugueId;
                m_endTime = endTime;
                m_leagueLeaderboard = leaderboardName;
                CGameSettings.isAnyLeagueRunning = true;
                break;
            }
            else
            {
                // Only leagues that have not started yet, judged against the local clock, compete
                // for the countdown; leagues that have already ended are skipped.
                if (DateTime.Now < DateTime.Parse(startTime))
                {
                    if (nextLeagueTime.Equals(string.Empty))
                        nextLeagueTime = (string)item["startTime"];
                    // Keeps the earliest upcoming start. For example, upcoming starts of 12:00 and
                    // then 09:00: the first sets 12:00, and the second passes 09:00 <= 12:00 and
                    // replaces it.
                    if (DateTime.Parse(startTime) <= DateTime.Parse(nextLeagueTime))
                        nextLeagueTime = (string)item["startTime"];
                }
            }
        }

        // The countdown is only worked out when no league is running. isAnyLeagueRunning is a
        // shared setting that this constructor clears before the scan and sets when a running
        // league is found.
        if (!CGameSettings.isAnyLeagueRunning)
        {
            if (nextLeagueTime != string.Empty)
            {
                var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // Converts the start to Unix seconds; a start of 1970-01-02 00:00 UTC gives 86400.
                nextLeagueTimeSpan = (long)(DateTime.Parse(nextLeagueTime).ToUniversalTime() - epoch).TotalSeconds;
            }
        }
        else
            nextLeagueTime = string.Empty;
	}
    
    public void checkForRewardedLeague()
    {
        // Acts only when nothing is pending ("NoLeague") and a current leaderboard is known. The
        // running league is then recorded so that its reward can be claimed after it ends.
        if (CCurrentLeagueInformation.m_previousLeaderboard.IsNotNullOrEmpty() && 
            CCurrentLeagueInformation.m_previousLeaderboard.Equals(CCurrentLeagueInformation.m_previousLeaderboardDeafuleValue) && 
            m_leagueLeaderboard.IsNotNullOrEmpty())
        {
            AssignLeaderboardNameForReward(m_leagueLeaderboard);
        }
    }

    /// <summary>
    /// this function assigns the reward to be claimed for multiplayer league
    /// </summary>
    public void AssignReward()
    {
        // Guests get no reward bookkeeping at all.
        if (!Singleton<UserManager>.Instance.IsLoggedin)
            return;
        if (CCurrentLeagueInformation.m_previousLeaderboard.IsNotNullOrEmpty())
        {
            // With no league running, any stored leaderboard other than the sentinel is a finished
            // league, so it is marked pending and passed to the leaderboard for its last-league
            // records.
            if (!CGameSettings.isAnyLeagueRunning)
            {
                if (!CCurrentLeagueInformation.m_previousLeaderboard.Equals(CCurrentLeagueInformation.m_previousLeaderboardDeafuleValue))
                {
                    CGameSettings.isAnyLeagueRewardPending = true;
                    MBSingleton<CMultiplayerLeaderboard>.Instance.SetLastLeagueName(CCurrentLeagueInformation.m_previousLeaderboard);
                }
            }
            else if (!CCurrentLeagueInformation.m_previousLeaderboard.Equals(CCurrentLeagueInformation.m_previousLeaderboardDeafuleValue) &&
                     CCurrentLeagueInformation.Instance.m_leagueLeaderboard != null &&
                     !CCurrentLeagueInformation.m_previousLeaderboard.Equals(CCurrentLeagueInformation.Instance.m_leagueLeaderboard))
            {
                // While a league runs, a reward is pending only if the stored name is neither the
                // sentinel nor the running league's leaderboard, which means it belongs to an
                // earlier league.
                CGameSettings.isAnyLeagueRewardPending = true;
                MBSingleton<CMultiplayerLeaderboard>.Instance.SetLastLeagueName(CCurrentLeagueInformation.m_previousLeaderboard);
            }
        }
    }

    public void ReAssignLeguePrefeb()
    {
        // Clears the pending flag, then stores either the running league (to be rewarded once it
        // ends) or the sentinel.
        CGameSettings.isAnyLeagueRewardPending = false;
        if (CGameSettings.isAnyLeagueRunning)
        {
            AssignLeaderboardNameForReward(m_leagueLeaderboard);
        }
        else
        {
            AssignLeaderboardNameForReward(m_previousLeaderboardDeafuleValue);
        }
    }

    
    public void AssignLeaderboardNameForReward(string rewardableLeague)
    {

        // The static must be set first because the next line encodes the static, not the
        // parameter.
        CCurrentLeagueInformation.m_previousLeaderboard = rewardableLeague;
        PlayerPrefs.SetString("NonRewardedLeague", getEncodedString(m_previousLeaderboard));
        // After saving locally, the change is recorded in the game collection and a sync of the
        // user data read from StorageManager is started.
        Singleton<StorageManager>.Instance.UpdateGameCollection(LoadUpdateNetworkCall.UpdateMultiplayerRewardLeague,true);
        Singleton<StorageManager>.Instance.StartSyncToServer(Singleton<StorageManager>.Instance.ReadFromUserData());
    }

    // Initialzer for copy constructor type
    public CCurrentLeagueInformation ConstructorMethod_JSON(JSON a_objJSON)
	{
		// Factory passed to Load and LoadCallBack so they can build an instance from the JSON.
		return new CCurrentLeagueInformation(a_objJSON);
	}
	#region Static Members
	//-----------------------------------------------------------------
	// LoadData()
	//-----------------------------------------------------------------
	[System.NonSerialized]
	public static CCurrentLeagueInformation m_objCCurrentLeagueInformation;
	public static CCurrentLeagueInformation Instance
	{
		get
		{
			// Created on first use with the parameterless constructor (version -1, no league data)
			// until loading replaces it through the ref field.
			if(m_objCCurrentLeagueInformation == null)
			{
				m_objCCurrentLeagueInformation = new CCurrentLeagueInformation();
			}
			return m_objCCurrentLeagueInformation;
		}
	}

	//-----------------------------------------------------------------
	// Resource Name
	//-----------------------------------------------------------------
	protected override string ResourceName{get{return "LeagueDetails";}}

	//-----------------------------------------------------------------
	// Load the league data
	//-----------------------------------------------------------------
	protected override void LoadFromServer()
	{
        Singleton<StorageManager>.Instance.LoadLeagueData(NetworkCall.LoadLeagueData, "LeagueDetails");
	}
	
	/// <summary>
	/// LoadCallBack gets the static field by ref together with the JSON factory.
	/// </summary>
	public override void LoadDataCallBack(string a_strData){this.LoadCallBack<CCurrentLeagueInformation> (   a_strData, ref m_objCCurrentLeagueInformation, ConstructorMethod_JSON);}
	
	//-----------------------------------------------------------------
	// Time to load the data
	//-----------------------------------------------------------------
	public override void LoadData(){this.Load<CCurrentLeagueInformation>( ref m_objCCurrentLeagueInformation, VersionData.Instance.LeagueDataVersion, ConstructorMethod_JSON);}
	#endregion
	protected override void PostLoadData()
	{
        // The leaderboard is initialized only when online, but the FSM is always told that this
        // master has finished loading.
        if (Singleton<NetworkManager>.Instance.IsOnline)
        {
			    MBSingleton<CMultiplayerLeaderboard>.Instance.Initialize();
        }
		CGameFSM.Instance.LoadMaster_PostLoad ( m_masterType);
	}
	#region Encoding Decoding stuffs
	
	/// <summary>
	/// Returns true only if decoding succeeds, the string ends with '=' and its trimmed length is a
	/// multiple of 4. A valid four-character string ending in "==" passes; a valid unpadded string
	/// such as "QUJD" returns false.
	/// </summary>
	public bool IsBase64Encoded(String value)
	{
		 if (string.IsNullOrEmpty(value))
		 {
			return false;
		 }
	 
		 try
		 {
			 // If no exception is caught, then it is possibly a base64 encoded string
			 byte[] data = Convert.FromBase64String(value);
			 // Check that the string is properly padded to the correct length
			 if (value.EndsWith("="))
			 {
				// The trim happens after decoding, so surrounding whitespace does not count in the
				// length check.
				value = value.Trim();
				int mod4 = value.Length % 4;
				if (mod4 != 0)
				{
					return false;
				}
				return true;
			 }
			 else
			 {
				return false;
			 }
		 }
		 catch (System.FormatException)
		 {
			 // If exception is caught, then it is not a base64 encoded string
			 return false;
		 }
	 }
	 
	 public string getDecodedString(string str)
	{
		// Convert.FromBase64String throws FormatException on input that is not Base64.
		var encoded = Convert.FromBase64String(str);
		string decoded = System.Text.Encoding.ASCII.GetString(encoded);
		return decoded;
	}

	public string getEncodedString(string encodingInt)
	{
		// ASCII encoding turns characters outside ASCII into '?', so they do not survive a decode.
		byte[] toEncodeAsBytes = System.Text.ASCIIEncoding.ASCII.GetBytes(encodingInt);
		string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
		return returnValue;
	}
	#endregion
}

#endregion
