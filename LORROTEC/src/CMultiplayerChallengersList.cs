/*
 * Loads the multiplayer challengers list as a MasterBase master. LoadData branches on login: a
 * logged-in user triggers a server request for challengers keyed by user name, while a guest, or
 * the no-user path, goes straight to LoadChallangresList. That method tells CMultiplayerPage the
 * challengers data is ready. The static Instance is created lazily and is shared by every caller.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

#region CMultiplayerChallengersList

//-----------------------------------------------------------------
// CMultiplayerChallengersList CLASS ----------- START
//-----------------------------------------------------------------
public class CMultiplayerChallengersList : MasterBase
{
	protected MasterBase.EMasterType m_masterType = EMasterType.challengersList;
	
    public List<CChallengersInfo> m_ListOfStrips;

	public List<CChallengersInfo> M_ListOfStrips
	{
		get {return m_ListOfStrips;}
	}
	//-----------------------------------------------------------------
	// Constructor
	//-----------------------------------------------------------------
	public CMultiplayerChallengersList()
	{
		m_masterType = MasterBase.EMasterType.challengersList;
		// A version of -1 marks the instance as not yet loaded from versioned data.
		m_iVersion = -1;
	}
	
	//-----------------------------------------------------------------
	// Constructor JSON
	//-----------------------------------------------------------------
	public CMultiplayerChallengersList(JSON a_objJSON)
	{
		// The JSON constructor sets only the master type and leaves m_iVersion at its default.
		m_masterType = MasterBase.EMasterType.challengersList;
	}
	
	//-----------------------------------------------------------------
	// Initialzer for copy constructor type
	//-----------------------------------------------------------------
	public CMultiplayerChallengersList ConstructorMethod_JSON(JSON a_objJSON)
	{
		return new CMultiplayerChallengersList(a_objJSON);
	}
	
	#region Static Members
	//-----------------------------------------------------------------
	// LoadData()
	//-----------------------------------------------------------------
	[System.NonSerialized]
	private static CMultiplayerChallengersList m_objCChallangersList;
	public static CMultiplayerChallengersList Instance
	{
		get
		{
			// Lazily creates the shared instance with the parameterless constructor on first
			// access.
			if(m_objCChallangersList == null)
			{
				m_objCChallangersList = new CMultiplayerChallengersList();
			}
			return m_objCChallangersList;
		}
	}
	
	//-----------------------------------------------------------------
	// Resource Name
	//-----------------------------------------------------------------
	protected override string ResourceName{get{return "challengersList";}}
	
	//-----------------------------------------------------------------
	// Load the challengers list data
	//-----------------------------------------------------------------
	protected override void LoadFromServer()
	{
        // The request sends the literal field name "userID" together with the logged-in user's
        // name as its value.
        Singleton<StorageManager>.Instance.LoadChallengersData(NetworkCall.LoadChallengersData,"userID",Singleton<UserManager>.Instance.UserName);
	}
	
	public override void LoadDataCallBack(string a_strData){}
	
	//-----------------------------------------------------------------
	// Time to load the data
	//-----------------------------------------------------------------
	public override void LoadData() {
        // Only a logged-in user triggers a server request; otherwise the page is told at once that
        // loading is complete, so the multiplayer screen can continue without server data.
        if (Singleton<UserManager>.Instance.IsLoggedin)
            LoadFromServer();
        else
        {
            LoadChallangresList();
        }
	}
	#endregion

    public void LoadChallangresList()
    {
        CMultiplayerPage.Instance.LoadChallangersDataSuccessfully();
    }

    /// <summary>
    /// Treats "no user found" the same as a finished load, so the page moves on.
    /// </summary>
    public void LoadNextDataOnNoUserFound()
    {
        LoadChallangresList();
    }

    //-----------------------------------------------------------------
    // Post Load Data 
    //-----------------------------------------------------------------
    protected override void PostLoadData ()
    {
	}
}
//-----------------------------------------------------------------
// CMultiplayerChallengersList CLASS ----------- END
//-----------------------------------------------------------------
#endregion
