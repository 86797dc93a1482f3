/*
 * Forwards Unity's Start and OnDestroy to the CGameFSM singleton's OnStart and OnStop.
 */
using UnityEngine;


public class CGameFSMController : CObjectBehaviourSingleton<CGameFSMController>  {
	// Use this for initialization
	void Start () {
     	CGameFSM.Instance.OnStart();
	}
	
	void OnDestroy()
	{
        CGameFSM.Instance.OnStop();
	}
}
