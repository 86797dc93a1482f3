/*
 * Holds the player id and text fields of one scorecard row, which CScoreCardPage fills.
 */
using UnityEngine;
using UnityEngine.UI;

public class CScoreCardStrip : MonoBehaviour {
	public int m_playerID;
	public Text m_playerName;
	public Text m_WicketDexcription;
	public Text m_Run;
	public Text m_Ball;
	public Text m_four;
	public Text m_Six;
}
