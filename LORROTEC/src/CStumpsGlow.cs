/*
 * Blinks the stumps by moving the main texture offset between (0, 0) for off and (0.5, 0) for on.
 * Blinking starts when StartGlowing is called and lasts until StopGlowing.
 */
using UnityEngine;

public class CStumpsGlow : CObjectBehaviour
{
	enum eState
	{
		NoGlow,
		Glow
	}

	public SkinnedMeshRenderer m_MeshRenderer = null;

	private eState m_State;

	private bool m_GlowStumps;
	private float m_timeIntervalPassed;

	public float m_OnInterval = 0.05f;
	public float m_OffInterval = 0.02f;

	protected override void OnStart()
	{
		base.OnStart();

		if(m_MeshRenderer == null)
		{
			DebugUtils.Error("Mesh renderer for stumps not set");
		}

		m_GlowStumps = false;
		SetStumpsToNotGlowing();
	}

	protected override void OnGameUpdate (float a_fDeltaTime)
	{
		base.OnGameUpdate (a_fDeltaTime);
		if(!m_GlowStumps)
		{
			return;
		}

		// Each switch resets the timer to zero, so any overshoot is dropped. At 0.016 per frame
		// the off phase lasts 2 frames (0.032 ≥ 0.02) and the on phase lasts 4 (0.064 ≥ 0.05).
		m_timeIntervalPassed += a_fDeltaTime;
		switch(m_State)
		{
		case eState.NoGlow:
			if(m_timeIntervalPassed >= m_OffInterval)
			{
				SetStumpsToGlowing();
			}
			break;
		case eState.Glow:
			if(m_timeIntervalPassed >= m_OnInterval)
			{
				SetStumpsToNotGlowing();
			}
			break;
		}
	}

	void SetStumpsToNotGlowing()
	{
		m_MeshRenderer.material.SetTextureOffset("_MainTex", Vector2.zero);
		m_State = eState.NoGlow;
		m_timeIntervalPassed = 0;
	}

	void SetStumpsToGlowing()
	{
		m_MeshRenderer.material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
		m_State = eState.Glow;
		m_timeIntervalPassed = 0;
	}

	/// <summary>
	/// Glows at once rather than waiting out an off interval.
	/// </summary>
	public void StartGlowing()
	{
		SetStumpsToGlowing();
		m_GlowStumps = true;
	}

	public void StopGlowing()
	{
		SetStumpsToNotGlowing();
		m_GlowStumps = false;
	}
}
