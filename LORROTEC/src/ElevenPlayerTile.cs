/*
 * Start copies playerName into the m_playerName label once; this class never refreshes it
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElevenPlayerTile : MonoBehaviour {
	public string playerName;	
	public Image playerImage;	
	public int playerOverall;	
	public int playerId;
	public Text m_playerName;

	void Start () {
		m_playerName.text = playerName;
	}

	void Update () {
		
	}
}
