/*
 * Starts the same randomly chosen animation clip on every cheerleader Animation when the object
 * starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class CCheerLeader : MonoBehaviour {

	

	public List<GameObject> m_CheerLeaders;
	public List<Animation> m_AnimCheerLeaders;

	public List<string> m_lstOfAnimation;

	// Use this for initialization
	void Start () {
		PlayCheerLeader();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void PlayCheerLeader()
	{
		// The int overload of Random.Range excludes the maximum, so nRandom indexes a valid clip
		// name when the list is non-empty.
		int nRandom = Random.Range(0,m_lstOfAnimation.Count);
		foreach (Animation anim in m_AnimCheerLeaders)
		{
			anim.Play(m_lstOfAnimation[nRandom]);
		}
	}
}
