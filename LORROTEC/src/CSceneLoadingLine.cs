/*
 * Stretches a UI texture across the screen to follow the progress of the async operation the
 * loading handler holds, read again each frame.
 */
using UnityEngine;

public class CSceneLoadingLine : MonoBehaviour
{
    UITexture m_lineTexture;
	float m_maxWidth;
	#region DATA
    AsyncOperation aOp;
	#endregion
	#region METHODS

	private void Awake()
	{
		m_lineTexture = GetComponent<UITexture>();
		m_maxWidth = Screen.width;
	}

	private void Update()
	{
		aOp = MBSingleton<CSceneLoadingHandler>.Instance.aOp;
		if(aOp != null)
		{
			UpdateLineLength(aOp.progress);
		}
	}

	private void UpdateLineLength(float aValue)
	{
		// Width is screen width times progress, at least 2 pixels; 1080 wide at 0.5 gives 540.
		m_lineTexture.width = (int)((m_maxWidth * aValue) > 2? (m_maxWidth * aValue) : 2);
		transform.position = new Vector3(0, transform.position.y, transform.position.z);
	}


	#endregion
}
