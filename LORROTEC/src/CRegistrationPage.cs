/*
 * Plays a sequence of splash groups, each a list of GameObjects shown together for a set time,
 * then hands control to CGameFSM.StartFromHere. Init shows the first group, or proceeds at once if
 * the list is empty. OnGameUpdate adds up elapsed time and, when the current group's wait has
 * passed, hides it and shows the next, calling Proceed after the last.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CRegistrationPage : RI_UIPage
{
    public List<SplashObject> m_SplashObjets;
	SplashObject m_currentSplashObject;
	public float m_currentTime = 0;


	public int index = 0;
	public override void Init()
	{
		base.Init ();
		
		if(m_SplashObjets.Count > 0)
		{
			index = 0;
			m_currentSplashObject = m_SplashObjets[index];
			m_currentSplashObject.showObject();
		}
		else
		{
			Proceed();
		}
	}
	
	protected override void OnGameUpdate(float a_fDeltaTime)
	{
		m_currentTime += a_fDeltaTime;
		base.OnGameUpdate (a_fDeltaTime);
		
		if(m_currentSplashObject != null)
		{
			if(!m_currentSplashObject.m_completed)
			{
				if(m_currentSplashObject.m_WaitTime <= m_currentTime)
				{
					// Once marked completed, a group cannot advance again; this keeps the last
					// group, still referenced here, from calling Proceed on later frames.
					m_currentSplashObject.m_completed = true;
					m_currentSplashObject.hideObject();
					
					// Resetting to 0 drops any overshoot: with wait times 2 and 3, the second
					// group hides about 3 seconds after the first one hid.
					m_currentTime = 0;
					
					index++;
					if(m_SplashObjets.Count-1 >= index)
					{
						m_currentSplashObject = m_SplashObjets[index];
						m_currentSplashObject.showObject();
					}
					else
					{
						Proceed();
					}
				}
			}
		}
	}
    public void Proceed()
    {
		CGameFSM.Instance.StartFromHere ();
    }
}
[Serializable]
public class SplashObject
{
	public List<GameObject> m_lstOfObject;
	public float 			m_WaitTime;
	public bool 			m_completed = false;
	
	public void showObject()
	{
		
		foreach (GameObject s_object in m_lstOfObject) 
		{
			s_object.SetActive(true);
		}
	}
	public void hideObject()
	{
		foreach (GameObject s_object in m_lstOfObject) 
		{
			s_object.SetActive(false);
		}
	}

}
