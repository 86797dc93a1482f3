using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class controls behaviour of tournament popup 
/// </summary> 
public class CTournamentPopup : RI_UIPage
{

	#region Leocal Variables
	public Text m_Title;
	public Text m_Information;
	#endregion
	/// <summary>
	/// This function holds data for popup depending upon passed
	/// </summary>
	/// <param name="a_Title"></param>
	/// <param name="a_Information"></param>
	public void SetData(string a_Title, string a_Information)
	{
		m_Title.text = a_Title;
		m_Information.text = a_Information;
	}
	
	/// <summary>
	/// This function called when we cross click
	/// </summary>
	public void OnCancelClick()
	{
		// Only hides the popup, with no analytics event or sound.
		RI_UIManager.Instance.HidePage(RI_UIPage.EUIPageId.TOURNAMENT_POPUP);
	}
}
