using UnityEngine;
using LORROTEC;

/// <summary>
/// Script to store the capabilities of the characters.
/// </summary>
public class CBattingAIData {

	/// <summary>
	/// The tier of the bowler.
	/// </summary>
	public CIGModelPlayer.EPlayerTier	m_eBowlerType;
	public CIGModelPlayer.EPlayerTier	m_eBatsmanType;
	/// <summary>
	/// These are per-outcome weights for a pairing of bowler tier and batsman tier.
	/// </summary>
	public float                        m_PerfectHit;
	public float                        m_ImperfectHit;
	public float                        m_Missed;
	public float                        m_Edged;
	public float                        m_LoftedShot;
	public float                        m_GroundedShot;
}
