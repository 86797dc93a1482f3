using UnityEngine;
 

/// <summary>
/// Holds the tile references for the selected players. It has no behaviour of its own.
/// </summary>
public class CPlayersSelected : MonoBehaviour {

	public PlayerTile[] m_PlayerStrip;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
