using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the text fields of one points-table row; nothing in this class writes to them.
/// </summary>
public class CTeamPoints : MonoBehaviour {

	public Text m_teamName;
	public Text m_MatchPlayed;
	public Text m_MatchesWin;
	public Text m_MatchesLose;
	public Text m_MatchesDraw;
	public Text m_TotlaPoints;
	public Text m_RunRate;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
