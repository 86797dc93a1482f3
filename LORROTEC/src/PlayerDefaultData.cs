/*
 * A Unity component that keeps objective and achievement save data and a user profile, each
 * assigned as given through its setter without copying.
 */
using UnityEngine;

public class PlayerDefaultData : MonoBehaviour
{
    public CObjectiveAndAchievementSaveData m_ObjectiveAndAchievementSaveData;
    public CUserProfileData profileData;
    public PlayerDefaultData()
    {
    }
    public void setObjectiveAndAchievementSaveData(CObjectiveAndAchievementSaveData data)
    {
        m_ObjectiveAndAchievementSaveData = data;
    }
    public void setUserProfileData(CUserProfileData data)
    {
        profileData = data;
    }
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
