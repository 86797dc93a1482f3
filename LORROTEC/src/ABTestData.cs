/*
 * Keeps the signed-in user's A/B test variant settings as a master table that is cached on disk
 * and filled from storage. LoadData first restores the cached singleton, then compares the cached
 * test name with VersionData's active tests string. A match finishes at once; otherwise
 * GetABTestData either clears the settings or asks StorageManager for the user's AB data. That
 * reply is parsed by LoadDataCallBack(string), which asks ABTestManager to assign a variant when
 * none is stored for the test, and the three-argument overload stores an assigned variant and
 * replays it through the string callback. Each completed path ends in PostLoadData, which reports
 * the master type to CGameFSM.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
internal class ABTestData : MasterBase
{
	[NonSerialized]
	public static ABTestData m_objABTestData;

	protected MasterBase.EMasterType m_masterType = MasterBase.EMasterType.ABTest;

	/// <summary>
	/// Saved with the cached object and compared with VersionData.ActiveABTests in LoadData to
	/// decide whether a fresh request is needed.
	/// </summary>
	private string m_strCurrentRunningTest = string.Empty;

	/// <summary>
	/// Not saved, so it is false after every load from disk; only LoadData sets it true, and only
	/// when the cached test matches.
	/// </summary>
	[NonSerialized]
	private bool m_bABTestCheckComplete;

	/// <summary>
	/// Variant details keyed by variable name; may be null, which ABTestInfo hides behind an empty
	/// dictionary.
	/// </summary>
	private Dictionary<string, object> m_dicABTestInfo;

	protected override string ResourceName
	{
		get
		{
			return "ABTestData";
		}
	}

	public override void LoadData()
	{
		DebugUtils.Log("CurrentMaster: " + ResourceName, 0, DebugCategory.ALL);
		// Login is required because later steps read the user's name and new-user state.
		DebugUtils.Assert(Singleton<UserManager>.Instance.IsLoggedin, "Trying to Intiatialize ABTestData without login");
		
		if(SerializedSave.FileExist(ResourceName))
		{
			// Load takes the static field by ref, so it can replace the singleton that Instance
			// returns below.
			SerializedSave.Load<ABTestData>(ResourceName, ref ABTestData.m_objABTestData, false);
			StorageManager.Log("LOAD ABTestData. CALLBACK: Loading from serializeSave");
			DebugUtils.Log("******** Loading from serializeSave ***********", 9, DebugCategory.ALL);
		}

		// Example: cached "TestA" and active "TestA" finishes with no request. A fresh object has
		// an empty test name, so an empty active string also matches and finishes with no details.
		if(Instance.CurrentRunningTest == VersionData.Instance.ActiveABTests)
		{
			DebugUtils.Log("ActiveABTests: " + VersionData.Instance.ActiveABTests, 9, DebugCategory.ALL);
			DebugUtils.Log("******** Logged In with test downloaded***********", 9, DebugCategory.ALL);
			ABTestCheckComplete = true;

			PostLoadData();
		}
		else
		{
			DebugUtils.Log("******** Logged In with new test to download***********", 9, DebugCategory.ALL);
			GetABTestData();
		}
	}


	protected override void LoadFromServer()
	{
		GetABTestData();
	}

	private void GetABTestData()
	{
		DebugUtils.Log("ActiveABTests: " + VersionData.Instance.ActiveABTests, 9, DebugCategory.ALL);
		// A test string containing NEW_USER_TEST is cleared for returning users, which also
		// changes the value VersionData hands to later readers and sends this method into the
		// empty branch.
		if(VersionData.Instance.ActiveABTests.Contains("NEW_USER_TEST") && !Singleton<UserManager>.Instance.IsNewUser)
		{
			VersionData.Instance.ActiveABTests = string.Empty;
		}

		// Recorded before the request so LoadDataCallBack knows which key to look up in the reply.
		Instance.CurrentRunningTest = VersionData.Instance.ActiveABTests;

		if (string.IsNullOrEmpty(VersionData.Instance.ActiveABTests))
		{
			DebugUtils.Log("Dictionary tmpDic : " + this.ABTestInfo, 3, DebugCategory.ALL);

			// An empty dictionary is saved, so a later LoadData with the same empty test name
			// matches and skips this method.
			Instance.m_dicABTestInfo = new Dictionary<string, object>();
			
			SaveLocally();

			PostLoadData();
		}
		else
		{
			Singleton<StorageManager>.Instance.LoadABData();
		}
	}

	public override void LoadDataCallBack(string a_strData)
	{
		// The reply must hold this test name as a key whose value has variantName and
		// variantDetails entries.
		string currentTest = Instance.CurrentRunningTest;
		DebugUtils.Assert(!string.IsNullOrEmpty(a_strData), "Malformed callback in ABTestData.LoadDataCallBack()");

		JSON currentJson = new JSON(a_strData);
		DebugUtils.Log("JSON in json is : " + currentJson.ToString(), 3, DebugCategory.ALL);
		if(currentJson.ContainsKey(currentTest))
		{
			JSON variantDictionary = currentJson[currentTest];
			JSON variantName = variantDictionary["variantName"];
			JSON variantDetails = variantDictionary["variantDetails"];

			// Only the details object becomes ABTestInfo, so GetVariantNameFor looks up keys
			// inside variantDetails.
			m_dicABTestInfo = CUtilities.ParseJSON(variantDetails.ToString());

			DebugUtils.Log("Dictionary tmpDic : " + this.ABTestInfo, 3, DebugCategory.ALL);

			SaveLocally();

			PostLoadData();
		}
		else
		{
			DebugUtils.Log("Has not been assigned Variant for currentTest: \"" + currentTest + "\" => Assigning Variant ", 9, DebugCategory.ALL);
			//Test not yet assigned for User

			Singleton<ABTestManager>.Instance.GetABTestData(VersionData.Instance.ActiveABTests);
		}

	}

	/// <summary>
	/// Builds {"uid": user, testName: {"variantName", "variantDetails"}}, the shape the string
	/// callback reads, writes it to the user's AB storage, then parses it locally. The lookup there
	/// succeeds only when a_strTestName equals CurrentRunningTest; otherwise ABTestManager is asked
	/// again.
	/// </summary>
	public void LoadDataCallBack(string a_strTestName, string a_strVariantName, JSON a_objVariantDetails)
	{
		Dictionary<string, object> userABData = CUtilities.ParseJSON(a_objVariantDetails.ToString());

		Dictionary<string, object> variantInfo = new Dictionary<string, object>();
		variantInfo.Add("variantName", a_strVariantName);
		variantInfo.Add("variantDetails", userABData);

		/// Writing in user table in data base

		Dictionary<string, object> userData = new Dictionary<string, object>();
		userData.Add("uid", Singleton<UserManager>.Instance.UserName);
		userData.Add(a_strTestName, variantInfo);

		string jsonToWrite = MiniJSON.Json.Serialize(userData);

		DebugUtils.Log("JSON to write in ABTestManager is : " +jsonToWrite, 0, DebugCategory.ALL);

		Singleton<StorageManager>.Instance.SaveOrUpdateUserABData(jsonToWrite);

		LoadDataCallBack(jsonToWrite);
	}

	protected override void PostLoadData()
	{
		CGameFSM.Instance.LoadMaster_PostLoad(m_masterType);
	}

	/// <summary>
	/// Lazily creates an empty instance when nothing has been loaded; the Load call in LoadData can
	/// replace it.
	/// </summary>
	public static ABTestData Instance
	{
		get
		{
			if (ABTestData.m_objABTestData == null)
			{
				ABTestData.m_objABTestData = new ABTestData();
			}
			return ABTestData.m_objABTestData;
		}
	}

	public string CurrentRunningTest
	{
		get { return m_strCurrentRunningTest; }
		set { m_strCurrentRunningTest = value; }
	}

	public bool ABTestCheckComplete
	{
		get {return m_bABTestCheckComplete; }
		set {m_bABTestCheckComplete = value; }
	}

	/// <summary>
	/// Never returns null; when unset it returns a new empty dictionary on each call, so anything
	/// added to that result is not kept.
	/// </summary>
	public Dictionary<string, object> ABTestInfo
	{
		get
		{
			if(m_dicABTestInfo == null)
			{
				return new Dictionary<string, object>();
			}

			return m_dicABTestInfo;
		}
	}

	/// <summary>
	/// Returns the stored value as text, or the key itself when absent. With details {"btn":"red"},
	/// "btn" gives "red" and "size" gives "size".
	/// </summary>
	public string GetVariantNameFor(string a_strVariantVariableKey, bool isForFirstTimeUser = false)
	{
		if(ABTestInfo.ContainsKey(a_strVariantVariableKey))
		{
			DebugUtils.Log("GetVariantNameFor() => " + a_strVariantVariableKey + ": \"" + ABTestInfo[a_strVariantVariableKey].ToString() + "\"", 9, DebugCategory.ALL);
			return ABTestInfo[a_strVariantVariableKey].ToString();
		}
		DebugUtils.Log("GetVariantNameFor() did not contain key => " + a_strVariantVariableKey + ": \"" + a_strVariantVariableKey + "\"", 9, DebugCategory.ALL);
		return a_strVariantVariableKey;
	}

	public void SaveLocally()
	{
		// Saves the static singleton rather than this; they are the same object when called
		// through Instance.
		SerializedSave.Save<ABTestData>(this.ResourceName, ABTestData.m_objABTestData);
	}
}
