/*
 * Loading page that takes the SCENE_LOADING id after base initialization.
 */
using UnityEngine;

public class CSceneLoadingPage : CUIPage 
{
	#region METHODS

	public override void Initialize()
	{
		base.Initialize();

        m_PageId = CUIPage.EUIPageId.SCENE_LOADING;
	}
	#endregion
}
