using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the title text of an innings strip.
/// </summary>
public class CInningStrip : MonoBehaviour {

	public Text m_Title;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
